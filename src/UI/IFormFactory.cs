/*
 * Builds each window the UI shows. The caller passes in the controller that the form calls back
 * into, and for the event form also its starting view model. The four wizard pages all come back
 * as IWizardForm; the welcome and finish pages take no controller.
 */
namespace Alderex.UI
{
    using Alderex.UI.About;
    using Alderex.UI.Event;
    using Alderex.UI.FirstTimeWizard;
    using Alderex.UI.Preferences;

    public interface IFormFactory
    {
        IEventForm BuildEventForm(EventViewModel viewModel, IEventController controller);
        /// <summary>
        /// The flag tells the preferences form whether to prompt for credentials once it has
        /// loaded.
        /// </summary>
        IPreferencesForm BuildPreferencesForm(bool shouldSetCredentialsWhenLoaded, IPreferencesController controller);
        ICredentialsForm BuildCredentialsForm(IPreferencesController controller);
        IWizardForm BuildWizardWelcomeForm();
        IWizardForm BuildWizardCredentialsForm(IFirstTimeWizardController controller);
        IWizardForm BuildWizardCalendarForm(IFirstTimeWizardController controller);
        IWizardForm BuildWizardFinishForm();
        IAboutForm BuildAboutForm(IAboutController controller);

        /// <summary>
        /// A second credentials builder, separate from BuildCredentialsForm, taking the same
        /// controller.
        /// </summary>
        ICredentialsForm BuildStandAloneCredentialsForm(IPreferencesController controller);
    }
}
