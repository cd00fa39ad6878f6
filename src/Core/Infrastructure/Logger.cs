/*
 * Sets up NLog in code and wraps it behind ILogger. Configure sends Error and above to the Windows
 * Application event log under the application title. In debug mode only, it also sends Debug and
 * above to debug-log.txt in the application base directory, so errors then reach both targets. The
 * logger is kept in a static field that every instance shares, and an instance method called
 * before Configure finds that field null.
 */
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Alderex.Core.Infrastructure
{
    public class Logger : ILogger
    {
        private static NLog.Logger logger;

        public static void Configure() {
            var config = new LoggingConfiguration();

            var debugInfoFileTarget = new FileTarget { FileName = "${basedir}/debug-log.txt", Layout = "${date} ${stacktrace:topFrames=2} ${message}" };
            var errorEventLogTarget = new EventLogTarget { Log = "Application", Source = ContainerAccessor.Resolve<IAppSettings>().ApplicationTitle, Layout = "${date} ${message} ${exception:format=ToString}" };

            if (ContainerAccessor.Resolve<IAppSettings>().DebugMode) {
                var debugFileRule = new LoggingRule("*", LogLevel.Debug, debugInfoFileTarget);

                config.AddTarget("debug", debugInfoFileTarget);
                config.LoggingRules.Add(debugFileRule);
            }

            var errorWriterRule = new LoggingRule("*", LogLevel.Error, errorEventLogTarget);
            config.AddTarget("error", errorEventLogTarget);
            config.LoggingRules.Add(errorWriterRule);

            LogManager.Configuration = config;

            logger = NLog.LogManager.GetLogger("logger");
        }

        #region ILogger Members

        public void Debug(string message) {
            logger.Debug(message);
        }

        public void Debug(string message, params object[] arguments) {
            logger.Debug(message, arguments);
        }

        public void Error(System.Exception ex) {
            logger.ErrorException("", ex);
        }

        #endregion
    }
}
