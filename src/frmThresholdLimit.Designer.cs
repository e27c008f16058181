namespace WinAppConfigAdmin
{
    partial class frmThresholdLimit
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
            this.txtThresholdLimit = new System.Windows.Forms.TextBox();
            this.lblThresholdLimit = new System.Windows.Forms.Label();
            this.cmbThresholdLimit = new System.Windows.Forms.ComboBox();
            this.lblUserId = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtThresholdLimit
            // 
            this.txtThresholdLimit.Location = new System.Drawing.Point(119, 38);
            this.txtThresholdLimit.MaxLength = 10;
            this.txtThresholdLimit.Name = "txtThresholdLimit";
            this.txtThresholdLimit.Size = new System.Drawing.Size(99, 20);
            this.txtThresholdLimit.TabIndex = 2;
            this.txtThresholdLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtThresholdLimit_KeyDown);
            this.txtThresholdLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThresholdLimit_KeyPress);
            // 
            // lblThresholdLimit
            // 
            this.lblThresholdLimit.AutoSize = true;
            this.lblThresholdLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThresholdLimit.Location = new System.Drawing.Point(130, 20);
            this.lblThresholdLimit.Name = "lblThresholdLimit";
            this.lblThresholdLimit.Size = new System.Drawing.Size(75, 13);
            this.lblThresholdLimit.TabIndex = 3;
            this.lblThresholdLimit.Text = "ThresholdLimit";
            // 
            // cmbThresholdLimit
            // 
            this.cmbThresholdLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThresholdLimit.FormattingEnabled = true;
            this.cmbThresholdLimit.Location = new System.Drawing.Point(16, 37);
            this.cmbThresholdLimit.Name = "cmbThresholdLimit";
            this.cmbThresholdLimit.Size = new System.Drawing.Size(78, 21);
            this.cmbThresholdLimit.TabIndex = 0;
            this.cmbThresholdLimit.SelectedIndexChanged += new System.EventHandler(this.cmbThresholdLimit_SelectedIndexChanged);
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserId.Location = new System.Drawing.Point(34, 20);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(38, 13);
            this.lblUserId.TabIndex = 1;
            this.lblUserId.Text = "UserId";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(9, 80);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 24);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(165, 80);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(87, 80);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(60, 24);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // frmThresholdLimit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(233, 120);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblUserId);
            this.Controls.Add(this.cmbThresholdLimit);
            this.Controls.Add(this.lblThresholdLimit);
            this.Controls.Add(this.txtThresholdLimit);
            this.MaximizeBox = false;
            this.Name = "frmThresholdLimit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmThresholdLimit";
            this.Load += new System.EventHandler(this.frmThresholdLimit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtThresholdLimit;
        private System.Windows.Forms.Label lblThresholdLimit;
        private System.Windows.Forms.ComboBox cmbThresholdLimit;
        private System.Windows.Forms.Label lblUserId;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRemove;
    }
}
