/*
 * Drives the first-time wizard, the credential check, the refresh, the daemon and quick-add
 * through the container that TestHost.StartProgram builds. Each test starts its own CalendarServer
 * with a version and, where needed, events timed from now. The user's part is scripted as one
 * ActAsUser action per form, and the actions run when the program later opens those forms.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.Flows.FirstTimeWizard;
using Alderex.UI.Preferences;
using Autofac;
using Xunit;

namespace Alderex.Tests
{
    /// <summary>
    /// The calendar jobs through the program's own classes, against the stubs/ calendar server.
    /// </summary>
    public class CalendarTests
    {
        [Fact]
        public void TheWizardRefusesAWrongPasswordAndStoresTheAccountAndTheChosenCalendar()
        {
            using (new CalendarServer("1.0.0.0"))
            {
                var container = TestHost.StartProgram();
                // The flag is set inside the credentials action, between the wrong and the right
                // password, because the form is still open at that point only if the refused
                // attempt left DialogResult at None.
                var refusedFormStayedOpen = false;
                TestHost.ActAsUser(
                    welcome => welcome.AcceptButton.PerformClick(),
                    credentials =>
                    {
                        TestHost.Type(credentials, "txtAccount", CalendarServer.Email);
                        TestHost.Type(credentials, "txtPassword", "wrong");
                        credentials.AcceptButton.PerformClick();
                        refusedFormStayedOpen = credentials.DialogResult == DialogResult.None;
                        TestHost.Type(credentials, "txtPassword", CalendarServer.Password);
                        credentials.AcceptButton.PerformClick();
                    },
                    calendar => calendar.AcceptButton.PerformClick(),
                    finish => finish.AcceptButton.PerformClick());

                // The ActAsUser actions above run inside this call as the wizard shows its forms.
                // Complete is returned only after every form has been accepted, including the
                // finish form.
                Assert.Equal(ConfigurationWizardStatus.Complete, container.Resolve<IFirstTimeWizardController>().StartConfigurationWizard());

                var settings = container.Resolve<ISettingsStorage>().Get();
                Assert.True(refusedFormStayedOpen);
                Assert.Equal(CalendarServer.Email, settings.Email);
                Assert.False(string.IsNullOrEmpty(settings.AuthenticationToken));
                // The calendar form is accepted without any choice being made, so the subscription
                // that gets stored is the server's FeedUri.
                Assert.Equal(CalendarServer.FeedUri, settings.ActiveSubscription.Uri);
            }
        }

        [Fact]
        public void TheCredentialCheckTellsAServerThatIsDown()
        {
            // The server is not in a using block because it is stopped by hand once the wizard is
            // resolved. The check then reaches no server at all and must report NetworkError
            // rather than a refused password.
            var server = new CalendarServer("1.0.0.0");
            var wizard = TestHost.StartProgram().Resolve<IFirstTimeWizardController>();

            server.Stop();
            var serverDown = wizard.VerifyCredentials(new CredentialsInputModel { Account = CalendarServer.Email, Password = CalendarServer.Password });

            Assert.Equal(CredentialsCheckResult.NetworkError, serverDown.CredentialsCheckResult);
        }

        [Fact]
        public void ARefreshCachesTheEventsAndOnlyThoseDueAreDisplayed()
        {
            using (new CalendarServer("1.0.0.0", CalendarServer.EventIn(TimeSpan.FromMinutes(10), "Due soon"), CalendarServer.EventIn(TimeSpan.FromHours(3), "Later today")))
            {
                var container = TestHost.StartProgram();
                CalendarServer.SignIn(container);

                container.Resolve<IAppController>().Execute<RefreshEvents>();

                // Both events are cached even though the second starts three hours from now. Only
                // the retrieval for display leaves it out.
                Assert.Equal(new[] { "Due soon", "Later today" }, container.Resolve<IEventStorage>().Events.Select(e => e.Name));
                Assert.Equal(new[] { "Due soon" }, container.Resolve<ICalendar>().RetrieveEventsToDisplay().Select(e => e.Name));
            }
        }

        [Fact]
        public void TheDaemonWaitsUpToItsLockTimeoutForTheEventsLockBeforeItRefreshesAndDisplays()
        {
            using (new CalendarServer("1.0.0.0", CalendarServer.EventIn(TimeSpan.FromMinutes(10), "Due soon")))
            {
                var container = TestHost.StartProgram();
                CalendarServer.SignIn(container);
                // The timeout is set by reflection on AppSettings, the object the container
                // returns for IAppSettings. One minute keeps the half-second hold below well
                // inside it.
                typeof(AppSettings).GetProperty("DaemonLockTimeout").SetValue(container.Resolve<IAppSettings>(), TimeSpan.FromMinutes(1));
                var eventsLock = container.Resolve<EventsLock>();

                // The test thread holds the container's EventsLock while the application starts,
                // so the daemon has to wait for it. Releasing the lock after 500 ms lets the
                // refresh and the reminder go ahead.
                Monitor.Enter(eventsLock);
                Assert.True(new AlderexApplicationContext().SuccessfulStart);
                Thread.Sleep(500);
                Monitor.Exit(eventsLock);

                // A reminder form's title is the event name, which is how the event's form is
                // found among the open forms.
                Assert.True(TestHost.PumpUntil(() => Application.OpenForms.OfType<Flows.Event.ReminderForm>().Any(f => f.Text == "Due soon")));
                Application.OpenForms.OfType<Flows.Event.ReminderForm>().ToList().ForEach(f => f.Close());
                container.Resolve<Flows.Tray.ITrayIconController>().Dispose();
            }
        }

        [Fact]
        public void AQuickAddedEventArrivesWithTheNextRefresh()
        {
            using (var server = new CalendarServer("1.0.0.0"))
            {
                var container = TestHost.StartProgram();
                CalendarServer.SignIn(container);

                // The time is ten minutes from now in HH:mm, so at 14:05 the text becomes "Call
                // Bob today 14:15". The event reaches the display only through the refresh on the
                // next line.
                container.Resolve<ICalendar>().QuickAdd("Call Bob today " + DateTime.Now.AddMinutes(10).ToString("HH:mm"));
                container.Resolve<IAppController>().Execute<RefreshEvents>();

                Assert.Contains("Call Bob", server.Data);
                Assert.Equal(new[] { "Call Bob" }, container.Resolve<ICalendar>().RetrieveEventsToDisplay().Select(e => e.Name));
            }
        }

        [Fact]
        public void AnExpiredTokenAsksForThePasswordAndTheRefreshIsRetriedWithTheNewToken()
        {
            using (var server = new CalendarServer("1.0.0.0", CalendarServer.EventIn(TimeSpan.FromMinutes(5), "Due soon")))
            {
                var container = TestHost.StartProgram();
                CalendarServer.SignIn(container);
                var expiredToken = container.Resolve<ISettingsStorage>().Get().AuthenticationToken;
                // Stopping and starting the server invalidates the token issued at sign-in. The
                // next refresh is then refused, and the credentials form opens for the action
                // below, which types the password again.
                server.Stop();
                server.Start();
                TestHost.ActAsUser(credentials =>
                {
                    TestHost.Type(credentials, "txtPassword", CalendarServer.Password);
                    credentials.AcceptButton.PerformClick();
                });

                container.Resolve<IAppController>().Execute<RefreshEvents>();

                // A changed token together with the displayed event shows that the refresh ran a
                // second time with the new token.
                Assert.NotEqual(expiredToken, container.Resolve<ISettingsStorage>().Get().AuthenticationToken);
                Assert.Equal(new[] { "Due soon" }, container.Resolve<ICalendar>().RetrieveEventsToDisplay().Select(e => e.Name));
            }
        }
    }
}
