/*
 * Builds each form a flow needs, passing in the view model or controller it works with: event,
 * preferences, the four wizard pages, stand-alone credentials and About. Create<T> builds any
 * IForm type from a controller object; QuickAddController calls it with itself to obtain its
 * QuickAddForm.
 */
using Alderex.Flows.Event;
using Alderex.Flows.Preferences;
using Alderex.UI.FirstTimeWizard;
using Alderex.Flows.FirstTimeWizard;

namespace Alderex.Flows
{
    public interface IFormFactory
    {
        IEventForm BuildEventForm(EventViewModel viewModel, IEventController controller);
        IPreferencesForm BuildPreferencesForm(IPreferencesController controller);
        IWizardForm BuildWizardWelcomeForm();
        IWizardForm BuildWizardCredentialsForm(FirstTimeWizard.IFirstTimeWizardController controller);
        IWizardForm BuildWizardCalendarForm(FirstTimeWizard.IFirstTimeWizardController controller);
        IWizardForm BuildWizardFinishForm();
        ICredentialsForm BuildStandAloneCredentialsForm(IPreferencesController controller);
        IForm BuildAboutForm(About.IAboutController controller);

        T Create<T>(object controller) where T : IForm;
    }
}
