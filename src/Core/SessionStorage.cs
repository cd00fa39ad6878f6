/*
 * Stores the last-poll DateTime as JSON in the file named by the app settings. Load returns null
 * when the file is absent, which lets Session supply its own default.
 */
using System;
using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;
using Newtonsoft.Json;

namespace Alderex.Core
{
    public class SessionStorage : ISessionStorage
    {
        private readonly IFileProxy file;
        private readonly IAppSettings appSettings;

        public SessionStorage(IFileProxy file, IAppSettings appSettings)
        {
            this.file = file;
            this.appSettings = appSettings;
        }

        public void Save(DateTime session)
        {
            var jsonString = JsonConvert.SerializeObject(session, Formatting.Indented);
            // Overwrites the file on every save, so it holds only the latest value.
            file.WriteAllText(appSettings.SessionFile, jsonString);
        }

        public DateTime? Load()
        {
            if(!file.Exists(appSettings.SessionFile))
                return null;
            var sessionFileContent = file.ReadAllText(appSettings.SessionFile);
            return JsonConvert.DeserializeObject<DateTime>(sessionFileContent);
        }
    }
}
