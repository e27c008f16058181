/*
 * Asks for a group id and a user id and sends a user download request for that pair. Both text
 * boxes accept only letters, digits, underscore and backspace as keys, convert input to upper
 * case, and hold at most 10 characters. OK checks that both trimmed values are non-empty, asks the
 * user to confirm, builds the connection string, and calls clsSQLCommon.SendUserDownload. Whatever
 * error text that call returns is shown in lblErrMsg. The form stays open afterwards, so several
 * downloads can be sent in a row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace WinAppConfigAdmin
{
    /// <summary>
    /// Summary description for frmUserDownload.
    /// </summary>
    public class frmUserDownload : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtUserDownloadUId;
        private System.Windows.Forms.Label lblUserDownlodUId;
        private System.Windows.Forms.Label lblErrMsg;
        public string sAlphaNumericWithSpecialChar = "[A-Z][a-z][0-9]_-";
        /// <summary>
        /// One instance serves every send from this dialog; its connection string is rebuilt before
        /// each send.
        /// </summary>
        private clsSQLCommon lobjSQLCommon = new clsSQLCommon();
        private string sMsgCaption = "User Download";

        private System.Windows.Forms.Label lblGroupId;
        private System.Windows.Forms.TextBox txtGroupId;
        private System.ComponentModel.IContainer components = null;

        public Regex objRegex;
        public frmUserDownload()
        {
            InitializeComponent();
            objRegex = new Regex(sAlphaNumericWithSpecialChar);
        }


        /// <summary>
        /// Setting e.Handled discards the key. Character 8 is backspace, kept so the user can still
        /// delete; lower-case letters that get through are upper-cased by the box's
        /// CharacterCasing.
        /// </summary>
        private void txtUserDownloadUId_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // To Allow Alpha Numeric with Underscore or BackSpace
            if (!(((e.KeyChar >= '0') && (e.KeyChar <= '9')) || ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z')) || ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) || (e.KeyChar == 8) || (e.KeyChar == '_')))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The group id is checked before the user id, and both checks use trimmed text, so "   "
        /// counts as empty. On a No answer to the confirmation nothing is sent and lblErrMsg keeps
        /// its previous text.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (txtGroupId.Text.Trim() == String.Empty)
            {
                MessageBox.Show("Please Enter Valid Group Id", sMsgCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                fnClearAll();
                txtGroupId.Focus();
                return;
            }
            else if (txtUserDownloadUId.Text.Trim() == String.Empty)
            {
                MessageBox.Show("Please Enter Valid User Id", sMsgCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                fnClearAll();
                txtUserDownloadUId.Focus();
                return;
            }
            // Confirm Whether to Send Downlaod of User to Gateway

            if (DialogResult.No == MessageBox.Show("Do you want to Send User Download for GroupId : " + txtGroupId.Text.Trim() + " UserId : " + txtUserDownloadUId.Text.Trim(),
                                                 "Download User", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {

                return;
            }

            lobjSQLCommon.GenerateConnectionStringMGR();
            // Starts empty and is passed by ref, so if SendUserDownload leaves it unchanged, the
            // label is cleared of any earlier message.
            string sErrorMessage = string.Empty;
            lobjSQLCommon.SendUserDownload(txtGroupId.Text.Trim(), txtUserDownloadUId.Text.Trim(), ref sErrorMessage);
            lblErrMsg.Text = sErrorMessage;
            txtUserDownloadUId.Focus();
        }


        private void fnClearAll()
        {
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Applies the same key filter as the user id box, so both ids follow one character rule.
        /// </summary>
        private void txtGroupId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // To Allow Alpha Numeric with Underscore or BackSpace
            if (!(((e.KeyChar >= '0') && (e.KeyChar <= '9')) || ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z')) || ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) || (e.KeyChar == 8) || (e.KeyChar == '_')))
            {
                e.Handled = true;
            }
        }

        private void frmUserDownload_Load(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtUserDownloadUId = new System.Windows.Forms.TextBox();
            this.lblUserDownlodUId = new System.Windows.Forms.Label();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.lblGroupId = new System.Windows.Forms.Label();
            this.txtGroupId = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(44, 133);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(157, 133);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtUserDownloadUId
            // 
            this.txtUserDownloadUId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserDownloadUId.Location = new System.Drawing.Point(80, 45);
            this.txtUserDownloadUId.MaxLength = 10;
            this.txtUserDownloadUId.Name = "txtUserDownloadUId";
            this.txtUserDownloadUId.Size = new System.Drawing.Size(150, 20);
            this.txtUserDownloadUId.TabIndex = 3;
            this.txtUserDownloadUId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserDownloadUId_KeyPress);
            // 
            // lblUserDownlodUId
            // 
            this.lblUserDownlodUId.AutoSize = true;
            this.lblUserDownlodUId.Location = new System.Drawing.Point(25, 48);
            this.lblUserDownlodUId.Name = "lblUserDownlodUId";
            this.lblUserDownlodUId.Size = new System.Drawing.Size(47, 13);
            this.lblUserDownlodUId.TabIndex = 2;
            this.lblUserDownlodUId.Text = "User Id :";
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Location = new System.Drawing.Point(18, 82);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(246, 40);
            this.lblErrMsg.TabIndex = 4;
            this.lblErrMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGroupId
            // 
            this.lblGroupId.AutoSize = true;
            this.lblGroupId.Location = new System.Drawing.Point(25, 19);
            this.lblGroupId.Name = "lblGroupId";
            this.lblGroupId.Size = new System.Drawing.Size(54, 13);
            this.lblGroupId.TabIndex = 0;
            this.lblGroupId.Text = "Group Id :";
            // 
            // txtGroupId
            // 
            this.txtGroupId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtGroupId.Location = new System.Drawing.Point(80, 16);
            this.txtGroupId.MaxLength = 10;
            this.txtGroupId.Name = "txtGroupId";
            this.txtGroupId.Size = new System.Drawing.Size(150, 20);
            this.txtGroupId.TabIndex = 1;
            this.txtGroupId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGroupId_KeyPress);
            // 
            // frmUserDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 177);
            this.Controls.Add(this.lblGroupId);
            this.Controls.Add(this.txtGroupId);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.lblUserDownlodUId);
            this.Controls.Add(this.txtUserDownloadUId);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmUserDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Download";
            this.Load += new System.EventHandler(this.frmUserDownload_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
