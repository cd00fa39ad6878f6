/*
 * Describes an available application version and the address to get it from. It is built either
 * directly or from JSON in which ApplicationVersion is a version string and UpdateAddress is a
 * string.
 */
using System;
using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;
using Newtonsoft.Json;

namespace Alderex.Flows.AutoUpdate
{
    public class UpdateInfo
    {
        public Version ApplicationVersion { get; private set; }
        public string UpdateAddress { get; private set; }

        public UpdateInfo(string updateInfoString)
        {
            var updateInfo = JsonConvert.DeserializeObject<UpdateInfoSerialized>(updateInfoString);
            // Version throws on a null or badly formed string. For example, "1.2.3" parses but "1"
            // throws.
            this.ApplicationVersion = new Version(updateInfo.ApplicationVersion);
            this.UpdateAddress = updateInfo.UpdateAddress;
        }

        public UpdateInfo(Version applicationVersion, string updateAddress)
        {
            this.ApplicationVersion = applicationVersion;
            this.UpdateAddress = updateAddress;
        }

        class UpdateInfoSerialized
        {
            public string ApplicationVersion { get; set; }
            public string UpdateAddress { get; set; }
        }
    }
}
