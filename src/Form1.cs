/*
 * Loads the settings file named by clsConstants.gsConfig_FileName and splits its Field elements
 * three ways: the login-mode field and the iWin segments field each become a checked list of bit
 * flags, and every other field becomes a Name/Value grid row. All edits go back into the same
 * XmlDocument, which Save writes out unencrypted. The grid rows and the two stored elements all
 * point into xDoc, so Save works only on the document that Form1_Load found, and both bit-mask
 * fields must be in the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// Config.xml Setting: one Field element per setting, its Name and DefaultValue attributes.
	/// The login modes to restrict and the iWin segments not allowed for orders are shown as
	/// checked lists and stored as the OR of the checked values; the others are in the grid.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView grdSettings;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
		private System.Windows.Forms.Label lblLoginMode;
		private System.Windows.Forms.CheckedListBox chkLstLoginMode;
		private System.Windows.Forms.Label lblSegments;
		private System.Windows.Forms.CheckedListBox chkLstSegments;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;
		private const string const_FieldName_IWINMktSegmentsNotAllowedForOrders = "IWINMktSegmentsNotAllowedForOrders";
		/// <summary>
		/// Order matters: fnFillAttributeGrid and fnGridToAttributes pair attribute i with cell i,
		/// so Name fills the read-only first column and DefaultValue fills the editable second one.
		/// </summary>
		private static readonly string[] strAttributes = { clsConstants.const_Attribute_Name, clsConstants.const_Attribute_DefaultValue };
		/// <summary>
		/// Kept from load to save, so Save edits the loaded document in place and writes it back.
		/// </summary>
		private XmlDocument xDoc;
		private XmlElement xLoginMode;
		private XmlElement xSegments;

		public Form1()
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
			this.lblLoginMode = new System.Windows.Forms.Label();
			this.chkLstLoginMode = new System.Windows.Forms.CheckedListBox();
			this.lblSegments = new System.Windows.Forms.Label();
			this.chkLstSegments = new System.Windows.Forms.CheckedListBox();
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
			this.grdSettings.Size = new System.Drawing.Size(456, 472);
			this.grdSettings.TabIndex = 0;
			// 
			// colName
			// 
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			this.colName.Width = 220;
			// 
			// colValue
			// 
			this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colValue.HeaderText = "Value";
			this.colValue.Name = "colValue";
			// 
			// lblLoginMode
			// 
			this.lblLoginMode.Location = new System.Drawing.Point(472, 8);
			this.lblLoginMode.Name = "lblLoginMode";
			this.lblLoginMode.Size = new System.Drawing.Size(200, 16);
			this.lblLoginMode.TabIndex = 1;
			this.lblLoginMode.Text = "Login Modes To Restrict";
			// 
			// chkLstLoginMode
			// 
			this.chkLstLoginMode.CheckOnClick = true;
			this.chkLstLoginMode.Location = new System.Drawing.Point(472, 26);
			this.chkLstLoginMode.Name = "chkLstLoginMode";
			this.chkLstLoginMode.Size = new System.Drawing.Size(200, 184);
			this.chkLstLoginMode.TabIndex = 2;
			// 
			// lblSegments
			// 
			this.lblSegments.Location = new System.Drawing.Point(472, 218);
			this.lblSegments.Name = "lblSegments";
			this.lblSegments.Size = new System.Drawing.Size(200, 16);
			this.lblSegments.TabIndex = 3;
			this.lblSegments.Text = "Segments Not Allowed For Orders";
			// 
			// chkLstSegments
			// 
			this.chkLstSegments.CheckOnClick = true;
			this.chkLstSegments.Location = new System.Drawing.Point(472, 236);
			this.chkLstSegments.Name = "chkLstSegments";
			this.chkLstSegments.Size = new System.Drawing.Size(200, 214);
			this.chkLstSegments.TabIndex = 4;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(520, 488);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 25);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(600, 488);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 25);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(680, 521);
			this.Controls.Add(this.grdSettings);
			this.Controls.Add(this.lblLoginMode);
			this.Controls.Add(this.chkLstLoginMode);
			this.Controls.Add(this.lblSegments);
			this.Controls.Add(this.chkLstSegments);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.Name = "Form1";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Config.xml Setting";
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdSettings)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void Form1_Load(object sender, System.EventArgs e)
		{
			try
			{
				xDoc = clsCommonFunction.fnLoadXmlFile(clsConstants.gsConfig_FileName);
				// fnLoadXmlFile has already told the user, and disabling Save keeps a click from
				// reaching a null document.
				if (xDoc == null)
				{
					btnSave.Enabled = false;
					return;
				}
				List<XmlElement> lstFields = new List<XmlElement>();
				// Fields are matched by their Name attribute. If a name appears twice, the list
				// gets a second set of items and only the last element is saved.
				foreach (XmlElement xField in xDoc.GetElementsByTagName(clsConstants.const_ElementField))
				{
					string strName = xField.GetAttribute(clsConstants.const_Attribute_Name);
					if (strName == clsConstants.const_FieldName_LoginMode)
					{
						xLoginMode = xField;
						fnFillCheckedList(chkLstLoginMode, typeof(LOGINMODE), xField);
					}
					else if (strName == const_FieldName_IWINMktSegmentsNotAllowedForOrders)
					{
						xSegments = xField;
						fnFillCheckedList(chkLstSegments, typeof(SEGMENTS), xField);
					}
					else
						lstFields.Add(xField);
				}
				// Only the unmatched fields go into the grid, so the two masks are edited in one
				// place only.
				clsCommonFunction.fnFillAttributeGrid(grdSettings, lstFields, strAttributes);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, clsConstants.const_XMLAdmin);
			}
		}

		/// <summary>
		/// One item per member of the enumeration (LOGINMODE or SEGMENTS), checked when its bit is
		/// set in the field's stored value.
		/// </summary>
		private void fnFillCheckedList(CheckedListBox chkLst, Type tEnum, XmlElement xField)
		{
			// An empty or missing DefaultValue throws here, and Form1_Load shows the message with
			// the grid left unfilled.
			int nStored = Convert.ToInt32(xField.GetAttribute(clsConstants.const_Attribute_DefaultValue));
			foreach (object oMember in Enum.GetValues(tEnum))
			{
				short nValue = Convert.ToInt16(oMember);
				// With a stored value of 5 and members 1, 2 and 4, the items for 1 and 4 are
				// checked. A member whose value is 0 is never checked.
				bool bChecked = (nStored & nValue) != 0;
				// Items.Count, read before the Add, is the index the new item gets.
				if (tEnum == typeof(LOGINMODE))
					chkLst.Items.Add(new LoginModeCheck(oMember.ToString(), nValue, bChecked, chkLst.Items.Count), bChecked);
				else
					chkLst.Items.Add(new IWinSegmentCheck(oMember.ToString(), nValue, bChecked), bChecked);
			}
		}

		/// <summary>
		/// The OR of the checked items' values.
		/// </summary>
		private int fnCheckedValue(CheckedListBox chkLst)
		{
			// With items 1 and 4 checked the result is 5. With none checked it is 0, which clears
			// every flag.
			int nValue = 0;
			foreach (object oItem in chkLst.CheckedItems)
				nValue |= (oItem is LoginModeCheck) ? ((LoginModeCheck)oItem).Value : ((IWinSegmentCheck)oItem).Value;
			return nValue;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// EndEdit inside fnGridToAttributes commits a cell still being typed in, so the
				// grid must be written back before the file is saved.
				clsCommonFunction.fnGridToAttributes(grdSettings, strAttributes);
				xLoginMode.SetAttribute(clsConstants.const_Attribute_DefaultValue, fnCheckedValue(chkLstLoginMode).ToString());
				xSegments.SetAttribute(clsConstants.const_Attribute_DefaultValue, fnCheckedValue(chkLstSegments).ToString());
				// Passing false writes plain XML through XmlDocument.Save.
				clsCommonFunction.fnSaveXmlFile(xDoc, clsConstants.gsConfig_FileName, false);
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
