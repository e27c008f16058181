/*
 * Loads a pipe-separated text file into the warehouse tables. Browse fills the path box through a
 * file dialog. Upload opens a fresh connection and starts one transaction, which deleteDBTables
 * shares through a field, and then empties tbl_WarehouseLocInfo and tbl_WarehouseLocDetails. It
 * sends the first line to one stored procedure and each later line to another, then commits, and
 * the form's labels show how many lines were sent. The Load handler records the working directory,
 * and Browse and Close set it back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;
namespace WinAppConfigAdmin
{
	/// <summary>
	/// Summary description for frmUploadWarehouse.
	/// </summary>
	public class frmUploadWarehouse :  System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFilePath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnUpload;
		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblUploadStatus;
		/// <summary>
		/// Set by Browse to the chosen name; the upload itself reads the path from the text box, so
		/// a path typed there is used as it stands.
		/// </summary>
		public string sWarehouseUploadfile;
		private System.Data.SqlClient.SqlConnection MGConObject;
		/// <summary>
		/// FileUpload begins this transaction and deleteDBTables attaches it to its deletes, so
		/// both run inside the same unit of work.
		/// </summary>
		private System.Data.SqlClient.SqlTransaction MGTransObject;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.Label lblNoOfRecords;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public string MGConnectionString="";
		public string sToSetInitaiDirectory="";
		public frmUploadWarehouse()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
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
			}
			base.Dispose( disposing );
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{			
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.lblFilePath = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnUpload = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblUploadStatus = new System.Windows.Forms.Label();
			this.lblNoOfRecords = new System.Windows.Forms.Label();
			this.lblProgress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtFilePath
			// 
			this.txtFilePath.Location = new System.Drawing.Point(16, 72);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.Size = new System.Drawing.Size(190, 20);
			this.txtFilePath.TabIndex = 2;
			// 
			// lblFilePath
			// 
			this.lblFilePath.Location = new System.Drawing.Point(16, 24);
			this.lblFilePath.Name = "lblFilePath";
			this.lblFilePath.Size = new System.Drawing.Size(248, 24);
			this.lblFilePath.TabIndex = 1;
			this.lblFilePath.Text = "Enter The FileName";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(216, 72);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(72, 20);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "&Browse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnUpload
			// 
			this.btnUpload.Location = new System.Drawing.Point(24, 184);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(88, 24);
			this.btnUpload.TabIndex = 3;
			this.btnUpload.Text = "&Upload";
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(144, 184);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblUploadStatus
			// 
			this.lblUploadStatus.Location = new System.Drawing.Point(16, 112);
			this.lblUploadStatus.Name = "lblUploadStatus";
			this.lblUploadStatus.Size = new System.Drawing.Size(144, 24);
			this.lblUploadStatus.TabIndex = 5;
			this.lblUploadStatus.Text = "No. of Records Uploaded";
			// 
			// lblNoOfRecords
			// 
			this.lblNoOfRecords.Location = new System.Drawing.Point(160, 112);
			this.lblNoOfRecords.Name = "lblNoOfRecords";
			this.lblNoOfRecords.Size = new System.Drawing.Size(72, 24);
			this.lblNoOfRecords.TabIndex = 6;
			// 
			// lblProgress
			// 
			this.lblProgress.Location = new System.Drawing.Point(16, 152);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(240, 24);
			this.lblProgress.TabIndex = 7;
			// 
			// frmUploadWarehouse
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 229);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.lblNoOfRecords);
			this.Controls.Add(this.lblUploadStatus);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnUpload);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblFilePath);
			this.Controls.Add(this.txtFilePath);
			this.Name = "frmUploadWarehouse";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Upload Warehouse";
			this.Load += new System.EventHandler(this.frmUploadWarehouse_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		public bool GenerateConnectionString()
		{
			// Builds the SQL Server login string from clsConstants values, which the Load handler
			// fills by reading the config file; it returns true whatever those values are.
			MGConnectionString="Data Source=" + clsConstants.gsMGDBSet_DBIPAddress +";Initial Catalog=" + clsConstants.gsMGDBSet_DBName +";user id=" + clsConstants.gsMGDBSet_DBUserId +";password=" + clsConstants.gsMGDBSet_DBPassword + "";			
			return true;
		}
		public bool OpenDBConnections()
		{
			try
			{
				GenerateConnectionString();
				// An open connection left from an earlier upload is closed before the new one
				// replaces it.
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
				MessageBox.Show("Exception Occurred " + Convert.ToString(ex),"OdinConnect Admin");
				return false;
			}
			return true;
		}

		public bool CloseDBConnection()
		{
			// MGConObject is null when no connection was opened; FileUpload's finally block calls
			// this only when the field is set.
			if (MGConObject.State == ConnectionState.Open)
			{
				MGConObject.Close();
				MGConObject = null;
				MGConnectionString = "";
			}
			return true;
		}
		/// <summary>
		/// Must run after FileUpload has begun the transaction: a command on a connection with a
		/// pending transaction has to carry it, or SqlClient refuses to execute it.
		/// </summary>
		public bool deleteDBTables()
		{
			try
			{
				//Deleting the old Warehouse information 
				SqlCommand MGCmdExecQuery=new SqlCommand();
				MGCmdExecQuery.Transaction = MGTransObject;
				// Both tables are emptied with no filter, so the file replaces all warehouse data
				// and is not merged into it.
				MGCmdExecQuery.CommandText = "Delete from tbl_WarehouseLocInfo ";
				MGCmdExecQuery.Connection = MGConObject;
				MGCmdExecQuery.ExecuteNonQuery();
				MGCmdExecQuery.CommandText = "Delete from tbl_WarehouseLocDetails ";
				MGCmdExecQuery.Connection = MGConObject;
				MGCmdExecQuery.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				// A failure is shown here and returned as false, so FileUpload stops and its
				// finally block rolls the deletes back.
				MessageBox.Show("Exception Occurred " +Convert.ToString(ex),"OdinConnect Admin");
				return false;
			}
			return true;
		}

		
		public void FileUpload()
		{
			string strSQL;

			string sFullFilePath = txtFilePath.Text;
			// Each read fills it with the fields split from the current line.
			string[] arrFields;

			if (File.Exists(sFullFilePath) == true)
			{
				//create instance of the file object
				StreamReader myFile;
				// The file is opened and its first line read before the try, so a failure while
				// opening raises out of this method and is not caught here.
				myFile = File.OpenText(sFullFilePath);
				string sFileRecord;
				// An empty file gives null here, and the Split on it later throws; the catch
				// reports that and the finally block rolls back.
				sFileRecord = myFile.ReadLine();
				// Counts every line sent, the header included: a header plus four valid detail
				// lines shows 5.
				int readCount=0;
				lblProgress.Text="";

				try	{
						//OPEN THE DATABASE CONNECTION BEFORE PROCEEEDING
						if(!OpenDBConnections())
						{
								MessageBox.Show("Not able to connect to database","OdinConnect Admin");
								return;
							}
						// Old rows are deleted before the file is checked, in the transaction that
						// loads the file; only a completed upload commits it, so a refused or failed
						// upload leaves the old rows as they were.
						MGTransObject = MGConObject.BeginTransaction();
						if(!deleteDBTables())
							return;
						// read the first line containing the warehouse information				
						arrFields = sFileRecord.Split('|') ;						
						SqlCommand MGCmdExecQuery=new SqlCommand();
						MGCmdExecQuery.Transaction = MGTransObject;
						// The first line must hold exactly three pipe-separated fields; any other
						// count rejects the whole file.
						if(arrFields.Length==3)
							{
								// The three header fields are passed as text, untrimmed, as the
								// procedure's three arguments.
								strSQL="exec stp_InsertUpdateWarehouseLocInfo @p0,@p1,@p2";
								MGCmdExecQuery.Parameters.Clear();
								MGCmdExecQuery.Parameters.AddWithValue("@p0", arrFields[0]);
								MGCmdExecQuery.Parameters.AddWithValue("@p1", arrFields[1]);
								MGCmdExecQuery.Parameters.AddWithValue("@p2", arrFields[2]);
								MGCmdExecQuery.Connection = MGConObject;
								MGCmdExecQuery.CommandText = strSQL;
								MGCmdExecQuery.ExecuteNonQuery();
								readCount=readCount+1;
								lblNoOfRecords.Text=Convert.ToString(readCount);
								lblProgress.Text="Please Wait ... ";
							}
							else
							{
								MessageBox.Show("File Selected is an Invalid File", "Upload WareHouse", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
								lblNoOfRecords.Text="";
								txtFilePath.Text="";
								return;
							}
						sFileRecord = myFile.ReadLine();
						while (sFileRecord!=null)
						{
							// The first empty line ends the upload, so no line after a blank one
							// is ever read.
							if(sFileRecord.Length==0)
							{
								break;
							}
							arrFields = sFileRecord.Split('|');
							// Lines with any other field count, such as 4 or 6, are skipped
							// without a message and are not counted.
							if(arrFields.Length==5)
							{
								// The sixth argument is the fixed literal 64, the same for every
								// line.
								strSQL="exec stp_InsertUpdateWarehouseLocDetails  @p0,@p1,@p2,@p3,@p4,64";
								MGCmdExecQuery.Parameters.Clear();
								MGCmdExecQuery.Parameters.AddWithValue("@p0", arrFields[0]);
								MGCmdExecQuery.Parameters.AddWithValue("@p1", arrFields[1]);
								MGCmdExecQuery.Parameters.AddWithValue("@p2", arrFields[2]);
								MGCmdExecQuery.Parameters.AddWithValue("@p3", arrFields[3]);
								MGCmdExecQuery.Parameters.AddWithValue("@p4", arrFields[4]);
								MGCmdExecQuery.CommandText = strSQL;
								MGCmdExecQuery.Connection = MGConObject;
								MGCmdExecQuery.ExecuteNonQuery();
								readCount=readCount+1;
								lblNoOfRecords.Text=Convert.ToString(readCount);
								// The loop runs on the UI thread without pumping messages, so
								// Update forces each label to repaint as it changes.
								lblNoOfRecords.Update();
								lblProgress.Text="Please Wait ... ";
								lblProgress.Update();
							}
							sFileRecord = myFile.ReadLine();
						}
						// After Commit the transaction's Connection is null, so the rollback in
						// the finally block is skipped.
						MGTransObject.Commit();
						lblProgress.Text="Upload Completed ";
						// This sets MGConObject to null, so the finally block does not close it a
						// second time.
						CloseDBConnection();
					}  
					catch(Exception ex)
					{
						MessageBox.Show("Exception Occurred " + Convert.ToString(ex));
					}
					finally
					{
						// On every path: an upload that did not commit is rolled back, and the
						// connection and the file are closed.
						if(MGTransObject != null && MGTransObject.Connection != null)
							MGTransObject.Rollback();
						if(MGConObject != null)
							CloseDBConnection();
						myFile.Close();
					}
				}
				else
				{
					txtFilePath.Text="";
					MessageBox.Show("File Selected is an Invalid File", "Upload WareHouse", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
				lblNoOfRecords.Text="";
				lblProgress.Text="";
                //Opening A File Dialog Box to select files
				System.Windows.Forms.OpenFileDialog OFD= new OpenFileDialog();
				// ShowDialog's result is not checked, so whatever FileName holds when the dialog
				// closes, starting from "*.txt", is copied into the path box below.
				OFD.InitialDirectory=Directory.GetCurrentDirectory();
			    OFD.AddExtension = false;
				OFD.DefaultExt = "";
				OFD.FileName = "*.txt";
                OFD.ShowDialog();
				//Resetting The InitialDirectory
				Directory.SetCurrentDirectory(sToSetInitaiDirectory);
				try  {
					txtFilePath.Text=OFD.FileName;
					sWarehouseUploadfile=OFD.FileName;
					} 
					catch(Exception ){}
		}

		private void btnUpload_Click(object sender, System.EventArgs e)
		{
				// FileUpload handles exceptions raised inside its own try; nothing here catches
				// any others.
				FileUpload();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
				// Puts back the directory saved on load before the form closes.
				Directory.SetCurrentDirectory(sToSetInitaiDirectory);
				Close();
		}

		private void frmUploadWarehouse_Load(object sender, System.EventArgs e)
		{
			// Saved before the config file is read, so Browse and Close can restore it on every path.
			sToSetInitaiDirectory=Directory.GetCurrentDirectory();

    		//--Read Connection Settings Information
			try
			{
				// A failed config read only shows a message; the form stays open, and a later
				// upload builds its connection string from whatever clsConstants holds.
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
		}

	}
}
