namespace Alderex.UI.FirstTimeWizard
{
    /// <summary>
    /// One step of the first-time wizard; it closes with OK to go on to the next step.
    /// </summary>
    public interface IWizardForm : Flows.IForm
    {
    }
}
