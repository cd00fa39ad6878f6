/*
 * Downloads update information from the configured address. It returns that information only when
 * it describes a version newer than both the running one and the one the user already rejected,
 * and returns null in every other case.
 */
using System.Net;

using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.Core.SystemProxies;

namespace Alderex.Flows.AutoUpdate
{
    public class AppUpdateChecker : IAppUpdateChecker
    {
        private readonly IAppSettings appSettings;
        private readonly ISettingsStorage settingsStorage;
        private readonly ILogProxy logger;
        private readonly IWebClientProxy webClient;

        public AppUpdateChecker(IAppSettings appSettings, ILogProxy logger, IWebClientProxy webClient, ISettingsStorage settingsStorage)
        {
            this.appSettings = appSettings;
            this.settingsStorage = settingsStorage;
            this.webClient = webClient;
            this.logger = logger;
        }

        public UpdateInfo CheckForUpdates()
        {
            string upgradeInfo;
            try
            {
                upgradeInfo = this.webClient.DownloadString(appSettings.UpdateInfoAddress);
            }
            catch (WebException exception)
            {
                // Network failures are logged as warnings and end the check, while parse failures
                // below return null without logging.
                this.logger.Warn("Encountered a network error while checking for updates : {0}", exception.ToString());
                return null;
            }

            UpdateInfo currentVersionInfo;
            try
            {
                currentVersionInfo = new UpdateInfo(upgradeInfo);
            }
            catch
            {
                return null;
            }

            if (currentVersionInfo.ApplicationVersion <= this.appSettings.ApplicationVersion)
            {
                return null;
            }

            if (currentVersionInfo.ApplicationVersion <= this.settingsStorage.Get().AlreadyRejectedApplicationVersion)
            {
                return null;
            }

            return currentVersionInfo;
        }
    }
}
