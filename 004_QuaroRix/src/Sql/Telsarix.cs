/*
 * Maps two JSON record kinds into itemBase items, reusing the base KategorieText and GemeindeName
 * fields, and for permissions the position fields, as extra display data. Both convert integer
 * seconds since the Unix epoch into a DateTime without any time zone conversion.
 */
using QuaroRix.Json;
using QuaroRix.Texts;

namespace QuaroRix.Sql
{
    public class telsarixJournalItem : itemBase
    {
        string _Bez;
        string _Text;
        DateTime _TimeStamp;
        public string Bez { get => _Bez; set => SetProperty(ref _Bez, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        public DateTime TimeStamp { get => _TimeStamp; set => SetProperty(ref _TimeStamp, value); }
        protected override string getTitle()
        {
            return Bez;
        }

        protected override string getSubTitle()
        {
            return Text;
        }

        protected override string getImage()
        {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonTelsarixJournal)
            {
                jsonTelsarixJournal json = source as jsonTelsarixJournal;
                // Name takes precedence over Article for the title. Text repeats Article, which
                // duplicates the title when Name is empty, and is an empty string when both are
                // empty.
                Bez = !String.IsNullOrEmpty(json.Name) ? json.Name : json.Article;
                Text = !string.IsNullOrEmpty(Bez) ? json.Article : "";
                // The result has DateTimeKind.Unspecified and is formatted as is, not as local
                // time.
                TimeStamp = new DateTime(1970, 1, 1).AddSeconds(json.Timestamp);
                KategorieText = TimeStamp.ToString("dd.MM.yyyy HH:mm");
                // An Amound above zero shows as "Menge: " plus the number, for example 3 gives
                // "Menge: 3"; zero or a negative value leaves an empty string.
                GemeindeName = json.Amound > 0 ? "Menge: " + json.Amound.ToString() : "";

                return true;
            }

            return false;
        }
    }
    public class telsarixPermissionItem : itemBase
    {
        string _Bez;
        string _Text;
        DateTime _ValidUntil;
        public string Bez { get => _Bez; set => SetProperty(ref _Bez, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        public DateTime ValidUntil { get => _ValidUntil; set => SetProperty(ref _ValidUntil, value); }
        protected override string getTitle()
        {
            return Bez;
        }

        protected override string getSubTitle()
        {
            return Text;
        }

        protected override string getImage()
        {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonTelsarixPermission)
            {
                jsonTelsarixPermission json = source as jsonTelsarixPermission;
                Bez = json.Name;
                Text = json.Description;
                // Same epoch conversion as the journal, so the expiry date is shown without local
                // time adjustment.
                ValidUntil = new DateTime(1970, 1, 1).AddSeconds(json.ValidUntil);
                // KategorieText holds the localized label followed by the expiry date, and
                // GemeindeName holds the Article text.
                KategorieText = AppResourceTexts.lblBonusGueltigBis+": " + ValidUntil.ToString("dd.MM.yyyy");
                Latitude = json.latitude;
                Longitude = json.longitude;
                GemeindeName = json.Article;

                return true;
            }

            return false;
        }
    }
}
