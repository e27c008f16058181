/*
 * Shows the session records for one user in a read-only grid. Before showing the form, the caller
 * sets sUserId and sUserCode, and Load copies them into the labels. Refresh runs the stored
 * procedure stp_GetUserSessionInfo with the user code and binds its first result table to the
 * grid. The database connection is created and opened on the first query, reused for later
 * refreshes, and closed in Dispose. A caller can also bind an already loaded table through
 * SetSessionInfo without querying.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace WinAppConfigAdmin
{
	/// <summary>
	/// Summary description for frmSessionInfo.
	/// </summary>
	public class frmSessionInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grbUserDetails;
        private System.Windows.Forms.GroupBox grbSessionInfo;
        private System.Windows.Forms.GroupBox grbButtons;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Label lblUserId;
		private System.Windows.Forms.Label lblUserCode;
		private System.Windows.Forms.Label lblUserCodeValue;
		private System.Windows.Forms.Label lblUserIdValue;
		private System.Windows.Forms.DataGridView gvSessionInfo;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Public so the opening code can fill them before Show; Load reads them, and sUserCode is
		/// the only value sent to the database.
		/// </summary>
		public string sUserId = "";
		public string sUserCode = "";
        /// <summary>
        /// Null until the first GetDBData call; after that it is the one open connection this form
        /// reuses.
        /// </summary>
        DBObject oOCDBObject;

		public frmSessionInfo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The connection GetDBData opened is kept for the form's life and closed here.
				if (oOCDBObject != null)
					oOCDBObject.DBDisconnect();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.grbUserDetails = new System.Windows.Forms.GroupBox();
            this.lblUserIdValue = new System.Windows.Forms.Label();
            this.lblUserCodeValue = new System.Windows.Forms.Label();
            this.lblUserId = new System.Windows.Forms.Label();
            this.lblUserCode = new System.Windows.Forms.Label();
            this.grbSessionInfo = new System.Windows.Forms.GroupBox();
            this.gvSessionInfo = new System.Windows.Forms.DataGridView();
            this.grbButtons = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grbUserDetails.SuspendLayout();
            this.grbSessionInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvSessionInfo)).BeginInit();
            this.grbButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbUserDetails
            // 
            this.grbUserDetails.Controls.Add(this.lblUserIdValue);
            this.grbUserDetails.Controls.Add(this.lblUserCodeValue);
            this.grbUserDetails.Controls.Add(this.lblUserId);
            this.grbUserDetails.Controls.Add(this.lblUserCode);
            this.grbUserDetails.Location = new System.Drawing.Point(12, 5);
            this.grbUserDetails.Name = "grbUserDetails";
            this.grbUserDetails.Size = new System.Drawing.Size(430, 53);
            this.grbUserDetails.TabIndex = 0;
            this.grbUserDetails.TabStop = false;
            this.grbUserDetails.Text = "User Details";
            // 
            // lblUserIdValue
            // 
            this.lblUserIdValue.AutoSize = true;
            this.lblUserIdValue.Location = new System.Drawing.Point(78, 23);
            this.lblUserIdValue.Name = "lblUserIdValue";
            this.lblUserIdValue.Size = new System.Drawing.Size(71, 13);
            this.lblUserIdValue.TabIndex = 1;
            this.lblUserIdValue.Text = "User Id Value";
            // 
            // lblUserCodeValue
            // 
            this.lblUserCodeValue.AutoSize = true;
            this.lblUserCodeValue.Location = new System.Drawing.Point(305, 24);
            this.lblUserCodeValue.Name = "lblUserCodeValue";
            this.lblUserCodeValue.Size = new System.Drawing.Size(87, 13);
            this.lblUserCodeValue.TabIndex = 3;
            this.lblUserCodeValue.Text = "User Code Value";
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new System.Drawing.Point(23, 23);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new System.Drawing.Size(50, 13);
            this.lblUserId.TabIndex = 0;
            this.lblUserId.Text = "User Id : ";
            // 
            // lblUserCode
            // 
            this.lblUserCode.AutoSize = true;
            this.lblUserCode.Location = new System.Drawing.Point(234, 24);
            this.lblUserCode.Name = "lblUserCode";
            this.lblUserCode.Size = new System.Drawing.Size(66, 13);
            this.lblUserCode.TabIndex = 2;
            this.lblUserCode.Text = "User Code : ";
            // 
            // grbSessionInfo
            // 
            this.grbSessionInfo.Controls.Add(this.gvSessionInfo);
            this.grbSessionInfo.Location = new System.Drawing.Point(12, 64);
            this.grbSessionInfo.Name = "grbSessionInfo";
            this.grbSessionInfo.Size = new System.Drawing.Size(430, 185);
            this.grbSessionInfo.TabIndex = 1;
            this.grbSessionInfo.TabStop = false;
            this.grbSessionInfo.Text = "Session Info";
            // 
            // gvSessionInfo
            // 
            this.gvSessionInfo.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.gvSessionInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSessionInfo.Location = new System.Drawing.Point(6, 17);
            this.gvSessionInfo.MultiSelect = false;
            this.gvSessionInfo.Name = "gvSessionInfo";
            this.gvSessionInfo.ReadOnly = true;
            this.gvSessionInfo.RowHeadersVisible = false;
            this.gvSessionInfo.Size = new System.Drawing.Size(415, 160);
            this.gvSessionInfo.TabIndex = 0;
            // 
            // grbButtons
            // 
            this.grbButtons.Controls.Add(this.btnRefresh);
            this.grbButtons.Controls.Add(this.btnClose);
            this.grbButtons.Location = new System.Drawing.Point(12, 249);
            this.grbButtons.Name = "grbButtons";
            this.grbButtons.Size = new System.Drawing.Size(430, 47);
            this.grbButtons.TabIndex = 2;
            this.grbButtons.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(265, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(346, 15);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmSessionInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 306);
            this.Controls.Add(this.grbButtons);
            this.Controls.Add(this.grbSessionInfo);
            this.Controls.Add(this.grbUserDetails);
            this.MaximizeBox = false;
            this.Name = "frmSessionInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Session Information";
            this.Load += new System.EventHandler(this.frmSessionInfo_Load);
            this.grbUserDetails.ResumeLayout(false);
            this.grbUserDetails.PerformLayout();
            this.grbSessionInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvSessionInfo)).EndInit();
            this.grbButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmSessionInfo_Load(object sender, System.EventArgs e)
		{
			// If the caller left the fields empty, the labels show blank text instead of the
			// designer placeholders "User Id Value" and "User Code Value".
			lblUserIdValue.Text = String.Empty;
		  lblUserCodeValue.Text = String.Empty;

			lblUserIdValue.Text = sUserId;
			lblUserCodeValue.Text = sUserCode;
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			GetSessionInfoFromDB();
		}
		/// <summary>
		/// When the query finds no rows, dt is null, so binding it clears the grid after the
		/// message is shown. btnRefresh_Click ignores the returned status.
		/// </summary>
		private bool GetSessionInfoFromDB()
		{
			bool bOperationalStatus =true;
            SqlParameter[] oSqlParameter = new SqlParameter[1];
            oSqlParameter[0] = new SqlParameter("@sUserCode", SqlDbType.VarChar);
            oSqlParameter[0].Value = sUserCode;

			// Execute stp_GetUserSessionInfo Stored procedure 			
            DataTable dt = GetDBData("stp_GetUserSessionInfo", oSqlParameter, oOCDBObject);
            
			if(dt == null)
			{
				MessageBox.Show("No Records Found.",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				bOperationalStatus =false;
			}
			gvSessionInfo.DataSource = dt;

			return bOperationalStatus;
		}
        /// <summary>
        /// On the first call this builds the connection from the clsConstants database settings. It
        /// picks the MSOLEDBSQL provider when gbIschktls is true and SQLOLEDB otherwise, and names
        /// the application "OCAdmin". Later calls skip that setup and use the existing connection.
        /// </summary>
        public DataTable GetDBData(string ProcedureName, SqlParameter[] oSqlParameter, DBObject oDBObject)
        {
            DataTable oDataTable = null;
            try
            {
                if (oOCDBObject == null)
                {
                    oOCDBObject = new DBObject();
                    oOCDBObject.DBParam = "";
                    if (clsConstants.gbIschktls) {
                       oOCDBObject.DBMS = "MSOLEDBSQL";
                   } else {
                      oOCDBObject.DBMS = "SQLOLEDB";
                   }
                   oOCDBObject.Server = clsConstants.gsMGDBSet_DBIPAddress;
                   oOCDBObject.Database = clsConstants.gsMGDBSet_DBName;
                   oOCDBObject.UID = clsConstants.gsMGDBSet_DBUserId;
                   oOCDBObject.PWD = clsConstants.gsMGDBSet_DBPassword;
                   oOCDBObject.ApplicationName = "OCAdmin";
                   oOCDBObject.DBConnect();
                }

                // Only the first table of the result set is used. The method returns null when
                // there is no DataSet, no tables, or a first table with zero rows, so callers can
                // treat null as "no records".
                DataSet oDS = oOCDBObject.DBExecuteProc(ProcedureName, oSqlParameter);
                if (oDS != null)
                    if (oDS.Tables.Count > 0)
                        if (oDS.Tables[0].Rows.Count > 0)
                            oDataTable = oDS.Tables[0];
            }
            catch (Exception err)
            {
                // Errors from connecting or executing go back to the caller; the form does not
                // handle them here.
                throw err;
            }

            return oDataTable;
        }
        /// <summary>
        /// Binds the given table as it is; passing null empties the grid.
        /// </summary>
        public void SetSessionInfo(DataTable dt)
        {
            gvSessionInfo.DataSource = dt;
        }
    }
}
