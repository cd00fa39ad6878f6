/*
 * Keeps calendar events in a storage backend, merging incoming batches by id and answering queries
 * for events that should be shown now, measured against an injected clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alderex.Core.SystemProxies;

namespace Alderex.Core
{
    public class EventCache : IEventCache
    {
        private readonly IEventStorage storage;
        private readonly IDateTimeProxy dateTime;

        public EventCache(IEventStorage storage, IDateTimeProxy dateTime)
        {
            this.storage = storage;
            this.dateTime = dateTime;
        }

        public void Add(IList<Event> events)
        {
            // An event counts as present only when exactly one stored event has its id. Present
            // events are updated and all others are added.
            foreach (Event evt in events)
            {
                if (this.ContainsEvent(evt))
                {
                    this.storage.Update(evt);
                }
                else
                {
                    this.storage.Add(evt);
                }
            }
        }

        public void Update(Event evt)
        {
            this.storage.Update(evt);
        }

        public IList<Event> FindEventsDueInTheNext(TimeSpan period)
        {
            var now = dateTime.Now();
            var periodEnd = now.Add(period);
            var result = new List<Event>();

            foreach (var evt in this.storage.Events)
            {
                // Events already on screen are skipped, so no event is returned twice while it is
                // showing.
                if (evt.IsCurrentlyDisplayed)
                {
                    continue;
                }

                // A snoozed event is due once its snoozed start has passed, and a pending one is
                // due if it starts before now plus period. For example, at 10:00 with a 15-minute
                // period, a pending event starting at 10:10 is returned and one at 10:20 is not.
                if (evt.State == EventState.Snoozed && evt.StartTimeWithSnooze <= now ||
                    evt.State == EventState.Pending && evt.StartTime <= periodEnd)
                {
                    result.Add(evt);
                }
            }

            return result;
        }

        public Event FindById(String id)
        {
            // Returns null when no stored event has the id.
            return this.storage.Events.FirstOrDefault(evt => evt.Id == id);
        }

        private bool ContainsEvent(Event evt)
        {
            return this.storage.Events.Count(e => e.Id == evt.Id) == 1;
        }
    }
}
