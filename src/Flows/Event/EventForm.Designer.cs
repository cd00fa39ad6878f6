namespace Alderex.Flows.Event
{
    partial class EventForm
    {
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbSnoozePeriods;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSnooze;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDismiss;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolTip informationToolTip;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenu ctxOptions;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems1;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem ctxiCopy;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem ctxiOpenPage;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel lblEventName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDueIn;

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
            this.components = new System.ComponentModel.Container();
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblDueIn = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblEventName = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.cbSnoozePeriods = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.btnSnooze = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnDismiss = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.informationToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctxOptions = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.kryptonContextMenuItems1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.ctxiOpenPage = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.ctxiCopy = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSnoozePeriods)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.lblDueIn);
            this.kryptonPanel.Controls.Add(this.lblEventName);
            this.kryptonPanel.Controls.Add(this.cbSnoozePeriods);
            this.kryptonPanel.Controls.Add(this.btnSnooze);
            this.kryptonPanel.Controls.Add(this.btnDismiss);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(337, 86);
            this.kryptonPanel.TabIndex = 0;
            // 
            // lblDueIn
            // 
            this.lblDueIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDueIn.AutoSize = false;
            this.lblDueIn.Location = new System.Drawing.Point(3, 27);
            this.lblDueIn.Name = "lblDueIn";
            this.lblDueIn.Size = new System.Drawing.Size(331, 25);
            this.lblDueIn.StateNormal.ShortText.Hint = ComponentFactory.Krypton.Toolkit.PaletteTextHint.SingleBitPerPixelGridFit;
            this.lblDueIn.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.lblDueIn.TabIndex = 2;
            this.lblDueIn.Values.Text = "due in 11 minutes";
            // 
            // lblEventName
            // 
            this.lblEventName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEventName.AutoEllipsis = true;
            this.lblEventName.AutoSize = false;
            this.lblEventName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblEventName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.lblEventName.Location = new System.Drawing.Point(3, 0);
            this.lblEventName.Name = "lblEventName";
            this.lblEventName.Padding = new System.Windows.Forms.Padding(2);
            this.lblEventName.Size = new System.Drawing.Size(331, 24);
            this.lblEventName.StateCommon.Hint = ComponentFactory.Krypton.Toolkit.PaletteTextHint.SingleBitPerPixelGridFit;
            this.lblEventName.Text = "The quick brown fox jumps over the lazy dog.";
            this.lblEventName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbSnoozePeriods
            // 
            this.cbSnoozePeriods.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSnoozePeriods.DropDownWidth = 194;
            this.cbSnoozePeriods.Items.AddRange(new object[] {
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
            "2 weeks"});
            this.cbSnoozePeriods.Location = new System.Drawing.Point(223, 61);
            this.cbSnoozePeriods.Name = "cbSnoozePeriods";
            this.cbSnoozePeriods.Size = new System.Drawing.Size(111, 22);
            this.cbSnoozePeriods.TabIndex = 0;
            // 
            // btnSnooze
            // 
            this.btnSnooze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSnooze.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSnooze.Location = new System.Drawing.Point(127, 58);
            this.btnSnooze.Name = "btnSnooze";
            this.btnSnooze.Size = new System.Drawing.Size(90, 25);
            this.btnSnooze.TabIndex = 1;
            this.btnSnooze.Values.Text = "&Snooze for";
            this.btnSnooze.Click += new System.EventHandler(this.Snooze);
            // 
            // btnDismiss
            // 
            this.btnDismiss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDismiss.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDismiss.Location = new System.Drawing.Point(3, 58);
            this.btnDismiss.Name = "btnDismiss";
            this.btnDismiss.Size = new System.Drawing.Size(90, 25);
            this.btnDismiss.TabIndex = 1;
            this.btnDismiss.Values.Text = "&Dismiss";
            this.btnDismiss.Click += new System.EventHandler(this.Dismiss);
            // 
            // toolTip
            // 
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.toolTip.ToolTipTitle = "Error";
            // 
            // ctxOptions
            // 
            this.ctxOptions.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.kryptonContextMenuItems1});
            // 
            // kryptonContextMenuItems1
            // 
            this.kryptonContextMenuItems1.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.ctxiOpenPage,
            this.ctxiCopy});
            // 
            // ctxiOpenPage
            // 
            this.ctxiOpenPage.Image = global::Alderex.Properties.Resources.OpenWebPage;
            this.ctxiOpenPage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.ctxiOpenPage.Text = "Go to &web address";
            // 
            // ctxiCopy
            // 
            this.ctxiCopy.Image = global::Alderex.Properties.Resources.Copy;
            this.ctxiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.ctxiCopy.Text = "&Copy event title";
            // 
            // EventForm
            // 
            this.AcceptButton = this.btnSnooze;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 86);
            this.Controls.Add(this.kryptonPanel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(345, 120);
            this.Name = "EventForm";
            this.StateCommon.Header.Content.ShortText.Color1 = System.Drawing.Color.Transparent;
            this.TextExtra = "";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Shown += new System.EventHandler(this.OnShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbSnoozePeriods)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
