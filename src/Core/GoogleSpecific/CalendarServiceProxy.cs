/*
 * Wraps the GData CalendarService created with an application name. Each member forwards
 * credentials, tokens, event and calendar queries, and entry sends unchanged to the one service
 * held in the field. A token or credentials set by one call therefore stay in force for every
 * later call on this instance.
 */
using System;
using System.IO;
using Google.GData.Calendar;
using Google.GData.Client;

namespace Alderex.Core.GoogleSpecific
{
    public class CalendarServiceProxy : ICalendarServiceProxy
    {
        public CalendarServiceProxy(string applicationName)
        {
            calendar = new CalendarService(applicationName);
        }

        public void SetUserCredentials(string username, string password)
        {
            calendar.setUserCredentials(username, password);
        }

        public void SetAuthenticationToken(string token)
        {
            calendar.SetAuthenticationToken(token);
        }

        /// <summary>
        /// Uses the credentials from SetUserCredentials, so call that first, as
        /// RetrieveAuthenticationToken does.
        /// </summary>
        public string QueryAuthenticationToken()
        {
            return calendar.QueryClientLoginToken();
        }

        public EventFeed Query(EventQuery query)
        {
            return calendar.Query(query);
        }
        
        public CalendarFeed Query(CalendarQuery query)
        {
            return calendar.Query(query);
        }

        public Stream EntrySend(Uri feedUri, AtomEntry baseEntry, GDataRequestType type)
        {
            return calendar.EntrySend(feedUri, baseEntry, type);
        }

        private readonly CalendarService calendar;
    }
}
