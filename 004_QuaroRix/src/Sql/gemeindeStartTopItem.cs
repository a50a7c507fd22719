/*
 * Stores a start-page top entry keyed by Onr and indexed by Gnr, with a text of at most 56
 * characters and a background image value of at most 1024.
 */
#nullable disable

using QuaroRix.Data;
using Newtonsoft.Json;
using SQLite;
using System;

namespace QuaroRix.Sql
{
    public class gemeindeStartTopItem : BindableBase
    {
        private Int32 _Gnr;
        private Int32 _Onr;
        private string _Text;
        private string _BackgroundImage;

        [Indexed]
        public Int32 Gnr { get => _Gnr; set => SetProperty(ref _Gnr, value); }
        /// <summary>
        /// Unlike the other setters, Onr writes its field directly instead of going through
        /// SetProperty.
        /// </summary>
        [PrimaryKey]
        public Int32 Onr { get => _Onr; set => _Onr = value; }
        [MaxLength(56)]
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        [MaxLength(1024)]
        public string BackgroundImage { get => _BackgroundImage; set => SetProperty(ref _BackgroundImage, value); }
    }
}
