/*
 * Holds one linked object of a responsibility: a name, a numeric TypId and the link target fields,
 * filled from a jsonZustaendigkeitObjectListItem. zustaendigkeitItem creates these while it
 * flattens its object groups.
 */
using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class zustaendigkeitObjectItem : itemBase
    {
        private string _Bezeichnung;
        private int _TypId;
        private int _ObjektLink;
        private string _ObjektTyp;

        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }

        public int TypId
        {
            get { return _TypId; }
            set { SetProperty(ref _TypId, value); }
        }

        public int ObjektLink
        {
            get { return _ObjektLink; }
            set { SetProperty(ref _ObjektLink, value); }
        }

        public string ObjektTyp
        {
            get { return _ObjektTyp; }
            set { SetProperty(ref _ObjektTyp, value); }
        }

        /// <summary>
        /// Builds the URL through the base helper from ObjektLink and ObjektTyp, the same way
        /// zustaendigkeitItem does.
        /// </summary>
        public override string getObjektlinkUrl()
        {
            return buildObjektlinkUrl(ObjektLink, ObjektTyp);
        }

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
        /// <summary>
        /// Other source types return false and change nothing. jsonIsList is ignored, so list and
        /// detail loads set the same four fields.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonZustaendigkeitObjectListItem)
            {
                jsonZustaendigkeitObjectListItem f = source as jsonZustaendigkeitObjectListItem;

                Bezeichnung = f.bez;
                ObjektLink = f.objektlink;
                ObjektTyp = f.objekttyp;
                TypId = f.typid;
                return true;
            }
            return false;
        }
    }
}
