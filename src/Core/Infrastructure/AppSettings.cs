/*
 * Builds the application's fixed configuration once from the app info and the application config
 * file: polling and display intervals, default user settings for new and upgrading users, and the
 * paths of the local data files. Portable mode decides whether those files sit beside the
 * executable or in the user's application data folder.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using Alderex.Core.Extensions;
using Alderex.Core.Settings;

namespace Alderex.Core.Infrastructure
{
    public class AppSettings : IAppSettings
    {
        /// <summary>
        /// Fixed en-US culture, independent of the machine's regional settings.
        /// </summary>
        public static readonly CultureInfo Culture = new CultureInfo("en-US");

        public AppSettings(IAppInfo appInfo)
        {
            ApplicationTitle = appInfo.Title;
            ApplicationVersion = appInfo.Version;
            // Constant identifier, the same for every install and run.
            ApplicationGuid = new Guid("bcb88591-19f7-4242-a312-2dfb70e9eab1");

            EventsPrefetchPeriod = new TimeSpan(1, 0, 0, 0); // 1 day
            EventPollingInterval = new TimeSpan(0, 15, 0); // 15 minutes
            EventDisplayInterval = new TimeSpan(0, 1, 0); // 1 minute

            // Settings for a fresh user; UpgradeUserSettings below differ only in
            // DoubleClickAction and Theme.
            DefaultUserSettings = new UserSettings
                                  {
                                      AutomaticallyCheckForUpdates = true,
                                      RemindPeriod = new TimeSpan(0, 15, 0), // 15 minutes
                                      DoubleClickAction = DoubleClickAction.QuickAdd,
                                      OnlyDisplayLiveEvents = false,
                                      Theme = Theme.Blue
                                  };

            UpgradeUserSettings = new UserSettings
                                  {
                                      AutomaticallyCheckForUpdates = true,
                                      RemindPeriod = new TimeSpan(0, 15, 0), // 15 minutes
                                      DoubleClickAction = DoubleClickAction.ShowCalendar,
                                      OnlyDisplayLiveEvents = false,
                                      Theme = Theme.Silver
                                  };

            // 250 milliseconds.
            DaemonLockTimeout = new TimeSpan(0, 0, 0, 0, 250);
            // The isPortable and debugMode flags come from the appSettings section of the
            // application config file, parsed through ParseAsSafe.
            IsPortable = ConfigurationManager.AppSettings["isPortable"].ParseAsSafe<bool>();

            // Portable installs keep events.json, user.settings and session.json in the
            // executable's folder; otherwise they go into a folder named after the application
            // title under the user's roaming application data.
            var localFolder = IsPortable ? AppDomain.CurrentDomain.BaseDirectory : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationTitle);

            LocalEventStorageFile = Path.Combine(localFolder, "events.json");
            UserSettingsFile = Path.Combine(localFolder, "user.settings");
            SessionFile = Path.Combine(localFolder, "session.json");
            DebugMode = ConfigurationManager.AppSettings["debugMode"].ParseAsSafe<bool>();
            // The title is lowercased and inserted into the update-info address path.
            UpdateInfoAddress = new Uri("http://updates.example/{0}/updateInfo.json".FormatTo(ApplicationTitle.ToLower()));
            QuickAddHelpAddress = "http://www.google.com/support/calendar/bin/answer.py?hl=en&answer=36604";
        }

        public TimeSpan EventsPrefetchPeriod { get; private set; }
        public TimeSpan EventPollingInterval { get; private set; }
        public TimeSpan EventDisplayInterval { get; private set; }
        public TimeSpan DaemonLockTimeout { get; private set; }
        
        public string LocalEventStorageFile { get; private set; }
        public string ApplicationTitle { get; private set; }
        public Version ApplicationVersion { get; private set; }
        public string UserSettingsFile { get; private set; }
        public string SessionFile { get; private set; }
        public bool DebugMode { get; private set; }
        public Uri UpdateInfoAddress { get; private set; }
        public bool IsPortable { get; private set; }
        public Guid ApplicationGuid { get; private set; }
        public UserSettings DefaultUserSettings { get; private set; }
        public UserSettings UpgradeUserSettings { get; private set; }
        public string QuickAddHelpAddress { get; private set; }
    }
}
