/*
 * Saves and retrieves the whole UserSettings object in one call each.
 */
namespace Alderex.Core.Settings
{
    public interface ISettingsStorage
    {
        void Save(UserSettings settings);
        UserSettings Get();
    }
}
