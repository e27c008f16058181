/*
 * Loads the IOB or the Retail messages file, as gbISIOB says, and keeps it as one XmlDocument for
 * the life of the form. Each Message element's Code is listed in a drop-down, and picking a code
 * fills the grid with that message's Field attributes. Grid edits go back into the document before
 * each switch and before Save, which writes the whole document unencrypted.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// Messages.xml Setting: the layouts of the messages (the IOB file when gbISIOB, else the
	/// Retail one); a message is chosen by its code and its Field elements edited in the grid.
	/// </summary>
	public class frmMessagesAdmin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessageCode;
		private System.Windows.Forms.ComboBox cmbMessageCode;
		private System.Windows.Forms.DataGridView grdFields;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colOffset;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLength;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDataType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIsRequired;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;
		private const string const_ElementMessage = "Message";
		/// <summary>
		/// Listed in the same order as the grid's five columns, Name to IsRequired.
		/// </summary>
		private static readonly string[] strAttributes = { clsConstants.const_Attribute_Name, clsConstants.const_Attribute_Offset, clsConstants.const_Attribute_Length, clsConstants.const_Attribute_DataType, clsConstants.const_Attribute_IsRequired };
		/// <summary>
		/// Null when loading failed, in which case Save is disabled.
		/// </summary>
		private XmlDocument xDoc;
		private string strFileName = "";

		public frmMessagesAdmin()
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
			this.lblMessageCode = new System.Windows.Forms.Label();
			this.cmbMessageCode = new System.Windows.Forms.ComboBox();
			this.grdFields = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIsRequired = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdFields)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMessageCode
			// 
			this.lblMessageCode.Location = new System.Drawing.Point(8, 12);
			this.lblMessageCode.Name = "lblMessageCode";
			this.lblMessageCode.Size = new System.Drawing.Size(88, 16);
			this.lblMessageCode.TabIndex = 0;
			this.lblMessageCode.Text = "Message Code";
			// 
			// cmbMessageCode
			// 
			this.cmbMessageCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMessageCode.Location = new System.Drawing.Point(104, 8);
			this.cmbMessageCode.Name = "cmbMessageCode";
			this.cmbMessageCode.Size = new System.Drawing.Size(112, 21);
			this.cmbMessageCode.TabIndex = 1;
			this.cmbMessageCode.SelectedIndexChanged += new System.EventHandler(this.cmbMessageCode_SelectedIndexChanged);
			// 
			// grdFields
			// 
			this.grdFields.AllowUserToAddRows = false;
			this.grdFields.AllowUserToDeleteRows = false;
			this.grdFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colName,
			this.colOffset,
			this.colLength,
			this.colDataType,
			this.colIsRequired});
			this.grdFields.Location = new System.Drawing.Point(8, 40);
			this.grdFields.Name = "grdFields";
			this.grdFields.RowHeadersVisible = false;
			this.grdFields.Size = new System.Drawing.Size(456, 232);
			this.grdFields.TabIndex = 2;
			// 
			// colName
			// 
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.Width = 150;
			// 
			// colOffset
			// 
			this.colOffset.HeaderText = "Offset";
			this.colOffset.Name = "colOffset";
			this.colOffset.Width = 70;
			// 
			// colLength
			// 
			this.colLength.HeaderText = "Length";
			this.colLength.Name = "colLength";
			this.colLength.Width = 70;
			// 
			// colDataType
			// 
			this.colDataType.HeaderText = "DataType";
			this.colDataType.Name = "colDataType";
			this.colDataType.Width = 80;
			// 
			// colIsRequired
			// 
			this.colIsRequired.HeaderText = "IsRequired";
			this.colIsRequired.Name = "colIsRequired";
			this.colIsRequired.Width = 70;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(312, 280);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 25);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(392, 280);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 25);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmMessagesAdmin
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 313);
			this.Controls.Add(this.lblMessageCode);
			this.Controls.Add(this.cmbMessageCode);
			this.Controls.Add(this.grdFields);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.Name = "frmMessagesAdmin";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Messages.xml Setting";
			this.Load += new System.EventHandler(this.frmMessagesAdmin_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdFields)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void frmMessagesAdmin_Load(object sender, System.EventArgs e)
		{
			try
			{
				strFileName = clsConstants.gbISIOB ? clsConstants.gsMessagesFileNameIOB : clsConstants.gsMessagesFileNameRetail;
				xDoc = clsCommonFunction.fnLoadXmlFile(strFileName);
				if (xDoc == null)
				{
					btnSave.Enabled = false;
					return;
				}
				// Item i of the drop-down stands for the i-th Message element in document order,
				// because the change handler indexes the same element list by SelectedIndex. A
				// Message without a Code attribute shows as an empty item.
				foreach (XmlElement xMessage in xDoc.GetElementsByTagName(const_ElementMessage))
					cmbMessageCode.Items.Add(xMessage.GetAttribute(clsConstants.const_Attribute_Code));
				// Setting the index raises SelectedIndexChanged, which shows the first message's
				// fields; with no Message elements the grid stays empty.
				if (cmbMessageCode.Items.Count > 0)
					cmbMessageCode.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, clsConstants.const_XMLAdmin);
			}
		}

		/// <summary>
		/// The edits of the message shown so far go back into its fields before the chosen
		/// message's fields are shown, so one save keeps the edits of every message.
		/// </summary>
		private void cmbMessageCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			clsCommonFunction.fnGridToAttributes(grdFields, strAttributes);
			XmlElement xMessage = (XmlElement)xDoc.GetElementsByTagName(const_ElementMessage)[cmbMessageCode.SelectedIndex];
			clsCommonFunction.fnFillAttributeGrid(grdFields, xMessage.GetElementsByTagName(clsConstants.const_ElementField), strAttributes);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The current message's edits are copied in first, since otherwise only switching
			// messages copies them. Passing false then writes plain XML whatever
			// gbXMLEncryptionEnabled is.
			clsCommonFunction.fnGridToAttributes(grdFields, strAttributes);
			clsCommonFunction.fnSaveXmlFile(xDoc, strFileName, false);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
