/*
 * Exposes read-only application configuration: event prefetch, polling and display intervals,
 * daemon lock timeout, storage and session file paths, title, version and GUID, update and help
 * addresses, debug and portable flags, and default and upgrade user settings.
 */
using System;
using Alderex.Core.Settings;

namespace Alderex.Core.Infrastructure
{
    public interface IAppSettings
    {
        TimeSpan EventsPrefetchPeriod { get; }
        TimeSpan EventPollingInterval { get; }
        TimeSpan EventDisplayInterval { get; }
        TimeSpan DaemonLockTimeout { get; }
        string LocalEventStorageFile { get; }
        string ApplicationTitle { get; }
        Version ApplicationVersion { get; }
        string UserSettingsFile { get; }
        string SessionFile { get; }
        bool DebugMode { get; }
        Uri UpdateInfoAddress { get; }
        Guid ApplicationGuid { get; }
        UserSettings DefaultUserSettings { get; }
        UserSettings UpgradeUserSettings { get; }
        string QuickAddHelpAddress { get; }
        bool IsPortable { get; }
    }
}
