/*
 * Supplies the about view model and shows the about information.
 */
namespace Alderex.UI.About
{
    using Alderex.Flows.About;

    public interface IAboutController
    {
        AboutViewModel GetApplicationInformation();
        void ShowAboutInformation();
    }
}
