/*
 * Maintains the rows of tbl_UnitConversion, each a conversion class with its unit and factor,
 * through one dialog. Load reads the admin configuration, puts a "New Entry" item at index 0 of
 * the class list, opens a connection kept for the form's life and appends each stored class after
 * that item. Choosing an item above 0 loads that row into the text boxes and locks the class box,
 * while index 0 blanks them for a new row. Update replaces a class's row with a delete and an
 * insert, Delete removes it, and both then rebuild the list so stored classes again start at index
 * 1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
namespace WinAppConfigAdmin
{
	/// <summary>
	/// Summary description for frmConversionFactor.
	/// </summary>
	public class frmConversionFactor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.TextBox txtConvertFactor;
		private System.Windows.Forms.TextBox txtConvertUnit;
		private System.Windows.Forms.TextBox txtConvertClass;
		private System.Windows.Forms.Label lblConversionFactor;
		private System.Windows.Forms.Label lblConversionUnit;
		private System.Windows.Forms.Label lblConversionClass;
		private System.Windows.Forms.GroupBox grpConversionFact;
		private System.Windows.Forms.ComboBox combConvClass;
		private System.Windows.Forms.Label lblCombBox;
		/// <summary>
		/// The one connection every query here runs on; OpenDBConnections replaces it,
		/// CloseDBConnection sets it to null, and Dispose closes it if it is still set.
		/// </summary>
		private System.Data.SqlClient.SqlConnection MGConObject;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public String MGConnectionString="";
		private string strMGSQL="";
		/// <summary>
		/// Raised by one for each class PopulateCombBox adds; nothing here resets it, so after a
		/// rebuild it holds the rows of every fill so far.
		/// </summary>
		public int nIndexSelected=0;
		#region Constructor
		public frmConversionFactor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The window's close box closes no connection, so it is closed here.
				if(MGConObject != null)
					MGConObject.Close();
			}
			base.Dispose( disposing );
		}	
		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.grpConversionFact = new System.Windows.Forms.GroupBox();
			this.lblCombBox = new System.Windows.Forms.Label();
			this.combConvClass = new System.Windows.Forms.ComboBox();
			this.txtConvertFactor = new System.Windows.Forms.TextBox();
			this.txtConvertUnit = new System.Windows.Forms.TextBox();
			this.txtConvertClass = new System.Windows.Forms.TextBox();
			this.lblConversionFactor = new System.Windows.Forms.Label();
			this.lblConversionUnit = new System.Windows.Forms.Label();
			this.lblConversionClass = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.grpConversionFact.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpConversionFact
			// 
			this.grpConversionFact.Controls.Add(this.lblCombBox);
			this.grpConversionFact.Controls.Add(this.combConvClass);
			this.grpConversionFact.Controls.Add(this.txtConvertFactor);
			this.grpConversionFact.Controls.Add(this.txtConvertUnit);
			this.grpConversionFact.Controls.Add(this.txtConvertClass);
			this.grpConversionFact.Controls.Add(this.lblConversionFactor);
			this.grpConversionFact.Controls.Add(this.lblConversionUnit);
			this.grpConversionFact.Controls.Add(this.lblConversionClass);
			this.grpConversionFact.Controls.Add(this.btnDelete);
			this.grpConversionFact.Controls.Add(this.btnClear);
			this.grpConversionFact.Controls.Add(this.btnClose);
			this.grpConversionFact.Controls.Add(this.btnUpdate);
			this.grpConversionFact.Location = new System.Drawing.Point(8, 16);
			this.grpConversionFact.Name = "grpConversionFact";
			this.grpConversionFact.Size = new System.Drawing.Size(328, 312);
			this.grpConversionFact.TabIndex = 10;
			this.grpConversionFact.TabStop = false;
			this.grpConversionFact.Text = "Conversion Factor Updation";
			// 
			// lblCombBox
			// 
			this.lblCombBox.Location = new System.Drawing.Point(16, 223);
			this.lblCombBox.Name = "lblCombBox";
			this.lblCombBox.Size = new System.Drawing.Size(128, 24);
			this.lblCombBox.TabIndex = 21;
			this.lblCombBox.Text = "Select Conversion Class";
			// 
			// combConvClass
			// 
			this.combConvClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combConvClass.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.combConvClass.Location = new System.Drawing.Point(152, 223);
			this.combConvClass.Name = "combConvClass";
			this.combConvClass.Size = new System.Drawing.Size(112, 21);
			this.combConvClass.TabIndex = 20;
			this.combConvClass.SelectedIndexChanged += new System.EventHandler(this.combConvClass_SelectedIndexChanged);
			// 
			// txtConvertFactor
			// 
			this.txtConvertFactor.Location = new System.Drawing.Point(152, 162);
			this.txtConvertFactor.Name = "txtConvertFactor";
			this.txtConvertFactor.Size = new System.Drawing.Size(136, 20);
			this.txtConvertFactor.TabIndex = 19;
			this.txtConvertFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtConvertUnit
			// 
			this.txtConvertUnit.Location = new System.Drawing.Point(152, 101);
			this.txtConvertUnit.Name = "txtConvertUnit";
			this.txtConvertUnit.Size = new System.Drawing.Size(136, 20);
			this.txtConvertUnit.TabIndex = 18;
			this.txtConvertUnit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtConvertClass
			// 
			this.txtConvertClass.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtConvertClass.Location = new System.Drawing.Point(152, 40);
			this.txtConvertClass.Name = "txtConvertClass";
			this.txtConvertClass.Size = new System.Drawing.Size(136, 20);
			this.txtConvertClass.TabIndex = 17;
			this.txtConvertClass.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblConversionFactor
			// 
			this.lblConversionFactor.Location = new System.Drawing.Point(16, 162);
			this.lblConversionFactor.Name = "lblConversionFactor";
			this.lblConversionFactor.Size = new System.Drawing.Size(128, 24);
			this.lblConversionFactor.TabIndex = 16;
			this.lblConversionFactor.Text = "Conversion Factor";
			// 
			// lblConversionUnit
			// 
			this.lblConversionUnit.Location = new System.Drawing.Point(16, 101);
			this.lblConversionUnit.Name = "lblConversionUnit";
			this.lblConversionUnit.Size = new System.Drawing.Size(128, 24);
			this.lblConversionUnit.TabIndex = 15;
			this.lblConversionUnit.Text = "Conversion Unit";
			// 
			// lblConversionClass
			// 
			this.lblConversionClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConversionClass.Location = new System.Drawing.Point(16, 40);
			this.lblConversionClass.Name = "lblConversionClass";
			this.lblConversionClass.Size = new System.Drawing.Size(128, 24);
			this.lblConversionClass.TabIndex = 14;
			this.lblConversionClass.Text = "Conversion class";
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(93, 272);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(60, 25);
			this.btnDelete.TabIndex = 11;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(178, 272);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(60, 25);
			this.btnClear.TabIndex = 12;
			this.btnClear.Text = "&Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(263, 272);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(60, 25);
			this.btnClose.TabIndex = 13;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(8, 272);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(60, 25);
			this.btnUpdate.TabIndex = 10;
			this.btnUpdate.Text = "&Update";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// frmConversionFactor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 341);
			this.Controls.Add(this.grpConversionFact);
			this.Name = "frmConversionFactor";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Conversion Factor";
			this.Load += new System.EventHandler(this.frmConversionFactor_Load);
			this.grpConversionFact.ResumeLayout(false);
			this.grpConversionFact.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region OpenDBConnection
		public bool GenerateConnectionString()
		{
			// Builds a SQL Server login string from values in clsConstants, which the Load handler
			// reads from the config file before it opens the connection; the method returns true
			// whatever those values are.
			MGConnectionString="Data Source=" + clsConstants.gsMGDBSet_DBIPAddress +";Initial Catalog=" + clsConstants.gsMGDBSet_DBName +";user id=" + clsConstants.gsMGDBSet_DBUserId +";password=" + clsConstants.gsMGDBSet_DBPassword + "";			
			return true;
		}
		public bool OpenDBConnections()
		{
			try
			{
				GenerateConnectionString();
				// An open connection from an earlier call is closed before it is replaced; one
				// that is not open is simply replaced.
				if (MGConObject != null)
				{
					if (MGConObject.State == ConnectionState.Open)
					{
						MGConObject.Close();
						MGConObject = null;
					}
				}
				MGConObject=new SqlConnection(MGConnectionString);
				MGConObject.Open();
			}
			catch (Exception ex)
			{
				// Any failure, such as a bad connection string or an unreachable server, is shown
				// here and reported to the caller as false.
				MessageBox.Show("Exception Occurred " + Convert.ToString(ex),"OdinConnect Admin");
				return false;
			}
			return true;
		}
		#endregion

		#region  Close DB connection
		public bool CloseDBConnection()
		{
			// MGConObject is null until a connection has been opened, so reading State then
			// throws; btnClose_Click catches that and still closes the form.
			if (MGConObject.State == ConnectionState.Open)
			{
				MGConObject.Close();
				MGConObject = null;
				MGConnectionString = "";
			}
			return true;
		}
		#endregion

		#region Close
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Closing here sets the field to null, so Dispose later finds nothing left to
				// close.
				CloseDBConnection();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exception Occurred " +Convert.ToString(ex));
			}
			Close();
		}
		#endregion

		#region DeleteExistingRecord()
		/// <summary>
		/// Removes every row whose class equals the class box text exactly as typed, untrimmed, and
		/// shows any error instead of throwing it.
		/// </summary>
		private void DeleteExistingRecord()
		{
			try
			{
				SqlCommand MGcmdExceQuery=new SqlCommand();
				strMGSQL="Delete from tbl_UnitConversion where ConversionClass=@ConversionClass";
				MGcmdExceQuery.Parameters.AddWithValue("@ConversionClass", txtConvertClass.Text);
				MGcmdExceQuery.Connection=MGConObject;
				MGcmdExceQuery.CommandText=strMGSQL;
				MGcmdExceQuery.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exception Occurred " +Convert.ToString(ex));
			}
		}
		#endregion

		#region FillDetails()
		/// <summary>
		/// Only called for a selected index above 0, so SelectedItem is a stored class and never
		/// the "New Entry" item.
		/// </summary>
		private void FillDetails()
		{
			txtConvertClass.Enabled=true;
			string sString=combConvClass.SelectedItem.ToString();
			SqlCommand MGcmdExceQuery=new SqlCommand();
			strMGSQL="select * from tbl_UnitConversion where ConversionClass= @ConversionClass";
			MGcmdExceQuery.Parameters.AddWithValue("@ConversionClass", sString);
			MGcmdExceQuery.Connection=MGConObject;
			MGcmdExceQuery.CommandText=strMGSQL;
			// Columns are read by position, so the table's first three columns must be class, unit
			// and factor in that order; if several rows share the class, the last one read stays
			// in the boxes.
			SqlDataReader MGdr=MGcmdExceQuery.ExecuteReader();
			while(MGdr.Read())
			{
				txtConvertClass.Text=Convert.ToString(MGdr.GetSqlValue(0));
				txtConvertUnit.Text=Convert.ToString(MGdr.GetSqlValue(1));
				txtConvertFactor.Text=Convert.ToString(MGdr.GetSqlValue(2));
			}
			// The reader must be closed before another command runs on this connection, which
			// allows only one open reader at a time.
			MGdr.Close();
			// Locking the class box keeps the key being edited from changing, so Update deletes
			// and re-inserts that same class.
			txtConvertClass.Enabled=false;
		}
		#endregion

		#region btnUpdate_Click
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			SqlTransaction MGTransObject=null;
			try
			{
				//checking if any of the fields is null or not
               if((txtConvertClass.Text.Length>0) && (txtConvertUnit.Text.Length>0) && (txtConvertFactor.Text.Length>0))
			   {  
				   // Index 0 means a new row is being added; for a selected stored class the row
				   // is replaced without this check.
				   if(combConvClass.SelectedIndex ==0)
				   {
					   	   
					   // Contains compares whole strings exactly; the class box upper-cases typed
					   // text and the list holds trimmed stored values, so "KG" matches a stored
					   // "KG" but not a stored "kg".
					   if(combConvClass.Items.Contains(txtConvertClass.Text.Trim()))
					   {
						   MessageBox.Show("Conversion Class already exists", "Conversion Factor", MessageBoxButtons.OK ,MessageBoxIcon.Exclamation);
						   clearFilelds();
						   return;
					   }
				   }
				   //deleting the entry if one already exists			
				   SqlCommand MGcmdExceQuery=new SqlCommand();
				   // Deleting first lets one path serve both a new class and a replaced one.
				   strMGSQL="Delete from tbl_UnitConversion  where ConversionClass = @ConversionClass";
				   MGcmdExceQuery.Parameters.AddWithValue("@ConversionClass", txtConvertClass.Text.Trim());
				   MGcmdExceQuery.Connection=MGConObject;
				   // The delete and the insert run in one transaction, so an insert that fails
				   // leaves the stored entry as it was.
				   MGTransObject=MGConObject.BeginTransaction();
				   MGcmdExceQuery.Transaction=MGTransObject;
				   MGcmdExceQuery.CommandText=strMGSQL;
				   MGcmdExceQuery.ExecuteNonQuery();
						   
					//inserting the new entry

				   MGcmdExceQuery.CommandText=null;
				   // The insert keeps the @ConversionClass parameter added for the delete, so its
				   // three values fill the table's columns in order; the factor text is sent
				   // untrimmed.
				   strMGSQL="Insert into tbl_UnitConversion Values (@ConversionClass,@ConversionUnit,@ConversionFactor)";
				   MGcmdExceQuery.Parameters.AddWithValue("@ConversionUnit", txtConvertUnit.Text.Trim());
				   MGcmdExceQuery.Parameters.AddWithValue("@ConversionFactor", txtConvertFactor.Text);
				   MGcmdExceQuery.CommandText=strMGSQL;
				   // The insert is run with ExecuteReader, and that reader is closed before
				   // Commit.
				   SqlDataReader MGdr=MGcmdExceQuery.ExecuteReader();
				   MGdr.Close();
				   MGTransObject.Commit();
				   MessageBox.Show("Updation Sucessful ","Conversion Factor");
				   // The list is rebuilt so it shows the class just saved; selecting index 0
				   // afterwards runs the index-changed handler, which blanks the boxes for another
				   // new entry.
				   combConvClass.Items.Clear();
				   combConvClass.Items.Insert(0,"New Entry");
				   PopulateCombBox();
				   combConvClass.SelectedIndex=0;
						  
			   }
               else
				 MessageBox.Show("Cannot Insert Null Values ", "Conversion Factor", MessageBoxButtons.OK ,MessageBoxIcon.Exclamation);
			}
			catch(Exception ex)
			{
				// A failed delete or insert is rolled back before the message shows.
				if(MGTransObject!=null && MGTransObject.Connection!=null)
					MGTransObject.Rollback();
				MessageBox.Show("Exception Occurred " +Convert.ToString(ex));
			}
		}
		#endregion

		#region btnClear_Click
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			clearFilelds();
		}
		#endregion

		#region btnDelete_Click
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Unit and factor boxes are disabled while the delete runs; clearFilelds enables
				// them again.
				txtConvertUnit.Enabled =false;
				txtConvertFactor.Enabled =false;
				SqlCommand MGcmdExceQuery=new SqlCommand();
				txtConvertClass.Enabled=true;
				// Only a stored class, loaded into the class box by FillDetails, can be deleted;
				// index 0 shows a refusal instead.
				if(combConvClass.SelectedIndex > 0)
				{
					strMGSQL="Delete from tbl_UnitConversion Where ConversionClass= @ConversionClass" ;
					MGcmdExceQuery.Parameters.AddWithValue("@ConversionClass", txtConvertClass.Text);
					MGcmdExceQuery.Connection=MGConObject;
					MGcmdExceQuery.CommandText=strMGSQL;
					MGcmdExceQuery.ExecuteNonQuery();
					MessageBox.Show("Deletion Sucessful  ","Conversion Factor");			
				}
				else
					MessageBox.Show("Cannot Delete an Invalid Record ", "Conversion Factor", MessageBoxButtons.OK ,MessageBoxIcon.Exclamation);
				// Runs whether or not a row was deleted, so afterwards the list matches the table.
				clearFilelds();
				combConvClass.Items.Clear();
				combConvClass.Items.Insert(0,"New Entry");
				PopulateCombBox();
				combConvClass.SelectedIndex=0;
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exception Occurred " +Convert.ToString(ex));
			}
		}
		#endregion

		#region ClearFileilds()
		private void clearFilelds()
		{
			txtConvertClass.Enabled =true;
			txtConvertUnit.Enabled =true;
			txtConvertFactor.Enabled =true;
			txtConvertClass.Text="";
			txtConvertUnit.Text="";
			txtConvertFactor.Text="";
			// When the list is already at index 0, no index-changed event fires, which is why the
			// boxes are blanked directly above.
			combConvClass.SelectedIndex=0;
		}
		#endregion

		#region PopulateCombBox
		/// <summary>
		/// Appends after whatever the list already holds, so callers insert "New Entry" at index 0
		/// first to keep stored classes at index 1 and up; values are trimmed so they compare with
		/// the trimmed class text in btnUpdate_Click.
		/// </summary>
		private void PopulateCombBox()
		{
			SqlCommand MGcmdExceQuery=new SqlCommand();
			strMGSQL="select ConversionClass from tbl_UnitConversion ";
			MGcmdExceQuery.Connection=MGConObject;
			MGcmdExceQuery.CommandText=strMGSQL;
			SqlDataReader MGdr=MGcmdExceQuery.ExecuteReader();
			while(MGdr.Read())
			{
				combConvClass.Items.Add(MGdr.GetSqlValue(0).ToString().Trim());
				nIndexSelected++;
			}
			MGdr.Close();
		}
		#endregion

		#region frmConversionFactor_Load
		private void frmConversionFactor_Load(object sender, System.EventArgs e)
		{
			//--Read Configadmin file
			try
			{
				// A global flag chooses the encrypted or the plain reader; a failed read returns
				// before the list or the connection is set up, while an exception only shows its
				// message and carries on.
				if (clsConstants.gbXMLEncryptionEnabled)
				{	
					if (!clsCommonFunction.fnReadEncryptedConfigAdminFile())
					{
						MessageBox.Show( "Unable to read " +  clsConstants.gsConfigAdmin_FileName + " file..", clsConstants.const_XMLAdmin, MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}	
				}
				else
				{
					if (!clsCommonFunction.fnReadConfigAdminFile())
					{
						MessageBox.Show( "Unable to read " +  clsConstants.gsConfigAdmin_FileName + " file..", clsConstants.const_XMLAdmin, MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}	
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message, clsConstants.const_XMLAdmin);
			}
			// Done before the connection opens, so the index-changed event this raises takes the
			// blanking branch and runs no query.
			combConvClass.Items.Insert(0,"New Entry");
			combConvClass.SelectedIndex=0;
			try 
			{
				if(!OpenDBConnections())
				{
					MessageBox.Show("Not able to connect to database", "Conversion Factor", MessageBoxButtons.OK ,MessageBoxIcon.Exclamation);
					return;
				}
				PopulateCombBox();
			
			} catch (Exception ex)	{
				MessageBox.Show("Exception Occurred " +Convert.ToString(ex));
			}
		}
		#endregion

		#region combConvClass_SelectedIndexChanged
		private void combConvClass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Above 0 is a stored class; any other index, "New Entry" included, unlocks and blanks
			// the form.
			if(combConvClass.SelectedIndex > 0)
				FillDetails();
			else
			{
				txtConvertClass.Enabled =true;
				txtConvertClass.Text="";
				txtConvertUnit.Text="";
				txtConvertFactor.Text="";
			}
		}
		#endregion
	}
}
