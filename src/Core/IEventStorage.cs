/*
 * Declares a stored event list with single-event add and update operations.
 */
using System.Collections.Generic;

namespace Alderex.Core
{
    public interface IEventStorage
    {
        IList<Event> Events { get; }
        void Add(Event evt);
        void Update(Event evt);
    }
}
