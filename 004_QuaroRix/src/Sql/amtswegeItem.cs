/*
 * Maps a jsonAmtswegeListItem field for field into an item whose title is Bezeichnung and whose
 * subtitle is TypoBez, with no image; any other source makes loadJsonData return false.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class amtswegeItem : itemBase
    {
        string _Bezeichnung;
        string _Externallink;
        string _Providerlogo;
        string _Providerurl;
        int _TypoOnr;
        string _TypoBez;
        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string Externallink { get => _Externallink; set => SetProperty(ref _Externallink, value); }
        public string Providerlogo { get => _Providerlogo; set => SetProperty(ref _Providerlogo, value); }
        public string Providerurl { get => _Providerurl; set => SetProperty(ref _Providerurl, value); }
        public int TypoOnr { get => _TypoOnr; set => SetProperty(ref _TypoOnr, value); }
        public string TypoBez { get => _TypoBez; set => SetProperty(ref _TypoBez, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return TypoBez;
        }

        protected override string getImage()
        {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // jsonIsList is ignored, so list and detail loads map the same fields.
            if (source is jsonAmtswegeListItem)
            {
                jsonAmtswegeListItem json = source as jsonAmtswegeListItem;
                Bezeichnung = json.bez;
                Externallink = json.externallink;
                Providerlogo = json.providerlogo;
                Providerurl = json.providerurl;
                TypoOnr = json.typoonr;
                TypoBez = json.typobez;

                return true;
            }
            return false;
        }
    }
}
