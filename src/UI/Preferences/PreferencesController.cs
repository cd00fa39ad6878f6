/*
 * Coordinates the preferences and credentials dialogs around two settings objects: the persisted
 * userSettings and a working copy, userSettingsUnsaved, that the dialogs read and edit. Forms
 * built by formFactory receive this controller and call back into it. VerifyCredentials writes the
 * email, token and fetched calendars into the working copy only. UpdatePreferences later copies
 * the whole working copy into userSettings and saves it. Each private ShowPreferences run first
 * refreshes the working copy from userSettings, and only one preferences form is tracked at a
 * time.
 */
using System;
using System.Windows.Forms;
using Alderex.Core;
using Alderex.Core.Infrastructure;

namespace Alderex.UI.Preferences
{
  public class PreferencesController : IPreferencesController
  {
    private readonly ICalendarService calendarService;
    private readonly IUserSettings userSettings;
    private readonly IFormFactory formFactory;
    private readonly ILogger logger;
    private readonly INaturalTimeSpanParser parser;
    private readonly IAppSettings appSettings;
    /// <summary>
    /// Working copy edited by the dialogs; nothing here reaches storage until UpdatePreferences
    /// copies it over.
    /// </summary>
    private readonly UserSettings userSettingsUnsaved;
    private IPreferencesForm preferencesForm;

    public UserSettings UnsavedUserSettings
    {
      get { return userSettingsUnsaved; }
    }

    public PreferencesController(ICalendarService calendarService, IUserSettings userSettings, IFormFactory formFactory, ILogger logger, INaturalTimeSpanParser parser, IAppSettings appSettings)
    {
      this.calendarService = calendarService;
      this.appSettings = appSettings;
      this.logger = logger;
      this.formFactory = formFactory;
      this.userSettings = userSettings;
      this.parser = parser;

      userSettingsUnsaved = new UserSettings();
      userSettingsUnsaved.CopyAttributesFrom(userSettings);
    }

    public DialogResult ShowPreferences()
    {
      // If a preferences form is already open, it is brought forward and None is returned instead
      // of opening a second one.
      if (preferencesForm != null)
      {
        preferencesForm.Activate();
        return DialogResult.None;
      }

      return ShowPreferences(false);
    }

    public DialogResult ShowCredentials()
    {
      using (var credentialForm = formFactory.BuildCredentialsForm(this))
        return credentialForm.ShowDialog();
    }

    public DialogResult ShowStandAloneCredentials()
    {
      using (var credentialForm = formFactory.BuildStandAloneCredentialsForm(this))
        return credentialForm.ShowDialog();
    }

    public PreferencesViewModel RetrieveCalendarSubscriptions(bool withRefresh)
    {
      // Without a refresh, the subscriptions cached in the working copy are returned and the
      // calendar service is not called.
      if (!withRefresh)
      {
        return new PreferencesViewModel
               {
                 ActiveSubscription = userSettingsUnsaved.ActiveSubscription,
                 UserSubscriptions = userSettingsUnsaved.UserSubscriptions,
                 RemindPeriod = parser.Flatten(userSettingsUnsaved.RemindPeriod)
               };
      }

      System.Collections.Generic.IList<CalendarSubscription> calendars = null;
      try
      {
        // An unauthorized response yields a view model with only AuthorizationErrorOccurred set.
        // Other request failures set NetworkErrorOccurred. Neither case changes the working copy.
        calendars = calendarService.RetrieveCalendarsFor(userSettingsUnsaved.AuthenticationToken);
      }
      catch (UnauthorizedRequestException e)
      {
        logger.Debug("Encountered an unauthorized exception while retrieving the calendars. {0}", e.ToString());
        return new PreferencesViewModel { AuthorizationErrorOccurred = true };
      }
      catch (RequestException e)
      {
        logger.Debug("Encountered a network error while retrieving the calendars. {0}", e.ToString());
        return new PreferencesViewModel { NetworkErrorOccurred = true };
      }

      return new PreferencesViewModel
             {
               ActiveSubscription = userSettingsUnsaved.ActiveSubscription,
               UserSubscriptions = calendars,
               RemindPeriod = parser.Flatten(userSettingsUnsaved.RemindPeriod)
             };
    }

    public PreferencesViewModel UpdatePreferences(PreferencesInputModel inputModel)
    {
      TimeSpan? remindPeriod;

      // A null period falls back to the app's default. A non-null period that fails to parse
      // returns RemindPeriodIsValid = false before anything is changed or saved.
      if (inputModel.RemindPeriod != null)
      {
        remindPeriod = parser.TryParse(inputModel.RemindPeriod);

        logger.Debug("Set remind period as {0} (user entered '{1}').", remindPeriod, inputModel.RemindPeriod);

        if (!remindPeriod.HasValue)
          return new PreferencesViewModel { RemindPeriodIsValid = false };
      }
      else
      {
        remindPeriod = appSettings.DefaultUserSettings.RemindPeriod;
      }

      userSettingsUnsaved.ActiveSubscription = inputModel.ActiveSubscription;
      userSettingsUnsaved.RemindPeriod = remindPeriod.Value;

      // The entire working copy is persisted here, including the email, token and subscriptions
      // that VerifyCredentials stored earlier.
      userSettings.CopyAttributesFrom(userSettingsUnsaved);
      userSettings.Save();

      return new PreferencesViewModel { RemindPeriodIsValid = true };
    }

    public PreferencesViewModel SetCredentials()
    {
      // The dialog result is ignored. The returned subscriptions reflect whatever
      // VerifyCredentials last stored in the working copy.
      ShowCredentials();

      return new PreferencesViewModel
             {
               UserSubscriptions = userSettingsUnsaved.UserSubscriptions
             };
    }

    public CredentialsViewModel VerifyCredentials(CredentialsInputModel inputModel)
    {
      var tokenCheck = calendarService.RetrieveAuthenticationToken(inputModel.Account, inputModel.Password);
      // Failed checks pass their result straight back to the form and leave the working copy
      // untouched.
      if (tokenCheck.Result != CredentialsCheckResult.Success)
      {
        return new CredentialsViewModel
               {
                 CredentialsCheckResult = tokenCheck.Result,
               };
      }

      // Email and token are stored before the calendar fetch. If that fetch fails, they stay in
      // the working copy even though NetworkError is returned.
      userSettingsUnsaved.Email = inputModel.Account;
      userSettingsUnsaved.AuthenticationToken = tokenCheck.Token;

      try
      {
        userSettingsUnsaved.UserSubscriptions = calendarService.RetrieveCalendarsFor(userSettingsUnsaved.AuthenticationToken);
      }
      catch (RequestException e)
      {
        logger.Debug("Encountered a network error while retrieving the calendars. {0}", e.ToString());
        return new CredentialsViewModel { CredentialsCheckResult = CredentialsCheckResult.NetworkError };
      }

      return new CredentialsViewModel { CredentialsCheckResult = CredentialsCheckResult.Success };
    }

    public CredentialsViewModel RetrieveCredentials()
    {
      return new CredentialsViewModel { Account = userSettingsUnsaved.Email };
    }

    private DialogResult ShowPreferences(bool shouldSetCredentialsWhenLoaded)
    {
      DialogResult result;

      try
      {
        userSettingsUnsaved.CopyAttributesFrom(userSettings);
        // The field is assigned inside using so that ShowPreferences() can detect the open form.
        // The finally block clears it even if building or showing the form throws.
        using (preferencesForm = formFactory.BuildPreferencesForm(shouldSetCredentialsWhenLoaded, this))
          result = preferencesForm.ShowDialog();
      }
      finally
      {
        preferencesForm = null;
      }

      return result;
    }
  }
}
