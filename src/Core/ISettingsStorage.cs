/*
 * Saves a UserSettings object and loads one back.
 */
namespace Alderex.Core
{
    using Alderex.Core.Infrastructure;

    public interface ISettingsStorage
    {
        void SaveSettings(UserSettings settings);
        UserSettings LoadSettings();
    }
}
