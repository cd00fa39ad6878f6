/*
 * Drives the preferences and credentials dialogs: it shows them, returns calendar subscriptions
 * with or without a refresh, applies input and returns updated view models, and verifies
 * credentials. PreferencesForm calls RetrieveCalendarSubscriptions on load and on refresh,
 * UpdatePreferences on OK and SetCredentials from its link.
 */
namespace Alderex.UI.Preferences
{
    using System.Windows.Forms;
    using Alderex.Core.Infrastructure;
    using Alderex.Core.Settings;

    public interface IPreferencesController
    {
        DialogResult ShowPreferences();
        DialogResult ShowCredentials();
        PreferencesViewModel RetrieveCalendarSubscriptions(bool withRefresh);
        PreferencesViewModel UpdatePreferences(PreferencesInputModel inputModel);
        PreferencesViewModel SetCredentials();

        CredentialsViewModel RetrieveCredentials();
        CredentialsViewModel VerifyCredentials(CredentialsInputModel inputModel);
        UserSettings UnsavedUserSettings { get; }
        DialogResult ShowStandAloneCredentials();
    }
}
