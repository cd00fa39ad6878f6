/*
 * A fixed-size modal dialog that asks the user to re-enter a username and password, with the
 * username pre-filled from the controller on load. Authenticate sends both fields to the
 * controller. Success sets DialogResult to OK, which closes the modal dialog. Invalid credentials
 * or a network failure show an error tooltip on the button and leave the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.UI.Preferences;
using ComponentFactory.Krypton.Toolkit;

namespace Alderex.Flows.Preferences
{
  public class CredentialsStandAloneForm : KryptonForm, ICredentialsForm
  {
    private readonly IPreferencesController controller;

    private IContainer components;
    private KryptonManager kryptonManager;
    private KryptonPanel kryptonPanel;
    private KryptonButton btnCancel;
    private KryptonButton btnOK;
    private KryptonTextBox txtPassword;
    private KryptonTextBox txtAccount;
    private ToolTip toolTip;
    private KryptonLabel kryptonLabel2;
    private KryptonLabel kryptonLabel1;
    private KryptonLabel kryptonLabel4;
    private KryptonLabel kryptonLabel3;

    public CredentialsStandAloneForm(IPreferencesController controller)
    {
      InitializeComponent();
      this.controller = controller;
    }

    private void OnLoad(object sender, EventArgs e)
    {
      // Only the account comes back from the controller, so the password box always starts empty.
      var viewModel = controller.RetrieveCredentials();

      txtAccount.Text = viewModel.Account;
    }

    private void OnOK(object sender, EventArgs e)
    {
      var inputModel = new CredentialsInputModel {Account = txtAccount.Text, Password = txtPassword.Text};

      var viewModel = controller.VerifyCredentials(inputModel);
      // Invalid credentials and generic authentication errors share one message, so the user
      // cannot tell them apart.
      switch (viewModel.CredentialsCheckResult)
      {
        case CredentialsCheckResult.Success:
          DialogResult = DialogResult.OK;
          break;
        case CredentialsCheckResult.InvalidCredentials:
        case CredentialsCheckResult.GenericAuthenticationError:
          DisplayError("Either the username or password are invalid.\nPlease try again.");
          break;
        case CredentialsCheckResult.NetworkError:
          DisplayError("Unable to connect to the authentication server.\nPlease make sure your network connection is working properly.");
          break;
        default:
          // A CredentialsCheckResult value with no case above throws here instead of being
          // silently ignored.
          throw new InvalidEnumArgumentExceptionEx<CredentialsCheckResult>("viewModel", viewModel.CredentialsCheckResult);
      }
    }

    /// <summary>
    /// Closing on cancel comes from btnCancel.DialogResult and the form's CancelButton set in
    /// InitializeComponent, not from this handler.
    /// </summary>
    private void OnCancel(object sender, EventArgs e) {}

    private void DisplayError(string errorMessage)
    {
      // The tooltip disappears after 2500 milliseconds.
      toolTip.Show(errorMessage, btnOK, 2500);
    }

    protected override void Dispose(bool disposing)
    {
      // components owns kryptonManager and toolTip, so disposing it releases both.
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.kryptonLabel2 = new KryptonLabel();
      this.kryptonLabel1 = new KryptonLabel();
      this.kryptonManager = new KryptonManager(this.components);
      this.kryptonPanel = new KryptonPanel();
      this.kryptonLabel4 = new KryptonLabel();
      this.kryptonLabel3 = new KryptonLabel();
      this.btnCancel = new KryptonButton();
      this.txtAccount = new KryptonTextBox();
      this.txtPassword = new KryptonTextBox();
      this.btnOK = new KryptonButton();
      this.toolTip = new ToolTip(this.components);
      ((ISupportInitialize)(this.kryptonPanel)).BeginInit();
      this.kryptonPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // kryptonLabel2
      // 
      this.kryptonLabel2.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
      this.kryptonLabel2.Location = new Point(12, 93);
      this.kryptonLabel2.Name = "kryptonLabel2";
      this.kryptonLabel2.Size = new Size(60, 19);
      this.kryptonLabel2.TabIndex = 2;
      this.kryptonLabel2.Values.Text = "Password:";
      // 
      // kryptonLabel1
      // 
      this.kryptonLabel1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
      this.kryptonLabel1.Location = new Point(12, 67);
      this.kryptonLabel1.Name = "kryptonLabel1";
      this.kryptonLabel1.Size = new Size(63, 19);
      this.kryptonLabel1.TabIndex = 0;
      this.kryptonLabel1.Values.Text = "Username:";
      // 
      // kryptonPanel
      // 
      this.kryptonPanel.Controls.Add(this.kryptonLabel4);
      this.kryptonPanel.Controls.Add(this.kryptonLabel3);
      this.kryptonPanel.Controls.Add(this.kryptonLabel1);
      this.kryptonPanel.Controls.Add(this.kryptonLabel2);
      this.kryptonPanel.Controls.Add(this.btnCancel);
      this.kryptonPanel.Controls.Add(this.txtAccount);
      this.kryptonPanel.Controls.Add(this.txtPassword);
      this.kryptonPanel.Controls.Add(this.btnOK);
      this.kryptonPanel.Dock = DockStyle.Fill;
      this.kryptonPanel.Location = new Point(0, 0);
      this.kryptonPanel.Name = "kryptonPanel";
      this.kryptonPanel.Size = new Size(427, 163);
      this.kryptonPanel.TabIndex = 0;
      // 
      // kryptonLabel4
      // 
      this.kryptonLabel4.Location = new Point(12, 35);
      this.kryptonLabel4.Name = "kryptonLabel4";
      this.kryptonLabel4.Size = new Size(406, 19);
      this.kryptonLabel4.TabIndex = 7;
      this.kryptonLabel4.Values.Text = "To obtain a fresh token, you will have to re-enter your username and password. ";
      // 
      // kryptonLabel3
      // 
      this.kryptonLabel3.Location = new Point(13, 13);
      this.kryptonLabel3.Name = "kryptonLabel3";
      this.kryptonLabel3.Size = new Size(338, 19);
      this.kryptonLabel3.TabIndex = 6;
      this.kryptonLabel3.Values.Text = "Oh oh, it looks like your Google authentication token has expired. ";
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new Point(325, 126);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(90, 25);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Values.Text = "Cancel";
      this.btnCancel.Click += new EventHandler(this.OnCancel);
      // 
      // txtAccount
      // 
      this.txtAccount.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
      this.txtAccount.Location = new Point(81, 68);
      this.txtAccount.Name = "txtAccount";
      this.txtAccount.Size = new Size(334, 22);
      this.txtAccount.TabIndex = 1;
      // 
      // txtPassword
      // 
      this.txtPassword.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
      this.txtPassword.Location = new Point(81, 94);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.PasswordChar = '●';
      this.txtPassword.Size = new Size(334, 22);
      this.txtPassword.TabIndex = 3;
      this.txtPassword.UseSystemPasswordChar = true;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.btnOK.Location = new Point(229, 126);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(90, 25);
      this.btnOK.TabIndex = 4;
      this.btnOK.Values.Text = "Authenticate";
      this.btnOK.Click += new EventHandler(this.OnOK);
      // 
      // toolTip
      // 
      this.toolTip.ToolTipIcon = ToolTipIcon.Error;
      this.toolTip.ToolTipTitle = "Error";
      // 
      // CredentialsStandAloneForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new Size(427, 163);
      this.Controls.Add(this.kryptonPanel);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CredentialsStandAloneForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "{0}";
      this.Load += new EventHandler(this.OnLoad);
      ((ISupportInitialize)(this.kryptonPanel)).EndInit();
      this.kryptonPanel.ResumeLayout(false);
      this.kryptonPanel.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
