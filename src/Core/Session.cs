/*
 * Holds the time events were last polled. The value is loaded from session storage at
 * construction, defaulting to five minutes before now, and every assignment is written straight
 * back to storage.
 */
using System;

namespace Alderex.Core
{
    public class Session : ISession
    {
        public DateTime LastPolledForEventsOn
        {
            get { return lastPolledForEventsOn; }
            set
            {
                lastPolledForEventsOn = value;
                storage.Save(lastPolledForEventsOn);
            }
        }

        public Session(ISessionStorage storage)
        {
            this.storage = storage;
            lastPolledForEventsOn = storage.Load() ?? DateTime.Now.AddMinutes(-5);
        }

        private DateTime lastPolledForEventsOn;
        private readonly ISessionStorage storage;
    }
}
