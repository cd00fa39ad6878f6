/*
 * Declares the first-time setup wizard's operations: starting it, checking and fetching
 * credentials, listing calendar subscriptions and saving the chosen active subscription.
 */
using Alderex.Core;
using Alderex.Flows.Preferences;
using Alderex.UI.Preferences;

namespace Alderex.Flows.FirstTimeWizard
{
    public interface IFirstTimeWizardController
    {
        ConfigurationWizardStatus StartConfigurationWizard();
        CredentialsViewModel VerifyCredentials(CredentialsInputModel model);
        Preferences.PreferencesViewModel RetrieveCalendarSubscriptions();
        CredentialsViewModel RetrieveCredentials();
        void UpdatePreferences(CalendarSubscription activeSubscription);
    }
}
