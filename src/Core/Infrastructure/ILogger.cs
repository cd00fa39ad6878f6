/*
 * Logging contract for debug messages, with optional arguments, and for exceptions as errors.
 */
namespace Alderex.Core.Infrastructure {
    public interface ILogger {
        void Debug(string message);
        void Debug(string message, params object[] arguments);
        void Error(System.Exception ex);
    }
}
