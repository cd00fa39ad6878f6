using System;
using Alderex.Flows.About;
using Alderex.Flows.Event;
using Alderex.Flows.FirstTimeWizard;
using Alderex.Flows.Preferences;
using Alderex.UI.FirstTimeWizard;
using Alderex.UI.Preferences;

namespace Alderex.Flows
{
    public class FormFactory : IFormFactory
    {
        public IEventForm BuildEventForm(EventViewModel viewModel, IEventController controller)
        {
            return new ReminderForm(viewModel, controller);
        }

        public IPreferencesForm BuildPreferencesForm(Preferences.IPreferencesController controller)
        {
            return new PreferencesForm(controller);
        }

        public IWizardForm BuildWizardWelcomeForm()
        {
            return new WizardForm("Welcome", "Welcome! This wizard connects the reminders to one of your Google calendars.", "&Next");
        }

        public IWizardForm BuildWizardCredentialsForm(FirstTimeWizard.IFirstTimeWizardController controller)
        {
            return new CredentialsForm(controller);
        }

        public IWizardForm BuildWizardCalendarForm(FirstTimeWizard.IFirstTimeWizardController controller)
        {
            return new WizardCalendarForm(controller);
        }

        public IWizardForm BuildWizardFinishForm()
        {
            return new WizardForm("Finished", "All set. The reminders run from the icon in the system tray.", "&Finish");
        }

        public ICredentialsForm BuildStandAloneCredentialsForm(Preferences.IPreferencesController controller)
        {
            return new CredentialsStandAloneForm(controller);
        }

        public IForm BuildAboutForm(IAboutController controller)
        {
            return new AboutForm(controller);
        }

        /// <summary>
        /// Creates a T through its constructor that takes the controller.
        /// </summary>
        public T Create<T>(object controller) where T : IForm
        {
            return (T)Activator.CreateInstance(typeof(T), controller);
        }
    }
}
