/*
 * Declares remote calendar calls: list subscriptions for a token, obtain a token from email and
 * password, fetch events in a time window, and quick-add.
 */
using System;
using System.Collections.Generic;

namespace Alderex.Core
{
    public interface ICalendarFacade
    {
        IList<CalendarSubscription> RetrieveCalendarsFor(string authenticationToken);

        AuthenticationTokenRetrievalStatus RetrieveAuthenticationToken(string email, string password);

        IList<Event> RetrieveEvents(DateTime start, TimeSpan duration);

        Event QuickAdd(string content);
    }
}
