/*
 * Checks for a newer release by downloading an update description, parsing it into UpdateInfo and
 * comparing its version with the running one. CheckForUpdatesAsync queues the worker on a
 * thread-pool thread and returns at once, while CheckForUpdates runs it on the caller's thread.
 * Only a WebException is caught, logged and ignored. Any other failure leaves the worker as an
 * exception.
 */
using System;
using System.Net;
using System.Threading;
using Alderex.Core.Extensions;
using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;
using Alderex.Flows;
using System.Windows.Forms;

namespace Alderex.Core
{
    public class AppUpdateChecker : IAppUpdateChecker
    {
        private readonly IAppSettings appSettings;
        private readonly ILogger logger;
        private readonly IMessageBoxProxy messageBox;
        private readonly IProcessProxy process;
        private readonly IWebClientProxy webClient;

        public AppUpdateChecker(IAppSettings appSettings, IMessageBoxProxy messageBox, ILogger logger, IProcessProxy process, IWebClientProxy webClient) {
            this.appSettings = appSettings;
            this.webClient = webClient;
            this.process = process;
            this.logger = logger;
            this.messageBox = messageBox;
        }

        public void CheckForUpdatesAsync() {
            ThreadPool.UnsafeQueueUserWorkItem(CheckForUpdatesWorker, null);
        }

        public void CheckForUpdates() {
            CheckForUpdatesWorker(null);
        }

        private void CheckForUpdatesWorker(object state) {
            string response;

            try {
                response = webClient.DownloadString(appSettings.UpdateInfoAddress);
            } catch (WebException ex) {
                logger.Debug("Encountered a network error while checking for updates : {0}", ex);

                return;
            }

            var updateInfo = new UpdateInfo(response);

            if (updateInfo.ApplicationVersion <= appSettings.ApplicationVersion) {
                return;
            }

            var result = messageBox.AskQuestion(string.Format("A newer {0} version ({1}) has been released. Would you like to go to the download site?", appSettings.ApplicationTitle, updateInfo.ApplicationVersion));

            if (result != DialogResult.Yes) {
                return;
            }

            Uri updateUri;

            // Process.Start hands the string to the shell, so only absolute http or https
            // addresses are opened. A relative path or any other scheme ends the check silently.
            if (!Uri.TryCreate(updateInfo.UpdateAddress, UriKind.Absolute, out updateUri) || (updateUri.Scheme != Uri.UriSchemeHttp && updateUri.Scheme != Uri.UriSchemeHttps)) {
                return;
            }

            process.Start(updateInfo.UpdateAddress);
        }
    }
}
