/*
 * Boots the program's Autofac container for tests on an empty configuration folder, runs a local
 * Python calendar server from the repository's stubs folder, and drives the WinForms dialogs the
 * program opens. The static fields pick a free loopback port and find the repository root once,
 * and the static constructor then points http_proxy at that port. CalendarServer reads
 * TestHost.Root and TestHost.Port, so creating a server sets all of this up. Test parallelization
 * is off for the whole assembly because environment variables, the container and the open forms
 * are shared by the process. While a helper thread started by ActAsUser acts on modal dialogs, the
 * test thread keeps pumping messages or blocks in the click that opened them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alderex.Core.Infrastructure;
using Autofac;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alderex.Tests
{
    /// <summary>
    /// Starts the program's container on a fresh data folder, the way Main does, with the calendar
    /// service stand-in reached through http_proxy.
    /// </summary>
    internal static class TestHost
    {
        /// <summary>
        /// Binding to port 0 lets the OS pick an unused port, which FreePort reads back and
        /// releases for the Python server to bind.
        /// </summary>
        public static readonly int Port = FreePort();
        /// <summary>
        /// Found by walking up from the test binaries' folder until stubs/calendar_server.py is
        /// present.
        /// </summary>
        public static readonly string Root = FindRoot();

        static TestHost()
        {
            // The variable applies to the whole process, so HTTP clients that read it send their
            // requests, including those for FeedUri, to the server CalendarServer starts on Port.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
        }

        public static IContainer StartProgram(bool freshDataFolder = true)
        {
            // Passing false keeps the previous folder, so a second StartProgram reads what the
            // first run saved.
            if (freshDataFolder)
            {
                // A new GUID under the temp folder gives each start an empty configuration folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "alderex-tests", Guid.NewGuid().ToString("N")));
            }

            ContainerAccessor.RegisterComponents();
            // Startup tasks run in the order the container resolves them, as Main runs them.
            foreach (var task in ContainerAccessor.Resolve<IEnumerable<IStartupTask>>())
            {
                task.Execute();
            }

            return ContainerAccessor.Container;
        }

        /// <summary>
        /// Starts a program that the wizard already configured, as Main does, to its tray icon.
        /// </summary>
        public static IContainer StartConfiguredProgram()
        {
            // Signing in needs a running CalendarServer, because the token is fetched from it.
            var container = StartProgram();
            CalendarServer.SignIn(container);
            container.Resolve<IAppController>().Execute<UpdateApplicationWidePalette>();
            // Constructing the application context performs the start; the assertion fails the
            // test if it reports failure.
            Assert.True(new AlderexApplicationContext().SuccessfulStart);
            return container;
        }

        public static T Field<T>(object owner, string name)
        {
            // Only fields declared on the runtime type are found. An unknown name makes GetField
            // return null, and the call then throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static Control Find(Form form, string controlName)
        {
            // Searches nested containers too; throws IndexOutOfRangeException when no control has
            // that name.
            return form.Controls.Find(controlName, true)[0];
        }

        /// <summary>
        /// Acts as the user, on a thread of its own: each step is done on the next dialog shown.
        /// </summary>
        public static void ActAsUser(params Action<Form>[] steps)
        {
            // Background thread, so a step left waiting does not keep the test process alive.
            new Thread(() =>
            {
                var handled = new List<Form>();
                foreach (var step in steps)
                {
                    Form form = null;
                    // Polls every 100 ms up to 600 times, about a minute. If no dialog appears,
                    // form stays null and the Invoke below throws on this thread.
                    for (var i = 0; i < 600 && form == null; i++)
                    {
                        Thread.Sleep(100);
                        // Only visible modal forms not handled before qualify, so two steps never
                        // act on the same dialog.
                        form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && !handled.Contains(f));
                    }

                    handled.Add(form);
                    // Invoke runs the step on the form's UI thread and blocks until it returns, so
                    // the next step looks for a dialog only after this one is handled.
                    form.Invoke(new Action(() => step(form)));
                }
            }) { IsBackground = true }.Start();
        }

        public static void Type(Form form, string controlName, string text)
        {
            Find(form, controlName).Text = text;
        }

        /// <summary>
        /// Pumps the UI thread's messages until the condition holds.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition)
        {
            // Waits up to about a minute in 100 ms steps.
            for (var i = 0; i < 600 && !condition(); i++)
            {
                // The test thread is the UI thread, so queued window messages and timer ticks only
                // run while it pumps them here.
                Application.DoEvents();
                Thread.Sleep(100);
            }

            // Checks once more after the loop, so the result reflects the final state.
            return condition();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRoot()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "stubs", "calendar_server.py")))
            {
                // Trimming the trailing '/' makes GetDirectoryName return the parent instead of
                // the same folder. If the script is never found, the name eventually becomes null
                // and Path.Combine throws.
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            }

            return folder;
        }
    }

    /// <summary>
    /// The stubs/ calendar server on 127.0.0.1, with one user whose calendar holds the given events.
    /// </summary>
    internal class CalendarServer : IDisposable
    {
        public const string Email = "jane.doe@example.com";
        public const string Password = "reminders";
        public const string FeedUri = "http://www.google.com/calendar/feeds/jane.doe/private/full";

        /// <summary>
        /// Each server gets its own temporary data file, which the Python script receives as its
        /// first argument.
        /// </summary>
        private readonly string dataFile = Path.GetTempFileName();
        private Process process;

        /// <summary>
        /// The JSON holds update information, with newestVersion as the newest application version,
        /// and one user with one calendar holding the given events.
        /// </summary>
        public CalendarServer(string newestVersion, params object[] events)
        {
            var data = new
            {
                updateInfo = new { ApplicationVersion = newestVersion, UpdateAddress = "http://updates.example/alderex/download" },
                users = new[] { new { email = Email, password = Password, calendars = new[] { new { id = "jane.doe", title = "Jane Doe", events } } } }
            };
            File.WriteAllText(dataFile, JsonConvert.SerializeObject(data));
            Start();
        }

        public string Data
        {
            // Rereads the file on every access instead of caching it.
            get { return File.ReadAllText(dataFile); }
        }

        /// <summary>
        /// Stores the account, a fresh token and the calendar, as the wizard does.
        /// </summary>
        public static void SignIn(IContainer container)
        {
            var storage = container.Resolve<Alderex.Core.Settings.ISettingsStorage>();
            var settings = storage.Get();
            settings.Email = Email;
            // The token comes from a real sign-in request to the running server.
            settings.AuthenticationToken = container.Resolve<Alderex.Core.ICalendarFacade>().RetrieveAuthenticationToken(Email, Password).Token;
            settings.ActiveSubscription = new Alderex.Core.CalendarSubscription { Title = "Jane Doe", Uri = FeedUri };
            // Turned off so no update check runs while tests are running.
            settings.AutomaticallyCheckForUpdates = false;
            storage.Save(settings);
        }

        /// <summary>
        /// Makes a one-hour event starting fromNow after the current local time. For example, -5
        /// minutes gives an event that began five minutes ago and ends in 55. The "s" format
        /// carries no UTC offset.
        /// </summary>
        public static object EventIn(TimeSpan fromNow, string title)
        {
            var start = DateTime.Now + fromNow;
            return new { id = Guid.NewGuid().ToString("N"), title, start = start.ToString("s"), end = start.AddHours(1).ToString("s") };
        }

        public void Start()
        {
            // The arguments are the quoted script path, the quoted data file and the port.
            process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" \"{1}\" {2}", Path.Combine(TestHost.Root, "stubs", "calendar_server.py"), dataFile, TestHost.Port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Blocks until the server writes its first line of output, so the method returns only
            // after the server has printed something.
            process.StandardOutput.ReadLine();
            // Standard error is read asynchronously and discarded, so a full pipe buffer cannot
            // stall the server.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
        }

        public void Stop()
        {
            // After the process has exited, Start can run again with the same data file and port,
            // as the token and network-error tests do.
            process.Kill();
            process.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
