using QuaroRix.Json;
using System;

namespace QuaroRix.Sql
{
    /// <summary>
    /// A tile of a municipality's menu that is marked as new (table newMenuItem, one row per Gnr
    /// and KachelGid).
    /// </summary>
    public class newMenuItem : itemBase
    {
        private Guid _KachelGid;
        private int _KachelId;
        private string _Bezeichnung;

        public Guid KachelGid { get => _KachelGid; set => SetProperty(ref _KachelGid, value); }
        public int KachelId { get => _KachelId; set => SetProperty(ref _KachelId, value); }
        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return false;
        }
    }
}
