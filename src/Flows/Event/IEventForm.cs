namespace Alderex.Flows.Event
{
    /// <summary>
    /// The reminder window of one event.
    /// </summary>
    public interface IEventForm : IForm
    {
    }
}
