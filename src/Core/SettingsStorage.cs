using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;
using Newtonsoft.Json;

namespace Alderex.Core
{
    public class SettingsStorage : ISettingsStorage
    {
        private readonly IFileProxy file;

        private readonly IAppSettings appSettings;

        private readonly ICryptoHelper cryptoHelper;

        public SettingsStorage(IFileProxy file, IAppSettings appSettings, ICryptoHelper cryptoHelper) {
            this.file = file;
            this.cryptoHelper = cryptoHelper;
            this.appSettings = appSettings;
        }

        /// <summary>
        /// Settings are serialized to JSON and then encrypted, so the file is not readable as plain
        /// text.
        /// </summary>
        public void SaveSettings(UserSettings settings) {
            var rawSettings = JsonConvert.SerializeObject(settings, Formatting.Indented);

            var encryptedSettings = cryptoHelper.Encrypt(rawSettings);

            file.WriteAllText(appSettings.UserSettingsFile, encryptedSettings);
        }

        public UserSettings LoadSettings() {
            if (!file.Exists(appSettings.UserSettingsFile)) {
                return null;
            }

            var encryptedSettings = file.ReadAllText(appSettings.UserSettingsFile);

            var rawSettings = cryptoHelper.Decrypt(encryptedSettings);

            // A file that fails to decrypt or parse throws here instead of returning null.
            return JsonConvert.DeserializeObject<UserSettings>(rawSettings);
        }
    }
}
