/*
 * Supplies the about dialog. It gathers the application title, the version text and the current
 * calendar year into a view model, and shows the form the factory builds, passing this controller
 * to the factory. ShowDialog blocks until the form closes, and the using block then disposes it,
 * since a modal form is not disposed on closing.
 */
using System;

namespace Alderex.Flows.About
{
    public class AboutController : IAboutController
    {
        private readonly IFormFactory formFactory;
        private readonly Core.IAppInfo appInfo;

        public AboutController(IFormFactory formFactory, Core.IAppInfo appInfo) {
            this.formFactory = formFactory;
            this.appInfo = appInfo;
        }

        public AboutViewModel GetApplicationInformation() {
            return new AboutViewModel {
                                          ApplicationTitle = appInfo.Title,
                                          ApplicationVersion = appInfo.Version.ToString(),
                                          Year = DateTime.Now.Year
                                      };
        }

        public void ShowAboutInformation() {
            using (var form = formFactory.BuildAboutForm(this)) {
                form.ShowDialog();
            }
        }
    }
}
