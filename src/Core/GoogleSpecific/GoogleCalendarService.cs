/*
 * Talks to Google Calendar through a proxy for three tasks: listing events of the user's active
 * calendar, listing the calendars a token can see, and exchanging an email and password for a
 * token. Each method sets the token or credentials on the shared proxy before querying it. A
 * GDataRequestException from a query is rethrown with the original as inner exception. It becomes
 * UnauthorizedRequestException when the HTTP status is 401 and RequestException otherwise.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;
using Google.GData.Calendar;
using Google.GData.Client;

namespace Alderex.Core.GoogleSpecific
{
    public class GoogleCalendarService : ICalendarService
    {
        private readonly IUserSettings userSettings;
        private readonly ICalendarServiceProxy calendarService;
        private readonly IDateTimeProxy dateTime;
        private readonly ILogger logger;

        public GoogleCalendarService(IUserSettings userSettings, ICalendarServiceProxy calendarService, IDateTimeProxy dateTime, ILogger logger) {
            this.userSettings = userSettings;
            this.logger = logger;
            this.dateTime = dateTime;
            this.calendarService = calendarService;
        }

        #region ICalendarService Members

        public IList<Event> RetrieveEvents(DateTime start, TimeSpan duration) {
            var result = new List<Event>();

            // Without an email, a token and an active subscription there is nothing to ask for, so
            // an empty list comes back and the service is not contacted.
            if (!userSettings.EventDownloadAttributesAreSet()) {
                return result;
            }

            calendarService.SetAuthenticationToken(userSettings.AuthenticationToken);

            // The window ends at the current time plus duration, not at start plus duration. With
            // start Monday 08:00, now Monday 10:00 and two hours, events from 08:00 to 12:00 are
            // requested.
            EventQuery query = new EventQuery { Uri = new Uri(userSettings.ActiveSubscription.Uri), StartTime = start, EndTime = dateTime.Now().Add(duration) };

            EventFeed feed;

            try {
                feed = calendarService.Query(query);
            } catch (GDataRequestException ex) {
                logger.Debug("Encountered a network error while retrieving the events for {0} : {1}", userSettings.ActiveSubscription.Uri, ex);

                if (ex.Response is HttpWebResponse) {
                    var response = (HttpWebResponse)ex.Response;

                    if (response.StatusCode == HttpStatusCode.Unauthorized) {
                        throw new UnauthorizedRequestException("", ex);
                    }
                }

                throw new RequestException("", ex);
            }

            // The explicit type in foreach casts each feed entry to EventEntry, and each becomes
            // one Event.
            foreach (EventEntry entry in feed.Entries) {
                result.Add(new Event(entry));
            }

            return result;
        }

        public IList<CalendarSubscription> RetrieveCalendarsFor(string authenticationToken) {
            try {
                calendarService.SetAuthenticationToken(authenticationToken);

                CalendarQuery query = new CalendarQuery("http://www.google.com/calendar/feeds/default/allcalendars/full");

                var feed = calendarService.Query(query);

                var result = new List<CalendarSubscription>();

                foreach (var entry in feed.Entries) {
                    // The first link of each calendar entry becomes the subscription Uri, the
                    // value RetrieveEvents queries for the active subscription.
                    result.Add(new CalendarSubscription { Title = entry.Title.Text, Uri = entry.Links[0].AbsoluteUri });
                }

                return result;
            } catch (GDataRequestException ex) {
                if (ex.Response is HttpWebResponse) {
                    var response = (HttpWebResponse)ex.Response;

                    if (response.StatusCode == HttpStatusCode.Unauthorized) {
                        throw new UnauthorizedRequestException("", ex);
                    }
                }

                throw new RequestException("", ex);
            }
        }

        public AuthenticationTokenRetrievalStatus RetrieveAuthenticationToken(string email, string password) {
            try {
                calendarService.SetUserCredentials(email, password);

                var token = calendarService.QueryAuthenticationToken();

                // A null token without an exception is reported as a network error, not as a
                // credentials problem.
                if (token == null) {
                    return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.NetworkError };
                }

                return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.Success, Token = token };
            } catch (InvalidCredentialsException) {
                return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.InvalidCredentials };
            } catch (AuthenticationException) {
                return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.GenericAuthenticationError };
            }
        }

        #endregion
    }
}
