/*
 * Lets an administrator set or clear a per-user byte threshold stored in tbl_FIXThresholdLimit.
 * Load reads the admin config file, opens the database connection held by objSql and fills the
 * combo with user ids from UserMaster. Choosing a user loads that user's nBytesCount into the text
 * box and enables Remove only when a row exists. Save checks the number against the clsConstants
 * minimum and maximum and replaces the row. Remove deletes the row. Every query runs on
 * objSql.MGConObject, so the connection must be open before any handler queries.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace WinAppConfigAdmin
{
    public partial class frmThresholdLimit : Form
    {
        /// <summary>
        /// Holds the shared connection (MGConObject) that every query in this form uses; it is
        /// usable only after EstablishConnection succeeds.
        /// </summary>
        clsSQLCommon objSql = new clsSQLCommon();
        /// <summary>
        /// KeyDown sets this flag and the KeyPress for the same keystroke reads it, since KeyDown
        /// is raised first.
        /// </summary>
        private bool nonNumericDataEntered = false;

        public frmThresholdLimit()
        {
            InitializeComponent();
        }

        private void frmThresholdLimit_Load(object sender, EventArgs e)
        {
            try
            {
                // On failure the combo stays empty, and the Items.Count guards in the selection
                // and Remove handlers then skip their queries.
                if (EstablishConnection() == false)
                {
                    MessageBox.Show(" Unable To Connect with FIXConnect Database," + Convert.ToChar(13) + " Please update the ConfigAdmin file", "FIXConnect Admin", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                fnFillcmbThresholdLimit();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private bool EstablishConnection()
        {
            try
            {
                // read encrypted config file if encryption is enabled.
                bool blnConfigAdminFileRead = (clsConstants.gbXMLEncryptionEnabled == true) ? clsCommonFunction.fnReadEncryptedConfigAdminFile() : clsCommonFunction.fnReadConfigAdminFile();
                // The flag clsConstants.gbXMLEncryptionEnabled picks which reader fills the
                // settings used to build the connection string.
                if (!blnConfigAdminFileRead)
                {
                    MessageBox.Show("Unable to read " + clsConstants.gsConfigAdmin_FileName + " file..", clsConstants.const_XMLAdmin, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // Must run after the config file is read, because the connection string is built
                // from the values loaded there.
                objSql.GenerateConnectionString();
                if (objSql.OpenDBConnections() == false)
                {
                    MessageBox.Show(" Unable To Connect with FIXConnect Database," + Convert.ToChar(13) + " Please update the ConfigAdmin.xml file", clsConstants.const_XMLAdmin);
                    this.Close();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        
        private void fnFillcmbThresholdLimit()
        {
            try
            {
                // The DataSource is cleared before Items.Clear because WinForms rejects changes to
                // Items while a DataSource is bound.
                cmbThresholdLimit.DataSource = null;
                cmbThresholdLimit.Items.Clear();
                string strSql = "select distinct UserId from UserMaster";
                DataSet dsData = new DataSet();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                dataAdapter.SelectCommand = new SqlCommand(strSql, objSql.MGConObject);
                dataAdapter.Fill(dsData);
                // The adapter puts its single result set in Tables[0].
                for (int i = 0; i < dsData.Tables[0].Rows.Count; i++)
                {
                    cmbThresholdLimit.Items.Add(dsData.Tables[0].Rows[i]["UserId"].ToString());
                }
                if (cmbThresholdLimit.Items.Count > 0)
                {
                    // Moving from no selection to index 0 raises SelectedIndexChanged, which loads
                    // the first user's limit.
                    cmbThresholdLimit.SelectedIndex = 0;
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        

        }
        
        /// <summary>
        /// Classifies the key so that KeyPress can drop it. For example, 5 gives D5 without Shift
        /// and passes. Shift+5 is flagged. NumPad3 passes. A is flagged. Backspace passes.
        /// </summary>
        private void fnThresholdLimit(KeyEventArgs e)
        {
            try
            {
                nonNumericDataEntered = false;
                // Top-row digits, keypad digits and Backspace pass; any other key code, or a
                // top-row digit with Shift (a symbol), marks the press to be swallowed in KeyPress.
                if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9 || e.Shift)
                {
                    if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                    {
                        if (e.KeyCode != Keys.Back)
                            nonNumericDataEntered = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("fnThresholdLimit :" + ex.Message);
            }
        }
        
        private void txtThresholdLimit_KeyDown(object sender, KeyEventArgs e)
        {
            fnThresholdLimit(e);
        }
        
        private void txtThresholdLimit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled = true stops the character from reaching the text box.
            if (nonNumericDataEntered == true)
                e.Handled = true;
        }
        
        private void btnSave_Click(object sender, EventArgs e)
        {
            string tmpQry = "";
            try
            {
                // An empty box gets the same range message as an out-of-range number.
                if (txtThresholdLimit.Text == "")
                {
                    MessageBox.Show("Threshold Limit Must be<= " + clsConstants.nMaxThresholdLimit + " and >= " + clsConstants.nMinThresholdLimit, "ThresholdLimit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (Convert.ToInt64(txtThresholdLimit.Text.Trim()) > clsConstants.nMaxThresholdLimit || Convert.ToInt64(txtThresholdLimit.Text.Trim()) < clsConstants.nMinThresholdLimit)
                {
                    MessageBox.Show("Threshold Limit Must be <= " + clsConstants.nMaxThresholdLimit + " and >= " + clsConstants.nMinThresholdLimit, "ThresholdLimit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The delete and the insert run as one batch, so Save leaves one row for the user
                // whether or not a row already existed.
                tmpQry = "Delete from tbl_FIXThresholdLimit where sUserId = @UserId ";
                tmpQry = tmpQry + "Insert into tbl_FIXThresholdLimit (sUserId, nBytesCount, dUpdatedTime) values (@UserId, @BytesCount, @UpdatedTime)";
                SqlCommand objSqlComm = new SqlCommand(tmpQry, objSql.MGConObject);
                objSqlComm.Parameters.AddWithValue("@UserId", cmbThresholdLimit.SelectedItem.ToString().Trim());
                objSqlComm.Parameters.AddWithValue("@BytesCount", Convert.ToInt64(txtThresholdLimit.Text.Trim()));
                // The time is sent as text formatted by the current culture, not as a DateTime
                // value.
                objSqlComm.Parameters.AddWithValue("@UpdatedTime", System.DateTime.Now.ToString());
                // The batch returns its combined row count. Replacing a row gives 1 deleted plus 1
                // inserted, which is 2. A new user gives 0 plus 1, which is 1. So the count is
                // above zero whenever the insert runs.
                if (objSqlComm.ExecuteNonQuery() > 0)
                {
                    // Reloads the value from the database so the box shows what was stored and
                    // Remove becomes enabled.
                    cmbThresholdLimit_SelectedIndexChanged(sender, e);
                    MessageBox.Show("Updation Done Successfully", "Threshold Limit", MessageBoxButtons.OK, MessageBoxIcon.None);
                  
                }
                else
                {
                    MessageBox.Show("Check The Proper Value", "Threshold Limit", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnSave_Click : " + ex.Message);
            }

        }
        
        private void btnClose_Click(object sender, EventArgs e)
        {
           // btnClose is also the form's CancelButton, so pressing Esc reaches this handler too.
           this.Close();
        }
        
        private void cmbThresholdLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbThresholdLimit.Items.Count > 0)
                {
                    // The box is cleared first so that a user with no stored row shows an empty
                    // box.
                    txtThresholdLimit.Text = "";
                    string tmpQry = "select nBytesCount from tbl_FIXThresholdLimit where sUserId = @UserId";
                    SqlCommand dbCommand1 = new SqlCommand();
                    dbCommand1.Connection = objSql.MGConObject;
                    dbCommand1.CommandText = tmpQry;
                    dbCommand1.Parameters.AddWithValue("@UserId", cmbThresholdLimit.SelectedItem.ToString().Trim());
                    SqlDataReader rd = dbCommand1.ExecuteReader();
                    // If the user has several rows, each read overwrites the box and the last row
                    // read is the one shown.
                    while (rd.Read())
                    {
                        txtThresholdLimit.Text = rd.GetSqlValue(0).ToString(); //ThresholdLimit
                    }
                    if(rd.HasRows)
                    {
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false;
                    }
                    // The reader must be closed before the shared connection can run another
                    // command.
                    rd.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // The guard skips the delete when the user list is empty.
                if (cmbThresholdLimit.Items.Count > 0)
                {
                    if (MessageBox.Show("Are you sure you want to Remove the ThresholdLimit of Dealer " + cmbThresholdLimit.SelectedItem.ToString().Trim() + " ?",
                                        "FIXConnect Admin", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        txtThresholdLimit.Text = "";
                        string tmpQry = "Delete from tbl_FIXThresholdLimit where sUserId = @UserId";
                        SqlCommand dbCommand1 = new SqlCommand();
                        dbCommand1.Connection = objSql.MGConObject;
                        dbCommand1.CommandText = tmpQry;
                        dbCommand1.Parameters.AddWithValue("@UserId", cmbThresholdLimit.SelectedItem.ToString().Trim());
                        // The delete runs through ExecuteReader, and the reader is closed at once
                        // so that the reload below can use the connection.
                        SqlDataReader rd = dbCommand1.ExecuteReader();
                        rd.Close();
                        // After the delete the reload finds no row, so the box stays empty and
                        // Remove is disabled.
                        cmbThresholdLimit_SelectedIndexChanged(sender, e);
                    } 
                }
            }
            catch (Exception ex) { MessageBox.Show("btnRemove_Click : " + ex.Message); }
        }
               
    }
   
}
