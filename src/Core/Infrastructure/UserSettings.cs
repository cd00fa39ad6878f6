/*
 * Holds the user's account, reminder and calendar choices and moves them to and from an
 * ISettingsStorage. The constructor that takes storage loads at once, then falls back to the
 * application's default reminder period when none was loaded. The parameterless constructor has no
 * storage, so Save and Load on that instance throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using Alderex.Core.Extensions;

namespace Alderex.Core.Infrastructure
{
    public class UserSettings : IUserSettings
    {
        public string Email { get; set; }

        public string AuthenticationToken { get; set; }

        public TimeSpan RemindPeriod { get; set; }

        public CalendarSubscription ActiveSubscription { get; set; }

        public IList<CalendarSubscription> UserSubscriptions { get; set; }

        private readonly ISettingsStorage storage;

        public UserSettings() {}

        public UserSettings(ISettingsStorage storage, IAppSettings appSettings) {
            this.storage = storage;

            Load();

            // Zero stands for unset here, so a stored zero is also replaced by the default.
            if (RemindPeriod == TimeSpan.Zero) {
                RemindPeriod = appSettings.DefaultUserSettings.RemindPeriod;
            }
        }

        public void Save() {
            if (storage == null) {
                throw new InvalidOperationException();
            }

            storage.SaveSettings(this);
        }

        public void Load() {
            if (storage == null) {
                throw new InvalidOperationException();
            }

            var settings = storage.LoadSettings();

            // When storage returns nothing, the current values stay as they are.
            if (settings == null) {
                return;
            }

            CopyAttributesFrom(settings);
        }

        public void CopyAttributesFrom(IUserSettings settings) {
            Email = settings.Email;
            AuthenticationToken = settings.AuthenticationToken;
            RemindPeriod = settings.RemindPeriod;
            ActiveSubscription = settings.ActiveSubscription;
            // The list is assigned, not copied, so afterwards both objects share one subscription
            // list.
            UserSubscriptions = settings.UserSubscriptions;
        }

        public bool EventDownloadAttributesAreSet() {
            return Email.IsNotNullOrEmpty() && AuthenticationToken.IsNotNullOrEmpty() && ActiveSubscription != null;
        }
    }
}
