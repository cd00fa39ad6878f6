/*
 * Shows one calendar event as a small draggable popup with its name, due time and a snooze period
 * box, and forwards each user action to the IEventController passed in. The view model given at
 * construction fills the labels, tooltip and snooze selection in OnLoad. Its EventId is sent back
 * with each snooze or dismiss. Copy and open-page actions are reachable from both the right-click
 * menu and Ctrl+C/Ctrl+W, and all of them read the title from lblEventName.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Alderex.Core.Extensions;

namespace Alderex.Flows.Event
{
    public partial class EventForm : ComponentFactory.Krypton.Toolkit.KryptonForm, IEventForm
    {
        private readonly IEventController controller;
        private readonly EventViewModel viewModel;
        
        public EventForm(EventViewModel viewModel,
                         IEventController controller)
        {
            // This must run first, because RegisterCommands and the drag and right-click wiring
            // all use controls created here.
            InitializeComponent();

            this.controller = controller;
            this.viewModel = viewModel;

            RegisterCommands();
            Draggable.RegisterDrag(kryptonPanel, Handle);
            RegisterRightClick(this);

            // Reads the private _buttonSpecsFixed field of KryptonForm by reflection and removes
            // its second entry, which drops one of the fixed title-bar buttons. This depends on
            // that private field existing and holding at least two entries.
            var maximiseSpec = (FieldInfo)typeof(ComponentFactory.Krypton.Toolkit.KryptonForm).GetMember(
                "_buttonSpecsFixed", BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Instance)[0];

            var maximiseSpecCollection = (ComponentFactory.Krypton.Toolkit.KryptonForm.FormFixedButtonSpecCollection)maximiseSpec.GetValue(this);
            maximiseSpecCollection.RemoveAt(1);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Text also sets the form caption to the event name.
            lblEventName.Text = viewModel.EventName;
            Text = viewModel.EventName;
            lblDueIn.Text = FormatDueTime(viewModel.DueIn);

            // The tooltip reads "start - end, weekday, month-day". It uses the current culture's
            // short time ("t"), full day name ("dddd") and month/day ("M") patterns.
            informationToolTip.SetToolTip(lblDueIn,
                                          "{0} - {1}, {2}, {3}".FormatTo(viewModel.StartDate.ToString("t"),
                                                                         viewModel.EndDate.ToString("t"),
                                                                         viewModel.StartDate.ToString("dddd"),
                                                                         viewModel.StartDate.ToString("M")));

            // A remembered snooze period is shown as written. Without one, the first list entry,
            // "5 minutes", is preselected.
            if (viewModel.SnoozePeriod.IsNotNullOrEmpty())
                cbSnoozePeriods.SelectedText = viewModel.SnoozePeriod;
            else
                cbSnoozePeriods.SelectedIndex = 0;

            AddAdditionalContextMenuItems(viewModel);

            // Replaces the designer's Segoe UI font with a bold copy of the system message box
            // font. Both Font and the Krypton StateNormal.Font are set.
            var messageBoxFont = SystemFonts.MessageBoxFont;
            lblEventName.Font = new Font(messageBoxFont, FontStyle.Bold);
            lblEventName.StateNormal.Font = new Font(messageBoxFont, FontStyle.Bold);
        }

        private void AddAdditionalContextMenuItems(EventViewModel model)
        {
            var extractedUrl = controller.ExtractFragmentToOpen(model.EventName);

            // When a fragment is found, the menu item is relabelled, for example Open 'x'.
            // Otherwise the item is removed from the first item group of ctxOptions, where the
            // designer placed it. Ctrl+W still reaches OpenWebPage, which then sends nothing.
            if (extractedUrl.IsNotNullOrEmpty())
                ctxiOpenPage.Text = "Open '" + extractedUrl + "'";
            else
                ((ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems)ctxOptions.Items[0]).Items.Remove(ctxiOpenPage);
        }

        /// <summary>
        /// Walks the control tree recursively so that a right-click on any child also opens the
        /// menu. Only controls that exist when this runs get the handler.
        /// </summary>
        private void RegisterRightClick(Control control)
        {
            control.MouseClick += ((s, e) =>
                                   {
                                       if (e.Button != MouseButtons.Right) return;
                                       ctxOptions.Show(s);
                                   });

            foreach (Control childControl in control.Controls)
                RegisterRightClick(childControl);
        }

        private string FormatDueTime(string dueIn)
        {
            // Maps the controller's flattened text. A value ending in "overdue" passes through,
            // "now" becomes "due right now", and "11 minutes" becomes "due in 11 minutes".
            if (dueIn.EndsWith("overdue"))
                return dueIn;

            if (dueIn == "now")
                return "due right now";

            return "due in " + dueIn;
        }

        private void Snooze(object sender, EventArgs e)
        {
            // The combo box text is sent as typed, so any period the parser accepts works, not
            // only the listed ones.
            var value = controller.Snooze(new EventInputModel
                                       {
                                           EventId = viewModel.EventId,
                                           SnoozePeriod = cbSnoozePeriods.Text
                                       });

            // An unparsable period leaves the form open and shows an error tooltip at the combo
            // box for 2500 ms.
            if (value.SnoozePeriodIsValid == false)
            {
                toolTip.Show("Unable to parse the snooze duration.", cbSnoozePeriods, 2500);
                return;
            }

            Close();
        }

        private void Dismiss(object sender, EventArgs e)
        {
            // Only EventId is needed here, so SnoozePeriod stays null.
            controller.Dismiss(new EventInputModel
                               {
                                   EventId = viewModel.EventId
                               });

            Close();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these keys reach the form even while a child
            // control has focus. The three checks are independent, so every key press is tested
            // against each of them.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
            {
                controller.CopyTextToClipboard(lblEventName.Text);
            }

            if (e.KeyCode == Keys.W && e.Modifiers == Keys.Control)
            {
                controller.OpenWebPage(lblEventName.Text);
            }
        }

        private void RegisterCommands()
        {
            // Menu clicks and the matching shortcuts in OnKeyDown make the same controller calls.
            // Both use the label text, which OnLoad set from the view model's name.
            ctxiCopy.Click += ((s, e) => controller.CopyTextToClipboard(lblEventName.Text));
            ctxiOpenPage.Click += ((s, e) => controller.OpenWebPage(lblEventName.Text));
        }

        private void OnShown(object sender, EventArgs e)
        {

        }
    }

    
}
