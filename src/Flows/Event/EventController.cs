/*
 * Coordinates one reminder popup per calendar event. Display marks the event as shown, then builds
 * the form on the UI thread and passes itself in as the form's controller. The form then calls
 * back into Snooze, Dismiss, CopyTextToClipboard and OpenWebPage, which turn user input into
 * calendar updates or into commands sent through the app controller. Snooze text is parsed here,
 * so the form only learns whether it was valid.
 */
using System;
using Alderex.Core;
using Alderex.Core.Infrastructure;

namespace Alderex.Flows.Event
{
    public class EventController : IEventController
    {
        private readonly ICalendar _calendar;
        private readonly IFormFactory _formFactory;
        private readonly INaturalTimeSpanParser _parser;
        private readonly IUiThread _uiThread;
        private readonly IAppController _appController;
        private readonly IEventNameParser _eventNameParser;

        public EventController(ICalendar calendar, 
                               INaturalTimeSpanParser parser,
                               IFormFactory formFactory,
                               IAppController appController,
                               IUiThread uiThread,
                               IEventNameParser eventNameParser)
        {
            _calendar = calendar;
            _eventNameParser = eventNameParser;
            _uiThread = uiThread;
            _appController = appController;
            _formFactory = formFactory;
            _parser = parser;
        }

        public void Display(Core.Event evt)
        {
            // This runs on the calling thread before the form is queued, so the calendar records
            // the event as displayed before the form exists.
            _calendar.MarkAsDisplayed(evt);
            // Forms must be built and shown on the UI thread. Because the lambda runs there, DueIn
            // is measured against DateTime.Now when the posted action runs, not when Display was
            // called.
            _uiThread.Post(() =>
                {
                    // DueIn is the remaining time flattened to text. Once StartTime has passed,
                    // the span is negative. The form shows texts ending in "overdue" unchanged and
                    // rewrites "now".
                    var form = _formFactory.BuildEventForm(new EventViewModel
                                                    {
                                                        EventId = evt.Id,
                                                        EventName = evt.Name,
                                                        StartDate = evt.StartTime,
                                                        EndDate = evt.EndTime,
                                                        SnoozePeriod = evt.NaturalSnoozePeriod,
                                                        DueIn = _parser.Flatten(evt.StartTime.Subtract(DateTime.Now))
                                                    },
                                            this);
                    form.Show();
                });
        }

        public EventViewModel Snooze(EventInputModel inputModel)
        {
            // TryParse yields a nullable span. Null means the period text, which may be anything
            // typed into the combo box, could not be understood.
            var resolvedSnoozeTime = _parser.TryParse(inputModel.SnoozePeriod);

            // On failure the calendar is left untouched and only the validity flag is set, so the
            // form stays open and shows its error.
            if (resolvedSnoozeTime == null)
                return new EventViewModel { SnoozePeriodIsValid = false }; 

            // Both the parsed span and the raw text are passed on, so the calendar gets the period
            // as the user wrote it as well as its value.
            _calendar.Snooze(inputModel.EventId, resolvedSnoozeTime.Value, inputModel.SnoozePeriod);

            return new EventViewModel
            {
                SnoozePeriodIsValid = true
            };
        }

        public void Dismiss(EventInputModel inputModel)
        {
            _calendar.Dismiss(inputModel.EventId);
        }

        /// <summary>
        /// The copy is sent as a command through the app controller, and CopyTextToClipboardHandler
        /// does the actual clipboard write.
        /// </summary>
        public void CopyTextToClipboard(string text)
        {
            _appController.Execute(new CopyTextToClipboard(text));
        }

        public void OpenWebPage(string text)
        {
            var urlToOpen = _eventNameParser.ExtractFragmentToOpen(text);

            // A null or empty fragment means the event name holds nothing to open, so no command
            // is sent.
            if (String.IsNullOrEmpty(urlToOpen))
                return;
            
            _appController.Execute(new Open(urlToOpen));
        }

        /// <summary>
        /// This is exposed so the form can use the same parser to decide whether to offer and label
        /// its open-page menu item.
        /// </summary>
        public string ExtractFragmentToOpen(string text)
        {
            return _eventNameParser.ExtractFragmentToOpen(text);
        }
    }
}
