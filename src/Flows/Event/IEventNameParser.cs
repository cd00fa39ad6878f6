/*
 * Declares a contract that checks event names and extracts openable fragments.
 */
namespace Alderex.Flows.Event
{
    public interface IEventNameParser
    {
        bool CanBeOpened(string eventName);
        string ExtractFragmentToOpen(string eventName);
    }
}
