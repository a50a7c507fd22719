/*
 * Stores one user's progress on one poi of one route as a database row. schnitzeljagdItem creates,
 * refreshes and saves these rows through SqlDatabase while it loads a route. They are never filled
 * from JSON, because loadJsonData always returns false. Rows are matched to the route by onrAsInt
 * and to the poi by poiOnr, and they also keep the poi's location, distances, points and quiz
 * link.
 */
using QuaroRix.Data;

namespace QuaroRix.Sql {
    public class schnitzeljagdUserPunkteItem : itemBase {

        #region properties
        int _punkte;
        public int punkte {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        /// <summary>
        /// Points earned for the poi, where 0 means none. When a nonzero value differs from punkte,
        /// schnitzeljagdItem replaces it with punkte.
        /// </summary>
        int _userpunkte;
        public int userpunkte {
            get { return _userpunkte; }
            set { SetProperty(ref _userpunkte, value); }
        }

        int _poiOnr;
        public int poiOnr {
            get { return _poiOnr; }
            set { SetProperty(ref _poiOnr, value); }
        }

        int _sicherheitsstufe;
        public int sicherheitsstufe {
            get { return _sicherheitsstufe; }
            set { SetProperty(ref _sicherheitsstufe, value); }
        }

        int _maxDistance;
        public int maxDistance {
            get { return _maxDistance; }
            set { SetProperty(ref _maxDistance, value); }
        }

        bool _sent;
        public bool sent {
            get { return _sent; }
            set { SetProperty(ref _sent, value); }
        }

        /// <summary>
        /// schnitzeljagdItem clears this for all of the route's rows, then sets it again for each
        /// poi in the current list.
        /// </summary>
        bool _aktiv;
        public bool aktiv {
            get { return _aktiv; }
            set { SetProperty(ref _aktiv, value); }
        }

        string _instanceId;
        public string instanceId {
            get { return _instanceId; }
            set { SetProperty(ref _instanceId, value); }
        }

        int _beaconDistance;
        public int beaconDistance {
            get { return _beaconDistance; }
            set { SetProperty(ref _beaconDistance, value); }
        }

        /// <summary>
        /// The 1-based position in the loaded, possibly rotated order. On the next load, the
        /// lowest-ranked row whose poi still exists decides the start.
        /// </summary>
        int _reihung;
        public int reihung {
            get { return _reihung; }
            set { SetProperty(ref _reihung, value); }
        }

        bool _isQuiz;
        public bool isQuiz {
            get { return _isQuiz; }
            set { SetProperty(ref _isQuiz, value); }
        }
        /// <summary>
        /// Written only for quiz routes; otherwise it keeps its earlier value.
        /// </summary>
        int _quizOnr;
        public int quizOnr {
            get { return _quizOnr; }
            set { SetProperty(ref _quizOnr, value); }
        }

        bool _quizSolved;
        public bool quizSolved
        {
            get { return _quizSolved; }
            set { SetProperty(ref _quizSolved, value); }
        }

        string _nickname;
        public string nickname {
            get { return _nickname; }
            set { SetProperty(ref _nickname, value); }
        }
        string _email;
        public string email {
            get { return _email; }
            set { SetProperty(ref _email, value); }
        }

        #endregion
        protected override string getTitle() {
            return null;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getImage() {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source) {
            return false;
        }
    }
}
