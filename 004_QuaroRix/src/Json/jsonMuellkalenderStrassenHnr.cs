/*
 * Holds one jsonMuellkalenderStrassenHnr entry. The data contract supplies bez, strassenid, a
 * single typoonr number, a list of typoonr numbers, and lat and lng strings. strassenName, plz and
 * ort carry no [DataMember]. From these values the class derives the display strings Title and
 * SubTitle, a normalised fullName and searchName for matching, two visibility flags, and double
 * coordinates through doubleFromString. Every derived value is recomputed on each read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonMuellkalenderStrassenHnr : jsonDataItem
    {
        #region -- Backingfields --

        string _bez = string.Empty;
        string _lat = string.Empty;
        string _lng = string.Empty;
        int _strassenId;
        int _muellkalendertypoonr;
        /// <summary>
        /// _muellkalendertypoonrs has no initializer and stays null until a list is assigned.
        /// </summary>
        List<int> _muellkalendertypoonrs;
        #endregion

        #region -- Public Properties --

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public int strassenid
        {
            get { return _strassenId; }
            set { SetProperty(ref _strassenId, value); }
        }

        [DataMember]
        public int muellkalendertypoonr
        {
            get { return _muellkalendertypoonr; }
            set { SetProperty(ref _muellkalendertypoonr, value); }
        }

        [DataMember]
        public List<int> muellkalendertypoonrs
        {
            get { return _muellkalendertypoonrs; }
            set { SetProperty(ref _muellkalendertypoonrs, value); }
        }


        [DataMember]
        public string lat
        {
            get { return _lat; }
            set { SetProperty(ref _lat, value); }
        }

        [DataMember]
        public string lng
        {
            get { return _lng; }
            set { SetProperty(ref _lng, value); }
        }

        /// <summary>
        /// strassenName, plz and ort have no [DataMember], so they are not part of the data
        /// contract; they must be assigned separately before Title, SubTitle and fullName can show
        /// them.
        /// </summary>
        string _strassenName = string.Empty;

        public string strassenName
        {
            get { return _strassenName; }
            set { SetProperty(ref _strassenName, value); }
        }

        public string fullName
        {
            get
            {
                if (strassenName == null || bez == null) return "";
                // Turns ß into ss and removes spaces and hyphens: strassenName "Große Str." with
                // bez "12-a" gives "GrosseStr.12a". It returns "" if either part is null.
                return (strassenName + " " + bez).Replace("ß", "ss").Replace(" ", "").Replace("-", "");
            }
        }
        public string searchName
        {
            get
            {
                if (fullName == null) return "";
                // Applies the same three replacements to fullName, which has already had them
                // applied, so the result equals fullName.
                return fullName.Replace("ß", "ss").Replace(" ", "").Replace("-", "");
            }
        }

        string _plz = string.Empty;
        string _ort = string.Empty;

        public string ort
        {
            get { return _ort; }
            set { SetProperty(ref _ort, value); }
        }
        public string plz
        {
            get { return _plz; }
            set { SetProperty(ref _plz, value); }
        }

        public string SubTitle
        {
            get
            {
                if (ort == null || plz == null) return "";
                // Trim drops the joining space when one part is empty: plz "12345" with ort ""
                // gives "12345". When both are empty the result is "", which makes SubTitleVisible
                // false.
                return (plz + " " + ort).Trim();
            }
        }
        public string Title
        {
            get
            {
                if (strassenName == null || bez == null) return "";
                // Unlike fullName, this keeps the original spelling and spacing: "Große Str." with
                // bez "12-a" gives "Große Str. 12-a".
                return strassenName + " " + bez;
            }
        }

        public string Image
        {
            // Image always returns null, so HasImage is always false.
            get { return null; }
        }

        public bool HasImage
        {
            get
            {
                return !String.IsNullOrEmpty(Image);
            }
        }

        public bool SubTitleVisible
        {
            get
            {
                return !String.IsNullOrEmpty(SubTitle);
            }
        }

        public double longitudeAsDouble
        {
            get
            {
                return doubleFromString(lng);
            }
        }

        public double latitudeAsDouble
        {
            get
            {
                return doubleFromString(lat);
            }
        }

        #endregion
    }
}
