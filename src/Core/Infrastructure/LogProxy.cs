/*
 * Forwards debug, warning and error logging to the supplied NLog logger. The arguments are format
 * values that NLog applies to the message.
 */
using System;
using NLog;

namespace Alderex.Core.Infrastructure
{
    public class LogProxy : ILogProxy
    {
        private readonly NLog.Logger logger;

        public LogProxy(NLog.Logger logger)
        {
            this.logger = logger;
        }

        public void Debug(string message)
        {
            logger.Debug(message);
        }

        public void Debug(string message, params object[] arguments)
        {
            logger.Debug(message, arguments);
        }

        public void Warn(string message, params object[] arguments)
        {
            logger.Warn(message, arguments);
        }

        /// <summary>
        /// Logs the exception at error level with an empty message.
        /// </summary>
        public void Error(Exception ex)
        {
            logger.ErrorException("", ex);
        }
    }
}
