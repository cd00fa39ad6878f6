/*
 * Stores user settings as indented JSON, encrypted with the crypto helper, in the application's
 * user settings file, and reads them back by the reverse steps. One static set of serializer
 * settings, with converters for Version, DoubleClickAction and Theme, serves both directions. So a
 * value written by Save is read back through the same converter in Get.
 */
using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;
using Newtonsoft.Json;

namespace Alderex.Core.Settings
{
    public class SettingsStorage : ISettingsStorage
    {
        private static readonly JsonSerializerSettings serializerSettings = new JsonSerializerSettings
        {
            Converters = { new VersionConverter(), new DoubleClickActionConverter(), new ThemeConverter() }
        };

        private readonly IFileProxy file;

        private readonly IAppSettings appSettings;

        private readonly ICryptoHelper cryptoHelper;

        public SettingsStorage(IFileProxy file, IAppSettings appSettings, ICryptoHelper cryptoHelper) {
            this.file = file;
            this.cryptoHelper = cryptoHelper;
            this.appSettings = appSettings;
        }

        public void Save(UserSettings settings) {
            var rawSettings = JsonConvert.SerializeObject(settings, Formatting.Indented, serializerSettings);

            var encryptedSettings = cryptoHelper.Encrypt(rawSettings);

            file.WriteAllText(appSettings.UserSettingsFile, encryptedSettings);
        }

        /// <summary>
        /// Without a file the defaults of a fresh install are returned; otherwise the stored values
        /// are laid over the upgrade set, so a value an older file lacks takes the upgrade set's.
        /// </summary>
        public UserSettings Get() {
            if (!file.Exists(appSettings.UserSettingsFile)) {
                return new UserSettings(appSettings.DefaultUserSettings);
            }

            var encryptedSettings = file.ReadAllText(appSettings.UserSettingsFile);

            // Nothing here catches a failed decryption or malformed JSON, so either one leaves Get
            // as an exception.
            var rawSettings = cryptoHelper.Decrypt(encryptedSettings);

            var settings = new UserSettings(appSettings.UpgradeUserSettings);
            // By Json.NET's default, a collection property that already holds a list is added to
            // rather than replaced, while scalar values are overwritten.
            JsonConvert.PopulateObject(rawSettings, settings, serializerSettings);
            return settings;
        }
    }
}
