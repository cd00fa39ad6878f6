/*
 * Routes exceptions that escape Windows Forms message handling, and those that reach the AppDomain
 * unhandled, to the error log. Logger methods rely on the NLog logger that Logger.Configure sets,
 * which BootstrapApplication runs beforehand.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Alderex.Core.Infrastructure
{
    public static class ExceptionHandler
    {
        private static readonly Logger logger = new Logger();

        public static void RegisterUnhandledExceptionEvents() {
            Application.ThreadException += OnThreadException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e) {
            logger.Error((Exception)e.ExceptionObject);
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e) {
            logger.Error(e.Exception);
        }
    }
}
