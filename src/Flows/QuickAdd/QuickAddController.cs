/*
 * Opens the quick-add form and submits its text to the calendar. ShowForm keeps at most one form
 * open; QuickAdd sends the text on a thread-pool thread, then refreshes and displays events, and
 * routes failures back to the UI thread as a password prompt or a warning.
 */
using System.Threading;
using Alderex.Core;
using Alderex.Core.Extensions;
using Alderex.Core.Infrastructure;
using Alderex.Core.SystemProxies;

namespace Alderex.Flows.QuickAdd
{
    public class QuickAddController : IQuickAddController
    {
        private readonly IFormFactory formFactory;
        private readonly ICalendar calendar;
        private readonly IAppController appController;
        private readonly IMessageBoxProxy messageBox;
        private readonly IUiThread uiThread;
        private readonly IAppSettings appSettings;
        /// <summary>
        /// The open form, or null when none is open; the FormClosed handler resets it.
        /// </summary>
        private QuickAddForm form;

        public QuickAddController(IFormFactory formFactory, ICalendar calendar, IAppController appController, IMessageBoxProxy messageBox, IUiThread uiThread, IAppSettings appSettings)
        {
            this.formFactory = formFactory;
            this.appSettings = appSettings;
            this.uiThread = uiThread;
            this.messageBox = messageBox;
            this.appController = appController;
            this.calendar = calendar;
        }

        public void ShowForm()
        {
            // An already open form is brought forward instead of a second one being created.
            if (form != null)
            {
                form.Activate();
                return;
            }

            form = formFactory.Create<QuickAddForm>(this);
            // Clearing the field on close lets the next ShowForm call build a fresh form.
            form.FormClosed += (o, e) => form = null;
            form.Show();
            form.Activate();
        }

        public void QuickAdd(QuickAddInputModel inputModel)
        {
            // The request runs on a pool thread, so QuickAdd returns before the event is created
            // and the form can close at once.
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    calendar.QuickAdd(inputModel.Content);
                    // Execute returns the controller, so the display command runs only after the
                    // refresh command finishes.
                    appController.Execute<RefreshEvents>()
                        .Execute<DisplayEvents>();
                }
                catch (UnauthorizedRequestException)
                {
                    // Posted to the UI thread because this handler runs on a pool thread; ShowForm
                    // is handed to the prompt command.
                    uiThread.Post(() => appController.Execute(new PromptUserToReenterPassword(ShowForm)));
                }
                catch (RequestException)
                {
                    // Any other request failure only shows a warning; this branch is reached after
                    // the unauthorized case is handled.
                    uiThread.Post(() => messageBox.DisplayWarning("Encountered a network error while trying to create the event."));
                }
            });
        }

        public void DisplayQuickAddHelp()
        {
            // Opens the configured help address through an Open command.
            appController.Execute(new Open(appSettings.QuickAddHelpAddress));
        }
    }
}
