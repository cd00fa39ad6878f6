/*
 * Declares two update-check entry points, one named as asynchronous; neither returns a value.
 */
namespace Alderex.Core
{
    public interface IAppUpdateChecker
    {
        void CheckForUpdatesAsync();
        void CheckForUpdates();
    }
}
