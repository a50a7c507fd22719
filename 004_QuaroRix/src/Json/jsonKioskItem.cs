/*
 * Holds one kiosk entry as a serializable data item: texts, a file name with its extension, a
 * video address, a web address, a start date, an end date and an image flag. Each value is a
 * [DataMember] property whose getter returns its backing field and whose setter passes the new
 * value to SetProperty from jsonDataItem.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonKioskItem : jsonDataItem
    {
        #region -- Backingfields -----

        /// <summary>
        /// Every string field starts as string.Empty, so a newly constructed item reads empty
        /// strings rather than null until a value is assigned.
        /// </summary>
        string _bez = string.Empty;
        string _altbez = string.Empty;
        string _datestring = string.Empty;
        /// <summary>
        /// _beginndate and _datumbis start at DateTime.MinValue, which serves as the value of a
        /// date that has not been set.
        /// </summary>
        DateTime _beginndate = DateTime.MinValue;
        string _datei = string.Empty;
        string _dateiextension = string.Empty;
        string _videourl = string.Empty;
        string _weburl = string.Empty;
        string _vorschautext = string.Empty;
        string _text = string.Empty;
        DateTime _datumbis = DateTime.MinValue;
        /// <summary>
        /// _showImage is the only field that starts as true, so a new item reports its image as
        /// shown until the flag is set to false.
        /// </summary>
        bool _showImage = true;

        #endregion

        #region -- Public Properties --

        /// <summary>
        /// Each property below returns its backing field directly and hands writes to SetProperty,
        /// passing the field by reference.
        /// </summary>
        [DataMember]
        public String bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public String altbez
        {
            get { return _altbez; }
            set { SetProperty(ref _altbez, value); }
        }

        [DataMember]
        public String datestring
        {
            get { return _datestring; }
            set { SetProperty(ref _datestring, value); }
        }

        [DataMember]
        public DateTime beginndate
        {
            get { return _beginndate; }
            set { SetProperty(ref _beginndate, value); }
        }

        [DataMember]
        public String datei
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        [DataMember]
        public String dateiextension
        {
            get { return _dateiextension; }
            set { SetProperty(ref _dateiextension, value); }
        }

        [DataMember]
        public String videourl
        {
            get { return _videourl; }
            set { SetProperty(ref _videourl, value); }
        }

        [DataMember]
        public String weburl
        {
            get { return _weburl; }
            set { SetProperty(ref _weburl, value); }
        }

        [DataMember]
        public String vorschautext
        {
            get { return _vorschautext; }
            set { SetProperty(ref _vorschautext, value); }
        }

        [DataMember]
        public String text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        /// <summary>
        /// datumbis pairs with beginndate above; both keep DateTime.MinValue until they are
        /// assigned, and nothing in this class checks their order.
        /// </summary>
        [DataMember]
        public DateTime datumbis
        {
            get { return _datumbis; }
            set { SetProperty(ref _datumbis, value); }
        }


        [DataMember]
        public bool showImage
        {
            get { return _showImage; }
            set { SetProperty(ref _showImage, value); }
        }

        #endregion

    }
}
