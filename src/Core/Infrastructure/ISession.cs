/*
 * Holds one piece of session state: when events were last polled.
 */
namespace Alderex.Core.Infrastructure
{
    using System;

    public interface ISession
    {
        DateTime LastPolledForEventsOn { get; set; }
    }
}
