/*
 * Writes event log entries by source and message, optionally with an entry type.
 */
using System.Diagnostics;

namespace Alderex.Core.SystemProxies
{
    public interface IEventLogProxy
    {
        void WriteEntry(string source, string message);
        void WriteEntry(string source, string message, EventLogEntryType type);
    }
}
