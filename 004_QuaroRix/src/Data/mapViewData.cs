/*
 * Data shapes for a map view: a list of pins plus a route given as a list of pins. On
 * mapViewDataPin only the [DataMember] members take part in serialization. ClickActionData and
 * ClickInfo stay in memory only. HasClickAction and OnrGnr are computed and serialized, and their
 * empty setters discard incoming values.
 */
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Data
{
    public class mapViewData
    {
        public List<mapViewDataPin> Pins { get; set; }
        public List<mapViewDataPin> Route { get; set; }
    }

    [DataContract]
    public class mapViewDataPin
    {
        public enum PinType { PinDefault, PinMyLocation }

        [DataMember]
        public PinType TypeOfPin { get; set; }

        /// <summary>
        /// This is the Microsoft.Maui.Graphics Color type.
        /// </summary>
        [DataMember]
        public Color PinColor { get; set; }

        [DataMember]
        public double Latitude { get; set; }

        [DataMember]
        public double Longitude { get; set; }

        [DataMember]
        public string PinTitle { get; set; }

        [DataMember]
        public string PinDescription { get; set; }

        [DataMember]
        public string PinFoto { get; set; }

        [DataMember]
        public string PinIcon { get; set; }

        [DataMember]
        public string PinIconDesc { get; set; }

        /// <summary>
        /// Not serialized, so a pin that is deserialized has no click action and HasClickAction
        /// reads false.
        /// </summary>
        public System.EventArgs ClickActionData { get; set; }
        public string ClickInfo { get; set; }

        [DataMember]
        public bool HasClickAction
        {
            get
            {
                // Derived only from whether ClickActionData is null.
                return ClickActionData != null ? true : false;
            }
            set { }
        }

        [DataMember]
        public int Onr { get; set; }

        [DataMember]
        public int Gnr { get; set; }

        /// <summary>
        /// Computed composite key, e.g. Onr 12 and Gnr 3 give "12-3". The empty setter only lets serializers write the member.
        /// </summary>
        [DataMember]
        public string OnrGnr
        {
            get
            {
                return Onr.ToString() + "-" + Gnr.ToString();
            }
            set { }
        }
    }
}
