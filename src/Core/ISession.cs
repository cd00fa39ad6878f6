/*
 * Holds the time events were last polled for, readable and writable.
 */
using System;

namespace Alderex.Core
{
    public interface ISession
    {
        DateTime LastPolledForEventsOn { get; set; }
    }
}
