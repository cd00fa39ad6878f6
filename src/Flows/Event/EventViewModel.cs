/*
 * EventViewModel carries event data from the controller to the form, and carries the snooze
 * validity flag back. EventInputModel carries the event ID and raw snooze text from the form to
 * the controller.
 */
using System;

namespace Alderex.Flows.Event
{
    public class EventViewModel
    {
        public string EventId { get; set; }
        public string EventName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string SnoozePeriod { get; set; }
        public bool SnoozePeriodIsValid { get; set; }
        public string DueIn { get; set; }
    }

    public class EventInputModel
    {
        public string EventId { get; set; }
        public string SnoozePeriod { get; set; }
    }
}
