/*
 * Handles one event's reminder: display it, snooze it and get a view model back, or dismiss it.
 */
namespace Alderex.UI.Event
{
    using Alderex.Core;
    using Alderex.Flows.Event;

    public interface IEventController
    {
        void Display(Event evt);
        EventViewModel Snooze(EventInputModel inputModel);
        void Dismiss(EventInputModel inputModel);
    }
}
