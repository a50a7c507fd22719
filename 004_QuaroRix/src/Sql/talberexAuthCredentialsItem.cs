/*
 * Keeps a client id, RfId, device id and name, an access token and its expiry as plain values on
 * an itemBase. No title, subtitle or image is offered, and the JSON load returns false for every
 * source. Values therefore come only from direct assignment.
 */
using QuaroRix.Json;
using System;

namespace QuaroRix.Sql
{
    public class talberexAuthCredentialsItem : itemBase
    {
        /// <summary>
        /// The strings start as "" and the id as 0, so they read as empty rather than null until a
        /// value is assigned.
        /// </summary>
        private int _clientId = 0;
        public int ClientId { get { return _clientId; } set { SetProperty<int>(ref _clientId, value); } }

        private string _rfId = "";
        public string RfId { get { return _rfId; } set { SetProperty<string>(ref _rfId, value); } }

        private string _deviceId = "";
        public string DeviceId { get { return _deviceId; } set { SetProperty<string>(ref _deviceId, value); } }
        private string _deviceName = "";
        public string DeviceName { get { return _deviceName; } set { SetProperty<string>(ref _deviceName, value); } }
        private string _accessToken = "";
        public string AccessToken { get { return _accessToken; } set { SetProperty<string>(ref _accessToken, value); } }

        /// <summary>
        /// Left uninitialised, so it holds DateTime.MinValue until set.
        /// </summary>
        private DateTime _expiry;
        public DateTime Expiry { get { return _expiry; } set { SetProperty<DateTime>(ref _expiry, value); } }



        protected override string getImage()
        {
            return null;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getTitle()
        {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return false;
        }
    }
}
