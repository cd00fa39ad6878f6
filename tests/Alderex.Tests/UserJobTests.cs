/*
 * End-to-end tests that act as a user on reminder windows, the tray menu, quick add, preferences
 * and the credentials dialog, then check the forms, the stored settings and events, or the
 * calendar server's data. Most tests create a CalendarServer with chosen events and start the
 * configured program through TestHost. Private controls and menu items are reached by field name.
 * A modal dialog is handled by ActAsUser steps queued before the call that opens it, because that
 * call blocks until the dialog closes. Non-modal windows are awaited with PumpUntil. Tests that
 * call StartConfiguredProgram close their forms and dispose the tray icon controller at the end.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.Core.SystemProxies;
using Alderex.Flows.About;
using Alderex.Flows.Event;
using Alderex.Flows.Preferences;
using Alderex.Flows.QuickAdd;
using Alderex.Flows.Tray;
using Autofac;
using ComponentFactory.Krypton.Toolkit;
using Xunit;

namespace Alderex.Tests
{
    /// <summary>
    /// What a user does with the reminder windows, the tray menu and the dialogs it opens.
    /// </summary>
    public class UserJobTests
    {
        [Fact]
        public void AReminderIsSnoozedForATypedPeriodButNotForAnUnreadableOneAndAnotherIsDismissed()
        {
            // One event is due in ten minutes and one began five minutes ago, so one reminder is
            // upcoming and one overdue.
            using (new CalendarServer("1.0.0.0", CalendarServer.EventIn(TimeSpan.FromMinutes(10), "Snooze me"), CalendarServer.EventIn(TimeSpan.FromMinutes(-5), "Dismiss me")))
            {
                var container = TestHost.StartConfiguredProgram();
                // Waits for both reminder windows while letting the program's messages run.
                Assert.True(TestHost.PumpUntil(() => Application.OpenForms.OfType<ReminderForm>().Count(f => f.Visible) == 2));
                var snoozeMe = Application.OpenForms.OfType<ReminderForm>().Single(f => f.Text == "Snooze me");
                var dismissMe = Application.OpenForms.OfType<ReminderForm>().Single(f => f.Text == "Dismiss me");

                Assert.Matches("^due in [0-9]+ minutes$", TestHost.Find(snoozeMe, "lblDueIn").Text);
                Assert.Matches("^[0-9]+ minutes overdue$", TestHost.Find(dismissMe, "lblDueIn").Text);
                // An unreadable snooze period must leave the reminder open.
                TestHost.Type(snoozeMe, "cbSnoozePeriods", "soon-ish");
                ((Button)TestHost.Find(snoozeMe, "btnSnooze")).PerformClick();
                Assert.True(snoozeMe.Visible);
                // A readable period snoozes and hides the window, and the dismiss click hides the
                // other.
                TestHost.Type(snoozeMe, "cbSnoozePeriods", "1.5 hours");
                ((Button)TestHost.Find(snoozeMe, "btnSnooze")).PerformClick();
                ((Button)TestHost.Find(dismissMe, "btnDismiss")).PerformClick();

                // Starting again without a fresh folder rebuilds the container on the same data,
                // so these events are the ones the first run stored.
                var events = TestHost.StartProgram(false).Resolve<IEventStorage>().Events;
                var snoozed = events.Single(e => e.Name == "Snooze me");
                Assert.Equal(EventState.Snoozed, snoozed.State);
                Assert.Equal("1.5 hours", snoozed.NaturalSnoozePeriod);
                // Snoozing 1.5 hours at about now moves the start to about now + 1.5 h, which is
                // later than now + 1 h.
                Assert.True(snoozed.StartTimeWithSnooze > DateTime.Now.AddHours(1));
                Assert.Equal(EventState.Dismissed, events.Single(e => e.Name == "Dismiss me").State);
                Assert.False(snoozeMe.Visible || dismissMe.Visible);
                // Disposing the controller removes the tray icon before the next test starts a
                // program.
                container.Resolve<ITrayIconController>().Dispose();
            }
        }

        [Fact]
        public void AReminderCopiesItsTitleAndOffersToOpenTheWebAddressInIt()
        {
            // Both events are due in ten minutes; only the first title contains a web address.
            using (new CalendarServer("1.0.0.0", CalendarServer.EventIn(TimeSpan.FromMinutes(10), "Review www.example.com/review"), CalendarServer.EventIn(TimeSpan.FromMinutes(10), "Lunch")))
            {
                var container = TestHost.StartConfiguredProgram();
                Assert.True(TestHost.PumpUntil(() => Application.OpenForms.OfType<ReminderForm>().Count(f => f.Visible) == 2));
                var review = Application.OpenForms.OfType<ReminderForm>().Single(f => f.Text.StartsWith("Review"));
                var lunch = Application.OpenForms.OfType<ReminderForm>().Single(f => f.Text == "Lunch");

                // Clicks the private copy item directly, without opening the menu.
                TestHost.Field<KryptonContextMenuItem>(review, "ctxiCopy").PerformClick();

                Assert.Equal("Review www.example.com/review", Clipboard.GetText());
                // With a web address in the title, the menu offers opening it before the copy
                // item. A title without one offers only copy.
                Assert.Equal(new[] { "&Open www.example.com/review", "&Copy event title" }, MenuTexts(review));
                Assert.Equal(new[] { "&Copy event title" }, MenuTexts(lunch));
                review.Close();
                lunch.Close();
                container.Resolve<ITrayIconController>().Dispose();
            }
        }

        [Fact]
        public void TheTrayMenuOpensQuickAddPreferencesAndAboutAndItsAddressesReachProcessStart()
        {
            using (new CalendarServer("1.0.0.0"))
            {
                var container = TestHost.StartConfiguredProgram();
                // The tray's private NotifyIcon field gives access to the same menu the user
                // right-clicks.
                var menu = TestHost.Field<NotifyIcon>(container.Resolve<ITrayIconController>(), "icon").ContextMenuStrip;
                string aboutText = null;
                // The About box is modal, so its handler is queued first. It joins the texts of
                // the first container's child controls and presses OK.
                TestHost.ActAsUser(about =>
                {
                    aboutText = string.Join("|", about.Controls[0].Controls.Cast<Control>().Select(c => c.Text));
                    about.AcceptButton.PerformClick();
                });

                // This click returns only after the queued step closes the About box.
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "&About Alderex...").PerformClick();
                // Quick Add and Preferences return at once, so they are found later among the open
                // forms.
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Quick Add...").PerformClick();
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Preferences...").PerformClick();
                // Win32Exception is expected because these clicks reach Process.Start, which fails
                // to open the address here. The stack traces show which handler made the call.
                var showCalendar = Assert.Throws<Win32Exception>(() => menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Show Calendar").PerformClick());
                var donate = Assert.Throws<Win32Exception>(() => menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Donate").PerformClick());

                Assert.Equal("Alderex|Version 1.0.0.0|Copyright © " + DateTime.Now.Year + "|OK", aboutText);
                var quickAdd = Application.OpenForms.OfType<QuickAddForm>().Single();
                ((Button)TestHost.Find(quickAdd, "btnAdd")).PerformClick();
                Assert.True(quickAdd.Visible);
                Assert.Single(Application.OpenForms.OfType<PreferencesForm>());
                Assert.Contains("ShowCalendarHandler.Handle", showCalendar.StackTrace);
                Assert.Contains("StartProcessHandler.Handle", donate.StackTrace);
                // Closes every form still visible so none is left for the next test.
                Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToList().ForEach(f => f.Close());
                container.Resolve<ITrayIconController>().Dispose();
            }
        }

        [Fact]
        public void QuickAddWarnsOfANetworkErrorAndAfterAnExpiredTokenAsksForThePasswordAndReopens()
        {
            using (var server = new CalendarServer("1.0.0.0"))
            {
                var container = TestHost.StartConfiguredProgram();
                var quickAdd = container.Resolve<IQuickAddController>();
                string warning = null;
                // Two dialogs are expected in this order: a message box, whose text is read from
                // its private msgbox_text field, and then the credentials dialog.
                TestHost.ActAsUser(
                    box =>
                    {
                        warning = TestHost.Field<string>(box, "msgbox_text");
                        box.Controls.OfType<Button>().Single().PerformClick();
                    },
                    credentials =>
                    {
                        TestHost.Type(credentials, "txtPassword", CalendarServer.Password);
                        credentials.AcceptButton.PerformClick();
                    });

                // With the server stopped, the first quick add fails with a network error and
                // shows the warning box.
                server.Stop();
                quickAdd.QuickAdd(new QuickAddInputModel("Call Bob at 7pm"));
                Assert.True(TestHost.PumpUntil(() => warning != null));
                // After a restart the server no longer accepts the earlier token. The second
                // attempt asks for the password and then reopens the Quick Add form.
                server.Start();
                quickAdd.QuickAdd(new QuickAddInputModel("Call Bob at 7pm"));
                Assert.True(TestHost.PumpUntil(() => Application.OpenForms.OfType<QuickAddForm>().Any(f => f.Visible)));

                Assert.Equal("Encountered a network error while trying to create the event.", warning);
                // The server's data file must not contain the text that was entered, so no event
                // was created.
                Assert.DoesNotContain("Call Bob", server.Data);
                Application.OpenForms.OfType<QuickAddForm>().Single(f => f.Visible).Close();
                container.Resolve<ITrayIconController>().Dispose();
            }
        }

        [Fact]
        public void ExitAsksFirstAndYesRemovesTheTrayIconAndEndsTheProgram()
        {
            // No calendar server is needed, because exiting makes no request.
            var container = TestHost.StartProgram();
            var application = new RecordingApplication();
            // Built by hand so a RecordingApplication takes the place of the real application
            // proxy and the test process keeps running.
            var tray = new TrayIconController(container.Resolve<IPreferencesController>(), container.Resolve<IAppSettings>(), application, container.Resolve<IAboutController>(),
                container.Resolve<Flows.IMessageBoxProxy>(), container.Resolve<IAppInfo>(), container.Resolve<ISettingsStorage>(), container.Resolve<IAppController>());
            var exit = TestHost.Field<NotifyIcon>(tray, "icon").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "E&xit");
            // The first confirmation is answered No and the second Yes.
            TestHost.ActAsUser(no => no.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick(), yes => yes.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick());

            exit.PerformClick();
            // After No, the icon and the application are left as they were.
            Assert.NotNull(TestHost.Field<NotifyIcon>(tray, "icon"));
            Assert.False(application.Exited);
            exit.PerformClick();

            // After Yes, the controller has released its icon and asked the application to exit.
            Assert.Null(TestHost.Field<NotifyIcon>(tray, "icon"));
            Assert.True(application.Exited);
        }

        [Fact]
        public void PreferencesCancelSavesNothingAndOKRefusesAnUnreadableRemindPeriodAndOtherwiseSavesTheSettingsAndAppliesTheTheme()
        {
            var container = TestHost.StartProgram();
            // Keeps the stored value so the cancel check can compare against it.
            var storedRemindPeriod = container.Resolve<ISettingsStorage>().Get().RemindPeriod;
            container.Resolve<IPreferencesController>().ShowPreferences();
            var cancelled = Application.OpenForms.OfType<PreferencesForm>().Single(f => f.Visible);
            TestHost.Type(cancelled, "txtRemindPeriod", "45 minutes");
            ((Button)TestHost.Find(cancelled, "btnCancel")).PerformClick();
            Assert.False(cancelled.Visible);
            Assert.Equal(storedRemindPeriod, container.Resolve<ISettingsStorage>().Get().RemindPeriod);

            container.Resolve<IPreferencesController>().ShowPreferences();
            var form = Application.OpenForms.OfType<PreferencesForm>().Single(f => f.Visible);
            var ok = (Button)TestHost.Find(form, "btnOK");

            // An unreadable remind period makes OK keep the form open and save nothing.
            TestHost.Type(form, "txtRemindPeriod", "soon-ish");
            ok.PerformClick();
            Assert.True(form.Visible);

            TestHost.Type(form, "txtRemindPeriod", "30 minutes");
            ((CheckBox)TestHost.Find(form, "chkAutomaticallyCheckForUpdates")).Checked = false;
            ((CheckBox)TestHost.Find(form, "chkOnlyDisplayLiveEvents")).Checked = true;
            ((ComboBox)TestHost.Find(form, "cbDoubleClickAction")).SelectedItem = DoubleClickAction.ShowCalendar;
            ((ComboBox)TestHost.Find(form, "cbTheme")).SelectedItem = Theme.Black;
            ok.PerformClick();

            var settings = container.Resolve<ISettingsStorage>().Get();
            Assert.False(form.Visible);
            Assert.Equal(TimeSpan.FromMinutes(30), settings.RemindPeriod);
            Assert.False(settings.AutomaticallyCheckForUpdates);
            Assert.True(settings.OnlyDisplayLiveEvents);
            Assert.Same(DoubleClickAction.ShowCalendar, settings.DoubleClickAction);
            Assert.Same(Theme.Black, settings.Theme);
            // A new KryptonManager reads the global palette, which the Black theme switched to
            // Office2010Black.
            Assert.Equal(PaletteModeManager.Office2010Black, new KryptonManager().GlobalPaletteMode);
        }

        [Fact]
        public void ThePreferencesCredentialsDialogIsPrefilledAndClosesOnlyOnVerifiedCredentials()
        {
            using (new CalendarServer("1.0.0.0"))
            {
                var container = TestHost.StartProgram();
                CalendarServer.SignIn(container);
                string prefilledAccount = null;
                var refusedFormStayedOpen = false;
                // SetCredentials opens the credentials dialog modally. The wrong password must be
                // refused with DialogResult left at None, and the right one closes the dialog.
                TestHost.ActAsUser(credentials =>
                {
                    prefilledAccount = TestHost.Find(credentials, "txtAccount").Text;
                    TestHost.Type(credentials, "txtPassword", "wrong");
                    credentials.AcceptButton.PerformClick();
                    refusedFormStayedOpen = credentials.DialogResult == DialogResult.None;
                    TestHost.Type(credentials, "txtPassword", CalendarServer.Password);
                    credentials.AcceptButton.PerformClick();
                });

                // Returns only after the dialog closes, with the calendars fetched using the
                // verified credentials.
                var viewModel = container.Resolve<IPreferencesController>().SetCredentials();

                Assert.Equal(CalendarServer.Email, prefilledAccount);
                Assert.True(refusedFormStayedOpen);
                Assert.Equal(new[] { "Jane Doe" }, viewModel.UserSubscriptions.Select(c => c.Title));
            }
        }

        [Fact]
        public void RefreshingTheCalendarListTellsAnExpiredTokenFromANetworkError()
        {
            // The server is stopped at the end by Stop rather than by a using block.
            var server = new CalendarServer("1.0.0.0");
            var container = TestHost.StartProgram();
            CalendarServer.SignIn(container);
            var preferences = container.Resolve<IPreferencesController>();

            var refreshed = preferences.RetrieveCalendarSubscriptions(true);
            // A restart makes the stored token unacceptable, which must show as an authorization
            // error.
            server.Stop();
            server.Start();
            var expired = preferences.RetrieveCalendarSubscriptions(true);
            // With the server down, the same call must report a network error instead.
            server.Stop();
            var down = preferences.RetrieveCalendarSubscriptions(true);

            Assert.Equal(new[] { "Jane Doe" }, refreshed.UserSubscriptions.Select(s => s.Title));
            Assert.Equal(CalendarRequestStatus.AuthorizationError, expired.Status);
            Assert.Equal(CalendarRequestStatus.NetworkError, down.Status);
        }

        /// <summary>
        /// Records the exit request instead of ending the process.
        /// </summary>
        private class RecordingApplication : IApplicationProxy
        {
            public bool Exited;

            public void Exit()
            {
                Exited = true;
            }
        }

        private static string[] MenuTexts(ReminderForm reminder)
        {
            var menu = TestHost.Field<KryptonContextMenu>(reminder, "ctxOptions");
            // The first entry of the private ctxOptions menu is a group of items, and the texts of
            // its children are returned in menu order.
            return ((KryptonContextMenuItems)menu.Items[0]).Items.Cast<KryptonContextMenuItem>().Select(i => i.Text).ToArray();
        }
    }
}
