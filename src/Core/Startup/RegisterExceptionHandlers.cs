/*
 * Routes unhandled exceptions from the UI thread and from other threads to the error log.
 */
using System;
using System.Windows.Forms;
using Alderex.Core.Infrastructure;

namespace Alderex.Core.Startup
{
    public class RegisterExceptionHandlers : IStartupTask
    {
        private readonly ILogProxy log;

        public RegisterExceptionHandlers(ILogProxy log)
        {
            this.log = log;
        }

        public void Execute()
        {
            // CatchException sends UI-thread exceptions to ThreadException instead of the
            // AppDomain handler. This call must run before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Exceptions caught on the UI thread are logged and the program goes on.
            Application.ThreadException += (sender, e) => { this.log.Error(e.Exception); };
            // This handler only logs, and the process still terminates after an unhandled
            // exception on another thread.
            AppDomain.CurrentDomain.UnhandledException +=
                (sender, e) => { this.log.Error((Exception)e.ExceptionObject); };
        }
    }
}
