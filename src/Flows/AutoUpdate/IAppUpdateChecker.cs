/*
 * Checks for application updates and returns the outcome as an UpdateInfo.
 */
namespace Alderex.Flows.AutoUpdate
{
    public interface IAppUpdateChecker
    {
        UpdateInfo CheckForUpdates();
    }
}
