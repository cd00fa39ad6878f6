/*
 * Carries preferences data to the preferences screen: subscriptions and the active one, remind
 * period, update flag, request status, and the double-click and theme choices with their available
 * options. One constructor fills everything; three others each set a single property for partial
 * replies, leaving the rest at their defaults.
 */
using System;
using System.Collections.Generic;
using Alderex.Core;
using Alderex.Core.Settings;

namespace Alderex.Flows.Preferences
{
    public class PreferencesViewModel
    {
        public IList<CalendarSubscription> UserSubscriptions { get; set; }
        public CalendarSubscription ActiveSubscription { get; set; }
        /// <summary>
        /// Marked obsolete, so every use of this property draws a compiler warning.
        /// </summary>
        [Obsolete("trebuie facut merge cu status-ul")]
        public bool RemindPeriodIsValid { get; set; }
        public string RemindPeriod { get; set; }
        public bool AutomaticallyCheckForUpdates { get; set; }

        public CalendarRequestStatus Status { get; set; }

        /// <summary>
        /// Full constructor: each property, including both option arrays, is taken from its
        /// argument with no checks.
        /// </summary>
        public PreferencesViewModel(IList<CalendarSubscription> userSubscriptions, CalendarSubscription activeSubscription, string remindPeriod, bool automaticallyCheckForUpdates, CalendarRequestStatus status, DoubleClickAction[] availableDoubleClickActions, DoubleClickAction doubleClickAction, bool onlyDisplayLiveEvents, Theme[] availableThemes, Theme theme)
        {
            UserSubscriptions = userSubscriptions;
            ActiveSubscription = activeSubscription;
            RemindPeriod = remindPeriod;
            AutomaticallyCheckForUpdates = automaticallyCheckForUpdates;
            Status = status;
            AvailableDoubleClickActions = availableDoubleClickActions;
            DoubleClickAction = doubleClickAction;
            OnlyDisplayLiveEvents = onlyDisplayLiveEvents;
            AvailableThemes = availableThemes;
            Theme = theme;
        }

        /// <summary>
        /// Sets only Status; every other property keeps its default value, so lists and the active
        /// subscription stay null.
        /// </summary>
        public PreferencesViewModel(CalendarRequestStatus status)
        {
            Status = status;
        }

        /// <summary>
        /// Sets only the validity flag; Status stays at its default, which is Success because it is
        /// the first CalendarRequestStatus member.
        /// </summary>
        public PreferencesViewModel(bool remindPeriodIsValid)
        {
            RemindPeriodIsValid = remindPeriodIsValid;
        }

        /// <summary>
        /// Sets only the subscription list, leaving every other property at its default.
        /// </summary>
        public PreferencesViewModel(IList<CalendarSubscription> userSubscriptions)
        {
            UserSubscriptions = userSubscriptions;
        }

        public DoubleClickAction[] AvailableDoubleClickActions { get; set; }

        public DoubleClickAction DoubleClickAction { get; set; }

        public bool OnlyDisplayLiveEvents { get; set; }

        public Theme[] AvailableThemes { get; set; }

        public Theme Theme { get; set; }
    }
}
