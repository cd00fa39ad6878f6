/*
 * Decides whether the application runs. If the stored settings lack an email, a token or an active
 * subscription, the first-time wizard must report Complete. Otherwise, or once it does, the
 * controller shows the tray icon, runs the update check command and starts the daemon.
 */
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.Flows.AutoUpdate;
using Alderex.Flows.FirstTimeWizard;
using Alderex.Flows.Tray;

namespace Alderex.Core
{
    public class MainController : IMainController
    {
        public MainController(IDaemon daemon, 
            ITrayIconController trayIconController, 
            IFirstTimeWizardController firstTimeWizardController, 
            IAppController appController,
            ISettingsStorage settingsStorage)
        {
            this.daemon = daemon;
            this.settingsStorage = settingsStorage;
            this.appController = appController;
            this.firstTimeWizardController = firstTimeWizardController;
            this.trayIconController = trayIconController;
        }

        public bool TryToStartApplication()
        {
            // Short-circuits, so the wizard runs only when the settings are incomplete. Returning
            // false leaves the tray icon, update check and daemon unstarted.
            if (!settingsStorage.Get().EventDownloadAttributesAreSet() && firstTimeWizardController.StartConfigurationWizard() != ConfigurationWizardStatus.Complete)
            {
                return false;
            }
            trayIconController.DisplayIcon();
            // The update check runs after the icon appears and before the daemon starts.
            appController.Execute<AppUpdateCheck>();
            daemon.Run();
            return true;
        }

        private readonly IDaemon daemon;
        private readonly ITrayIconController trayIconController;
        private readonly IFirstTimeWizardController firstTimeWizardController;
        private readonly IAppController appController;
        private readonly ISettingsStorage settingsStorage;
    }
}
