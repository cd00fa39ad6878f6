/*
 * Provides Google Calendar operations through the GData proxy: downloading events for the active
 * subscription, quick adding an event from free text, listing the calendars a token can see, and
 * exchanging email and password for a token. Each request first sets the authentication token on
 * the shared proxy, which keeps that token between calls. Event, quick add and calendar requests
 * log request failures and rethrow them through the exception wrapper. Token retrieval instead
 * turns the failures it recognises into a status result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Alderex.Core.Settings;
using Alderex.Core.SystemProxies;
using Google.GData.Calendar;
using Alderex.Core.Infrastructure;
using Google.GData.Client;
using CalendarEntry=Google.GData.Calendar.CalendarEntry;

namespace Alderex.Core.GoogleSpecific
{
	public class GoogleCalendarFacade : ICalendarFacade
	{
		public GoogleCalendarFacade(
			ISettingsStorage settingsStorage, 
			ICalendarServiceProxy calendarService, 
			IDateTimeProxy dateTime, 
			ILogProxy logger, 
			IGDataExceptionWrapper exceptionWrapper)
		{
			this.settingsStorage = settingsStorage;
            this.exceptionWrapper = exceptionWrapper;
			this.logger = logger;
			this.dateTime = dateTime;
			this.calendarService = calendarService;
		}

		public IList<Event> RetrieveEvents(DateTime start, TimeSpan duration)
		{
			var settings = settingsStorage.Get();			
			var eventList = new List<Event>();

			// If the settings are incomplete, the method returns an empty list and sends no
			// request.
			if (settings.EventDownloadAttributesAreSet() == false)
				return eventList; 

			calendarService.SetAuthenticationToken(settings.AuthenticationToken);

			// The window begins at start but ends duration after the current time, not after
			// start. For example, a start of yesterday with a duration of 2 hours asks for
			// yesterday through two hours from now.
			var query = new EventQuery
			{
				Uri = new Uri(settings.ActiveSubscription.Uri),
				StartTime = start,
				EndTime = dateTime.Now().Add(duration)
			};

            EventFeed resultFeed;
		    try
		    {
		        resultFeed = calendarService.Query(query);
		    }
		    catch (GDataRequestException ex)
		    {
                logger.Warn("Encountered a GData request error while retrieving the events for {0} : {1}", settings.ActiveSubscription.Uri, ex.ToString());
                // Logs the subscription URI, then throws whatever the wrapper builds, so callers
                // never see the raw GDataRequestException.
                throw exceptionWrapper.Wrap(ex);
		    }

		    foreach (EventEntry entry in resultFeed.Entries)
		    {
				eventList.Add(new Event(entry));
			}
            
		    return eventList;
		}

        /// <summary>
        /// Sends the text as a quick add insert so the service builds the event from it. The
        /// response stream is disposed unread, and the method returns null even on success.
        /// </summary>
        public Event QuickAdd(string content)
        {
            var settings = settingsStorage.Get();
            calendarService.SetAuthenticationToken(settings.AuthenticationToken);

            var entry = new EventEntry("", content) { QuickAdd = true };
            try
            {
                var stream = calendarService.EntrySend(new Uri(settings.ActiveSubscription.Uri), entry, GDataRequestType.Insert);
                stream.Dispose();
                return null;
            }
            catch (GDataRequestException ex)
            {
                logger.Warn("Encountered a GData request error while quick adding content '{0}' : {1}", content, ex.ToString());
                throw exceptionWrapper.Wrap(ex);
            }
            catch (WebException ex)
            {
                logger.Warn("Encountered a request error while quick adding content '{0}' : {1}", content, ex.ToString());
                // Network failures become a RequestException with an empty message and the
                // WebException as its inner exception.
                throw new RequestException("", ex);
            }
        }

		/// <summary>
		/// Uses the token passed in, not the stored one, and leaves it set on the shared proxy.
		/// Each calendar's URI is taken from its first link, so an entry without links throws an
		/// exception that is not caught.
		/// </summary>
		public IList<CalendarSubscription> RetrieveCalendarsFor(string authenticationToken)
		{
		    try
		    {
		        calendarService.SetAuthenticationToken(authenticationToken);
		        var query = new CalendarQuery("http://www.google.com/calendar/feeds/default/allcalendars/full");
		        var feed = calendarService.Query(query);
		        var availableCalendars = new List<CalendarSubscription>();

		        foreach (CalendarEntry calendar in feed.Entries)
		        {
		            availableCalendars.Add(new CalendarSubscription
		            {
		                Title = calendar.Title.Text,
		                Uri = calendar.Links[0].AbsoluteUri
		            });
		        }
		        return availableCalendars;
		    }
		    catch (GDataRequestException ex)
		    {
                logger.Warn("Encountered a GData request error while retrieving the calendars : {0}", ex.ToString());
                throw exceptionWrapper.Wrap(ex);
		    }
		}

		/// <summary>
		/// Maps the outcome to a CredentialsCheckResult. Exceptions other than those caught below
		/// propagate to the caller.
		/// </summary>
		public AuthenticationTokenRetrievalStatus RetrieveAuthenticationToken(string email, string password)
		{
		    string authenticationToken;
            try
            {
                calendarService.SetUserCredentials(email, password);
                authenticationToken = calendarService.QueryAuthenticationToken();
                // A null token is reported as a network error, not as bad credentials.
                if (authenticationToken == null)
                {
                    return new AuthenticationTokenRetrievalStatus {Result = CredentialsCheckResult.NetworkError };
                }
                else
                {
                    return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.Success, Token = authenticationToken };
                }
            }
            catch (InvalidCredentialsException)
            {
                // Caught ahead of AuthenticationException so that bad credentials keep their own
                // result.
                return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.InvalidCredentials };
            }
            catch (AuthenticationException)
            {
                return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.GenericAuthenticationError };
            }
            catch (WebException webException)
            {
                // Only an HTTP 403 response counts as invalid credentials. Any other WebException,
                // including one with no response, falls through to NetworkError.
                var httpResponse = webException.Response;
                if (httpResponse is HttpWebResponse)
                {
                    var response = (HttpWebResponse)httpResponse;

                    if (response.StatusCode == HttpStatusCode.Forbidden)
                    {
                        return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.InvalidCredentials };
                    }
                }
            }
		    return new AuthenticationTokenRetrievalStatus { Result = CredentialsCheckResult.NetworkError };
        }
            
	    private readonly ISettingsStorage settingsStorage;
		private readonly ICalendarServiceProxy calendarService;
		private readonly IDateTimeProxy dateTime;
		private readonly ILogProxy logger;
        private readonly IGDataExceptionWrapper exceptionWrapper;
	}
}
