/*
 * Builds the About view model and shows the About information to the user.
 */
namespace Alderex.Flows.About
{
    public interface IAboutController
    {
        AboutViewModel GetApplicationInformation();
        void ShowAboutInformation();
    }
}
