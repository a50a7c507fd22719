/*
 * Represents one rating of an object, filled from a jsonRating through the itemBase JSON loading
 * hook. Every property with a setter routes it through the inherited SetProperty. Besides the
 * score and text, a rating carries the device it came from, two boolean flags, and an answer with
 * its author. It supplies no title, subtitle or image and returns null for all three.
 */
using System;
using System.Net.Http;

namespace QuaroRix.Sql
{
    public class ratingItem : itemBase
    {
        private int _objOnr = 0;
        private int _rating = 0;
        /// <summary>
        /// Stays DateTime.MinValue until a rating is loaded from JSON.
        /// </summary>
        private DateTime _datum = DateTime.MinValue;
        private string _ratingText = null;
        private string _deviceId = null;
        private bool _gesperrt = false;
        private bool _locked = false;
        private string _answerText = null;
        private string _answerUser = null;

        public int objOnr
        {
            get
            {
                return _objOnr;
            }
            set
            {
                SetProperty(ref _objOnr, value);
            }
        }
        public int rating
        {
            get
            {
                return _rating;
            }
            set
            {
                SetProperty(ref _rating, value);
            }
        }
        public DateTime datum
        {
            get
            {
                return _datum;
            }
            set
            {
                SetProperty(ref _datum, value);
            }
        }
        public string ratingText
        {
            get
            {
                return _ratingText;
            }
            set
            {
                SetProperty(ref _ratingText, value);
            }
        }
        public string deviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                SetProperty(ref _deviceId, value);
            }
        }
        /// <summary>
        /// Computed on each read from datum with DateTime.ToLocalTime. A Local datum is returned
        /// unchanged, while a Utc or Unspecified one is treated as UTC and shifted by the device's
        /// time zone offset. It has no setter or backing field.
        /// </summary>
        public DateTime localDate
        {
            get
            {
                return datum.ToLocalTime();
            }
        }
        public bool gesperrt
        {
            get
            {
                return _gesperrt;
            }
            set
            {
                SetProperty(ref _gesperrt, value);
            }
        }
        public bool locked
        {
            get
            {
                return _locked;
            }
            set
            {
                SetProperty(ref _locked, value);
            }
        }
        public string answerText
        {
            get
            {
                return _answerText;
            }
            set
            {
                SetProperty(ref _answerText, value);
            }
        }
        public string answerUser
        {
            get
            {
                return _answerUser;
            }
            set
            {
                SetProperty(ref _answerUser, value);
            }
        }

        /// <summary>
        /// All three display hooks return null, so callers that use itemBase's title, subtitle or
        /// image get no text or picture for a rating.
        /// </summary>
        protected override string getTitle()
        {
            return null;
        }
        protected override string getSubTitle()
        {
            return null;
        }
        protected override string getImage()
        {
            return null;
        }

        #region Json

        /// <summary>
        /// Copies every rating field and returns true only when source is a jsonRating. For any
        /// other jsonDataItem it returns false and leaves the current values unchanged. jsonIsList
        /// is not used here.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
        {
            if (source is Json.jsonRating)
            {
                var jsonSource = source as Json.jsonRating;

                // Each assignment goes through its property setter, and therefore through
                // SetProperty.
                objOnr = jsonSource.objOnr;
                rating = jsonSource.rating;
                datum = jsonSource.datum;
                ratingText = jsonSource.ratingText;
                deviceId = jsonSource.deviceId;
                gesperrt = jsonSource.gesperrt;
                locked = jsonSource.locked;
                answerText = jsonSource.answerText;
                answerUser = jsonSource.answerUser;

                return true;
            }

            return false;
        }

        #endregion Json
    }
}
