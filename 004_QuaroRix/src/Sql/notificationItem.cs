/*
 * Copies one push message from a jsonNotificationListItem and hands itemBase its title, HeaderInfo
 * as subtitle and its date; it has no image. DatumFormatted is derived from Datum and
 * KachelFunktion from Funktiontypid, and each setter raises the derived property's change notice.
 * Id strings that do not parse become Guid.Empty instead of throwing.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using System;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One push message of the message list: title, text, send date, read state, and the tile
    /// (Kachelgid, KachelFunktion) or link it opens.
    /// </summary>
    public class notificationItem : itemBase
    {
        private Guid _MsgId;
        private string _Bezeichnung;
        private string _Header;
        private string _HeaderInfo;
        private string _Text;
        private DateTime _Datum;
        private int _Funktiontypid;
        private Guid _Kachelgid;
        private string _ExternalLink;
        private bool _Gelesen;
        private int _PushId;
        private string _FontChar;

        public Guid MsgId { get => _MsgId; set => SetProperty(ref _MsgId, value); }
        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string Header { get => _Header; set => SetProperty(ref _Header, value); }
        public string HeaderInfo { get => _HeaderInfo; set => SetProperty(ref _HeaderInfo, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        /// <summary>
        /// DatumFormatted runs Datum through ToLocalTime, which treats a Kind of Unspecified as UTC
        /// and shifts it by the device's offset.
        /// </summary>
        public DateTime Datum { get => _Datum; set { SetProperty(ref _Datum, value); OnPropertyChanged(nameof(DatumFormatted)); } }
        /// <summary>The send date as dd.MM.yyyy HH:mm, null without one.</summary>
        public string DatumFormatted { get => Datum == DateTime.MinValue ? null : Datum.ToLocalTime().ToString("dd.MM.yyyy HH:mm"); }
        public int Funktiontypid { get => _Funktiontypid; set { SetProperty(ref _Funktiontypid, value); OnPropertyChanged(nameof(KachelFunktion)); } }
        /// <summary>
        /// Looked up through Tools.GetFunktion on every read; it is not stored.
        /// </summary>
        public Gem2GoHttpConnection.Gem2GoFunktion KachelFunktion { get => Tools.GetFunktion(Funktiontypid); }
        public Guid Kachelgid { get => _Kachelgid; set => SetProperty(ref _Kachelgid, value); }
        public string ExternalLink { get => _ExternalLink; set => SetProperty(ref _ExternalLink, value); }
        public bool Gelesen { get => _Gelesen; set => SetProperty(ref _Gelesen, value); }
        public int PushId { get => _PushId; set => SetProperty(ref _PushId, value); }
        public string FontChar { get => _FontChar; set => SetProperty(ref _FontChar, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // The subtitle is HeaderInfo, not the message text.
            return HeaderInfo;
        }

        protected override string getImage()
        {
            return null;
        }

        protected override DateTime getItemDate()
        {
            return Datum;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonNotificationListItem json)
            {
                // A null or malformed msgid makes Guid.TryParse return false, giving Guid.Empty
                // instead of an exception.
                MsgId = Guid.TryParse(json.msgid, out Guid msgId) ? msgId : Guid.Empty;
                Bezeichnung = json.bez;
                Header = json.header;
                HeaderInfo = json.headerinfo;
                Text = json.text;
                // The send date wins when set; only a DateTime.MinValue sendedatum falls back to
                // datum.
                Datum = json.sendedatum != DateTime.MinValue ? json.sendedatum : json.datum;
                Funktiontypid = json.funktiontypid;
                // Same rule as MsgId: an unparsable kachelgid becomes Guid.Empty.
                Kachelgid = Guid.TryParse(json.kachelgid, out Guid kachelgid) ? kachelgid : Guid.Empty;
                ExternalLink = json.externallink;
                // The read state is taken from the JSON's gelesen flag at load.
                Gelesen = json.gelesen;
                PushId = json.pushid;
                FontChar = json.fontChar;
                return true;
            }

            // Any other source type returns false and leaves the item unchanged.
            return false;
        }
    }
}
