/*
 * Shows the recovery settings of the file named by clsConstants.gsRecoveryConfig_FileName as
 * editable name/value rows and writes edits back. On load, the file's document is read into the
 * clsConstants.gsMGRecovery statics, and the grid is filled from those statics. Save goes the
 * other way. The grid becomes a new document, which is read into the same statics through
 * fnReadRecoveryConfig, and only then is it written to the file. Errors on either path are shown
 * in a message box and leave the form open.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// RecoveryConfig.xml Setting: the recovery settings, read into the clsConstants.gsMGRecovery
	/// statics and saved from them.
	/// </summary>
	public class frmRecoveryConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView grdSettings;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		public frmRecoveryConfig()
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
			this.grdSettings.Size = new System.Drawing.Size(376, 432);
			this.grdSettings.TabIndex = 0;
			// 
			// colName
			// 
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			this.colName.Width = 140;
			// 
			// colValue
			// 
			this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colValue.HeaderText = "Value";
			this.colValue.Name = "colValue";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(232, 448);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 25);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(312, 448);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 25);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmRecoveryConfig
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 481);
			this.Controls.Add(this.grdSettings);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.Name = "frmRecoveryConfig";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RecoveryConfig.xml Setting";
			this.Load += new System.EventHandler(this.frmRecoveryConfig_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdSettings)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Rows are added only after fnReadRecoveryConfig has run. If the file's Threads value does
		/// not convert, the exception is shown and the grid stays empty.
		/// </summary>
		private void frmRecoveryConfig_Load(object sender, System.EventArgs e)
		{
			try
			{
				XmlDocument xDoc = clsCommonFunction.fnLoadXmlFile(clsConstants.gsRecoveryConfig_FileName);
				if (xDoc == null)
				{
					// Saving now would replace the file with an empty one.
					btnSave.Enabled = false;
					return;
				}
				fnReadRecoveryConfig(xDoc);
				// After Save, fnReadRecoveryConfig looks these same names up in the document built
				// from the grid. A row's text here and its lookup there must therefore stay the
				// same.
				grdSettings.Rows.Add("MGDBIPAddress", clsConstants.gsMGRecovery_MGDBIPAddress);
				grdSettings.Rows.Add("MGDBName", clsConstants.gsMGRecovery_MGDBName);
				grdSettings.Rows.Add("MGDBUserId", clsConstants.gsMGRecovery_MGDBUserId);
				grdSettings.Rows.Add("MGDBPassword", clsConstants.gsMGRecovery_MGDBPassword);
				grdSettings.Rows.Add("OrderQPath", clsConstants.gsMGRecovery_OrderQPath);
				grdSettings.Rows.Add("TradeQPath", clsConstants.gsMGRecovery_TradeQPath);
				grdSettings.Rows.Add("MarketSnapshot", clsConstants.gsMGRecovery_MarketSnapshot);
				grdSettings.Rows.Add("OrderRequestQPath", clsConstants.gsMGRecovery_OrderRequestQPath);
				grdSettings.Rows.Add("RetailLoginQPath", clsConstants.gsMGRecovery_RetailLoginQPath);
				grdSettings.Rows.Add("ExplQPath", clsConstants.gsMGRecovery_ExplQPath);
				grdSettings.Rows.Add("ExplRequestQPath", clsConstants.gsMGRecovery_ExplRequestQPath);
				grdSettings.Rows.Add("BcastMsgQPath", clsConstants.gsMGRecovery_BcastMsgQPath);
				grdSettings.Rows.Add("RMSRequestQPath", clsConstants.gsMGRecovery_RMSRequestQPath);
				grdSettings.Rows.Add("ProfileDBIPAddress", clsConstants.gsMGRecovery_ProfileDBIPAddress);
				grdSettings.Rows.Add("ProfileDBName", clsConstants.gsMGRecovery_ProfileDBName);
				grdSettings.Rows.Add("ProfileDBUserId", clsConstants.gsMGRecovery_ProfileDBUserId);
				grdSettings.Rows.Add("ProfileDBPassword", clsConstants.gsMGRecovery_ProfileDBPassword);
				// Threads is the one int setting. It goes into the grid as text and comes back
				// through Convert.ToInt32 in fnReadRecoveryConfig.
				grdSettings.Rows.Add("Threads", clsConstants.gsMGRecoveryThreads.ToString());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, clsConstants.const_XMLAdmin);
			}
		}

		/// <summary>
		/// The recovery settings of the document into the clsConstants statics.
		/// </summary>
		private void fnReadRecoveryConfig(XmlDocument xDoc)
		{
			clsConstants.gsMGRecovery_MGDBIPAddress = clsCommonFunction.fnElementText(xDoc, "MGDBIPAddress");
			clsConstants.gsMGRecovery_MGDBName = clsCommonFunction.fnElementText(xDoc, "MGDBName");
			clsConstants.gsMGRecovery_MGDBUserId = clsCommonFunction.fnElementText(xDoc, "MGDBUserId");
			clsConstants.gsMGRecovery_MGDBPassword = clsCommonFunction.fnElementText(xDoc, "MGDBPassword");
			clsConstants.gsMGRecovery_OrderQPath = clsCommonFunction.fnElementText(xDoc, "OrderQPath");
			clsConstants.gsMGRecovery_TradeQPath = clsCommonFunction.fnElementText(xDoc, "TradeQPath");
			clsConstants.gsMGRecovery_MarketSnapshot = clsCommonFunction.fnElementText(xDoc, "MarketSnapshot");
			clsConstants.gsMGRecovery_OrderRequestQPath = clsCommonFunction.fnElementText(xDoc, "OrderRequestQPath");
			clsConstants.gsMGRecovery_RetailLoginQPath = clsCommonFunction.fnElementText(xDoc, "RetailLoginQPath");
			clsConstants.gsMGRecovery_ExplQPath = clsCommonFunction.fnElementText(xDoc, "ExplQPath");
			clsConstants.gsMGRecovery_ExplRequestQPath = clsCommonFunction.fnElementText(xDoc, "ExplRequestQPath");
			clsConstants.gsMGRecovery_BcastMsgQPath = clsCommonFunction.fnElementText(xDoc, "BcastMsgQPath");
			clsConstants.gsMGRecovery_RMSRequestQPath = clsCommonFunction.fnElementText(xDoc, "RMSRequestQPath");
			clsConstants.gsMGRecovery_ProfileDBIPAddress = clsCommonFunction.fnElementText(xDoc, "ProfileDBIPAddress");
			clsConstants.gsMGRecovery_ProfileDBName = clsCommonFunction.fnElementText(xDoc, "ProfileDBName");
			clsConstants.gsMGRecovery_ProfileDBUserId = clsCommonFunction.fnElementText(xDoc, "ProfileDBUserId");
			clsConstants.gsMGRecovery_ProfileDBPassword = clsCommonFunction.fnElementText(xDoc, "ProfileDBPassword");
			// Convert.ToInt32 on a string gives 0 for null and throws FormatException for text
			// such as "" or "4a". Because Threads is read last, that happens after every other
			// static has been set.
			clsConstants.gsMGRecoveryThreads = Convert.ToInt32(clsCommonFunction.fnElementText(xDoc, "Threads"));
		}

		/// <summary>
		/// The grid's values go into the statics, and the document that holds them into the file.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				XmlDocument xDoc = clsCommonFunction.fnGridToXmlDocument(grdSettings, "RecoveryConfig");
				// The new document is read before it is written. A non-numeric Threads therefore
				// throws here, and the file is left unchanged, while the string statics set before
				// Threads keep their new values.
				fnReadRecoveryConfig(xDoc);
				clsCommonFunction.fnSaveXmlFile(xDoc, clsConstants.gsRecoveryConfig_FileName, false);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, clsConstants.const_XMLAdmin);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
