namespace WinAppConfigAdmin
{
    partial class IwinMarketSettings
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
            this.grpSegments = new System.Windows.Forms.GroupBox();
            this.ctlNSEEQ = new WinAppConfigAdmin.IwinExchange();
            this.ctlNSEDERV = new WinAppConfigAdmin.IwinExchange();
            this.ctlBSEEQ = new WinAppConfigAdmin.IwinExchange();
            this.ctlBSEDERV = new WinAppConfigAdmin.IwinExchange();
            this.ctlMCX = new WinAppConfigAdmin.IwinExchange();
            this.ctlNCDEX = new WinAppConfigAdmin.IwinExchange();
            this.ctlMCXSX = new WinAppConfigAdmin.IwinExchange();
            this.grpOnlineUpdate = new System.Windows.Forms.GroupBox();
            this.lblGroupId = new System.Windows.Forms.Label();
            this.txtGroupId = new System.Windows.Forms.TextBox();
            this.lblDealerId = new System.Windows.Forms.Label();
            this.txtDealerId = new System.Windows.Forms.TextBox();
            this.lblDealerCode = new System.Windows.Forms.Label();
            this.txtDealerCode = new System.Windows.Forms.TextBox();
            this.btnUpdateOnline = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpSegments.SuspendLayout();
            this.grpOnlineUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSegments
            // 
            this.grpSegments.Controls.Add(this.ctlNSEEQ);
            this.grpSegments.Controls.Add(this.ctlNSEDERV);
            this.grpSegments.Controls.Add(this.ctlBSEEQ);
            this.grpSegments.Controls.Add(this.ctlBSEDERV);
            this.grpSegments.Controls.Add(this.ctlMCX);
            this.grpSegments.Controls.Add(this.ctlNCDEX);
            this.grpSegments.Controls.Add(this.ctlMCXSX);
            this.grpSegments.Location = new System.Drawing.Point(8, 8);
            this.grpSegments.Name = "grpSegments";
            this.grpSegments.Size = new System.Drawing.Size(240, 250);
            this.grpSegments.TabIndex = 0;
            this.grpSegments.TabStop = false;
            this.grpSegments.Text = "iWin Segments";
            // 
            // ctlNSEEQ
            // 
            this.ctlNSEEQ.Location = new System.Drawing.Point(10, 18);
            this.ctlNSEEQ.Name = "ctlNSEEQ";
            this.ctlNSEEQ.Size = new System.Drawing.Size(217, 37);
            this.ctlNSEEQ.strExchangeName = "NSE EQ";
            this.ctlNSEEQ.TabIndex = 0;
            this.ctlNSEEQ.Tag = "1";
            // 
            // ctlNSEDERV
            // 
            this.ctlNSEDERV.Location = new System.Drawing.Point(10, 50);
            this.ctlNSEDERV.Name = "ctlNSEDERV";
            this.ctlNSEDERV.Size = new System.Drawing.Size(217, 37);
            this.ctlNSEDERV.strExchangeName = "NSE DERV";
            this.ctlNSEDERV.TabIndex = 1;
            this.ctlNSEDERV.Tag = "2";
            // 
            // ctlBSEEQ
            // 
            this.ctlBSEEQ.Location = new System.Drawing.Point(10, 82);
            this.ctlBSEEQ.Name = "ctlBSEEQ";
            this.ctlBSEEQ.Size = new System.Drawing.Size(217, 37);
            this.ctlBSEEQ.strExchangeName = "BSE EQ";
            this.ctlBSEEQ.TabIndex = 2;
            this.ctlBSEEQ.Tag = "3";
            // 
            // ctlBSEDERV
            // 
            this.ctlBSEDERV.Location = new System.Drawing.Point(10, 114);
            this.ctlBSEDERV.Name = "ctlBSEDERV";
            this.ctlBSEDERV.Size = new System.Drawing.Size(217, 37);
            this.ctlBSEDERV.strExchangeName = "BSE DERV";
            this.ctlBSEDERV.TabIndex = 3;
            this.ctlBSEDERV.Tag = "4";
            // 
            // ctlMCX
            // 
            this.ctlMCX.Location = new System.Drawing.Point(10, 146);
            this.ctlMCX.Name = "ctlMCX";
            this.ctlMCX.Size = new System.Drawing.Size(217, 37);
            this.ctlMCX.strExchangeName = "MCX";
            this.ctlMCX.TabIndex = 4;
            this.ctlMCX.Tag = "5";
            // 
            // ctlNCDEX
            // 
            this.ctlNCDEX.Location = new System.Drawing.Point(10, 178);
            this.ctlNCDEX.Name = "ctlNCDEX";
            this.ctlNCDEX.Size = new System.Drawing.Size(217, 37);
            this.ctlNCDEX.strExchangeName = "NCDEX";
            this.ctlNCDEX.TabIndex = 5;
            this.ctlNCDEX.Tag = "7";
            // 
            // ctlMCXSX
            // 
            this.ctlMCXSX.Location = new System.Drawing.Point(10, 210);
            this.ctlMCXSX.Name = "ctlMCXSX";
            this.ctlMCXSX.Size = new System.Drawing.Size(217, 37);
            this.ctlMCXSX.strExchangeName = "MCXSX";
            this.ctlMCXSX.TabIndex = 6;
            this.ctlMCXSX.Tag = "11";
            // 
            // grpOnlineUpdate
            // 
            this.grpOnlineUpdate.Controls.Add(this.lblGroupId);
            this.grpOnlineUpdate.Controls.Add(this.txtGroupId);
            this.grpOnlineUpdate.Controls.Add(this.lblDealerId);
            this.grpOnlineUpdate.Controls.Add(this.txtDealerId);
            this.grpOnlineUpdate.Controls.Add(this.lblDealerCode);
            this.grpOnlineUpdate.Controls.Add(this.txtDealerCode);
            this.grpOnlineUpdate.Controls.Add(this.btnUpdateOnline);
            this.grpOnlineUpdate.Location = new System.Drawing.Point(256, 8);
            this.grpOnlineUpdate.Name = "grpOnlineUpdate";
            this.grpOnlineUpdate.Size = new System.Drawing.Size(220, 140);
            this.grpOnlineUpdate.TabIndex = 1;
            this.grpOnlineUpdate.TabStop = false;
            this.grpOnlineUpdate.Text = "Online Update";
            // 
            // lblGroupId
            // 
            this.lblGroupId.AutoSize = true;
            this.lblGroupId.Location = new System.Drawing.Point(10, 27);
            this.lblGroupId.Name = "lblGroupId";
            this.lblGroupId.Size = new System.Drawing.Size(70, 13);
            this.lblGroupId.TabIndex = 0;
            this.lblGroupId.Text = "Group Id";
            // 
            // txtGroupId
            // 
            this.txtGroupId.Location = new System.Drawing.Point(90, 24);
            this.txtGroupId.Name = "txtGroupId";
            this.txtGroupId.Size = new System.Drawing.Size(110, 20);
            this.txtGroupId.TabIndex = 1;
            // 
            // lblDealerId
            // 
            this.lblDealerId.AutoSize = true;
            this.lblDealerId.Location = new System.Drawing.Point(10, 53);
            this.lblDealerId.Name = "lblDealerId";
            this.lblDealerId.Size = new System.Drawing.Size(70, 13);
            this.lblDealerId.TabIndex = 2;
            this.lblDealerId.Text = "Dealer Id";
            // 
            // txtDealerId
            // 
            this.txtDealerId.Location = new System.Drawing.Point(90, 50);
            this.txtDealerId.Name = "txtDealerId";
            this.txtDealerId.Size = new System.Drawing.Size(110, 20);
            this.txtDealerId.TabIndex = 3;
            // 
            // lblDealerCode
            // 
            this.lblDealerCode.AutoSize = true;
            this.lblDealerCode.Location = new System.Drawing.Point(10, 79);
            this.lblDealerCode.Name = "lblDealerCode";
            this.lblDealerCode.Size = new System.Drawing.Size(70, 13);
            this.lblDealerCode.TabIndex = 4;
            this.lblDealerCode.Text = "Dealer Code";
            // 
            // txtDealerCode
            // 
            this.txtDealerCode.Location = new System.Drawing.Point(90, 76);
            this.txtDealerCode.Name = "txtDealerCode";
            this.txtDealerCode.Size = new System.Drawing.Size(110, 20);
            this.txtDealerCode.TabIndex = 5;
            // 
            // btnUpdateOnline
            // 
            this.btnUpdateOnline.Location = new System.Drawing.Point(90, 104);
            this.btnUpdateOnline.Name = "btnUpdateOnline";
            this.btnUpdateOnline.Size = new System.Drawing.Size(110, 24);
            this.btnUpdateOnline.TabIndex = 6;
            this.btnUpdateOnline.Text = "&Update Online";
            this.btnUpdateOnline.UseVisualStyleBackColor = true;
            this.btnUpdateOnline.Click += new System.EventHandler(this.btnUpdateOnline_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(256, 234);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 24);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(401, 234);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // IwinMarketSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(484, 266);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpOnlineUpdate);
            this.Controls.Add(this.grpSegments);
            this.MaximizeBox = false;
            this.Name = "IwinMarketSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "User Segment Mapping";
            this.Load += new System.EventHandler(this.IwinMarketSettings_Load);
            this.grpSegments.ResumeLayout(false);
            this.grpOnlineUpdate.ResumeLayout(false);
            this.grpOnlineUpdate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpSegments;
        private WinAppConfigAdmin.IwinExchange ctlNSEEQ;
        private WinAppConfigAdmin.IwinExchange ctlNSEDERV;
        private WinAppConfigAdmin.IwinExchange ctlBSEEQ;
        private WinAppConfigAdmin.IwinExchange ctlBSEDERV;
        private WinAppConfigAdmin.IwinExchange ctlMCX;
        private WinAppConfigAdmin.IwinExchange ctlNCDEX;
        private WinAppConfigAdmin.IwinExchange ctlMCXSX;
        private System.Windows.Forms.GroupBox grpOnlineUpdate;
        private System.Windows.Forms.Label lblGroupId;
        private System.Windows.Forms.TextBox txtGroupId;
        private System.Windows.Forms.Label lblDealerId;
        private System.Windows.Forms.TextBox txtDealerId;
        private System.Windows.Forms.Label lblDealerCode;
        private System.Windows.Forms.TextBox txtDealerCode;
        private System.Windows.Forms.Button btnUpdateOnline;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
