/*
 * Holds user preferences: the account email and token, the reminder period, the active and
 * available calendar subscriptions, an update version the user rejected, and display options. The
 * copy constructor duplicates each property, and EventDownloadAttributesAreSet reports whether
 * enough is set to download events.
 */
using System;
using System.Collections.Generic;
using Alderex.Core.Extensions;

namespace Alderex.Core.Settings
{
    public class UserSettings
    {
        public string Email { get; set; }
        public string AuthenticationToken { get; set; }
        public TimeSpan RemindPeriod { get; set; }
        public CalendarSubscription ActiveSubscription { get; set; }
        public IList<CalendarSubscription> UserSubscriptions { get; set; }
        public Version AlreadyRejectedApplicationVersion { get; set; }

        public bool AutomaticallyCheckForUpdates { get; set; }
        public DoubleClickAction DoubleClickAction { get; set; }
        public bool OnlyDisplayLiveEvents { get; set; }

        public Theme Theme { get; set; }

        public UserSettings()
        {
        }

        /// <summary>
        /// The subscription list is shared with the source, not copied, so adding to it through
        /// either object affects both.
        /// </summary>
        public UserSettings(UserSettings settings)
        {
            Email = settings.Email;
            AuthenticationToken = settings.AuthenticationToken;
            RemindPeriod = settings.RemindPeriod;
            ActiveSubscription = settings.ActiveSubscription;
            UserSubscriptions = settings.UserSubscriptions;
            AlreadyRejectedApplicationVersion = settings.AlreadyRejectedApplicationVersion;
            AutomaticallyCheckForUpdates = settings.AutomaticallyCheckForUpdates;
            DoubleClickAction = settings.DoubleClickAction;
            OnlyDisplayLiveEvents = settings.OnlyDisplayLiveEvents;
            Theme = settings.Theme;
        }

        /// <summary>
        /// True only when the email and token pass IsNotNullOrEmpty and an active subscription
        /// exists. GoogleCalendarFacade returns no events and MainController runs the wizard when
        /// this is false.
        /// </summary>
        public bool EventDownloadAttributesAreSet()
        {
            return Email.IsNotNullOrEmpty() &&
                   AuthenticationToken.IsNotNullOrEmpty() &&
                   ActiveSubscription != null;
        }

    }
}
