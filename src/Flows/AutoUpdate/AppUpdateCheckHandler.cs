using System.Threading;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Extensions;
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;

namespace Alderex.Flows.AutoUpdate
{
    /// <summary>
    /// Checks for a newer version off the UI thread when the user allows it, and offers a found one
    /// on the UI thread: Yes opens its download address, No remembers the version as turned down.
    /// </summary>
    public class AppUpdateCheckHandler : ICommandHandler<AppUpdateCheck>
    {
        private readonly IAppUpdateChecker updateChecker;
        private readonly ISettingsStorage settingsStorage;
        private readonly IMessageBoxProxy messageBox;
        private readonly IUiThread uiThread;
        private readonly IAppSettings appSettings;
        private readonly IAppController appController;

        public AppUpdateCheckHandler(IAppUpdateChecker updateChecker, ISettingsStorage settingsStorage, IMessageBoxProxy messageBox, IUiThread uiThread, IAppSettings appSettings, IAppController appController)
        {
            this.updateChecker = updateChecker;
            this.appController = appController;
            this.appSettings = appSettings;
            this.uiThread = uiThread;
            this.messageBox = messageBox;
            this.settingsStorage = settingsStorage;
        }

        public void Handle(AppUpdateCheck command)
        {
            if (!settingsStorage.Get().AutomaticallyCheckForUpdates)
            {
                return;
            }

            ThreadPool.QueueUserWorkItem(o =>
            {
                var updateInfo = updateChecker.CheckForUpdates();
                if (updateInfo == null)
                {
                    return;
                }

                var question = "A newer {0} version ({1}) has been released. Would you like to go to the download site?".FormatTo(appSettings.ApplicationTitle, updateInfo.ApplicationVersion);
                uiThread.Post(() => messageBox.AskQuestion(question, result =>
                {
                    if (result == DialogResult.Yes)
                    {
                        appController.Execute(new Open(updateInfo.UpdateAddress));
                        return;
                    }

                    var settings = settingsStorage.Get();
                    settings.AlreadyRejectedApplicationVersion = updateInfo.ApplicationVersion;
                    settingsStorage.Save(settings);
                }));
            });
        }
    }
}
