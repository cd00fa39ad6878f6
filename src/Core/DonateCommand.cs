/*
 * Defines an empty command whose handler opens a fixed donation web address by issuing a
 * StartProcess command through the app controller.
 */
using Alderex.Core.Infrastructure;

namespace Alderex.Core
{
    public class Donate : ICommand
    {
    }

    public class DonateHandler : ICommandHandler<Donate>
    {
        private readonly IAppController appController;

        public DonateHandler(IAppController appController)
        {
            this.appController = appController;
        }

        public void Handle(Donate command)
        {
            const string donateLink = @"https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=YOUR_PAYPAL_BUSINESS_ID&lc=RO&item_name=Jane%20Doe&item_number=Atchoo&currency_code=EUR&bn=PP%2dDonationsBF%3abtn_donate_LG%2egif%3aNonHosted";

            // The address is handed to the StartProcess handler, which passes it to Process.Start.
            appController.Execute(new StartProcess(donateLink));
        }
    }
}
