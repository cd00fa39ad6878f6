using System;
using System.Drawing;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Flows.FirstTimeWizard;
using Alderex.Flows.Preferences;
using ComponentFactory.Krypton.Toolkit;

namespace Alderex.UI.Preferences
{
    /// <summary>
    /// Asks for the Google account and password, prefilled with the stored account; it closes only
    /// once the controller verified them. Used by the preferences and by the first-time wizard.
    /// </summary>
    public class CredentialsForm : WizardForm, ICredentialsForm
    {
        private readonly Func<CredentialsInputModel, CredentialsViewModel> verifyCredentials;
        private readonly KryptonTextBox txtAccount = new KryptonTextBox { Name = "txtAccount", Location = new Point(81, 68), Size = new Size(334, 22) };
        private readonly KryptonTextBox txtPassword = new KryptonTextBox { Name = "txtPassword", Location = new Point(81, 94), Size = new Size(334, 22), UseSystemPasswordChar = true };

        public CredentialsForm(Flows.Preferences.IPreferencesController controller)
            : this(controller.RetrieveCredentials, controller.VerifyCredentials, "OK")
        {
        }

        public CredentialsForm(IFirstTimeWizardController controller)
            : this(controller.RetrieveCredentials, controller.VerifyCredentials, "&Next")
        {
        }

        private CredentialsForm(Func<CredentialsViewModel> retrieveCredentials, Func<CredentialsInputModel, CredentialsViewModel> verifyCredentials, string nextText)
            : base("Google account", "Enter your Google username and password.", nextText)
        {
            this.verifyCredentials = verifyCredentials;
            Panel.Controls.Add(new KryptonLabel { Location = new Point(12, 70), Text = "Username:" });
            Panel.Controls.Add(new KryptonLabel { Location = new Point(12, 96), Text = "Password:" });
            Panel.Controls.Add(txtAccount);
            Panel.Controls.Add(txtPassword);
            Load += (s, e) => txtAccount.Text = retrieveCredentials().Account;
        }

        protected override bool Next()
        {
            var viewModel = verifyCredentials(new CredentialsInputModel { Account = txtAccount.Text, Password = txtPassword.Text });
            switch (viewModel.CredentialsCheckResult)
            {
                case CredentialsCheckResult.Success:
                    return true;
                case CredentialsCheckResult.NetworkError:
                    DisplayError("Unable to connect to the authentication server.\nPlease make sure your network connection is working properly.");
                    return false;
                default:
                    DisplayError("Either the username or password are invalid.\nPlease try again.");
                    return false;
            }
        }
    }
}
