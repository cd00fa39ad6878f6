/*
 * Mutable user settings: account email, token, reminder lead time, the active subscription and all
 * subscriptions, plus operations to save, load and copy values from another instance.
 */
namespace Alderex.Core.Infrastructure
{
    using System;
    using System.Collections.Generic;

    public interface IUserSettings
    {
        string Email { get; set; }
        string AuthenticationToken { get; set; }
        TimeSpan RemindPeriod { get; set; }
        CalendarSubscription ActiveSubscription { get; set; }
        IList<CalendarSubscription> UserSubscriptions { get; set; }

        void Save();
        void Load();
        void CopyAttributesFrom(IUserSettings settings);
        /// <summary>
        /// Reports whether the values needed to download events have been set.
        /// </summary>
        bool EventDownloadAttributesAreSet();
    }
}
