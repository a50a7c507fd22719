/*
 * Holds one event registration entry in the cache. loadJsonData copies the eight fields of a
 * jsonVeranstaltungAnmeldung through the properties, and two read-only properties derive display
 * values from StatusTypId. Both derived properties carry [Ignore], so SQLite-net maps no column
 * for them and they are recomputed on each read. Title, subtitle and image all return null, so
 * this item supplies no list text or picture through those hooks.
 */
using System;
using SQLite;
using QuaroRix;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    ///<summary>Item for storing the eVeranstaltungAnmeldung entries in the Sql 'cache'</summary>
    public class veranstaltungAnmeldungItem : itemBase
    {
        /// <summary>field for benutzer onr</summary>
        private int _BenutzerOnr;
        ///<inheritdoc/>
        public int BenutzerOnr {
            get { return _BenutzerOnr; }
            set { SetProperty(ref _BenutzerOnr, value); }
        }
        /// <summary>field for date</summary>
        private DateTime _Datum;
        ///<inheritdoc/>
        public DateTime Datum {
            get { return _Datum; }
            set { SetProperty(ref _Datum, value); }
        }
        /// <summary>field for remark</summary>
        private String _Anmerkung;
        ///<inheritdoc/>
        public String Anmerkung {
            get { return _Anmerkung; }
            set { SetProperty(ref _Anmerkung, value); }
        }
        /// <summary>firstname</summary>
        private String _Vorname;
        ///<inheritdoc/>
        public String Vorname {
            get { return _Vorname; }
            set { SetProperty(ref _Vorname, value); }
        }

        /// <summary>lastname</summary>
        private String _Nachname;
        ///<inheritdoc/>
        public String Nachname {
            get { return _Nachname; }
            set { SetProperty(ref _Nachname, value); }
        }

        /// <summary>status typ id</summary>
        private int _StatusTypId;
        ///<inheritdoc/>
        public int StatusTypId {
            get { return _StatusTypId; }
            set { SetProperty(ref _StatusTypId, value); }
        }

        /// <summary>abbreviation</summary>
        private String _Abbreviation;
        ///<inheritdoc/>
        public String Abbreviation {
            get { return _Abbreviation; }
            set { SetProperty(ref _Abbreviation, value); }
        }

        /// <summary>is current user</summary>
        private Boolean _IsUser;
        ///<inheritdoc/>
        public Boolean IsUser {
            get { return _IsUser; }
            set { SetProperty(ref _IsUser, value); }
        }

        /// <inheritdoc/>
        protected override String getImage()
        {
            return null;
        }

        /// <inheritdoc/>
        protected override String getSubTitle()
        {
            return null;
        }

        /// <inheritdoc/>
        protected override String getTitle()
        {
            return null;
        }

        /// <inheritdoc/>
        [Ignore]
        public String StatusIcon
        {
            get
            {
                // Maps the status id to a FontAwesome glyph: 6400 gives the check circle and 6401
                // the question circle. Every other value, including 6402 and the int default 0 of
                // an unloaded item, gives the minus circle.
                switch(this.StatusTypId)
                {
                    case 6400:
                        return FontAwesome.FACheckCircle;
                    case 6401:
                        return FontAwesome.FAQuestionCircle;
                    default:
                        return FontAwesome.FAMinusCircle;
                }
            }

        }

        /// <inheritdoc/>
        [Ignore]
        public Microsoft.Maui.Graphics.Color StatusIconColor
        {
            get
            {
                // Uses the same ids as StatusIcon but has a separate case for 6402. A 6402 entry
                // therefore gets its own color while its icon is still the default minus circle.
                // Any other id, such as 0, gets the #808080 fallback.
                switch (this.StatusTypId)
                {
                    case 6400:
                        return Microsoft.Maui.Graphics.Color.FromHex("32873C");
                    case 6401:
                        return Microsoft.Maui.Graphics.Color.FromHex("#E07000");
                    case 6402:
                        return Microsoft.Maui.Graphics.Color.FromHex("#e00033");
                    default:
                        return Microsoft.Maui.Graphics.Color.FromHex("#808080");
                }
            }

        }

        ///<inheritdoc/>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Only a jsonVeranstaltungAnmeldung is accepted. Any other source returns false and
            // leaves every field as it was.
            if (source is jsonVeranstaltungAnmeldung)
            {
                var item = source as jsonVeranstaltungAnmeldung;
                // Each value goes through its property setter and so through SetProperty. Datum
                // takes the DateTime as the JSON object holds it, with no conversion here.
                this.BenutzerOnr = item.benutzerOnr;
                this.Datum = item.datum;
                this.Anmerkung = item.anmerkung;
                this.Vorname = item.vorname;
                this.Nachname = item.nachname;
                this.StatusTypId = item.statusTypId;
                this.Abbreviation = item.abbreviation;
                this.IsUser = item.isUser;

                return true;
            }
            return false;
        }

    }
}
