/*
 * Declares debug, warning and error logging; Debug and Warn also accept format arguments.
 */
using System;

namespace Alderex.Core.Infrastructure
{
    public interface ILogProxy
    {
        void Debug(string message);
        void Debug(string message, params object[] arguments);
        void Error(Exception ex);
        void Warn(string message, params object[] arguments);
    }
}
