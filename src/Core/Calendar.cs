/*
 * Coordinates calendar events between the remote calendar facade, the local event cache, the
 * session and the user settings. RefreshEvents pulls a window of events into the cache and records
 * when that succeeded, while RetrieveEventsToDisplay reads from the cache those due within the
 * user's remind period. Snooze, Dismiss and MarkAsDisplayed change an event's state or display
 * flag and persist it through the cache's Update, with id overloads looking the event up first.
 * QuickAdd passes its text straight to the facade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alderex.Core.Extensions;
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;

namespace Alderex.Core
{
    public class Calendar : ICalendar
    {
        private readonly Infrastructure.ISession _session;
        private readonly IAppSettings _appSettings;
        private readonly ISettingsStorage _settingsStorage;
        private readonly ICalendarFacade _calendarFacade;
        private readonly IEventCache _eventCache;
        private readonly ILogProxy _logger;

        public Calendar(ICalendarFacade calendarFacade, IEventCache eventCache, Infrastructure.ISession session, IAppSettings appSettings,
            ILogProxy logger, ISettingsStorage settingsStorage)
        {
            _calendarFacade = calendarFacade;
            _settingsStorage = settingsStorage;
            _logger = logger;
            _appSettings = appSettings;
            _session = session;
            _eventCache = eventCache;
        }

        /// <summary>
        /// Fetches events over EventsPrefetchPeriod starting at the computed time, adds them to the
        /// cache and logs each one.
        /// </summary>
        public void RefreshEvents()
        {
            _logger.Debug("Calendar.RefreshEvents");
            _logger.Debug("LastPolledForEventsOn: {0}, EventsPrefetchPeriod: {1}", _session.LastPolledForEventsOn,
                          _appSettings.EventsPrefetchPeriod);

            // With OnlyDisplayLiveEvents set, the window starts at the current time; otherwise it
            // resumes from the previous successful poll, so events that started in between are
            // still fetched.
            var from = (_settingsStorage.Get().OnlyDisplayLiveEvents) ? DateTime.Now : _session.LastPolledForEventsOn;

            try
            {
                IList<Event> events = _calendarFacade.RetrieveEvents(from, _appSettings.EventsPrefetchPeriod);
                _eventCache.Add(events);
                events.ForEach(evt => _logger.Debug("\t{0}", evt));

                // Reached only after RetrieveEvents and Add both succeed; a failed poll leaves the
                // old time in place, so the next refresh covers the missed span again.
                _session.LastPolledForEventsOn = DateTime.Now;
            }
            catch (UnauthorizedRequestException)
            {
                // Authorization failures propagate to the caller; any other RequestException is
                // swallowed and this refresh changes nothing.
                throw;
            }
            catch (RequestException)
            {
            }
        }

        public IList<Event> RetrieveEventsToDisplay()
        {
            UserSettings userSettings = _settingsStorage.Get();
            _logger.Debug("Retrieving events due in the next {0}.", userSettings.RemindPeriod);

            return _eventCache.FindEventsDueInTheNext(userSettings.RemindPeriod);
        }

        public void Snooze(Event evt, TimeSpan period, string naturalPeriod)
        {
            evt.State = EventState.Snoozed;
            // Snoozing at 10:00 for 15 minutes gives StartTimeWithSnooze 10:15, while StartTime
            // keeps the event's real start.
            evt.StartTimeWithSnooze = DateTime.Now + period;
            evt.NaturalSnoozePeriod = naturalPeriod;
            evt.IsCurrentlyDisplayed = false;

            _eventCache.Update(evt);
            _logger.Debug("Snoozed event {0} for {1} (user entered '{2}').", evt.ToShortString(), period, naturalPeriod);
        }

        public void Snooze(string eventId, TimeSpan period, string naturalPeriod)
        {
            Event evt = _eventCache.FindById(eventId);
            Snooze(evt, period, naturalPeriod);
        }

        public void Dismiss(Event evt)
        {
            evt.State = EventState.Dismissed;
            evt.IsCurrentlyDisplayed = false;

            _eventCache.Update(evt);
            _logger.Debug("Dismissed event {0}.", evt.ToShortString());
        }

        public void Dismiss(string eventId)
        {
            Event evt = _eventCache.FindById(eventId);
            Dismiss(evt);
        }

        /// <summary>
        /// Only the display flag changes; state and snooze time stay as they are.
        /// </summary>
        public void MarkAsDisplayed(Event evt)
        {
            evt.IsCurrentlyDisplayed = true;
            _eventCache.Update(evt);
        }

        public void QuickAdd(string content)
        {
            _calendarFacade.QuickAdd(content);
        }
    }
}
