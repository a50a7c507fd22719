/*
 * Stores one municipality favorite as an SQLite row with Gnr as the primary key. Gnr, LastUsed,
 * Name and FavImage map to columns. Every property marked Ignore is not stored: the flags,
 * neighbor list, Width and font size start at their defaults on each loaded row, and
 * CustomFontSize starts at its initializer.
 */
using SQLite;

using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql
{

    public class gemeindeFavorite : BindableBase
    {
        private int _Gnr;
        private DateTime _LastUsed;
        private double _Width;




        [PrimaryKey]
        public int Gnr
        {
            get { return _Gnr; }
            set { SetProperty(ref _Gnr, value); }
        }
        public DateTime LastUsed
        {
            get { return _LastUsed; }
            set { SetProperty(ref _LastUsed, value); }
        }

        [Ignore]
        public bool HasApp
        {
            get;set;
        }
        [Ignore]
        public bool HasAmtswege
        {
            get;set;
        }
        [Ignore]
        public bool HasMapfinder
        {
            get;set;
        }

        [Ignore]
        public bool IsPro => HasApp;

        /// <summary>
        /// True only for a real municipality (Gnr &gt; 0) that has no app, no Amtswege and no
        /// Mapfinder. For example, Gnr 0 with all three flags false still gives false.
        /// </summary>
        [Ignore]
        public bool IsLight => (Gnr > 0) && !IsPro && !HasAmtswege && !HasMapfinder;

        public string Name
        {
            get;set;
        }

        public string FavImage
        {
            get;set;
        }
        [Ignore]
        public double OpacityGet => 0.5;

        [Ignore]
        public List<int> nachbarn
        {
            get; set;
        }

        [Ignore]
        public bool HasGnr => Gnr > 0;

        /// <summary>
        /// This value is read from the layout settings once per instance, at construction. Later
        /// changes to that label layout do not reach existing favorites unless the setter is used.
        /// </summary>
        private double _CustomFontSize = LayoutSettings.getLayoutLabel( LayoutSettings.LabelLayout.LabelInstanceHeader).FontSize;
        [Ignore]
        public double Width
        {
            get { return _Width; }
            set { SetProperty(ref _Width, value); }
        }

        [Ignore]
        public double CustomFontSize
        {
            get { return _CustomFontSize; }
            set { SetProperty(ref _CustomFontSize, value); }
        }
    }
}
