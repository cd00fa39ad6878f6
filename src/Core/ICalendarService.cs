/*
 * Describes calendar access: trade an email and password for a token-retrieval status, list
 * subscribed calendars for a token, and fetch events starting at a time over a duration.
 */
namespace Alderex.Core
{
    using System;
    using System.Collections.Generic;

    public interface ICalendarService
    {   
        IList<CalendarSubscription> RetrieveCalendarsFor(string authenticationToken);
        AuthenticationTokenRetrievalStatus RetrieveAuthenticationToken(string email, string password);
        IList<Event> RetrieveEvents(DateTime start, TimeSpan duration);
    }
}
