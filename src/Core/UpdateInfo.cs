/*
 * Parses the JSON update description into a typed version and an address. The nested type takes
 * both values as strings, and Version's constructor then parses the version text, throwing when it
 * is missing or malformed.
 */
using System;
using Newtonsoft.Json;

namespace Alderex.Core
{
    public class UpdateInfo
    {
        public Version ApplicationVersion { get; set; }

        public string UpdateAddress { get; set; }

        public UpdateInfo(string rawUpdateInfo) {
            var update = JsonConvert.DeserializeObject<UpdateInfoSerialized>(rawUpdateInfo);

            ApplicationVersion = new Version(update.ApplicationVersion);
            UpdateAddress = update.UpdateAddress;
        }

        #region Nested type: UpdateInfoSerialized

        private class UpdateInfoSerialized
        {
            public string ApplicationVersion { get; set; }

            public string UpdateAddress { get; set; }
        }

        #endregion
    }
}
