/*
 * Holds one rating entry: an integer objOnr, an integer rating, a DateTime, rating text, a device
 * id, two separate lock flags and an answer text with its user. All members except localDate carry
 * DataMember and route their setters through base.SetProperty. localDate has no DataMember, so
 * under the DataContract it is computed on read and never serialized.
 */
using  System.Runtime.Serialization;

namespace QuaroRix.Json
{
   
    [DataContract()]
    public class jsonRating : jsonDataItem
    {
        public jsonRating() : base()
        {
        }

        /// <summary>
        /// objOnr links the rating to an object number; this class does not check that the number
        /// exists.
        /// </summary>
        int _objOnr;
        [DataMember()]
        public int objOnr
        {
            get
            {
                return _objOnr;

            }
            set
            {
                base.SetProperty(ref _objOnr, value);
            }
        }

        int _rating;
        [DataMember()]
        public int rating
        {
            get
            {
                return _rating;

            }
            set
            {
                base.SetProperty(ref _rating, value);
            }
        }

        /// <summary>
        /// _datum has no initializer, so it defaults to DateTime.MinValue with Kind Unspecified
        /// until it is set.
        /// </summary>
        DateTime _datum;
        [DataMember()]
        public DateTime datum
        {
            get
            {
                return _datum;

            }
            set
            {
                base.SetProperty(ref _datum, value);
            }
        }
		/// <summary>
		/// localDate calls ToLocalTime on every read. A Utc or Unspecified value is treated as UTC
		/// and shifted, so 12:00 on a machine at UTC+2 reads 14:00, while a value already of Kind
		/// Local comes back unchanged.
		/// </summary>
		public DateTime localDate 
		{
		get
			{
				return datum.ToLocalTime();
			}
		}

        string _ratingText = String.Empty;
        [DataMember()]
        public string ratingText
        {
            get
            {
                return _ratingText;

            }
            set
            {
                base.SetProperty(ref _ratingText, value);
            }
        }

        string _deviceId = String.Empty;
        [DataMember()]
        public string deviceId
        {
            get
            {
                return _deviceId;

            }
            set
            {
                base.SetProperty(ref _deviceId, value);
            }
        }
        /// <summary>
        /// gesperrt and locked are separate fields that both start false. No code here links them,
        /// so each one must be set on its own.
        /// </summary>
        bool _gesperrt = false;
        [DataMember()]
        public bool gesperrt
        {
            get
            {
                return _gesperrt;

            }
            set
            {
                base.SetProperty(ref _gesperrt, value);
            }
        }
        bool _locked = false;
        [DataMember()]
        public bool locked
        {
            get
            {
                return _locked;

            }
            set
            {
                base.SetProperty(ref _locked, value);
            }
        }
		/// <summary>
		/// answerText and answerUser start as String.Empty and are set independently of ratingText,
		/// so a rating can carry text without an answer.
		/// </summary>
		string _answerText = String.Empty;
		[DataMember()]
		public string answerText
		{
			get
			{
				return _answerText;

			}
			set
			{
				base.SetProperty(ref _answerText, value);
			}
		}
		string _answerUser = String.Empty;
		[DataMember()]
		public string answerUser
		{
			get
			{
				return _answerUser;

			}
			set
			{
				base.SetProperty(ref _answerUser, value);
			}
		}
	}
}
