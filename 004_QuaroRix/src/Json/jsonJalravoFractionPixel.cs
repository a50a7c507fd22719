/*
 * Holds one named entry of a pixel count: an integer value, an IsAllowed flag and two colour
 * strings. Each DataMember sets an explicit Name, so the wire keys are lowercase even though the
 * C# properties are PascalCase. Setters go through base.SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract()]
    public class jsonJalravoFractionPixel : jsonDataItem
    {
        public jsonJalravoFractionPixel() : base()
        {
        }
        string _name = String.Empty;
        /// <summary>
        /// The Name argument fixes the wire key as "name", so renaming the C# property keeps the
        /// contract stable, while editing the Name string breaks it for existing data.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                base.SetProperty(ref _name, value);
            }
        }

        int _value;
        [DataMember(Name = "value")]
        public int Value
        {
            get
            {
                return _value;

            }
            set
            {
                base.SetProperty(ref _value, value);
            }
        }

        /// <summary>
        /// The explicit false matches the bool default, so an entry built through the constructor
        /// counts as not allowed until it is set.
        /// </summary>
        bool _isAllowed = false;
        [DataMember(Name = "isAllowed")]
        public bool IsAllowed
        {
            get
            {
                return _isAllowed;

            }
            set
            {
                base.SetProperty(ref _isAllowed, value);
            }
        }
        /// <summary>
        /// The property is called ColorLight but its wire key is "color", while ColorDark maps to
        /// "colorDark". Both fields start as null, unlike _name, so check them before use.
        /// </summary>
        string _color;
        [DataMember(Name = "color")]
        public string ColorLight
        {
            get
            {
                return _color;

            }
            set
            {
                base.SetProperty(ref _color, value);
            }
        }


        string _colordark;
        [DataMember(Name = "colorDark")]
        public string ColorDark
        {
            get
            {
                return _colordark;

            }
            set
            {
                base.SetProperty(ref _colordark, value);
            }
        }
    }
}
