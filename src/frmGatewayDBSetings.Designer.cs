namespace WinAppConfigAdmin
{
    partial class frmGatewayDBSetings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpUserSettings = new System.Windows.Forms.GroupBox();
            this.lblMaxDaysPwdExpiry = new System.Windows.Forms.Label();
            this.txtMaxDaysPwdExpiry = new System.Windows.Forms.TextBox();
            this.lblDaysPwdExpiryWarning = new System.Windows.Forms.Label();
            this.txtDaysPwdExpiryWarning = new System.Windows.Forms.TextBox();
            this.lblMaxFailedAttempts = new System.Windows.Forms.Label();
            this.txtMaxFailedAttempts = new System.Windows.Forms.TextBox();
            this.lblLastPwdsNotAllowed = new System.Windows.Forms.Label();
            this.txtLastPwdsNotAllowed = new System.Windows.Forms.TextBox();
            this.lblKeepAliveTime = new System.Windows.Forms.Label();
            this.txtKeepAliveTime = new System.Windows.Forms.TextBox();
            this.btnSaveUserSettings = new System.Windows.Forms.Button();
            this.grpCommonSettings = new System.Windows.Forms.GroupBox();
            this.lblForceDownload = new System.Windows.Forms.Label();
            this.txtForceDownload = new System.Windows.Forms.TextBox();
            this.lbliWinVersion = new System.Windows.Forms.Label();
            this.txtiWinVersion = new System.Windows.Forms.TextBox();
            this.btnSaveCommonSettings = new System.Windows.Forms.Button();
            this.grpForcefulDownload = new System.Windows.Forms.GroupBox();
            this.chkBoxForcefulDownload = new System.Windows.Forms.CheckBox();
            this.btnForcefulDownload = new System.Windows.Forms.Button();
            this.btnGenericMessage = new System.Windows.Forms.Button();
            this.btnScripMasterDownload = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpUserSettings.SuspendLayout();
            this.grpCommonSettings.SuspendLayout();
            this.grpForcefulDownload.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUserSettings
            // 
            this.grpUserSettings.Controls.Add(this.lblMaxDaysPwdExpiry);
            this.grpUserSettings.Controls.Add(this.txtMaxDaysPwdExpiry);
            this.grpUserSettings.Controls.Add(this.lblDaysPwdExpiryWarning);
            this.grpUserSettings.Controls.Add(this.txtDaysPwdExpiryWarning);
            this.grpUserSettings.Controls.Add(this.lblMaxFailedAttempts);
            this.grpUserSettings.Controls.Add(this.txtMaxFailedAttempts);
            this.grpUserSettings.Controls.Add(this.lblLastPwdsNotAllowed);
            this.grpUserSettings.Controls.Add(this.txtLastPwdsNotAllowed);
            this.grpUserSettings.Controls.Add(this.lblKeepAliveTime);
            this.grpUserSettings.Controls.Add(this.txtKeepAliveTime);
            this.grpUserSettings.Controls.Add(this.btnSaveUserSettings);
            this.grpUserSettings.Location = new System.Drawing.Point(8, 8);
            this.grpUserSettings.Name = "grpUserSettings";
            this.grpUserSettings.Size = new System.Drawing.Size(400, 184);
            this.grpUserSettings.TabIndex = 0;
            this.grpUserSettings.TabStop = false;
            this.grpUserSettings.Text = "User Settings";
            // 
            // lblMaxDaysPwdExpiry
            // 
            this.lblMaxDaysPwdExpiry.AutoSize = true;
            this.lblMaxDaysPwdExpiry.Location = new System.Drawing.Point(12, 27);
            this.lblMaxDaysPwdExpiry.Name = "lblMaxDaysPwdExpiry";
            this.lblMaxDaysPwdExpiry.Size = new System.Drawing.Size(210, 13);
            this.lblMaxDaysPwdExpiry.TabIndex = 0;
            this.lblMaxDaysPwdExpiry.Text = "Max Days Allowed For Password Expiry";
            // 
            // txtMaxDaysPwdExpiry
            // 
            this.txtMaxDaysPwdExpiry.Location = new System.Drawing.Point(280, 24);
            this.txtMaxDaysPwdExpiry.Name = "txtMaxDaysPwdExpiry";
            this.txtMaxDaysPwdExpiry.Size = new System.Drawing.Size(100, 20);
            this.txtMaxDaysPwdExpiry.TabIndex = 1;
            // 
            // lblDaysPwdExpiryWarning
            // 
            this.lblDaysPwdExpiryWarning.AutoSize = true;
            this.lblDaysPwdExpiryWarning.Location = new System.Drawing.Point(12, 53);
            this.lblDaysPwdExpiryWarning.Name = "lblDaysPwdExpiryWarning";
            this.lblDaysPwdExpiryWarning.Size = new System.Drawing.Size(210, 13);
            this.lblDaysPwdExpiryWarning.TabIndex = 2;
            this.lblDaysPwdExpiryWarning.Text = "Days For Password Expiry Warning";
            // 
            // txtDaysPwdExpiryWarning
            // 
            this.txtDaysPwdExpiryWarning.Location = new System.Drawing.Point(280, 50);
            this.txtDaysPwdExpiryWarning.Name = "txtDaysPwdExpiryWarning";
            this.txtDaysPwdExpiryWarning.Size = new System.Drawing.Size(100, 20);
            this.txtDaysPwdExpiryWarning.TabIndex = 3;
            // 
            // lblMaxFailedAttempts
            // 
            this.lblMaxFailedAttempts.AutoSize = true;
            this.lblMaxFailedAttempts.Location = new System.Drawing.Point(12, 79);
            this.lblMaxFailedAttempts.Name = "lblMaxFailedAttempts";
            this.lblMaxFailedAttempts.Size = new System.Drawing.Size(210, 13);
            this.lblMaxFailedAttempts.TabIndex = 4;
            this.lblMaxFailedAttempts.Text = "Max Failed Attempts Allowed";
            // 
            // txtMaxFailedAttempts
            // 
            this.txtMaxFailedAttempts.Location = new System.Drawing.Point(280, 76);
            this.txtMaxFailedAttempts.Name = "txtMaxFailedAttempts";
            this.txtMaxFailedAttempts.Size = new System.Drawing.Size(100, 20);
            this.txtMaxFailedAttempts.TabIndex = 5;
            // 
            // lblLastPwdsNotAllowed
            // 
            this.lblLastPwdsNotAllowed.AutoSize = true;
            this.lblLastPwdsNotAllowed.Location = new System.Drawing.Point(12, 105);
            this.lblLastPwdsNotAllowed.Name = "lblLastPwdsNotAllowed";
            this.lblLastPwdsNotAllowed.Size = new System.Drawing.Size(210, 13);
            this.lblLastPwdsNotAllowed.TabIndex = 6;
            this.lblLastPwdsNotAllowed.Text = "No. Of Last Passwords Not Allowed To Set";
            // 
            // txtLastPwdsNotAllowed
            // 
            this.txtLastPwdsNotAllowed.Location = new System.Drawing.Point(280, 102);
            this.txtLastPwdsNotAllowed.Name = "txtLastPwdsNotAllowed";
            this.txtLastPwdsNotAllowed.Size = new System.Drawing.Size(100, 20);
            this.txtLastPwdsNotAllowed.TabIndex = 7;
            // 
            // lblKeepAliveTime
            // 
            this.lblKeepAliveTime.AutoSize = true;
            this.lblKeepAliveTime.Location = new System.Drawing.Point(12, 131);
            this.lblKeepAliveTime.Name = "lblKeepAliveTime";
            this.lblKeepAliveTime.Size = new System.Drawing.Size(210, 13);
            this.lblKeepAliveTime.TabIndex = 8;
            this.lblKeepAliveTime.Text = "User Keep Alive Time";
            // 
            // txtKeepAliveTime
            // 
            this.txtKeepAliveTime.Location = new System.Drawing.Point(280, 128);
            this.txtKeepAliveTime.Name = "txtKeepAliveTime";
            this.txtKeepAliveTime.Size = new System.Drawing.Size(100, 20);
            this.txtKeepAliveTime.TabIndex = 9;
            // 
            // btnSaveUserSettings
            // 
            this.btnSaveUserSettings.Location = new System.Drawing.Point(305, 152);
            this.btnSaveUserSettings.Name = "btnSaveUserSettings";
            this.btnSaveUserSettings.Size = new System.Drawing.Size(75, 24);
            this.btnSaveUserSettings.TabIndex = 10;
            this.btnSaveUserSettings.Text = "&Save";
            this.btnSaveUserSettings.UseVisualStyleBackColor = true;
            this.btnSaveUserSettings.Click += new System.EventHandler(this.btnSaveUserSettings_Click);
            // 
            // grpCommonSettings
            // 
            this.grpCommonSettings.Controls.Add(this.lblForceDownload);
            this.grpCommonSettings.Controls.Add(this.txtForceDownload);
            this.grpCommonSettings.Controls.Add(this.lbliWinVersion);
            this.grpCommonSettings.Controls.Add(this.txtiWinVersion);
            this.grpCommonSettings.Controls.Add(this.btnSaveCommonSettings);
            this.grpCommonSettings.Location = new System.Drawing.Point(8, 200);
            this.grpCommonSettings.Name = "grpCommonSettings";
            this.grpCommonSettings.Size = new System.Drawing.Size(400, 106);
            this.grpCommonSettings.TabIndex = 1;
            this.grpCommonSettings.TabStop = false;
            this.grpCommonSettings.Text = "Common Settings";
            // 
            // lblForceDownload
            // 
            this.lblForceDownload.AutoSize = true;
            this.lblForceDownload.Location = new System.Drawing.Point(12, 27);
            this.lblForceDownload.Name = "lblForceDownload";
            this.lblForceDownload.Size = new System.Drawing.Size(210, 13);
            this.lblForceDownload.TabIndex = 0;
            this.lblForceDownload.Text = "Force Download";
            // 
            // txtForceDownload
            // 
            this.txtForceDownload.Location = new System.Drawing.Point(280, 24);
            this.txtForceDownload.Name = "txtForceDownload";
            this.txtForceDownload.Size = new System.Drawing.Size(100, 20);
            this.txtForceDownload.TabIndex = 1;
            // 
            // lbliWinVersion
            // 
            this.lbliWinVersion.AutoSize = true;
            this.lbliWinVersion.Location = new System.Drawing.Point(12, 53);
            this.lbliWinVersion.Name = "lbliWinVersion";
            this.lbliWinVersion.Size = new System.Drawing.Size(210, 13);
            this.lbliWinVersion.TabIndex = 2;
            this.lbliWinVersion.Text = "iWin Version";
            // 
            // txtiWinVersion
            // 
            this.txtiWinVersion.Location = new System.Drawing.Point(280, 50);
            this.txtiWinVersion.Name = "txtiWinVersion";
            this.txtiWinVersion.Size = new System.Drawing.Size(100, 20);
            this.txtiWinVersion.TabIndex = 3;
            // 
            // btnSaveCommonSettings
            // 
            this.btnSaveCommonSettings.Location = new System.Drawing.Point(305, 74);
            this.btnSaveCommonSettings.Name = "btnSaveCommonSettings";
            this.btnSaveCommonSettings.Size = new System.Drawing.Size(75, 24);
            this.btnSaveCommonSettings.TabIndex = 4;
            this.btnSaveCommonSettings.Text = "Sa&ve";
            this.btnSaveCommonSettings.UseVisualStyleBackColor = true;
            this.btnSaveCommonSettings.Click += new System.EventHandler(this.btnSaveCommonSettings_Click);
            // 
            // grpForcefulDownload
            // 
            this.grpForcefulDownload.Controls.Add(this.chkBoxForcefulDownload);
            this.grpForcefulDownload.Controls.Add(this.btnForcefulDownload);
            this.grpForcefulDownload.Location = new System.Drawing.Point(8, 314);
            this.grpForcefulDownload.Name = "grpForcefulDownload";
            this.grpForcefulDownload.Size = new System.Drawing.Size(400, 56);
            this.grpForcefulDownload.TabIndex = 2;
            this.grpForcefulDownload.TabStop = false;
            this.grpForcefulDownload.Text = "Forceful Download";
            // 
            // chkBoxForcefulDownload
            // 
            this.chkBoxForcefulDownload.AutoSize = true;
            this.chkBoxForcefulDownload.Location = new System.Drawing.Point(12, 24);
            this.chkBoxForcefulDownload.Name = "chkBoxForcefulDownload";
            this.chkBoxForcefulDownload.Size = new System.Drawing.Size(210, 17);
            this.chkBoxForcefulDownload.TabIndex = 0;
            this.chkBoxForcefulDownload.Text = "Forceful Download On Next Start-Up";
            this.chkBoxForcefulDownload.UseVisualStyleBackColor = true;
            // 
            // btnForcefulDownload
            // 
            this.btnForcefulDownload.Location = new System.Drawing.Point(305, 20);
            this.btnForcefulDownload.Name = "btnForcefulDownload";
            this.btnForcefulDownload.Size = new System.Drawing.Size(75, 24);
            this.btnForcefulDownload.TabIndex = 1;
            this.btnForcefulDownload.Text = "&Apply";
            this.btnForcefulDownload.UseVisualStyleBackColor = true;
            this.btnForcefulDownload.Click += new System.EventHandler(this.btnForcefulDownload_Click);
            // 
            // btnGenericMessage
            // 
            this.btnGenericMessage.Location = new System.Drawing.Point(8, 380);
            this.btnGenericMessage.Name = "btnGenericMessage";
            this.btnGenericMessage.Size = new System.Drawing.Size(140, 24);
            this.btnGenericMessage.TabIndex = 3;
            this.btnGenericMessage.Text = "Send &Generic Message";
            this.btnGenericMessage.UseVisualStyleBackColor = true;
            this.btnGenericMessage.Click += new System.EventHandler(this.btnGenericMessage_Click);
            // 
            // btnScripMasterDownload
            // 
            this.btnScripMasterDownload.Location = new System.Drawing.Point(156, 380);
            this.btnScripMasterDownload.Name = "btnScripMasterDownload";
            this.btnScripMasterDownload.Size = new System.Drawing.Size(170, 24);
            this.btnScripMasterDownload.TabIndex = 4;
            this.btnScripMasterDownload.Text = "Send Scrip &Master Download";
            this.btnScripMasterDownload.UseVisualStyleBackColor = true;
            this.btnScripMasterDownload.Click += new System.EventHandler(this.btnScripMasterDownload_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(333, 380);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmGatewayDBSetings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(416, 414);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnScripMasterDownload);
            this.Controls.Add(this.btnGenericMessage);
            this.Controls.Add(this.grpForcefulDownload);
            this.Controls.Add(this.grpCommonSettings);
            this.Controls.Add(this.grpUserSettings);
            this.MaximizeBox = false;
            this.Name = "frmGatewayDBSetings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmGatewayDBSetings_Load);
            this.grpUserSettings.ResumeLayout(false);
            this.grpUserSettings.PerformLayout();
            this.grpCommonSettings.ResumeLayout(false);
            this.grpCommonSettings.PerformLayout();
            this.grpForcefulDownload.ResumeLayout(false);
            this.grpForcefulDownload.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpUserSettings;
        private System.Windows.Forms.Label lblMaxDaysPwdExpiry;
        private System.Windows.Forms.TextBox txtMaxDaysPwdExpiry;
        private System.Windows.Forms.Label lblDaysPwdExpiryWarning;
        private System.Windows.Forms.TextBox txtDaysPwdExpiryWarning;
        private System.Windows.Forms.Label lblMaxFailedAttempts;
        private System.Windows.Forms.TextBox txtMaxFailedAttempts;
        private System.Windows.Forms.Label lblLastPwdsNotAllowed;
        private System.Windows.Forms.TextBox txtLastPwdsNotAllowed;
        private System.Windows.Forms.Label lblKeepAliveTime;
        private System.Windows.Forms.TextBox txtKeepAliveTime;
        private System.Windows.Forms.Button btnSaveUserSettings;
        private System.Windows.Forms.GroupBox grpCommonSettings;
        private System.Windows.Forms.Label lblForceDownload;
        private System.Windows.Forms.TextBox txtForceDownload;
        private System.Windows.Forms.Label lbliWinVersion;
        private System.Windows.Forms.TextBox txtiWinVersion;
        private System.Windows.Forms.Button btnSaveCommonSettings;
        private System.Windows.Forms.GroupBox grpForcefulDownload;
        private System.Windows.Forms.CheckBox chkBoxForcefulDownload;
        private System.Windows.Forms.Button btnForcefulDownload;
        private System.Windows.Forms.Button btnGenericMessage;
        private System.Windows.Forms.Button btnScripMasterDownload;
        private System.Windows.Forms.Button btnClose;
    }
}
