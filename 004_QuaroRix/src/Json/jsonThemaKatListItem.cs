/*
 * Groups entries under one category: bez, katid, color and icon strings plus a list of
 * jsonThemaListListItem entries, each of which holds its own routes and pois lists. Every setter
 * stores its value through the base class's SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{

    [DataContract]
    public class jsonThemaKatListItem : jsonDataItem
    {

        private string _bez = string.Empty;
        private string _color = string.Empty;
        private string _katid = string.Empty;
        private string _icon = string.Empty;
        /// <summary>
        /// Has no initializer, so items stays null until assigned, unlike the string fields, which
        /// start empty; readers must check it before iterating.
        /// </summary>
        private List<jsonThemaListListItem> _items;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public string katid
        {
            get { return _katid; }
            set { SetProperty(ref _katid, value); }
        }


        [DataMember]
        public string color
        {
            get { return _color; }
            set { SetProperty(ref _color, value); }
        }

        [DataMember]
        public string icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        [DataMember]
        public List<jsonThemaListListItem> items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }


    }

}
