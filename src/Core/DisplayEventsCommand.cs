/*
 * Defines an empty command and its handler, which takes the shared events lock, asks the calendar
 * for the events due for display and hands each one to the event controller.
 */
using Alderex.Core.Infrastructure;

namespace Alderex.Core
{
    public class DisplayEvents : ICommand
    {
    }

    public class DisplayEventsHandler : ICommandHandler<DisplayEvents>
    {
        private readonly EventsLock eventsLock;
        private readonly IAppSettings appSettings;
        private readonly Flows.Event.IEventController eventController;
        private readonly ICalendar calendar;
        private readonly ILogProxy logger;

        public DisplayEventsHandler(
            Flows.Event.IEventController eventController,
            ICalendar calendar,
            ILogProxy logger,
            EventsLock eventsLock,
            IAppSettings appSettings)
        {
            this.eventController = eventController;
            this.appSettings = appSettings;
            this.eventsLock = eventsLock;
            this.logger = logger;
            this.calendar = calendar;
        }

        public void Handle(DisplayEvents command)
        {
            // If the lock is not obtained within DaemonLockTimeout, the command is dropped
            // silently rather than queued, and the next timer tick tries again.
            if (!System.Threading.Monitor.TryEnter(eventsLock, this.appSettings.DaemonLockTimeout))
            {
                return;
            }

            logger.Debug("DisplayEvents");

            try
            {
                var events = calendar.RetrieveEventsToDisplay();
                foreach (Event evt in events)
                {
                    logger.Debug("\t{0}", evt);
                    eventController.Display(evt);
                }
            }
            finally
            {
                // Released in finally, so an exception from the calendar or the controller cannot
                // leave the lock held and block later refreshes and displays.
                System.Threading.Monitor.Exit(eventsLock);
            }
        }
    }
}
