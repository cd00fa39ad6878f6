/*
 * Keeps a working copy of the user settings in UnsavedUserSettings, shared by the preferences form
 * and the credentials dialogs that this controller opens and passes itself to. ShowPreferences
 * reloads that copy from storage and opens a single preferences form. The form fills itself
 * through RetrieveCalendarSubscriptions. VerifyCredentials signs in and fetches calendars into the
 * copy. UpdatePreferences validates the remind period, writes the whole copy to storage and
 * refreshes the palette. Changes made through the credentials dialog stay in memory until
 * UpdatePreferences saves them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Infrastructure;
using Alderex.Core.Settings;
using Alderex.UI.Preferences;

namespace Alderex.Flows.Preferences
{
    public class PreferencesController : IPreferencesController
    {
        private readonly ICalendarFacade calendarFacade;
        private readonly IFormFactory formFactory;
        private readonly ILogProxy logger;
        private readonly INaturalTimeSpanParser parser;
        private readonly ISettingsStorage settingsStorage;
        private readonly IAppController appController;

        /// <summary>
        /// Null means no preferences form is shown. The FormClosed handler clears it, which keeps
        /// at most one form open at a time.
        /// </summary>
        private IPreferencesForm preferencesForm;

        /// <summary>
        /// Every method here reads or edits this object, and within this class only the Save call
        /// in UpdatePreferences writes it to storage.
        /// </summary>
        public UserSettings UnsavedUserSettings { get; private set; }

        public PreferencesController(ICalendarFacade calendarFacade, IFormFactory formFactory, ILogProxy logger, INaturalTimeSpanParser parser, ISettingsStorage settingsStorage, IAppController appController)
        {
            this.calendarFacade = calendarFacade;
            this.appController = appController;
            this.settingsStorage = settingsStorage;
            this.logger = logger;
            this.formFactory = formFactory;
            this.parser = parser;
            UnsavedUserSettings = new UserSettings(settingsStorage.Get());
        }

        public void ShowPreferences()
        {
            // An open form is brought forward instead of building a second one, and the working
            // copy is left untouched so its pending edits survive.
            if (preferencesForm != null)
            {
                preferencesForm.Activate();
                return;
            }
            // The copy is reloaded before each new form, so edits from a form closed without
            // saving are dropped and the form starts from stored values.
            UnsavedUserSettings = new UserSettings(settingsStorage.Get());

            preferencesForm = formFactory.BuildPreferencesForm(this);

            // Clearing the field on close lets the next ShowPreferences build a fresh form.
            preferencesForm.FormClosed += (o, e) => preferencesForm = null;
            preferencesForm.Show();
        }

        public DialogResult ShowCredentials()
        {
            // The dialog is modal, and the using block disposes it once ShowDialog returns its
            // result.
            using (var c = formFactory.Create<CredentialsForm>(this))
            {
                return c.ShowDialog();
            }
        }

        public DialogResult ShowStandAloneCredentials()
        {
            using (var c = formFactory.BuildStandAloneCredentialsForm(this))
            {
                return c.ShowDialog();
            }
        }

        /// <summary>
        /// When refreshSubscriptions is false, the view model is built from the working copy with
        /// no request made. When it is true, calendars are fetched with the stored token, and a
        /// failure returns a view model carrying only an error status.
        /// </summary>
        public PreferencesViewModel RetrieveCalendarSubscriptions(bool refreshSubscriptions)
        {
            if (!refreshSubscriptions)
            {
                return new PreferencesViewModel(
                    UnsavedUserSettings.UserSubscriptions,
                    UnsavedUserSettings.ActiveSubscription,
                    parser.Flatten(UnsavedUserSettings.RemindPeriod),
                    UnsavedUserSettings.AutomaticallyCheckForUpdates,
                    CalendarRequestStatus.Success,
                    DoubleClickAction.All,
                    UnsavedUserSettings.DoubleClickAction,
                    UnsavedUserSettings.OnlyDisplayLiveEvents,
                    Theme.All,
                    UnsavedUserSettings.Theme);
            }

            IList<CalendarSubscription> subscriptions;
            // An UnauthorizedRequestException reports AuthorizationError and any other
            // RequestException reports NetworkError. In both cases UserSubscriptions keeps its
            // previous list, because the assignment only runs once the call returns.
            try
            {
                // The refreshed list replaces UnsavedUserSettings.UserSubscriptions, so it is saved
                // with the calendar chosen from it.
                subscriptions = UnsavedUserSettings.UserSubscriptions = calendarFacade.RetrieveCalendarsFor(UnsavedUserSettings.AuthenticationToken);
            }
            catch (UnauthorizedRequestException exception)
            {
                logger.Warn("Encountered an authorization error while retrieving the calendars. {0}", exception.ToString());
                return new PreferencesViewModel(CalendarRequestStatus.AuthorizationError);
            }
            catch (RequestException exception)
            {
                logger.Warn("Encountered a network error while retrieving the calendars. {0}", exception.ToString());
                return new PreferencesViewModel(CalendarRequestStatus.NetworkError);
            }

            return new PreferencesViewModel(
                subscriptions,
                UnsavedUserSettings.ActiveSubscription,
                parser.Flatten(UnsavedUserSettings.RemindPeriod),
                UnsavedUserSettings.AutomaticallyCheckForUpdates,
                CalendarRequestStatus.Success,
                DoubleClickAction.All,
                UnsavedUserSettings.DoubleClickAction,
                UnsavedUserSettings.OnlyDisplayLiveEvents,
                Theme.All,
                UnsavedUserSettings.Theme);
        }

        /// <summary>
        /// A null RemindPeriod keeps the current value. A non-null one that fails to parse, such as
        /// "abc" giving no value from TryParse, returns PreferencesViewModel(false) before any
        /// field changes, so nothing is saved.
        /// </summary>
        public PreferencesViewModel UpdatePreferences(PreferencesInputModel input)
        {
            if (input.RemindPeriod != null)
            {
                var parsedRemindPeriod = parser.TryParse(input.RemindPeriod);
                logger.Debug("Set remind period as {0} (user entered '{1}').", parsedRemindPeriod, input.RemindPeriod);
                if (!parsedRemindPeriod.HasValue)
                {
                    return new PreferencesViewModel(false);
                }
                UnsavedUserSettings.RemindPeriod = parsedRemindPeriod.Value;
            }

            // The remaining fields are copied without checks and then saved together with Email,
            // the token and the subscriptions, which VerifyCredentials may have set earlier.
            UnsavedUserSettings.ActiveSubscription = input.ActiveSubscription;
            UnsavedUserSettings.AutomaticallyCheckForUpdates = input.AutomaticallyCheckForUpdates;
            UnsavedUserSettings.DoubleClickAction = input.DoubleClickAction;
            UnsavedUserSettings.OnlyDisplayLiveEvents = input.OnlyDisplayLiveEvents;
            UnsavedUserSettings.Theme = input.Theme;
            settingsStorage.Save(UnsavedUserSettings);

            // Runs after the save so that a changed Theme takes effect across the application.
            appController.Execute<UpdateApplicationWidePalette>();
            return new PreferencesViewModel(true);
        }

        public PreferencesViewModel SetCredentials()
        {
            // The dialog result is ignored. The returned list is whatever UserSubscriptions holds
            // afterwards, which VerifyCredentials may have replaced while the dialog was open.
            ShowCredentials();
            return new PreferencesViewModel(UnsavedUserSettings.UserSubscriptions);
        }

        public CredentialsViewModel VerifyCredentials(CredentialsInputModel inputModel)
        {
            var googleSessionResponse = calendarFacade.RetrieveAuthenticationToken(inputModel.Account, inputModel.Password);
            // On a failed check only the result is returned, and the email and token in the copy
            // stay as they were.
            if (googleSessionResponse.Result != CredentialsCheckResult.Success)
            {
                return new CredentialsViewModel
                       {
                           CredentialsCheckResult = googleSessionResponse.Result
                       };
            }
            // These are set before the calendars are fetched, so a network failure below still
            // leaves the new account and token in the working copy.
            UnsavedUserSettings.Email = inputModel.Account;
            UnsavedUserSettings.AuthenticationToken = googleSessionResponse.Token;

            try
            {
                UnsavedUserSettings.UserSubscriptions = calendarFacade.RetrieveCalendarsFor(UnsavedUserSettings.AuthenticationToken);
            }
            catch (RequestException exception)
            {
                logger.Warn("Encountered a network error while retrieving the calendars. {0}", exception.ToString());
                return new CredentialsViewModel
                       {
                           CredentialsCheckResult = CredentialsCheckResult.NetworkError
                       };
            }
            return new CredentialsViewModel
                   {
                       CredentialsCheckResult = CredentialsCheckResult.Success
                   };
        }

        public CredentialsViewModel RetrieveCredentials()
        {
            // Prefills the account from the working copy, which may hold an email that was
            // verified but not yet saved.
            return new CredentialsViewModel
                   {
                       Account = UnsavedUserSettings.Email
                   };
        }
    }
}
