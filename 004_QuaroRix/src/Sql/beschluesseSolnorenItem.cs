/*
 * Holds one decision document loaded from a jsonBeschluesseSolnorenItem, together with its
 * attachments. loadJsonData maps the source's fields onto differently named properties and
 * rebuilds the Anhaenge list from the source's attachment entries. Bezeichnung and the Datum
 * string then serve as title and subtitle, with no image.
 */
using System.Collections.Generic;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class beschluesseSolnorenItem : itemBase
    {
        private string _DokumentId;
        private string _Bezeichnung;
        private int _Nr;
        private string _Datum;
        private string _DatumVon;
        private string _DatumBis;
        private string _Datei;
        private string _DateiTyp;
        private string _Abteilung;
        /// <summary>
        /// Anhaenge is replaced by a new list on each successful load, so attachments from an
        /// earlier load do not accumulate.
        /// </summary>
        private List<solnorenAnhaenge> _Anhaenge;

        public string DokumentId { get => _DokumentId; set => SetProperty(ref _DokumentId, value); }
        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public int Nr { get => _Nr; set => SetProperty(ref _Nr, value); }
        public string Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public string DatumVon { get => _DatumVon; set => SetProperty(ref _DatumVon, value); }
        public string DatumBis { get => _DatumBis; set => SetProperty(ref _DatumBis, value); }
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string DateiTyp { get => _DateiTyp; set => SetProperty(ref _DateiTyp, value); }
        public string Abteilung { get => _Abteilung; set => SetProperty(ref _Abteilung, value); }
        public List<solnorenAnhaenge> Anhaenge { get => _Anhaenge; set => SetProperty(ref _Anhaenge, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return Datum;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Returns false without changes for anything other than a jsonBeschluesseSolnorenItem. The
        /// online window comes from onlinevon and onlinebis into DatumVon and DatumBis, and
        /// division becomes Abteilung.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonBeschluesseSolnorenItem)
            {
                jsonBeschluesseSolnorenItem item = source as jsonBeschluesseSolnorenItem;
                this.DokumentId = item.documentId;
                this.Bezeichnung = item.bez;
                this.Nr = item.nr;
                this.Datum = item.datum;
                this.DatumVon = item.onlinevon;
                this.DatumBis = item.onlinebis;
                this.Datei = item.dateiname;
                this.DateiTyp = item.fileextenstion;
                this.Abteilung = item.division;

                this.Anhaenge = new List<solnorenAnhaenge>();
                // Expects item.anhaenge to be non-null: a null list makes the foreach throw after
                // the scalar fields are already set. Each attachment keeps its own onr and onrgnr
                // rather than this item's.
                foreach (jsonSolnorenAnhänge anhang in item.anhaenge)
                {
                    this.Anhaenge.Add(new solnorenAnhaenge() { Bezeichnung = anhang.bez, Datei = anhang.dateiname, DateiTyp = anhang.fileextenstion, onrgnr = anhang.onrgnr, onr = anhang.onr });
                }

                return true;
            }
            return false;
        }
    }
}
