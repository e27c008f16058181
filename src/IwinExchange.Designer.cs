namespace WinAppConfigAdmin
{
    partial class IwinExchange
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblExch = new System.Windows.Forms.Label();
            this.rdbDMA = new System.Windows.Forms.RadioButton();
            this.rdbOneTouch = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblExch
            // 
            this.lblExch.AutoSize = true;
            this.lblExch.Location = new System.Drawing.Point(3, 11);
            this.lblExch.Name = "lblExch";
            this.lblExch.Size = new System.Drawing.Size(35, 13);
            this.lblExch.TabIndex = 0;
            this.lblExch.Text = "label1";
            // 
            // rdbDMA
            // 
            this.rdbDMA.AutoSize = true;
            this.rdbDMA.Location = new System.Drawing.Point(58, 11);
            this.rdbDMA.Name = "rdbDMA";
            this.rdbDMA.Size = new System.Drawing.Size(49, 17);
            this.rdbDMA.TabIndex = 1;
            this.rdbDMA.TabStop = true;
            this.rdbDMA.Text = "DMA";
            this.rdbDMA.UseVisualStyleBackColor = true;
            // 
            // rdbOneTouch
            // 
            this.rdbOneTouch.AutoSize = true;
            this.rdbOneTouch.Location = new System.Drawing.Point(113, 11);
            this.rdbOneTouch.Name = "rdbOneTouch";
            this.rdbOneTouch.Size = new System.Drawing.Size(79, 17);
            this.rdbOneTouch.TabIndex = 2;
            this.rdbOneTouch.TabStop = true;
            this.rdbOneTouch.Text = "One Touch";
            this.rdbOneTouch.UseVisualStyleBackColor = true;
            // 
            // IwinExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdbOneTouch);
            this.Controls.Add(this.rdbDMA);
            this.Controls.Add(this.lblExch);
            this.Name = "IwinExchange";
            this.Size = new System.Drawing.Size(217, 37);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblExch;
        private System.Windows.Forms.RadioButton rdbDMA;
        private System.Windows.Forms.RadioButton rdbOneTouch;
    }
}
