/*
 * Keeps the time of the last poll for events and saves it to storage on every assignment. When
 * nothing is stored, it starts one prefetch period back: a one-day period at Tuesday 10:00 gives
 * Monday 10:00.
 */
using System;

namespace Alderex.Core.Infrastructure
{
    public class Session : ISession
    {
        public DateTime LastPolledForEventsOn {
            get {
                return lastPolledForEventsOn;
            }

            set {
                lastPolledForEventsOn = value;
                storage.Save(lastPolledForEventsOn);
            }
        }

        private DateTime lastPolledForEventsOn;

        private readonly ISessionStorage storage;

        public Session(ISessionStorage storage, IAppSettings appSettings) {
            this.storage = storage;

            lastPolledForEventsOn = storage.Load() ?? DateTime.Now - appSettings.EventsPrefetchPeriod;
        }
    }
}
