/*
 * Fills a funding entry from a jsonFoerderungListItem, with Bezeichnung as the title and no
 * subtitle or image. The source's person groups are flattened into one personen list, and its
 * forms become formularItem children. Both kinds of children are loaded with source.onrGnrAsInt
 * and a list flag of true, whatever flag this item itself got. A detail load (jsonIsList false)
 * differs from a list load only in the text, which then gets extra HTML from Tools.QuelleHtml
 * appended.
 */
using QuaroRix.Json;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    public class foerderungItem : itemBase
    {
        /// <summary>
        /// Each backing field is written only through SetProperty from itemBase, never assigned
        /// directly by the setters.
        /// </summary>
        private string _Bezeichnung;
        public string Bezeichnung { get { return _Bezeichnung; } set { SetProperty<string>(ref _Bezeichnung, value); } }
        private string _text;
        public string text { get { return _text; } set { SetProperty<string>(ref _text, value); } }
        private string _foto;
        public string foto { get { return _foto; } set { SetProperty<string>(ref _foto, value); } }
        private string _datei;
        public string datei { get { return _datei; } set { SetProperty<string>(ref _datei, value); } }
        private string _dateibez;
        public string dateibez { get { return _dateibez; } set { SetProperty<string>(ref _dateibez, value); } }
        private string _dateisize;
        public string dateisize { get { return _dateisize; } set { SetProperty<string>(ref _dateisize, value); } }
        private string _dateiExtension;
        public string dateiExtension { get { return _dateiExtension; } set { SetProperty<string>(ref _dateiExtension, value); } }
        private List<personItem> _personen;
        public List<personItem> personen { get { return _personen; } set { SetProperty<List<personItem>>(ref _personen, value); } }
        private List<formularItem> _formulare;
        public List<formularItem> formulare { get { return _formulare; } set { SetProperty<List<formularItem>>(ref _formulare, value); } }


        protected override string getTitle()
        {
            //
            // Überschrift
            //
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            //
            // Text
            //
            return null;
        }

        protected override string getImage()
        {
            //
            // Bild
            //
            return null;
        }

        /// <summary>
        /// Returns false without touching any property when source is not a jsonFoerderungListItem,
        /// so the caller can tell a wrong source type from a load.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonFoerderungListItem)
            {
                jsonFoerderungListItem jsonSource = source as jsonFoerderungListItem;
                this.Bezeichnung = jsonSource.bez;
                // A list load keeps the raw text; a detail load appends Tools.QuelleHtml(this),
                // called after Bezeichnung is already set on this item.
                if (jsonIsList)
                    this.text = jsonSource.text;
                else
                    this.text = jsonSource.text + Tools.QuelleHtml(this);
                this.datei = jsonSource.datei;
                this.dateibez = jsonSource.dateibez;
                this.dateisize = jsonSource.dateisize;
                this.dateiExtension = jsonSource.dateiextension;

                //Personen
                if ((jsonSource.personen != null) && (jsonSource.personen.Count > 0))
                {
                    this.personen = new List<personItem>();
                    // Each jsonFuehrungsPersonListItem is only a grouping here; its inner person
                    // entries are kept and the group's other data is dropped. For example, groups
                    // holding 2, null and 1 persons give a personen list of 3.
                    foreach (jsonFuehrungsPersonListItem fItem in jsonSource.personen)
                    {
                        if (fItem.person == null)
                            continue;
                        foreach (jsonPersonListItem pItem in fItem.person)
                        {
                            personItem newFuehrungsperson = new personItem();
                            newFuehrungsperson.loadFromJson(source.onrGnrAsInt, true, pItem);
                            this.personen.Add(newFuehrungsperson);
                        }
                    }
                }

                // Cleared before rebuilding, so a source without forms leaves formulare null
                // instead of holding entries from an earlier load.
                this.formulare = null;

                //Formulare
                if ((jsonSource.formulare != null) && (jsonSource.formulare.Count > 0))
                {
                    this.formulare = new List<formularItem>();
                    foreach (jsonFormularListItem formularItem in jsonSource.formulare)
                    {
                        formularItem newFormular = new formularItem();
                        newFormular.loadFromJson(source.onrGnrAsInt, true, formularItem);
                        this.formulare.Add(newFormular);
                    }
                }

                return true;
            }
            else return false;
        }


    }
}
