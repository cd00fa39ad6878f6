/*
 * Declares calendar operations: refresh events, list those to display, snooze or dismiss by event
 * or id, mark as displayed, and quick-add.
 */
using System;
using System.Collections.Generic;

namespace Alderex.Core
{
    public interface ICalendar
    {
        void RefreshEvents();

        IList<Event> RetrieveEventsToDisplay();

        /// <summary>
        /// Snooze takes both the parsed TimeSpan and the natural-language text it came from.
        /// </summary>
        void Snooze(Event evt, TimeSpan period, string naturalPeriod);
        void Snooze(string eventId, TimeSpan period, string naturalPeriod);

        void Dismiss(Event evt);
        void Dismiss(string eventId);

        void MarkAsDisplayed(Event evt);
        void QuickAdd(string content);
    }
}
