/*
 * Carries the chosen calendar and the raw remind-period text.
 */
namespace Alderex.UI.Preferences
{
    using Alderex.Core;

    public class PreferencesInputModel
    {
        public CalendarSubscription ActiveSubscription { get; set; }
        public string RemindPeriod { get; set; }
    }
}
