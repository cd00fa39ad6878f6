/*
 * Declares the GData calendar service calls the code relies on: setting credentials or a token,
 * fetching a token, querying event and calendar feeds, and sending entries.
 */
using System.IO;
using Google.GData.Calendar;
using Google.GData.Client;

namespace Alderex.Core.GoogleSpecific
{
    public interface ICalendarServiceProxy
    {
        void SetUserCredentials(string username, string password);
        string QueryAuthenticationToken();
        EventFeed Query(EventQuery query);
        CalendarFeed Query(CalendarQuery query);
        void SetAuthenticationToken(string token);
        Stream EntrySend(System.Uri feedUri, AtomEntry baseEntry, GDataRequestType type);
    }
}
