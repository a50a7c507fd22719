/*
 * Copies one job-offer record from a jsonJobListItem into bindable properties. Through its
 * overridden getters it hands itemBase the title (Bezeichnung), subtitle (company name), image
 * (provider logo) and date (Datum). The offer's job fields and employment types arrive only as id
 * lists. loadTypen and loadJobTypen turn those ids into id-to-name dictionaries from a jsonJobs
 * answer. Call them after loadJsonData: before it, the id lists are still the initial empty lists
 * and both dictionaries come out empty.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One job offer: title, company as subtitle, place, salary, teaser, link and attachment, with
    /// its job fields (TypIds, JobTyps) and employment types (JobTypIds, JobTypIdsTyps).
    /// </summary>
    public class jobListItem : itemBase
    {
        private string _Bezeichnung;
        private string _Teaser;
        private string _VorschauText;
        private string _FirmenName;
        private DateTime _Datum;
        private string _Ortname;
        private string _DetailUrl;
        private string _ProviderLogoUrl;
        private string _ProviderName;
        private string _ProviderUrl;
        private string _Salary;
        /// <summary>
        /// Starts as an empty list, not null, so the Contains filters in loadTypen and loadJobTypen
        /// work even on an item that was never loaded; the same holds for _JobTypIds below.
        /// </summary>
        private List<int> _TypIds = new List<int>();
        private List<int> _JobTypIds = new List<int>();
        /// <summary>
        /// Null until loadTypen runs; likewise _JobTypIdsTyps stays null until loadJobTypen runs.
        /// </summary>
        private Dictionary<int, string> _JobTyps;
        private Dictionary<int, string> _JobTypIdsTyps;
        private string _Datei;
        private string _Dateibez;
        private string _Dateisize;
        private string _DateiExtension;
        private int _DatenquelleId;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string Teaser { get => _Teaser; set => SetProperty(ref _Teaser, value); }
        public string VorschauText { get => _VorschauText; set => SetProperty(ref _VorschauText, value); }
        public string FirmenName { get => _FirmenName; set => SetProperty(ref _FirmenName, value); }
        public DateTime Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public string Ortname { get => _Ortname; set => SetProperty(ref _Ortname, value); }
        public string DetailUrl { get => _DetailUrl; set => SetProperty(ref _DetailUrl, value); }
        public string ProviderLogoUrl { get => _ProviderLogoUrl; set => SetProperty(ref _ProviderLogoUrl, value); }
        public string ProviderName { get => _ProviderName; set => SetProperty(ref _ProviderName, value); }
        public string ProviderUrl { get => _ProviderUrl; set => SetProperty(ref _ProviderUrl, value); }
        public string Salary { get => _Salary; set => SetProperty(ref _Salary, value); }
        public List<int> TypIds { get => _TypIds; set => SetProperty(ref _TypIds, value); }
        public List<int> JobTypIds { get => _JobTypIds; set => SetProperty(ref _JobTypIds, value); }
        /// <summary>The job fields of the offer (typid, name), from the answer's filter list.</summary>
        public Dictionary<int, string> JobTyps { get => _JobTyps; set => SetProperty(ref _JobTyps, value); }
        /// <summary>The employment types of the offer (typid, name), from the answer's jobtyps list.</summary>
        public Dictionary<int, string> JobTypIdsTyps { get => _JobTypIdsTyps; set => SetProperty(ref _JobTypIdsTyps, value); }
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string Dateibez { get => _Dateibez; set => SetProperty(ref _Dateibez, value); }
        public string Dateisize { get => _Dateisize; set => SetProperty(ref _Dateisize, value); }
        public string DateiExtension { get => _DateiExtension; set => SetProperty(ref _DateiExtension, value); }
        /// <summary>The data source the offer comes from (the list sorts source 83 first).</summary>
        public int DatenquelleId { get => _DatenquelleId; set => SetProperty(ref _DatenquelleId, value); }

        public void loadTypen(jsonJobs jobs)
        {
            // Keeps only the answer's filter entries whose typid is in TypIds, groups them by
            // typid and takes the first name of each group, so a typid listed twice does not make
            // ToDictionary throw. Example: filter [(3,"IT"),(3,"Software"),(5,"Bau")] with TypIds
            // [3] gives {3: "IT"}. A null jobs or a null filter list gives an empty dictionary.
            JobTyps = (jobs?.filter ?? new List<jsonJobTyp>()).Where(t => TypIds.Contains(t.typid)).GroupBy(t => t.typid).ToDictionary(g => g.Key, g => g.First().bez);
        }

        public void loadJobTypen(jsonJobs jobs)
        {
            // Same steps as loadTypen, but it matches the answer's jobtyps list against JobTypIds;
            // ids with no entry in the answer are simply left out of the dictionary.
            JobTypIdsTyps = (jobs?.jobtyps ?? new List<jsonJobTyp>()).Where(t => JobTypIds.Contains(t.typid)).GroupBy(t => t.typid).ToDictionary(g => g.Key, g => g.First().bez);
        }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return FirmenName;
        }

        /// <summary>
        /// The list image is the provider's logo; the offer itself has no image field here.
        /// </summary>
        protected override string getImage()
        {
            return ProviderLogoUrl;
        }

        protected override DateTime getItemDate()
        {
            return Datum;
        }

        /// <summary>
        /// jsonIsList is not read here. The item loads only from a jsonJobListItem; any other
        /// source returns false and leaves all properties unchanged.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonJobListItem json)
            {
                Bezeichnung = json.bez;
                Teaser = json.teaser;
                VorschauText = json.vorschautext;
                FirmenName = json.firmenName;
                Datum = json.datum;
                Ortname = json.ortname;
                DetailUrl = json.link;
                ProviderLogoUrl = json.providerlogourl;
                ProviderName = json.providerName;
                ProviderUrl = json.providerUrl;
                Salary = json.salary;
                // A missing id list becomes an empty list, so the Contains calls in loadTypen and
                // loadJobTypen never run on null.
                TypIds = json.typids ?? new List<int>();
                JobTypIds = json.jobtypids ?? new List<int>();
                Datei = json.datei;
                Dateibez = json.dateibez;
                Dateisize = json.dateisize;
                DateiExtension = json.dateiextension;
                DatenquelleId = json.datenquelleId;
                return true;
            }

            return false;
        }
    }
}
