/*
 * Owns the tray icon and its context menu, which is built once in the constructor. Menu items and
 * double-clicks start quick add, calendar display, preferences, donation and About through the app
 * controller or the preferences and About controllers. Exit asks for confirmation, disposes the
 * icon and then exits the application. The icon stays hidden until DisplayIcon sets it visible.
 */
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Extensions;
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.Core.SystemProxies;
using Alderex.Flows.About;
using Alderex.Flows.Preferences;

namespace Alderex.Flows.Tray
{
    public class TrayIconController : ITrayIconController
    {
        /// <summary>
        /// Not readonly because Dispose sets it to null; null means the icon has already been
        /// disposed.
        /// </summary>
        private NotifyIcon icon;
        private readonly IPreferencesController preferencesController;
        private readonly IAppSettings appSettings;
        private readonly IApplicationProxy application;
        private readonly IAboutController aboutController;
        private readonly IMessageBoxProxy messageBox;
        private readonly IAppInfo appInfo;
        private readonly ISettingsStorage settingsStorage;
        private readonly IAppController appController;

        public TrayIconController(IPreferencesController preferencesController, IAppSettings appSettings, IApplicationProxy application, IAboutController aboutController, IMessageBoxProxy messageBox, IAppInfo appInfo, ISettingsStorage settingsStorage, IAppController appController)
        {
            this.preferencesController = preferencesController;
            this.appController = appController;
            this.settingsStorage = settingsStorage;
            this.appInfo = appInfo;
            this.messageBox = messageBox;
            this.appSettings = appSettings;
            this.aboutController = aboutController;
            this.application = application;
            // The tooltip is the application title and formatted version separated by a space,
            // fixed at construction.
            icon = new NotifyIcon
            {
                Icon = Properties.Resources.ApplicationTray,
                ContextMenuStrip = BuildTrayIconMenu(),
                Text = "{0} {1}".FormatTo(
                    appSettings.ApplicationTitle,
                    appSettings.ApplicationVersion.ToPrettyString())
            };
            icon.DoubleClick += (s, e) => ExecuteDoubleClickAction();
        }

        private void ExecuteDoubleClickAction()
        {
            // Settings are read on every double-click, so a changed action takes effect without
            // rebuilding the icon.
            var action = settingsStorage.Get().DoubleClickAction;

            if (action == DoubleClickAction.ShowCalendar)
            {
                appController.Execute<ShowCalendar>();
                return;
            }

            // Any action other than these two makes a double-click do nothing.
            if (action == DoubleClickAction.QuickAdd)
            {
                appController.Execute<QuickAdd.QuickAdd>();
            }
        }

        public void DisplayIcon()
        {
            icon.Visible = true;
        }

        public void Dispose()
        {
            // A repeated call, for example after Exit has already disposed the icon, returns here
            // without disposing again.
            if (icon == null)
            {
                return;
            }

            icon.Dispose();
            // Nulling the field marks the icon as disposed for any later Dispose call.
            icon = null;
        }

        private ContextMenuStrip BuildTrayIconMenu()
        {
            var contextMenu = new ContextMenuStrip();

            contextMenu.Items.Add("&Quick Add...", Properties.Resources.QuickAdd,(o, e) => appController.Execute<QuickAdd.QuickAdd>());
            contextMenu.Items.Add("&Show Calendar",Properties.Resources.ShowCalendar,(o, e) => appController.Execute<ShowCalendar>());
            contextMenu.Items.Add(new ToolStripSeparator());
            contextMenu.Items.Add("&Preferences...", Properties.Resources.Preferences,(o, e) => preferencesController.ShowPreferences());
            // Built explicitly so its ToolTipText can be set in the object initializer.
            contextMenu.Items.Add(new ToolStripMenuItem("&Donate", Properties.Resources.Donate, (o, e) => appController.Execute<Core.Donate>()) { ToolTipText = "support further development by donating" });
            // The About label uses the application title as read when the menu is built.
            contextMenu.Items.Add("&About {0}...".FormatTo(appSettings.ApplicationTitle), Properties.Resources.About, (o, e) => aboutController.ShowAboutInformation());
            contextMenu.Items.Add(new ToolStripSeparator());
            contextMenu.Items.Add("E&xit", Properties.Resources.Exit,(o, e) =>
                                                                     {
                                                                         // Only an explicit No cancels; any other answer
                                                                         // continues to exit.
                                                                         if(messageBox.AskQuestion("Are you sure you want to exit {0}?".FormatTo(appInfo.Name)) == DialogResult.No)
                                                                         {
                                                                             return;
                                                                         }

                                                                         // Disposing first removes the icon from the
                                                                         // notification area before the application exits.
                                                                         Dispose();
                                                                         application.Exit();
                                                                     });
            return contextMenu;
        }

    }
}
