using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>
    /// A tile the user pinned to the quick links of a municipality (table quicklinkItem, one row
    /// per Gnr and KachelId), shown in Position order.
    /// </summary>
    public class quicklinkItem : itemBase
    {
        private int _KachelId;
        private string _Bezeichnung;
        private int _Position;

        public int KachelId { get => _KachelId; set => SetProperty(ref _KachelId, value); }
        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public int Position { get => _Position; set => SetProperty(ref _Position, value); }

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
