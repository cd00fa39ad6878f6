/*
 * Preferences dialog that fills its controls from the controller's view model on load and sends
 * edits back on OK. Refresh and set-credentials reload only the calendar list. OK packs every
 * control into one input model and keeps the dialog open with an error tooltip if the controller
 * rejects the remind period. Cancel closes without calling the controller. The calendar combo
 * shows each Title and uses Uri as its value, so the active calendar is matched by Uri, not by
 * object identity.
 */
namespace Alderex.Flows.Preferences
{
    using System;
    using Alderex.Core;
    using Alderex.Core.Settings;
    using ComponentFactory.Krypton.Toolkit;

    public partial class PreferencesForm : KryptonForm, IPreferencesForm
    {
        /// <summary>
        /// Supplied by whoever creates the form; every handler hands its data work to it.
        /// </summary>
        private readonly IPreferencesController controller;

        public PreferencesForm(IPreferencesController controller)
        {
            // This must run first: it creates the controls that OnLoad and the handlers use, and
            // it wires OnLoad to the Load event.
            this.InitializeComponent();
            this.controller = controller;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Passing false asks for the subscriptions without a refresh.
            PreferencesViewModel viewModel = this.controller.RetrieveCalendarSubscriptions(false);

            this.txtRemindPeriod.Text = viewModel.RemindPeriod;
            this.LoadUserCalendars(viewModel.UserSubscriptions, viewModel.ActiveSubscription);
            this.chkAutomaticallyCheckForUpdates.Checked = viewModel.AutomaticallyCheckForUpdates;
            this.chkOnlyDisplayLiveEvents.Checked = viewModel.OnlyDisplayLiveEvents;
            // DataSource is set before SelectedItem so the selection is made against the bound
            // list; cbTheme follows the same order.
            this.cbDoubleClickAction.DataSource = viewModel.AvailableDoubleClickActions;
            this.cbDoubleClickAction.DisplayMember = "Name";
            this.cbDoubleClickAction.SelectedItem = viewModel.DoubleClickAction;
            this.cbTheme.DataSource = viewModel.AvailableThemes;
            this.cbTheme.DisplayMember = "Name";
            this.cbTheme.SelectedItem = viewModel.Theme;
        }

        private void OnRefreshCalendars(object sender, EventArgs e)
        {
            // Passing true asks the controller to re-query the calendar list.
            var viewModel = this.controller.RetrieveCalendarSubscriptions(true);

            // Each error shows a tooltip on the calendar combo and returns early, leaving the
            // current list and selection unchanged.
            if (viewModel.Status == CalendarRequestStatus.AuthorizationError)
            {
                this.errorToolTip.Show("Unable to retrieve the calendars because your Google authentication token has expired.\nPlease re-enter your Google username and password.", this.cbAvailableCalendars);
                return;
            }

            if (viewModel.Status == CalendarRequestStatus.NetworkError)
            {
                this.errorToolTip.Show("Unable to retrieve the calendars because of a network error.", this.cbAvailableCalendars);
                return;
            }

            this.toolTip.SetToolTip(this.btnRefreshCalendars, "Refresh calendars");

            // After rebinding, the controller's active subscription is selected again by Uri.
            this.LoadUserCalendars(viewModel.UserSubscriptions, viewModel.ActiveSubscription);
        }

        private void OnSetCredentials(object sender, EventArgs e)
        {
            var viewModel = this.controller.SetCredentials();
            // Passing null skips the Uri lookup, so the combo keeps the default selection that
            // binding gives it.
            this.LoadUserCalendars(viewModel.UserSubscriptions, null);
        }

        private void OnOK(object sender, EventArgs e)
        {
            // All controls are read in one pass; the remind period is sent as raw text so that the
            // controller parses and validates it.
            var viewModel = this.controller.UpdatePreferences(new PreferencesInputModel(
                            (CalendarSubscription)this.cbAvailableCalendars.SelectedItem,
                            this.txtRemindPeriod.Text,
                            this.chkAutomaticallyCheckForUpdates.Checked,
                            (DoubleClickAction)this.cbDoubleClickAction.SelectedItem,
                            this.chkOnlyDisplayLiveEvents.Checked,
                            (Theme)this.cbTheme.SelectedItem));

            // On a parse failure the dialog stays open for correction; the tooltip hides after
            // 2500 ms.
            if (!viewModel.RemindPeriodIsValid)
            {
                this.errorToolTip.Show("Unable to parse the remind period.", this.btnOK, 2500);
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Closes without asking the controller to save, so edits made in this window are dropped.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LoadUserCalendars(System.Collections.Generic.IList<CalendarSubscription> calendars, CalendarSubscription activeSubscription)
        {
            // ValueMember must be Uri for the SelectedValue lookup below to find the matching
            // entry.
            this.cbAvailableCalendars.DataSource    = calendars;
            this.cbAvailableCalendars.DisplayMember = "Title";
            this.cbAvailableCalendars.ValueMember   = "Uri";

            // With no active subscription, the selection chosen by binding is kept.
            if (activeSubscription == null)
            {
                return;
            }
            
            // The lookup uses Uri rather than the object itself, so it works even when
            // activeSubscription is a different instance from the bound items.
            this.cbAvailableCalendars.SelectedValue = activeSubscription.Uri;
        }
    }
}
