/*
 * Reads the ConfigAdmin file with the encrypted or the plain reader, as gbXMLEncryptionEnabled
 * says, and lists eight database settings from clsConstants as name and value rows in a grid where
 * only the Value column can be edited. Save turns the grid into an XML document through
 * fnGridToXmlDocument, with the name "ConfigAdmin", and writes it with fnSaveXmlFile under the
 * same encryption flag.
 */
using System;
using System.Windows.Forms;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// ConfigAdmin.xml Setting: the gateway and manager database settings, read as the database
	/// forms read them and saved (encrypted when gbXMLEncryptionEnabled) for the next one to open.
	/// </summary>
	public class frmGatewayDBInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView grdSettings;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		public frmGatewayDBInfo()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.grdSettings = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdSettings)).BeginInit();
			this.SuspendLayout();
			// 
			// grdSettings
			// 
			this.grdSettings.AllowUserToAddRows = false;
			this.grdSettings.AllowUserToDeleteRows = false;
			this.grdSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colName,
			this.colValue});
			this.grdSettings.Location = new System.Drawing.Point(8, 8);
			this.grdSettings.Name = "grdSettings";
			this.grdSettings.RowHeadersVisible = false;
			this.grdSettings.Size = new System.Drawing.Size(376, 232);
			this.grdSettings.TabIndex = 0;
			// 
			// colName
			// 
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			this.colName.Width = 130;
			// 
			// colValue
			// 
			this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colValue.HeaderText = "Value";
			this.colValue.Name = "colValue";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(232, 248);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 25);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(312, 248);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 25);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmGatewayDBInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 281);
			this.Controls.Add(this.grdSettings);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.Name = "frmGatewayDBInfo";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ConfigAdmin.xml Setting";
			this.Load += new System.EventHandler(this.frmGatewayDBInfo_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdSettings)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void frmGatewayDBInfo_Load(object sender, System.EventArgs e)
		{
			try
			{
				bool bRead = clsConstants.gbXMLEncryptionEnabled ? clsCommonFunction.fnReadEncryptedConfigAdminFile() : clsCommonFunction.fnReadConfigAdminFile();
				if (!bRead)
				{
					MessageBox.Show("Unable to read " + clsConstants.gsConfigAdmin_FileName + " file..", clsConstants.const_XMLAdmin, MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Saving now would replace the file with an empty one.
					btnSave.Enabled = false;
					return;
				}
				// Rows are added only after a successful read: four for the manager database, then
				// the same four for the OMS database. The grid allows no added or deleted rows, so
				// Save always sees these eight in this order.
				grdSettings.Rows.Add(clsConstants.const_xElementNM_MG_SERVER, clsConstants.gsMGDBSet_DBIPAddress);
				grdSettings.Rows.Add(clsConstants.const_xElementNM_MG_DATABASE, clsConstants.gsMGDBSet_DBName);
				grdSettings.Rows.Add(clsConstants.const_xElementNM_MG_UID, clsConstants.gsMGDBSet_DBUserId);
				grdSettings.Rows.Add(clsConstants.const_xElementNM_MG_PWD, clsConstants.gsMGDBSet_DBPassword);
				grdSettings.Rows.Add(clsConstants.const_xElementNM_MG_OMSSERVER, clsConstants.gsMGDBSet_OdinDBIPAddress);
				grdSettings.Rows.Add(clsConstants.const_xElementNM_MG_OMSDATABASE, clsConstants.gsMGDBSet_OdinDBName);
				grdSettings.Rows.Add(clsConstants.const_xElementNM_MG_OMSUID, clsConstants.gsMGDBSet_OdinDBUserId);
				grdSettings.Rows.Add(clsConstants.const_xElementNM_MG_OMSPWD, clsConstants.gsMGDBSet_OdinDBPassword);
			}
			catch (Exception ex)
			{
				// An exception from the read or from the row adds only shows its message, and any
				// rows added before it stay in the grid.
				MessageBox.Show(ex.Message, clsConstants.const_XMLAdmin);
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Values are written as typed, with no check, and the encryption flag is read at the
			// moment of the click.
			clsCommonFunction.fnSaveXmlFile(clsCommonFunction.fnGridToXmlDocument(grdSettings, "ConfigAdmin"), clsConstants.gsConfigAdmin_FileName, clsConstants.gbXMLEncryptionEnabled);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
