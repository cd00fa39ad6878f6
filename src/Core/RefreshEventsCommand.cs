/*
 * Defines an empty command whose handler, under the shared events lock, asks the calendar to
 * refresh its events. On an unauthorized response, it asks the user for credentials and passes a
 * retry of the refresh as the callback.
 */
using Alderex.Core.Infrastructure;

namespace Alderex.Core
{
    public class RefreshEvents : ICommand
    {
    }

    public class RefreshEventsHandler : ICommandHandler<RefreshEvents>
    {
        private readonly EventsLock eventsLock;
        private readonly IAppSettings appSettings;
        private readonly ILogProxy logger;
        private readonly ICalendar calendar;
        private readonly IAppController appController;

        public RefreshEventsHandler(
            EventsLock eventsLock,
            IAppSettings appSettings,
            ILogProxy logger,
            ICalendar calendar,
            IAppController appController)
        {
            this.eventsLock = eventsLock;
            this.appController = appController;
            this.calendar = calendar;
            this.logger = logger;
            this.appSettings = appSettings;
        }

        public void Handle(RefreshEvents command)
        {
            // As with display, the handler gives up silently when the lock is not taken within
            // DaemonLockTimeout.
            if (!System.Threading.Monitor.TryEnter(eventsLock, this.appSettings.DaemonLockTimeout))
            {
                return;
            }

            logger.Debug("RefreshEvents");

            try
            {
                try
                {
                    this.calendar.RefreshEvents();
                }
                catch (UnauthorizedRequestException)
                {
                    // The prompt and the retry run while the lock is still held, so display waits
                    // on them. Other exceptions propagate after the finally releases the lock.
                    this.appController.Execute(new PromptUserToReenterPassword(this.calendar.RefreshEvents));
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(eventsLock);
            }
        }
    }
}
