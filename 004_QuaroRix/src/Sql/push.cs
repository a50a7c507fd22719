using System;
using SQLite;


namespace QuaroRix.Sql {

    /// <summary>
    /// push Service Params class
    /// </summary>
    public class push {
        /// <summary>
        /// Gid
        /// </summary>
        public Guid Gid { get; set; }
        /// <summary>
        /// Device Registration Id
        /// </summary>
        public string DeviceRegistrationId { get; set; }
        /// <summary>
        /// Platform
        /// </summary>
        public int PlatformId { get; set; }
        /// <summary>
        /// HubId
        /// </summary>
        public int HubId { get; set; }
        /// <summary>
        /// VersionId
        /// </summary>
        public int VersionId { get; set; }
        /// <summary>
        /// DeviceId
        /// </summary>
        public string DeviceId { get; set; }
        /// <summary>
        /// SprachId
        /// </summary>
        public int SprachId { get; set; }
        /// <summary>
        /// push service tags
        /// </summary>
        public List<pushTags> Tags { get; set; }
    }
}
