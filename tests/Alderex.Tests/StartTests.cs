/*
 * Covers the program's start with and without configuration, the settings file and event cache
 * across runs, and the update check. The update tests build AppUpdateCheckHandler by hand from the
 * container's checker, storage and settings. In place of the message box, UI thread and app
 * controller they pass the three fakes defined at the end of the file. Those fakes answer the
 * question at once, run UI work inline and record the commands sent instead of carrying them out.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.Flows;
using Alderex.Flows.AutoUpdate;
using Alderex.Flows.Event;
using Alderex.Flows.Tray;
using Autofac;
using Xunit;
using IAppUpdateChecker = Alderex.Flows.AutoUpdate.IAppUpdateChecker;

namespace Alderex.Tests
{
    /// <summary>
    /// The start of the program, its data files across runs and the update check.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void AConfiguredProgramShowsItsTrayIconAndItsDaemonRemindsOfADueEvent()
        {
            using (new CalendarServer("1.0.0.0", CalendarServer.EventIn(TimeSpan.FromMinutes(10), "Team meeting")))
            {
                // No wizard and no AlderexApplicationContext are used here, so the started program
                // alone has to show the tray icon and run the daemon.
                var container = TestHost.StartConfiguredProgram();

                // The icon is read from the controller's private field named "icon". Renaming that
                // field breaks this test.
                var trayIcon = TestHost.Field<NotifyIcon>(container.Resolve<ITrayIconController>(), "icon");
                Assert.True(trayIcon.Visible);
                Assert.True(TestHost.PumpUntil(() => Application.OpenForms.OfType<ReminderForm>().Any(f => f.Text == "Team meeting")));
                Application.OpenForms.OfType<ReminderForm>().ToList().ForEach(f => f.Close());
                container.Resolve<ITrayIconController>().Dispose();
            }
        }

        [Fact]
        public void OnAFreshDataFolderTheWizardRunsAndItsCancelLeavesTheProgramUnstarted()
        {
            TestHost.StartProgram();
            TestHost.ActAsUser(welcome => welcome.CancelButton.PerformClick());

            // Cancelling the welcome form is the only action given, so the wizard ends
            // unconfigured and the start is reported as failed.
            Assert.False(new AlderexApplicationContext().SuccessfulStart);
        }

        [Fact]
        public void SettingsAreStoredEncryptedAndAnOlderFileTakesTheUpgradeSetForWhatItLacks()
        {
            var container = TestHost.StartProgram();
            var storage = container.Resolve<ISettingsStorage>();
            var appSettings = container.Resolve<IAppSettings>();

            var fresh = storage.Get();
            Assert.Same(DoubleClickAction.QuickAdd, fresh.DoubleClickAction);
            Assert.Same(Theme.Blue, fresh.Theme);

            fresh.Email = "jane.doe@example.com";
            fresh.RemindPeriod = TimeSpan.FromMinutes(40);
            fresh.Theme = Theme.System;
            fresh.DoubleClickAction = DoubleClickAction.None;
            fresh.AlreadyRejectedApplicationVersion = new Version(2, 0, 0, 0);
            storage.Save(fresh);
            var stored = storage.Get();

            // The file must not contain the email in plain text, yet Get returns it, so the
            // settings are decrypted on reading.
            Assert.DoesNotContain("jane.doe", File.ReadAllText(appSettings.UserSettingsFile));
            Assert.Equal("jane.doe@example.com", stored.Email);
            Assert.Equal(TimeSpan.FromMinutes(40), stored.RemindPeriod);
            Assert.Same(Theme.System, stored.Theme);
            Assert.Same(DoubleClickAction.None, stored.DoubleClickAction);
            Assert.Equal(new Version(2, 0, 0, 0), stored.AlreadyRejectedApplicationVersion);

            // The older file is written encrypted as the program expects, but it holds only an
            // email and a three-part version. The missing fields then take ShowCalendar and
            // Silver. These differ from the fresh defaults QuickAdd and Blue checked above, which
            // shows that an existing file gets different values for what it lacks.
            File.WriteAllText(appSettings.UserSettingsFile, container.Resolve<ICryptoHelper>().Encrypt("{\"Email\": \"old@example.com\", \"AlreadyRejectedApplicationVersion\": \"1.2.3\"}"));
            var upgraded = storage.Get();
            storage.Save(upgraded);

            Assert.Equal("old@example.com", upgraded.Email);
            Assert.Same(DoubleClickAction.ShowCalendar, upgraded.DoubleClickAction);
            Assert.Same(Theme.Silver, upgraded.Theme);
        }

        [Fact]
        public void CachedEventsAndTheLastPollSurviveARestart()
        {
            var container = TestHost.StartProgram();
            var start = new DateTime(2026, 12, 14, 15, 0, 0);
            container.Resolve<IEventStorage>().Add(new Event("dentist", "Dentist", start, start.AddHours(1)));
            container.Resolve<Core.Infrastructure.ISession>().LastPolledForEventsOn = start;

            // The second container is started with false, so it reads the data the first one wrote
            // instead of starting over.
            var restarted = TestHost.StartProgram(false);

            var evt = restarted.Resolve<IEventStorage>().Events.Single();
            Assert.Equal("dentist", evt.Id);
            Assert.Equal("Dentist", evt.Name);
            Assert.Equal(start, evt.StartTime);
            Assert.Equal(start.AddHours(1), evt.EndTime);
            Assert.Equal(start, restarted.Resolve<Core.Infrastructure.ISession>().LastPolledForEventsOn);
        }

        [Fact]
        public void OnlyAVersionNewerThanTheProgramIsOffered()
        {
            using (new CalendarServer("1.0.0.0"))
            {
                Assert.Null(TestHost.StartProgram().Resolve<IAppUpdateChecker>().CheckForUpdates());
            }
        }

        [Fact]
        public void ANewerVersionTakenOpensItsDownloadPage()
        {
            using (new CalendarServer("9.0.0.0"))
            {
                var appController = new RecordingAppController();

                var messageBox = CheckForUpdates(TestHost.StartProgram(), DialogResult.Yes, appController);

                // The offered version appears in the question in brackets. Answering Yes sends
                // exactly one Open command, aimed at the download page.
                Assert.Contains("(9.0.0.0)", messageBox.Question);
                Assert.Equal("http://updates.example/alderex/download", ((Open)appController.Commands.Single()).Target);
            }
        }

        [Fact]
        public void ANewerVersionTurnedDownIsRememberedAndNotOfferedAgain()
        {
            using (new CalendarServer("9.0.0.0"))
            {
                var container = TestHost.StartProgram();

                CheckForUpdates(container, DialogResult.No, new RecordingAppController());

                Assert.Equal(new Version(9, 0, 0, 0), container.Resolve<ISettingsStorage>().Get().AlreadyRejectedApplicationVersion);
                Assert.Null(container.Resolve<IAppUpdateChecker>().CheckForUpdates());
            }
        }

        /// <summary>
        /// The handler may ask its question on another thread, so the helper waits up to 60 seconds
        /// for the answer before it returns the message box. The wait fails the test if no question
        /// comes.
        /// </summary>
        private static AnsweringMessageBox CheckForUpdates(IContainer container, DialogResult answer, IAppController appController)
        {
            var messageBox = new AnsweringMessageBox(answer);
            var handler = new AppUpdateCheckHandler(container.Resolve<IAppUpdateChecker>(), container.Resolve<ISettingsStorage>(), messageBox, new ImmediateUiThread(), container.Resolve<IAppSettings>(), appController);

            handler.Handle(new AppUpdateCheck());

            Assert.True(messageBox.Answered.WaitOne(TimeSpan.FromSeconds(60)));
            return messageBox;
        }

        /// <summary>
        /// Only the callback form of AskQuestion is supported. It records the question, answers
        /// with the fixed result and then signals Answered. The other two members throw, so any
        /// call to them fails the test.
        /// </summary>
        private class AnsweringMessageBox : IMessageBoxProxy
        {
            private readonly DialogResult answer;

            public AnsweringMessageBox(DialogResult answer)
            {
                this.answer = answer;
            }

            public readonly ManualResetEvent Answered = new ManualResetEvent(false);
            public string Question;

            public DialogResult DisplayWarning(string text)
            {
                throw new NotSupportedException();
            }

            public DialogResult AskQuestion(string question)
            {
                throw new NotSupportedException();
            }

            public void AskQuestion(string question, Action<DialogResult> handleResult)
            {
                Question = question;
                handleResult(answer);
                Answered.Set();
            }
        }

        /// <summary>
        /// Send and Post both run the action inline on the calling thread, so the handler's UI work
        /// finishes before it returns.
        /// </summary>
        private class ImmediateUiThread : IUiThread
        {
            public void Send(Action action)
            {
                action();
            }

            public void Post(Action action)
            {
                action();
            }
        }

        /// <summary>
        /// Commands are only recorded and never run. The parameterless Execute records a null
        /// entry.
        /// </summary>
        private class RecordingAppController : IAppController
        {
            public readonly System.Collections.Generic.List<ICommand> Commands = new System.Collections.Generic.List<ICommand>();

            public IAppController Execute<T>() where T : class, ICommand
            {
                return Execute<T>(null);
            }

            public IAppController Execute<T>(T commandData) where T : class, ICommand
            {
                Commands.Add(commandData);
                return this;
            }
        }
    }
}
