using System;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Settings;
using Alderex.Flows.Preferences;
using Alderex.UI.FirstTimeWizard;
using Alderex.UI.Preferences;

namespace Alderex.Flows.FirstTimeWizard
{
    /// <summary>
    /// Shows the welcome, credentials, calendar and finish steps in turn. Credentials are checked
    /// and the calendars fetched through the preferences controller, whose unsaved settings are
    /// stored once a calendar is chosen.
    /// </summary>
    public class FirstTimeWizardController : IFirstTimeWizardController
    {
        private readonly IFormFactory formFactory;
        private readonly Preferences.IPreferencesController preferencesController;
        private readonly ISettingsStorage settingsStorage;

        public FirstTimeWizardController(IFormFactory formFactory, Preferences.IPreferencesController preferencesController, ISettingsStorage settingsStorage)
        {
            this.formFactory = formFactory;
            this.settingsStorage = settingsStorage;
            this.preferencesController = preferencesController;
        }

        public ConfigurationWizardStatus StartConfigurationWizard()
        {
            var steps = new Func<IWizardForm>[]
                        {
                            formFactory.BuildWizardWelcomeForm,
                            () => formFactory.BuildWizardCredentialsForm(this),
                            () => formFactory.BuildWizardCalendarForm(this)
                        };

            foreach (var buildStep in steps)
            {
                using (var form = buildStep())
                {
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return ConfigurationWizardStatus.Incomplete;
                    }
                }
            }

            using (var form = formFactory.BuildWizardFinishForm())
            {
                form.ShowDialog();
            }

            return ConfigurationWizardStatus.Complete;
        }

        public CredentialsViewModel VerifyCredentials(CredentialsInputModel model)
        {
            return preferencesController.VerifyCredentials(model);
        }

        public Preferences.PreferencesViewModel RetrieveCalendarSubscriptions()
        {
            return new Preferences.PreferencesViewModel(preferencesController.UnsavedUserSettings.UserSubscriptions);
        }

        public CredentialsViewModel RetrieveCredentials()
        {
            return preferencesController.RetrieveCredentials();
        }

        public void UpdatePreferences(CalendarSubscription activeSubscription)
        {
            var settings = preferencesController.UnsavedUserSettings;
            settings.ActiveSubscription = activeSubscription;
            settingsStorage.Save(settings);
        }
    }
}
