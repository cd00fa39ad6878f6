/*
 * Builds the NLog configuration at startup and installs it as the active one. A debug-level file
 * log is added only in debug mode, and a warning-level Windows event log target is always added.
 */
using System.IO;
using Alderex.Core.Infrastructure;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Alderex.Core.Startup
{
    public class ConfigureLogger : IStartupTask
    {
        public void Execute()
        {
            var appSettings = ContainerAccessor.Resolve<IAppSettings>();
            var config = new LoggingConfiguration();

            // NLog resolves ${basedir} itself when it writes.
            var debugLogPath = appSettings.IsPortable
                ? "${basedir}/debug-log.txt" // the debug log resides in the base directory in portable mode
                : Path.Combine(
                      System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                      appSettings.ApplicationTitle) + "/debug-log.txt"; // while in normal mode it resides in appdata

            var fileTarget = new FileTarget
            {
                FileName = debugLogPath,
                Layout = "${date} ${stacktrace:topFrames=3} ${message}"
            };
            var eventLogTarget = new EventLogTarget
            {
                Log = "Application",
                Source = appSettings.ApplicationTitle,
                Layout = "${date} ${message} ${exception:format=ToString}"
            };

            // Without DebugMode the file target is never added, so Debug and Info messages go
            // nowhere.
            if (appSettings.DebugMode)
            {
                var debugRule = new LoggingRule("*", LogLevel.Debug, fileTarget);
                config.AddTarget("debug", fileTarget);
                config.LoggingRules.Add(debugRule);
            }

            var errorRule = new LoggingRule("*", LogLevel.Warn, eventLogTarget);
            config.AddTarget("error", eventLogTarget);
            config.LoggingRules.Add(errorRule);

            // Assigning Configuration is what makes NLog apply these rules; until then none of the
            // targets built here receive messages.
            LogManager.Configuration = config;
        }
    }
}
