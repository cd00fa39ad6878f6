/*
 * Shows a small reminder window for one event and turns the user's choices into controller calls.
 * On load it fills labels and a tooltip from the view model, preselects a snooze period and trims
 * the context menu; Snooze and Dismiss build an EventInputModel carrying the event id and hand it
 * to the controller. Copy and open-page actions are reachable both from the right-click menu and
 * from Ctrl+C and Ctrl+O, and all of them use the displayed event name.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alderex.Core.Extensions;
using Alderex.Properties;
using Alderex.UI;
using ComponentFactory.Krypton.Toolkit;

namespace Alderex.Flows.Event
{
    public partial class ReminderForm : KryptonForm, IEventForm
    {
        private readonly IEventController controller;
        private readonly EventViewModel viewModel;

        /// <summary>
        /// InitializeComponent must run first: RegisterRightClick walks the control tree it builds,
        /// and RegisterCommands attaches to menu items it creates.
        /// </summary>
        public ReminderForm(EventViewModel viewModel, IEventController controller)
        {
            InitializeComponent();

            this.controller = controller;
            this.viewModel = viewModel;

            RegisterRightClick(this);
            RegisterCommands();

            // Reads KryptonForm's private _buttonSpecsFixed field by reflection and removes the
            // entry at index 1 of the form's fixed caption buttons; this relies on that private
            // field name and on the order of that collection.
            var buttonSpecsFixedField = (FieldInfo)typeof(KryptonForm).GetMember("_buttonSpecsFixed", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField)[0];
            var fixedButtonsSpecsCollection = (FormFixedButtonSpecCollection)buttonSpecsFixedField.GetValue(this);
            fixedButtonsSpecsCollection.RemoveAt(1);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            lblEventName.Text = viewModel.EventName;
            Text = viewModel.EventName;
            lblDueIn.Text = FormatDueTime(viewModel.DueIn);

            // Shows the short start and end times, the weekday and the month-day, e.g. "9:00 AM -
            // 10:00 AM, Monday, June 3" under an en-US culture.
            ttInformation.SetToolTip(lblDueIn, "{0} - {1}, {2}, {3}".FormatTo(viewModel.StartDate.ToString("t"), viewModel.EndDate.ToString("t"), viewModel.StartDate.ToString("dddd"), viewModel.StartDate.ToString("M")));

            // Restores a previously entered snooze period when the view model has one; otherwise
            // selects the first entry, 5 minutes.
            if (viewModel.SnoozePeriod.IsNotNullOrEmpty())
            {
                cbSnoozePeriods.SelectedText = viewModel.SnoozePeriod;
            }
            else
            {
                cbSnoozePeriods.SelectedIndex = 0;
            }

            AddAdditionalContextMenuItems(viewModel);

            var defaultFont = SystemFonts.MessageBoxFont;
            lblEventName.Font = new Font(defaultFont, FontStyle.Bold);
            lblEventName.StateNormal.Font = new Font(defaultFont, FontStyle.Bold);

            Draggable.RegisterDrag(kryptonPanel, Handle); // make sure there are no labels left, otherwise we won't be able to drag the entire form
        }

        private void AddAdditionalContextMenuItems(EventViewModel model)
        {
            // A non-empty fragment fills the {0} placeholder in the Open item's text; with none,
            // the item is removed from the menu group at Items[0], leaving only Copy.
            var fragment = controller.ExtractFragmentToOpen(model.EventName);
            if (fragment.IsNotNullOrEmpty())
            {
                ctxiOpenPage.Text = string.Format(ctxiOpenPage.Text, fragment);
            }
            else
            {
                ((KryptonContextMenuItems)ctxOptions.Items[0]).Items.Remove(ctxiOpenPage);
            }
        }

        /// <summary>
        /// Attaches the handler to the control and, recursively, to every child present at the time
        /// of the call, so a right click anywhere on the form opens the menu; controls added later
        /// get no handler.
        /// </summary>
        private void RegisterRightClick(Control control)
        {
            control.MouseClick += (s, e) =>
                                  {
                                      if (e.Button != MouseButtons.Right)
                                      {
                                          return;
                                      }

                                      ctxOptions.Show(s);
                                  };

            foreach (var subControl in control.Controls.Cast<Control>())
            {
                RegisterRightClick(subControl);
            }
        }

        /// <summary>
        /// Examples: "5 minutes" gives "due in 5 minutes", "now" gives "due right now", and any
        /// text ending in "overdue" is returned unchanged.
        /// </summary>
        private string FormatDueTime(string dueIn)
        {
            if(dueIn.EndsWith("overdue"))
            {
                return dueIn;
            }

            if (dueIn == "now")
            {
                return "due right now";
            }

            return "due in " + dueIn;
        }

        /// <summary>
        /// Sends the combo box's current text, picked or typed, to the controller; the form closes
        /// only when the controller reports the period as valid, otherwise an error tooltip shows
        /// for 2.5 seconds and the form stays open.
        /// </summary>
        private void Snooze(object sender, EventArgs e)
        {
            var model = new EventInputModel
                        {
                            EventId = viewModel.EventId,
                            SnoozePeriod = cbSnoozePeriods.Text
                        };

            var result = controller.Snooze(model);
            if (!result.SnoozePeriodIsValid)
            {
                ttError.Show("Unable to parse the snooze duration.", cbSnoozePeriods, 2500);
            }
            else
            {
                Close();
            }
        }

        private void Dismiss(object sender, EventArgs e)
        {
            var model = new EventInputModel
            {
                EventId = viewModel.EventId
            };

            // Dismissing always closes the form; no result is checked.
            controller.Dismiss(model);

            Close();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form without calling Snooze or Dismiss.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control) // copy event title to clipboard
            {
                controller.CopyTextToClipboard(lblEventName.Text);
            }
            else if (e.KeyCode == Keys.O && e.Modifiers == Keys.Control)
            {
                // Ctrl+O mirrors the Open context item and passes the full event name to the
                // controller.
                controller.OpenWebPage(lblEventName.Text);
            }
        }

        private void RegisterCommands()
        {
            ctxiCopy.Click += (s, e) => controller.CopyTextToClipboard(lblEventName.Text);
            ctxiOpenPage.Click += (s, e) => controller.OpenWebPage(lblEventName.Text);
        }

        private void OnShown(object sender, EventArgs e)
        {
            // Flashes the window once when it first appears.
            FlashWindow.Flash(this, 1);
        }
    }
}
