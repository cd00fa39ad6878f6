/*
 * Data returned to the preferences form: the subscriptions, the active one, the remind period as
 * text, and flags for network errors, authorization errors and remind-period validity.
 */
namespace Alderex.UI.Preferences
{
    using System.Collections.Generic;
    using Alderex.Core;

    public class PreferencesViewModel
    {
        public IList<CalendarSubscription> UserSubscriptions { get; set; }
        public CalendarSubscription ActiveSubscription { get; set; }
        public bool NetworkErrorOccurred { get; set; }
        public bool AuthorizationErrorOccurred { get; set; }
        public bool RemindPeriodIsValid { get; set; }
        public string RemindPeriod { get; set; }

        public PreferencesViewModel()
        {
        }
    }
}
