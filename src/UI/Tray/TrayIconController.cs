/*
 * Owns the notification-area icon and its context menu. Menu picks and double-clicks go to the
 * preferences or about controller, a browser launch, or application exit. The constructor builds
 * the icon's tooltip and balloon text from the app settings title and version. DisplayIcon makes
 * the icon visible and shows the balloon only on a first run. Exit disposes the icon before asking
 * the application to exit.
 */
namespace Alderex.UI.Tray
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Alderex.Core;
    using Alderex.Core.Extensions;
    using Alderex.Core.Infrastructure;
    using Alderex.Core.SystemProxies;
    using Alderex.UI.About;
    using Alderex.UI.Preferences;

    public class TrayIconController : ITrayIconController
    {
        /// <summary>
        /// Not readonly because Dispose sets it to null; the null check there turns repeated
        /// Dispose calls into no-ops.
        /// </summary>
        private NotifyIcon icon;

        private readonly IPreferencesController preferencesController;
        private readonly IApplicationProxy application;
        private readonly IAboutController aboutController;

        public TrayIconController(IPreferencesController preferencesController, IAppSettings appSettings, IApplicationProxy application, IAboutController aboutController)
        {
            // BuildTrayIconMenu runs here, before the controller fields are assigned; this works
            // because the menu lambdas read those fields only when an item is clicked.
            this.icon = new NotifyIcon
                {
                    Icon = Alderex.Properties.Resources.Application,
                    ContextMenuStrip = this.BuildTrayIconMenu(),
                    Text = "{0} v{1}".FormatTo(appSettings.ApplicationTitle, appSettings.ApplicationVersion),
                    BalloonTipText = "{0} v{1} is up and running.".FormatTo(appSettings.ApplicationTitle, appSettings.ApplicationVersion)
                };

            // A double-click does the same as the Show Calendar menu item.
            this.icon.DoubleClick += this.OnIconDoubleClick;
            this.preferencesController = preferencesController;
            this.aboutController = aboutController;
            this.application = application;
        }

        private void OnIconDoubleClick(object sender, EventArgs e)
        {
            this.ShowCalendar();
        }

        public void DisplayIcon(bool firstRun)
        {
            this.icon.Visible = true;

            if (firstRun)
            {
                // The balloon timeout is given in milliseconds; on later runs the icon simply
                // appears with no balloon.
                this.icon.ShowBalloonTip(2500);
            }
        }

        public void Dispose()
        {
            if(icon != null)
            {
                this.icon.Dispose();
                this.icon = null;
            }
        }

        private ContextMenuStrip BuildTrayIconMenu()
        {
            var contextMenu = new ContextMenuStrip();

            // The ampersand in each label marks that item's keyboard mnemonic letter.
            contextMenu.Items.Add("&Show Calendar", null, (o, e) => { this.ShowCalendar(); });
            contextMenu.Items.Add("&Preferences", null, (o, e) => { this.ShowPreferences(); });
            contextMenu.Items.Add(new ToolStripSeparator());
            contextMenu.Items.Add("&About", null, (o, e) => { this.ShowAboutInformation(); });
            contextMenu.Items.Add(new ToolStripSeparator());
            contextMenu.Items.Add("E&xit", null, (o, e) => { this.ExitApplication(); });

            return contextMenu;
        }

        private void ShowAboutInformation()
        {
            this.aboutController.ShowAboutInformation();
        }

        private void ShowCalendar()
        {
            // The URL is handed to Process.Start, which opens it with the system's default
            // handler.
            System.Diagnostics.Process.Start("http://google.com/calendar");
        }

        private void ExitApplication()
        {
            // Disposing first removes the icon from the tray before the application exits.
            this.Dispose();
            this.application.Exit();
        }

        private void ShowPreferences()
        {
            this.preferencesController.ShowPreferences();
        }
    }
}
