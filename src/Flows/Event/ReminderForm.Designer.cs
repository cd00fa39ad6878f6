using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alderex.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace Alderex.Flows.Event
{
    partial class ReminderForm
    {
        private IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private KryptonComboBox cbSnoozePeriods;
        private KryptonButton btnDismiss;
        private KryptonButton btnSnooze;
        private KryptonLabel lblDueIn;
        private KryptonWrapLabel lblEventName;
        private ToolTip ttInformation;
        private ToolTip ttError;
        private KryptonContextMenu ctxOptions;
        private KryptonContextMenuItems ctxmiItems;
        private KryptonContextMenuItem ctxiOpenPage;
        private KryptonContextMenuItem ctxiCopy;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            kryptonManager = new KryptonManager(components);
            kryptonPanel = new KryptonPanel();
            cbSnoozePeriods = new KryptonComboBox();
            btnDismiss = new KryptonButton();
            btnSnooze = new KryptonButton();
            lblDueIn = new KryptonLabel();
            lblEventName = new KryptonWrapLabel();
            ttInformation = new ToolTip(components);
            ttError = new ToolTip(components);
            ctxOptions = new KryptonContextMenu();
            ctxmiItems = new KryptonContextMenuItems();
            ctxiOpenPage = new KryptonContextMenuItem();
            ctxiCopy = new KryptonContextMenuItem();
            ((ISupportInitialize)kryptonPanel).BeginInit();
            kryptonPanel.SuspendLayout();
            ((ISupportInitialize)cbSnoozePeriods).BeginInit();
            SuspendLayout();
            // 
            // kryptonPanel
            // 
            kryptonPanel.Controls.Add(cbSnoozePeriods);
            kryptonPanel.Controls.Add(btnDismiss);
            kryptonPanel.Controls.Add(btnSnooze);
            kryptonPanel.Controls.Add(lblDueIn);
            kryptonPanel.Controls.Add(lblEventName);
            kryptonPanel.Dock = DockStyle.Fill;
            kryptonPanel.Location = new Point(0, 0);
            kryptonPanel.Name = "kryptonPanel";
            kryptonPanel.Size = new Size(337, 86);
            kryptonPanel.TabIndex = 0;
            // 
            // cbSnoozePeriods
            // 
            cbSnoozePeriods.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cbSnoozePeriods.DropDownWidth = 112;
            cbSnoozePeriods.Items.AddRange(new object[]
                                           {
                                               "5 minutes",
                                               "10 minutes",
                                               "15 minutes",
                                               "30 minutes",
                                               "45 minutes",
                                               "1 hour",
                                               "2 hours",
                                               "4 hours",
                                               "6 hours",
                                               "8 hours",
                                               "0.5 days",
                                               "1 day",
                                               "2 days",
                                               "4 days",
                                               "1 week",
                                               "2 weeks"
                                           });
            cbSnoozePeriods.Location = new Point(217, 61);
            cbSnoozePeriods.Name = "cbSnoozePeriods";
            cbSnoozePeriods.Size = new Size(117, 22);
            cbSnoozePeriods.TabIndex = 0;
            // 
            // btnDismiss
            // 
            btnDismiss.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDismiss.Location = new Point(3, 58);
            btnDismiss.Name = "btnDismiss";
            btnDismiss.Size = new Size(90, 25);
            btnDismiss.TabIndex = 2;
            btnDismiss.Values.Text = "&Dismiss";
            btnDismiss.Click += Dismiss;
            // 
            // btnSnooze
            // 
            btnSnooze.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSnooze.DialogResult = DialogResult.OK;
            btnSnooze.Location = new Point(121, 58);
            btnSnooze.Name = "btnSnooze";
            btnSnooze.Size = new Size(90, 25);
            btnSnooze.TabIndex = 3;
            btnSnooze.Values.Text = "&Snooze for";
            btnSnooze.Click += Snooze;
            // 
            // lblDueIn
            // 
            lblDueIn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblDueIn.AutoSize = false;
            lblDueIn.Location = new Point(0, 27);
            lblDueIn.Name = "lblDueIn";
            lblDueIn.Size = new Size(337, 25);
            lblDueIn.StateNormal.ShortText.TextH = PaletteRelativeAlign.Center;
            lblDueIn.TabIndex = 1;
            lblDueIn.Values.Text = "due in 11 minutes";
            // 
            // lblEventName
            // 
            lblEventName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblEventName.AutoEllipsis = true;
            lblEventName.AutoSize = false;
            lblEventName.Font = new Font("Segoe UI", 8.25f);
            lblEventName.ForeColor = Color.FromArgb(30, 57, 91);
            lblEventName.Location = new Point(0, 0);
            lblEventName.Name = "lblEventName";
            lblEventName.Size = new Size(337, 24);
            lblEventName.StateNormal.Hint = PaletteTextHint.SingleBitPerPixelGridFit;
            lblEventName.Text = "The quick brown fox jumps over the lazy dog.";
            lblEventName.TextAlign = ContentAlignment.TopCenter;
            // 
            // ttError
            // 
            ttError.ToolTipIcon = ToolTipIcon.Error;
            ttError.ToolTipTitle = "Error";
            // 
            // ctxOptions
            // 
            ctxOptions.Items.AddRange(new KryptonContextMenuItemBase[] { ctxmiItems });
            // 
            // ctxmiItems
            // 
            ctxmiItems.Items.AddRange(new KryptonContextMenuItemBase[] { ctxiOpenPage, ctxiCopy });
            // 
            // ctxiOpenPage
            // 
            ctxiOpenPage.Image = Resources.OpenWebPage;
            ctxiOpenPage.ShortcutKeys = Keys.Control | Keys.O;
            ctxiOpenPage.Text = "&Open {0}";
            // 
            // ctxiCopy
            // 
            ctxiCopy.Image = Resources.Copy;
            ctxiCopy.ShortcutKeys = Keys.Control | Keys.C;
            ctxiCopy.Text = "&Copy event title";
            // 
            // ReminderForm
            // 
            AcceptButton = btnSnooze;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(337, 86);
            Controls.Add(kryptonPanel);
            KeyPreview = true;
            MinimumSize = new Size(345, 120);
            Name = "ReminderForm";
            StateCommon.Header.Content.ShortText.Color1 = Color.Transparent;
            Text = "Form1";
            Load += OnLoad;
            Shown += OnShown;
            KeyDown += OnKeyDown;
            ((ISupportInitialize)kryptonPanel).EndInit();
            kryptonPanel.ResumeLayout(false);
            ((ISupportInitialize)cbSnoozePeriods).EndInit();
            ResumeLayout(false);
        }
    }
}
