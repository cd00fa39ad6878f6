namespace Alderex.Flows.Preferences {
    partial class PreferencesForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private global::ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager;
        private global::ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
        private global::ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private global::ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private global::ComponentFactory.Krypton.Toolkit.KryptonLinkLabel btnCredentials;
        private global::ComponentFactory.Krypton.Toolkit.KryptonButton btnRefreshCalendars;
        private System.Windows.Forms.ToolTip errorToolTip;
        private System.Windows.Forms.ToolTip toolTip;
        private global::ComponentFactory.Krypton.Toolkit.KryptonComboBox cbAvailableCalendars;
        private global::ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox1;
        private global::ComponentFactory.Krypton.Toolkit.KryptonTextBox txtRemindPeriod;
        private System.Windows.Forms.CheckBox chkAutomaticallyCheckForUpdates;
        private System.Windows.Forms.CheckBox chkOnlyDisplayLiveEvents;
        private global::ComponentFactory.Krypton.Toolkit.KryptonComboBox cbDoubleClickAction;
        private global::ComponentFactory.Krypton.Toolkit.KryptonComboBox cbTheme;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            global::ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
            global::ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
            global::ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
            global::ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesForm));
            this.kryptonManager = new global::ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.kryptonPanel = new global::ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.txtRemindPeriod = new global::ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            kryptonLabel2 = new global::ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnRefreshCalendars = new global::ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbAvailableCalendars = new global::ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.btnCredentials = new global::ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.btnCancel = new global::ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new global::ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.errorToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            kryptonLabel3 = new global::ComponentFactory.Krypton.Toolkit.KryptonLabel();
            kryptonLabel1 = new global::ComponentFactory.Krypton.Toolkit.KryptonLabel();
            kryptonLabel4 = new global::ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonComboBox1 = new global::ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.chkAutomaticallyCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.chkOnlyDisplayLiveEvents = new System.Windows.Forms.CheckBox();
            this.cbDoubleClickAction = new global::ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbTheme = new global::ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            global::ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5 = new global::ComponentFactory.Krypton.Toolkit.KryptonLabel();
            global::ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6 = new global::ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAvailableCalendars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.txtRemindPeriod);
            this.kryptonPanel.Controls.Add(this.btnRefreshCalendars);
            this.kryptonPanel.Controls.Add(kryptonLabel4);
            this.kryptonPanel.Controls.Add(kryptonLabel3);
            this.kryptonPanel.Controls.Add(this.cbAvailableCalendars);
            this.kryptonPanel.Controls.Add(kryptonLabel1);
            this.kryptonPanel.Controls.Add(this.btnCredentials);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.btnOK);
            this.kryptonPanel.Controls.Add(this.chkAutomaticallyCheckForUpdates);
            this.kryptonPanel.Controls.Add(this.chkOnlyDisplayLiveEvents);
            this.kryptonPanel.Controls.Add(kryptonLabel5);
            this.kryptonPanel.Controls.Add(this.cbDoubleClickAction);
            this.kryptonPanel.Controls.Add(kryptonLabel6);
            this.kryptonPanel.Controls.Add(this.cbTheme);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(480, 172);
            this.kryptonPanel.TabIndex = 0;
            // 
            // txtRemindPeriod
            // 
            this.txtRemindPeriod.Location = new System.Drawing.Point(86, 42);
            this.txtRemindPeriod.Name = "txtRemindPeriod";
            this.txtRemindPeriod.Size = new System.Drawing.Size(73, 22);
            this.txtRemindPeriod.TabIndex = 4;
            this.txtRemindPeriod.Text = "15 bazingas";
            this.txtRemindPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // kryptonLabel2
            // 
            kryptonLabel2.Location = new System.Drawing.Point(12, 16);
            kryptonLabel2.Name = "kryptonLabel2";
            kryptonLabel2.Size = new System.Drawing.Size(59, 16);
            kryptonLabel2.TabIndex = 0;
            kryptonLabel2.Values.Text = "Calendar:";
            // 
            // btnRefreshCalendars
            // 
            this.btnRefreshCalendars.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshCalendars.Location = new System.Drawing.Point(443, 12);
            this.btnRefreshCalendars.Name = "btnRefreshCalendars";
            this.btnRefreshCalendars.Size = new System.Drawing.Size(25, 24);
            this.btnRefreshCalendars.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnRefreshCalendars, "Refresh calendars");
            this.btnRefreshCalendars.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshCalendars.Values.Image")));
            this.btnRefreshCalendars.Values.Text = "";
            this.btnRefreshCalendars.Click += new System.EventHandler(this.OnRefreshCalendars);
            // 
            // cbAvailableCalendars
            // 
            this.cbAvailableCalendars.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAvailableCalendars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAvailableCalendars.DropDownWidth = 272;
            this.cbAvailableCalendars.Location = new System.Drawing.Point(161, 14);
            this.cbAvailableCalendars.Name = "cbAvailableCalendars";
            this.cbAvailableCalendars.Size = new System.Drawing.Size(276, 22);
            this.cbAvailableCalendars.TabIndex = 1;
            // 
            // btnCredentials
            // 
            this.btnCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCredentials.Location = new System.Drawing.Point(13, 141);
            this.btnCredentials.Name = "btnCredentials";
            this.btnCredentials.Size = new System.Drawing.Size(223, 19);
            this.btnCredentials.TabIndex = 8;
            this.btnCredentials.Values.Text = "Set your Google username and password...";
            this.btnCredentials.LinkClicked += new System.EventHandler(this.OnSetCredentials);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(378, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(282, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Values.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // errorToolTip
            // 
            this.errorToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.errorToolTip.ToolTipTitle = "Error";
            // 
            // kryptonLabel3
            // 
            kryptonLabel3.Location = new System.Drawing.Point(12, 15);
            kryptonLabel3.Name = "kryptonLabel3";
            kryptonLabel3.Size = new System.Drawing.Size(143, 19);
            kryptonLabel3.TabIndex = 0;
            kryptonLabel3.Values.Text = "Use the following calendar";
            // 
            // kryptonLabel1
            // 
            kryptonLabel1.Location = new System.Drawing.Point(13, 43);
            kryptonLabel1.Name = "kryptonLabel1";
            kryptonLabel1.Size = new System.Drawing.Size(67, 19);
            kryptonLabel1.TabIndex = 3;
            kryptonLabel1.Values.Text = "Remind me";
            // 
            // kryptonLabel4
            // 
            kryptonLabel4.Location = new System.Drawing.Point(165, 43);
            kryptonLabel4.Name = "kryptonLabel4";
            kryptonLabel4.Size = new System.Drawing.Size(100, 19);
            kryptonLabel4.TabIndex = 5;
            kryptonLabel4.Values.Text = "before each event";
            // 
            // kryptonComboBox1
            // 
            this.kryptonComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonComboBox1.DropDownWidth = 272;
            this.kryptonComboBox1.Location = new System.Drawing.Point(77, 14);
            this.kryptonComboBox1.Name = "kryptonComboBox1";
            this.kryptonComboBox1.Size = new System.Drawing.Size(366, 22);
            this.kryptonComboBox1.TabIndex = 1;
            // 
            // chkAutomaticallyCheckForUpdates
            // 
            this.chkAutomaticallyCheckForUpdates.Name = "chkAutomaticallyCheckForUpdates";
            this.chkAutomaticallyCheckForUpdates.Location = new System.Drawing.Point(13, 70);
            this.chkAutomaticallyCheckForUpdates.Size = new System.Drawing.Size(220, 20);
            this.chkAutomaticallyCheckForUpdates.Text = "Check for updates automatically";
            // 
            // chkOnlyDisplayLiveEvents
            // 
            this.chkOnlyDisplayLiveEvents.Name = "chkOnlyDisplayLiveEvents";
            this.chkOnlyDisplayLiveEvents.Location = new System.Drawing.Point(250, 70);
            this.chkOnlyDisplayLiveEvents.Size = new System.Drawing.Size(218, 20);
            this.chkOnlyDisplayLiveEvents.Text = "Only display live events";
            // 
            // kryptonLabel5
            // 
            kryptonLabel5.Location = new System.Drawing.Point(13, 101);
            kryptonLabel5.Values.Text = "On double-click";
            // 
            // cbDoubleClickAction
            // 
            this.cbDoubleClickAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDoubleClickAction.Name = "cbDoubleClickAction";
            this.cbDoubleClickAction.Location = new System.Drawing.Point(110, 99);
            this.cbDoubleClickAction.Size = new System.Drawing.Size(150, 22);
            // 
            // kryptonLabel6
            // 
            kryptonLabel6.Location = new System.Drawing.Point(290, 101);
            kryptonLabel6.Values.Text = "Theme";
            // 
            // cbTheme
            // 
            this.cbTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTheme.Name = "cbTheme";
            this.cbTheme.Location = new System.Drawing.Point(340, 99);
            this.cbTheme.Size = new System.Drawing.Size(128, 22);
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 172);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PreferencesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAvailableCalendars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
