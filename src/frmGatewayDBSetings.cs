/*
 * Shows and edits gateway user and common settings held in a database, through one clsSQLCommon
 * instance that keeps both the connection and the setting values. Load first calls
 * fnEstablishConnection, which reads ConfigAdmin, builds the connection string and opens the
 * connection. Only then does it fill the text boxes from GetMGDBUserSettings and
 * GetMGDBUserCommonSettings. Save handlers either copy the boxes into objSql or pass them as
 * arguments to an update call. After a common-settings or forceful-download update, the common
 * settings are read back, so the boxes and the check box show what was stored.
 */
using System;
using System.Windows.Forms;

namespace WinAppConfigAdmin
{
    public partial class frmGatewayDBSetings : Form
    {
        /// <summary>
        /// Every handler uses this one instance, and its number fields carry values from the text
        /// boxes into UpdateMGDBUserSettings.
        /// </summary>
        clsSQLCommon objSql = new clsSQLCommon();
        private string sMsgCaption = "Gateway Settings";

        public frmGatewayDBSetings()
        {
            InitializeComponent();
        }

        private void frmGatewayDBSetings_Load(object sender, EventArgs e)
        {
            try
            {
                // fnEstablishConnection has already shown why it failed, and the text boxes stay
                // empty.
                if (fnEstablishConnection(objSql) == false)
                    return;
                fnShowUserSettings();
                fnShowCommonSettings();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, sMsgCaption); }
        }

        /// <summary>
        /// Reads ConfigAdmin.xml and opens objSql's gateway database connection; on failure shows
        /// why and returns false. IwinMarketSettings opens its connection through this too.
        /// </summary>
        public static bool fnEstablishConnection(clsSQLCommon objSql)
        {
            try
            {
                bool blnConfigAdminFileRead = (clsConstants.gbXMLEncryptionEnabled == true) ? clsCommonFunction.fnReadEncryptedConfigAdminFile() : clsCommonFunction.fnReadConfigAdminFile();
                if (!blnConfigAdminFileRead)
                {
                    MessageBox.Show("Unable to read " + clsConstants.gsConfigAdmin_FileName + " file..", clsConstants.const_XMLAdmin, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // Each step runs only when the one before succeeded: read the file, build the
                // connection string, open the connection. Each failure shows its own message and
                // returns false, so callers only test the result.
                objSql.GenerateConnectionString();
                if (objSql.OpenDBConnections() == false)
                {
                    // Convert.ToChar(13) is a carriage return that breaks the message over two
                    // lines.
                    MessageBox.Show(" Unable To Connect with Database," + Convert.ToChar(13) + " Please update the ConfigAdmin.xml file", clsConstants.const_XMLAdmin);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, clsConstants.const_XMLAdmin);
                // An exception also ends as false after its message, so callers need no handler of
                // their own.
                return false;
            }
        }

        private void fnShowUserSettings()
        {
            if (!objSql.GetMGDBUserSettings())
            {
                MessageBox.Show("Unable To Read The User Settings", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure the text boxes keep what they held before.
                return;
            }
            txtMaxDaysPwdExpiry.Text = objSql.nMaxDaysAllowedForPasswordExpiry.ToString();
            txtDaysPwdExpiryWarning.Text = objSql.nDaysForPwdExpiryWarning.ToString();
            txtMaxFailedAttempts.Text = objSql.nMaxFailedAttemptAllowed.ToString();
            txtLastPwdsNotAllowed.Text = objSql.nNoOfLastPasswordsNotAllowToSet.ToString();
            txtKeepAliveTime.Text = objSql.nKeepAliveTime.ToString();
        }

        private void fnShowCommonSettings()
        {
            if (!objSql.GetMGDBUserCommonSettings())
            {
                MessageBox.Show("Unable To Read The Common Settings", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            txtForceDownload.Text = objSql.nForceDownload;
            txtiWinVersion.Text = objSql.niWinVersion;
            // The box is checked only when the trimmed text is exactly "1": " 1 " checks it, while
            // "2" or "" does not.
            chkBoxForcefulDownload.Checked = (objSql.nForceDownload.Trim() == "1");
        }

        private void btnSaveUserSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Text that is not a whole number makes Convert.ToInt32 throw; nothing is saved then.
                objSql.nMaxDaysAllowedForPasswordExpiry = Convert.ToInt32(txtMaxDaysPwdExpiry.Text.Trim());
                // Each value is assigned as soon as it converts. If the third box fails, the first
                // two fields of objSql are already changed, though no update is sent.
                objSql.nDaysForPwdExpiryWarning = Convert.ToInt32(txtDaysPwdExpiryWarning.Text.Trim());
                objSql.nMaxFailedAttemptAllowed = Convert.ToInt32(txtMaxFailedAttempts.Text.Trim());
                objSql.nNoOfLastPasswordsNotAllowToSet = Convert.ToInt32(txtLastPwdsNotAllowed.Text.Trim());
                objSql.nKeepAliveTime = Convert.ToInt32(txtKeepAliveTime.Text.Trim());
            }
            catch (Exception)
            {
                // Values outside the int range, such as 3000000000, throw OverflowException and
                // land here too.
                MessageBox.Show("Each User Setting Must Be A Number", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // UpdateMGDBUserSettings shows its own message when it fails.
            if (objSql.UpdateMGDBUserSettings())
                MessageBox.Show("Updation Done Successfully", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        private void btnSaveCommonSettings_Click(object sender, EventArgs e)
        {
            // Both values go as trimmed text with no number check, and on success they are read
            // back through fnShowCommonSettings.
            if (objSql.UpdateRecordGetwayCommonSetting(txtForceDownload.Text.Trim(), txtiWinVersion.Text.Trim()))
            {
                fnShowCommonSettings();
                MessageBox.Show("Updation Done Successfully", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
                MessageBox.Show("Unable To Save The Common Settings", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnForcefulDownload_Click(object sender, EventArgs e)
        {
            // MakeForcefulDownloadonNextStartUp shows its own message when it fails.
            if (objSql.MakeForcefulDownloadonNextStartUp(chkBoxForcefulDownload.Checked ? 1 : 0))
            {
                // Reading back sets txtForceDownload and the check box to the stored value, where
                // checked was sent as 1 and unchecked as 0.
                fnShowCommonSettings();
                MessageBox.Show("Updation Done Successfully", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        private void btnGenericMessage_Click(object sender, EventArgs e)
        {
            // No result is checked or shown here.
            objSql.SendGenericMessage();
        }

        private void btnScripMasterDownload_Click(object sender, EventArgs e)
        {
            objSql.SendScripMasterDownloadGenericMessage();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
