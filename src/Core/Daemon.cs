/*
 * Drives the background schedule with two thread-pool timers, created stopped and started by Run.
 * One refreshes events and then displays them, the other only displays them, both through the app
 * controller.
 */
using System.Threading;
using Alderex.Core.Infrastructure;

namespace Alderex.Core
{
    public class Daemon : IDaemon
    {
        private readonly Timer eventPollingTimer;
        private readonly Timer eventDisplayTimer;
        private readonly IAppSettings appSettings;
        private readonly ILogProxy logger;
        private readonly IAppController appController;

        public Daemon(IAppSettings appSettings, ILogProxy logger, IAppController appController)
        {
            this.appController = appController;
            this.logger = logger;
            this.appSettings = appSettings;
            // Infinite due time and period keep each timer idle until Run calls Change.
            this.eventPollingTimer = new Timer(this.RefreshEvents, null, Timeout.Infinite, Timeout.Infinite);
            this.eventDisplayTimer = new Timer(this.DisplayUpcomingEvents, null, Timeout.Infinite, Timeout.Infinite);
        }

        public void Run()
        {
            this.logger.Debug("EventPollingInterval: {0}, EventDisplayInterval: {1}", this.appSettings.EventPollingInterval, this.appSettings.EventDisplayInterval);
            // Polling fires at once and then every EventPollingInterval, while display first fires
            // 30 seconds later and then every EventDisplayInterval.
            this.eventPollingTimer.Change(System.TimeSpan.Zero, this.appSettings.EventPollingInterval);
            this.eventDisplayTimer.Change(new System.TimeSpan(0,0,30), this.appSettings.EventDisplayInterval);
        }

        private void RefreshEvents(object state)
        {
            // Refresh runs before display, so events fetched in this tick can be shown in the same
            // tick.
            this.appController
                .Execute<RefreshEvents>()
                .Execute<DisplayEvents>();
        }

        private void DisplayUpcomingEvents(object state)
        {
            this.appController.Execute<DisplayEvents>();
        }
    }
}
