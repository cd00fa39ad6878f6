/*
 * Runs the first-time setup wizard, returning its status. It also verifies entered credentials,
 * lists calendar subscriptions, returns the stored credentials and applies the chosen preferences.
 */
namespace Alderex.UI.FirstTimeWizard
{
    using Alderex.Core;
    using Alderex.UI.Preferences;

    public interface IFirstTimeWizardController
    {
        ConfigurationWizardStatus StartConfigurationWizard();
        CredentialsViewModel VerifyCredentials(CredentialsInputModel model);
        void UpdatePreferences(PreferencesInputModel inputModel);
        PreferencesViewModel RetrieveCalendarSubscriptions();
        CredentialsViewModel RetrieveCredentials();
    }
}
