/*
 * Form that collects quick-add text and hands it to the controller, rejecting empty input; Escape
 * closes it, and F1 or the info button asks the controller for help.
 */
using System;
using System.Windows.Forms;
using Alderex.Core;
using ComponentFactory.Krypton.Toolkit;

namespace Alderex.Flows.QuickAdd
{
    public partial class QuickAddForm : KryptonForm, IForm
    {
        private readonly IQuickAddController controller;

        public QuickAddForm(IQuickAddController controller)
        {
            this.controller = controller;
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            toolTip.SetToolTip(btnInfo, "About the 'Quick Add' feature");
        }

        private void OnAdd(object sender, EventArgs e)
        {
            // Empty text shows a warning tooltip and keeps the form open; whitespace-only text
            // passes this check.
            if (string.IsNullOrEmpty(txtQuickAdd.Text))
            {
                errorTooltip.SetToolTip(txtQuickAdd, "You cannot add an empty event.");
                return;
            }

            controller.QuickAdd(new QuickAddInputModel(txtQuickAdd.Text));
            // The form can close straight away because the controller queues the work instead of
            // waiting for it.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these keys reach the form even when the text
            // box has focus.
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            if (e.KeyCode == Keys.F1)
            {
                controller.DisplayQuickAddHelp();
            }
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            controller.DisplayQuickAddHelp();
        }

    }
}
