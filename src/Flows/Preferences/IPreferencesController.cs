/*
 * Declares the preferences flow: showing the preference and credential dialogs, returning view
 * models after loading, updating or verifying input, and exposing user settings not yet saved.
 */
using System.Windows.Forms;
using Alderex.Core.Settings;
using Alderex.UI.Preferences;

namespace Alderex.Flows.Preferences
{
    public interface IPreferencesController
    {
        void ShowPreferences();
        DialogResult ShowCredentials();
        PreferencesViewModel RetrieveCalendarSubscriptions(bool refreshSubscriptions);
        PreferencesViewModel UpdatePreferences(PreferencesInputModel input);
        PreferencesViewModel SetCredentials();
        CredentialsViewModel RetrieveCredentials();
        CredentialsViewModel VerifyCredentials(CredentialsInputModel input);
        UserSettings UnsavedUserSettings { get; }
        DialogResult ShowStandAloneCredentials();
    }
}
