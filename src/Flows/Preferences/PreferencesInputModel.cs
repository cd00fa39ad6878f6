/*
 * Carries the preference values the user entered back to the controller: active subscription,
 * remind period, update checking, double-click action, live-events filter and theme.
 */
using Alderex.Core;
using Alderex.Core.Settings;

namespace Alderex.Flows.Preferences
{
    public class PreferencesInputModel
    {
        public CalendarSubscription ActiveSubscription { get; set; }
        /// <summary>
        /// Raw period text as typed; nothing in this class parses or validates it.
        /// </summary>
        public string RemindPeriod { get; set; }
        public bool AutomaticallyCheckForUpdates { get; set; }

        /// <summary>
        /// Every property is set from its matching argument and keeps a public setter afterwards.
        /// </summary>
        public PreferencesInputModel(CalendarSubscription activeSubscription, string remindPeriod, bool automaticallyCheckForUpdates, DoubleClickAction doubleClickAction, bool onlyDisplayLiveEvents, Theme theme)
        {
            ActiveSubscription = activeSubscription;
            RemindPeriod = remindPeriod;
            AutomaticallyCheckForUpdates = automaticallyCheckForUpdates;
            DoubleClickAction = doubleClickAction;
            OnlyDisplayLiveEvents = onlyDisplayLiveEvents;
            Theme = theme;
        }

        public DoubleClickAction DoubleClickAction { get; set; }
        public bool OnlyDisplayLiveEvents { get; set; }
        public Theme Theme { get; set; }
    }
}
