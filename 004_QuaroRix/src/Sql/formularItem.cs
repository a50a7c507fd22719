/*
 * Fills a form entry from a jsonFormularListItem: file and link fields, a type list built from the
 * source's typos and nested child forms. TypoBez, the subtitle, is derived from the type list.
 * Children are loaded with this item's Gnr and the same jsonIsList flag this item received, so
 * nesting in the JSON becomes a tree of formularItem objects as deep as the source goes.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    public class formularItem : itemBase
    {
        private string _Bezeichnung;
        public string Bezeichnung { get { return _Bezeichnung; } set { SetProperty<string>(ref _Bezeichnung, value); } }
        private string _Url;
        public string Url { get { return _Url; } set { SetProperty<string>(ref _Url, value); } }
        private string _datei;
        public string Datei { get { return _datei; } set { SetProperty<string>(ref _datei, value); } }
        private string _dateibez;
        public string DateiBez { get { return _dateibez; } set { SetProperty<string>(ref _dateibez, value); } }
        private string _dateisize;
        public string Dateisize { get { return _dateisize; } set { SetProperty<string>(ref _dateisize, value); } }
        private string _DateiExtension;
        public string Dateiextension { get { return _DateiExtension; } set { SetProperty<string>(ref _DateiExtension, value); } }
        private string _Externallink;
        public string Externallink { get { return _Externallink; } set { SetProperty<string>(ref _Externallink, value); } }
        private int _TypoOnr;
        public int TypoOnr { get { return _TypoOnr; } set { SetProperty<int>(ref _TypoOnr, value); } }
        private string _TypoBez;
        public string TypoBez { get { return _TypoBez; } set { SetProperty<string>(ref _TypoBez, value); } }
        private List<formularItem> _formulare;
        public List<formularItem> formulare { get { return _formulare; } set { SetProperty<List<formularItem>>(ref _formulare, value); } }
        private List<typoItem> _TypoList;
        /// <summary>
        /// Unlike the other properties, this setter assigns the field directly instead of going
        /// through SetProperty.
        /// </summary>
        public List<typoItem> TypoList { get { return _TypoList; } set { _TypoList = value; } }


        protected override string getTitle()
        {
            //
            // Überschrift
            //
            return Bezeichnung;
        }

        /// <summary>
        /// The subtitle is the joined type names worked out during loading, or null when no types
        /// were present.
        /// </summary>
        protected override string getSubTitle()
        {
            //
            // Text
            //
            return TypoBez;
        }

        protected override string getImage()
        {
            //
            // Bild
            //
            return null;
        }

        /// <summary>
        /// Returns false and leaves the item unchanged when source is not a jsonFormularListItem.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonFormularListItem)
            {
                jsonFormularListItem jsonSource = source as jsonFormularListItem;
                this.Bezeichnung = jsonSource.bez;
                this.Url = jsonSource.url;
                this.Dateisize = jsonSource.dateisize;
                this.Dateiextension = jsonSource.dateiextension;
                this.Datei = jsonSource.datei;
                this.DateiBez = jsonSource.dateibez;
                this.Externallink = jsonSource.externallink;
                this.TypoOnr = jsonSource.typoonr;
                // Reset before rebuilding, so a source whose typos is null leaves TypoList null
                // rather than holding an earlier load's list.
                this.TypoList = null;

                //Type
                if ((jsonSource.typos != null) )
                {
                    this.TypoList= new List<typoItem>();
                    foreach (jsonTypoListItem fType in jsonSource.typos)
                    {
                        typoItem newTyoItem = new typoItem();
                        newTyoItem.loadFromJson(this.Gnr, jsonIsList, fType);
                        this.TypoList.Add(newTyoItem);
                    }
                    // Zero types give null; one type gives its Bez unsorted; two or more are
                    // ordered by Reihung and joined with ", ". For example, types Reihung 2 "B"
                    // and Reihung 1 "A" give "A, B".
                    this.TypoBez = (this.TypoList != null && this.TypoList.Count() > 0)? ((this.TypoList.Count() > 1) ?  string.Join(", ", this.TypoList.OrderBy((o) => o.Reihung).Select((s) => s.Bez)) : this.TypoList.FirstOrDefault().Bez) :null ;

                }

                //Formulare
                if ((jsonSource.formulare != null) && (jsonSource.formulare.Count > 0))
                {
                    this.formulare = new List<formularItem>();
                    foreach (jsonFormularListItem formularItem in jsonSource.formulare)
                    {
                        formularItem newFormular = new formularItem();
                        // Recursive: each child form runs this same method with the parent's Gnr
                        // and flag.
                        newFormular.loadFromJson(this.Gnr, jsonIsList, formularItem);
                        this.formulare.Add(newFormular);
                    }
                }

                return true;
            }
            else return false;
        }


    }
}
