/*
 * Declares event lookup by id and by a due-time window, plus bulk add and single-event update.
 */
using System;
using System.Collections.Generic;

namespace Alderex.Core
{
    public interface IEventCache
    {
        void Add(IList<Event> events);
        void Update(Event evt);
        IList<Event> FindEventsDueInTheNext(TimeSpan period);
        Event FindById(string id);
    }
}
