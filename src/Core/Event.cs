/*
 * Represents one calendar event with its real times, its reminder state and a snooze-adjusted
 * start time. It can be built from raw values, from JSON or from a Google Calendar entry, and
 * CopyAttributesFrom merges fresher data into an existing instance while keeping its identity.
 */
using System;
using Alderex.Core.Extensions;
using Alderex.Core.GoogleSpecific;
using Google.GData.Calendar;
using Newtonsoft.Json;

namespace Alderex.Core
{
    public class Event
    {
        public Event()
        {
        }

        /// <summary>
        /// Used for JSON deserialization; the snooze start begins equal to the real start time.
        /// </summary>
        [JsonConstructor]
        public Event(string id, string name, DateTime startTime, DateTime endTime, EventState state)
        {
            Id = id;
            Name = name;
            StartTime = startTime;
            EndTime = endTime;
            StartTimeWithSnooze = startTime;
            State = state;
        }

        /// <summary>
        /// New events start in the Pending state.
        /// </summary>
        public Event(string id, string name, DateTime startTime, DateTime endTime)
            : this(id, name, startTime, endTime, EventState.Pending)
        {
        }

        /// <summary>
        /// Takes the id, the title text and the first entry of Times from the Google Calendar
        /// entry.
        /// </summary>
        public Event(EventEntry entry)
            : this(entry.EventId(), entry.Title.Text, entry.Times[0].StartTime, entry.Times[0].EndTime)
        {
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
        public EventState State { get; set; }
        public DateTime StartTimeWithSnooze { get; set; }
        public string NaturalSnoozePeriod { get; set; }

        /// <summary>
        /// Not serialized, so events loaded from JSON start with this flag false.
        /// </summary>
        [JsonIgnore]
        public bool IsCurrentlyDisplayed { get; set; }

        /// <summary>
        /// A change to either the start or end time resets State to Pending first, so a snoozed
        /// event whose time moved also takes evt's snooze time; an unchanged snoozed event keeps
        /// its own.
        /// </summary>
        public void CopyAttributesFrom(Event evt)
        {
            Name = evt.Name;

            if (StartTime != evt.StartTime ||
                EndTime != evt.EndTime)
            {
                State = EventState.Pending;
            }

            if (State != EventState.Snoozed)
            {
                StartTimeWithSnooze = evt.StartTimeWithSnooze; // don't override a previously set snooze time
            }

            StartTime = evt.StartTime;
            EndTime = evt.EndTime;
        }

        public override string ToString()
        {
            // Id is argument 0 but is printed last.
            return "Name: {1}, StartTime: {2}, StartTimeWithSnooze: {3}, State: {4}, Id: {0}".FormatTo(Id, Name, StartTime, StartTimeWithSnooze, State);
        }

        public string ToShortString()
        {
            return "{0}/{1}".FormatTo(Id, Name);
        }
    }
}
