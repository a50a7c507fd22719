/*
 * Builds a responsibility entry from a jsonZustaendigkeitListItem, copying its name, identifiers,
 * link target and attached file. The nested Personen, Foerderungen, Objekts and Formulare are
 * turned into their own item types. The first three come in groups in the JSON, and each group's
 * inner entries are flattened into one list in JSON order. All children are loaded in list mode
 * under the source's onrGnrAsInt.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    public class zustaendigkeitItem : itemBase
    {
        private string _Bezeichnung;
        private string _Onr;
        private string _TypId;
        private int _ObjektLink;
        private string _ObjektTyp;
        private string _Datei;
        private string _DateiBez;
        private string _DateiSize;
        private string _DateiExtension;
        private string _Text;

        /// <summary>
        /// Each list is null when its JSON list is null or empty. The three grouped lists can
        /// instead end up empty when every group's inner array is null.
        /// </summary>
        private List<personItem> _Personen;
        private List<foerderungItem> _Foerderungen;
        private List<zustaendigkeitObjectItem> _objects;
        private List<formularItem> _formulare;


        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }

        public string Onr
        {
            get { return _Onr; }
            set { SetProperty(ref _Onr, value); }
        }

        public string TypId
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
        public string Datei
        {
            get { return _Datei; }
            set { SetProperty(ref _Datei, value); }
        }

        public string DateiBez
        {
            get { return _DateiBez; }
            set { SetProperty(ref _DateiBez, value); }
        }


        public string DateiSize
        {
            get { return _DateiSize; }
            set { SetProperty(ref _DateiSize, value); }
        }
        public string DateiExtension
        {
            get { return _DateiExtension; }
            set { SetProperty(ref _DateiExtension, value); }
        }

        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }


        public List<personItem> Personen
        {
            get { return _Personen; }
            set { SetProperty(ref _Personen, value); }
        }

        public List<foerderungItem> Foerderungen
        {
            get { return _Foerderungen; }
            set { SetProperty(ref _Foerderungen, value); }
        }

        public List<zustaendigkeitObjectItem> Objekts
        {
            get { return _objects; }
            set { SetProperty(ref _objects, value); }
        }

        public List<formularItem> Formulare
        {
            get { return _formulare; }
            set { SetProperty(ref _formulare, value); }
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
        /// The URL comes from the base helper fed with ObjektLink and ObjektTyp; this class adds
        /// nothing to it.
        /// </summary>
        public override string getObjektlinkUrl()
        {
            return buildObjektlinkUrl(ObjektLink, ObjektTyp);
        }
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonZustaendigkeitListItem)
            {
                // Scalar fields are assigned before the lists, so QuelleHtml(this) sees the new
                // name and identifiers but not the new file fields or children.
                jsonZustaendigkeitListItem zustaendigeit = source as jsonZustaendigkeitListItem;
                Bezeichnung = zustaendigeit.bez;
                Onr = zustaendigeit.onr;
                TypId = zustaendigeit.typid;
                ObjektLink = zustaendigeit.objektlink;
                ObjektTyp = zustaendigeit.objekttyp;

                // Only a detail load appends the source HTML; list loads keep the text as sent.
                if (jsonIsList)
                    Text = zustaendigeit.text;
                else
                    Text = zustaendigeit.text + QuaroRix.Data.Tools.QuelleHtml(this);

                Datei = zustaendigeit.datei;
                DateiBez = zustaendigeit.dateibez;
                DateiSize = zustaendigeit.dateisize;
                DateiExtension = zustaendigeit.dateiextension;

                // Groups holding 2, null and 1 persons give a flat list of 3; groups that all hold
                // null give an empty list, not null.
                Personen = null;
                // Groups with a null person array are skipped, as are the funding and object
                // groups with null inner lists.
                if (zustaendigeit.personen != null && zustaendigeit.personen.Count > 0)
                {
                    Personen = new List<personItem>();
                    foreach (jsonFuehrungsPersonListItem fuehrungsPersonenItem in zustaendigeit.personen)
                    {
                        if (fuehrungsPersonenItem.person == null)
                            continue;
                        foreach (jsonPersonListItem personItem in fuehrungsPersonenItem.person)
                        {
                            personItem item = new personItem();
                            // Children get source.onrGnrAsInt rather than this item's Gnr, and
                            // jsonIsList true, so their own loaders run in list mode.
                            item.loadFromJson(source.onrGnrAsInt, true, personItem);
                            Personen.Add(item);
                        }
                    }
                }
                Foerderungen = null;
                if (zustaendigeit.foerderungen != null && zustaendigeit.foerderungen.Count > 0)
                {
                    Foerderungen = new List<foerderungItem>();
                    // The loop variable reuses the person-group name but holds a Foerderungen
                    // group; only its foerderung array is read.
                    foreach (jsonZustaendigkeitFoerderungListItem fuehrungsPersonenItem in zustaendigeit.foerderungen)
                    {
                        if (fuehrungsPersonenItem.foerderung != null)
                        {
                            foreach (jsonFoerderungListItem foerderungItem in fuehrungsPersonenItem.foerderung)
                            {
                                foerderungItem item = new foerderungItem();
                                item.loadFromJson(source.onrGnrAsInt, true, foerderungItem);
                                Foerderungen.Add(item);
                            }
                        }
                    }
                }
                Objekts = null;
                if (zustaendigeit.objekts != null && zustaendigeit.objekts.Count > 0)
                {
                    // Object groups are flattened the same way, and each inner entry keeps its own
                    // link data in its own zustaendigkeitObjectItem.
                    Objekts = new List<zustaendigkeitObjectItem>();
                    foreach (jsonZustaendigkeitObjectObjectListItem q in zustaendigeit.objekts)
                    {
                        if (q.objekt != null)
                        {
                            foreach (jsonZustaendigkeitObjectListItem objektItem in q.objekt)
                            {
                                zustaendigkeitObjectItem item = new zustaendigkeitObjectItem();
                                item.loadFromJson(source.onrGnrAsInt, true, objektItem);
                                Objekts.Add(item);
                            }
                        }
                    }
                }

                // Formulare is a plain list with no groups, so each JSON entry becomes exactly one
                // formularItem.
                Formulare = null;
                if (zustaendigeit.formulare != null && zustaendigeit.formulare.Count > 0)
                {
                    Formulare = new List<formularItem>();
                    foreach (jsonFormularListItem f in zustaendigeit.formulare)
                    {
                        formularItem item = new formularItem();
                        item.loadFromJson(source.onrGnrAsInt, true, f);
                        Formulare.Add(item);
                    }
                }
                // Returns true once all four lists are rebuilt; any other source type returns
                // false with no field changed.
                return true;
            }
            return false;
        }
    }
}
