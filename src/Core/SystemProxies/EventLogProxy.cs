/*
 * Writes Windows event log entries under a given source through EventLog.WriteEntry. Without an
 * explicit type, an entry is written as Information.
 */
using System.Diagnostics;

namespace Alderex.Core.SystemProxies
{
    public class EventLogProxy : IEventLogProxy
    {
        public void WriteEntry(string source, string message)
        {
            EventLog.WriteEntry(source, message);
        }


        public void WriteEntry(string source, string message, EventLogEntryType type)
        {
            EventLog.WriteEntry(source, message, type);
        }
    }

}
