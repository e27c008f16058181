/*
 * Lets an administrator attach trading symbols to a unit conversion class stored in SQL Server. On
 * load it reads the admin config file, opens one connection, fills the class list from
 * tbl_UnitConversion and shows the class's current mappings for the chosen exchange and segment.
 * Searching ScripMaster by symbol prefix fills the available list. Add and Remove move symbols
 * between the two lists and between static pending-insert and pending-delete tables of row
 * strings. Update runs one stored-procedure call per pending row, inserts first and deletes
 * second, then reloads the mappings from the database. Changing exchange, segment or class reloads
 * from the database and drops pending edits.
 */
namespace WinAppConfigAdmin
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using System.Data;
	using OCFileEncryDecry;


	/// <summary>
	/// One SqlConnection, MGConObject, is opened in Load and used by every query, and it stays open
	/// until the Close button or Dispose closes it.
	/// </summary>
	public class frmUnitConvMapping : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblConversionClass;
		private System.Windows.Forms.ComboBox combBoxConversionClass;
		private System.Windows.Forms.GroupBox grpBoxMarkets;
		private System.Windows.Forms.ListBox lstBoxExistSymbols;
		private System.Windows.Forms.Button btnInsertSelected;
		private System.Windows.Forms.Button btnDeleteAll;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button bnClose;
		private System.Windows.Forms.ListBox lstBoxSelectedItems;
		private System.Windows.Forms.Button btnSelectAll;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.RadioButton rdBtnMCX;
		private System.Windows.Forms.RadioButton rdBtnNCDEX;
		private System.Windows.Forms.Button btnDeleteSelected;
		private System.Windows.Forms.GroupBox grpBoxSymbolSearch;
		private System.Windows.Forms.Label lblSymbol;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.TextBox txtSearchString;
		private System.Windows.Forms.Label lblAvailableSymbols;
		private System.Windows.Forms.Label lblSelectedSymbols;
		private System.Windows.Forms.RadioButton rdBtnNSEEQ;
		private System.Windows.Forms.RadioButton rdBtnBSEEQ;
		private System.Windows.Forms.GroupBox grpBoxSegments;
		// database connection
		private System.Data.SqlClient.SqlConnection MGConObject;
		private System.Windows.Forms.ComboBox combBoxMktSegments;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Rebuilt by get_MktSegIdString on each call and also returned from it.
		/// </summary>
		public string sReqMktSegID = "";
		/// <summary>
		/// Holds the text of whichever query ran last; each query method overwrites it before use.
		/// </summary>
		private string strMGSQL = "";
		/// <summary>
		/// Incremented once per class row read by PopulateCombBox and never reset.
		/// </summary>
		public int nIndexSelected = 0;
		/// <summary>
		/// Rebuilt from clsConstants on each OpenDBConnections and blanked by CloseDBConnection.
		/// </summary>
		public string MGConnectionString = "";
		/// <summary>
		/// Shared command reused by the mapping, search and update queries. Each of them sets its
		/// Connection, CommandText and parameters again before running, which matters because
		/// PopulatelstBoxSelectedItems leaves Connection null.
		/// </summary>
		private SqlCommand objMGSqlComm = new SqlCommand();

		/// <summary>
		/// These tables are static, so every open instance of this form shares them. htbInsertItems
		/// is keyed by symbol and holds what the class should map to once saved; htbDeletedItems
		/// holds what Update will remove; htbSelectedItems holds the latest search results. Each
		/// value is an ArrayList of "symbol,token,segment" strings built from the select lists.
		/// </summary>
		public static Hashtable htbInsertItems = new Hashtable();
		/// <summary>
		/// Entries arrive here when a symbol is removed, moved from htbInsertItems by reference
		/// rather than rebuilt.
		/// </summary>
		public static Hashtable htbDeletedItems = new Hashtable();
		public static Hashtable htbSelectedItems = new Hashtable();

		public frmUnitConvMapping()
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
				// The window's close box closes no connection, so it is closed here.
				CloseDBConnection();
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
			this.lblConversionClass = new System.Windows.Forms.Label();
			this.combBoxConversionClass = new System.Windows.Forms.ComboBox();
			this.grpBoxMarkets = new System.Windows.Forms.GroupBox();
			this.rdBtnBSEEQ = new System.Windows.Forms.RadioButton();
			this.rdBtnNSEEQ = new System.Windows.Forms.RadioButton();
			this.rdBtnNCDEX = new System.Windows.Forms.RadioButton();
			this.rdBtnMCX = new System.Windows.Forms.RadioButton();
			this.lstBoxExistSymbols = new System.Windows.Forms.ListBox();
			this.btnInsertSelected = new System.Windows.Forms.Button();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnDeleteSelected = new System.Windows.Forms.Button();
			this.btnDeleteAll = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.bnClose = new System.Windows.Forms.Button();
			this.lstBoxSelectedItems = new System.Windows.Forms.ListBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.grpBoxSymbolSearch = new System.Windows.Forms.GroupBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.txtSearchString = new System.Windows.Forms.TextBox();
			this.lblSymbol = new System.Windows.Forms.Label();
			this.lblAvailableSymbols = new System.Windows.Forms.Label();
			this.lblSelectedSymbols = new System.Windows.Forms.Label();
			this.grpBoxSegments = new System.Windows.Forms.GroupBox();
			this.combBoxMktSegments = new System.Windows.Forms.ComboBox();
			this.grpBoxMarkets.SuspendLayout();
			this.grpBoxSymbolSearch.SuspendLayout();
			this.grpBoxSegments.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblConversionClass
			// 
			this.lblConversionClass.Location = new System.Drawing.Point(24, 16);
			this.lblConversionClass.Name = "lblConversionClass";
			this.lblConversionClass.Size = new System.Drawing.Size(144, 16);
			this.lblConversionClass.TabIndex = 0;
			this.lblConversionClass.Text = "Select Conversion Class :";
			// 
			// combBoxConversionClass
			// 
			this.combBoxConversionClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combBoxConversionClass.Location = new System.Drawing.Point(208, 16);
			this.combBoxConversionClass.Name = "combBoxConversionClass";
			this.combBoxConversionClass.Size = new System.Drawing.Size(96, 21);
			this.combBoxConversionClass.TabIndex = 1;
			this.combBoxConversionClass.SelectedIndexChanged += new System.EventHandler(this.combBoxConversionClass_SelectedIndexChanged);
			// 
			// grpBoxMarkets
			// 
			this.grpBoxMarkets.Controls.Add(this.rdBtnBSEEQ);
			this.grpBoxMarkets.Controls.Add(this.rdBtnNSEEQ);
			this.grpBoxMarkets.Controls.Add(this.rdBtnNCDEX);
			this.grpBoxMarkets.Controls.Add(this.rdBtnMCX);
			this.grpBoxMarkets.Location = new System.Drawing.Point(24, 48);
			this.grpBoxMarkets.Name = "grpBoxMarkets";
			this.grpBoxMarkets.Size = new System.Drawing.Size(448, 64);
			this.grpBoxMarkets.TabIndex = 2;
			this.grpBoxMarkets.TabStop = false;
			this.grpBoxMarkets.Text = "Exchanges";
			// 
			// rdBtnBSEEQ
			// 
			this.rdBtnBSEEQ.Location = new System.Drawing.Point(328, 24);
			this.rdBtnBSEEQ.Name = "rdBtnBSEEQ";
			this.rdBtnBSEEQ.Size = new System.Drawing.Size(80, 24);
			this.rdBtnBSEEQ.TabIndex = 27;
			this.rdBtnBSEEQ.Text = "BSE EQ";
			this.rdBtnBSEEQ.CheckedChanged += new System.EventHandler(this.rdBtnBSEEQ_CheckedChanged);
			// 
			// rdBtnNSEEQ
			// 
			this.rdBtnNSEEQ.Location = new System.Drawing.Point(224, 24);
			this.rdBtnNSEEQ.Name = "rdBtnNSEEQ";
			this.rdBtnNSEEQ.Size = new System.Drawing.Size(80, 24);
			this.rdBtnNSEEQ.TabIndex = 26;
			this.rdBtnNSEEQ.Text = "NSE EQ";
			this.rdBtnNSEEQ.CheckedChanged += new System.EventHandler(this.rdBtnNSEEQ_CheckedChanged);
			// 
			// rdBtnNCDEX
			// 
			this.rdBtnNCDEX.Location = new System.Drawing.Point(120, 24);
			this.rdBtnNCDEX.Name = "rdBtnNCDEX";
			this.rdBtnNCDEX.Size = new System.Drawing.Size(80, 24);
			this.rdBtnNCDEX.TabIndex = 25;
			this.rdBtnNCDEX.Text = "NCDEX";
			this.rdBtnNCDEX.CheckedChanged += new System.EventHandler(this.rdBtnNCDEX_CheckedChanged);
			// 
			// rdBtnMCX
			// 
			this.rdBtnMCX.Checked = true;
			this.rdBtnMCX.Location = new System.Drawing.Point(16, 24);
			this.rdBtnMCX.Name = "rdBtnMCX";
			this.rdBtnMCX.Size = new System.Drawing.Size(80, 24);
			this.rdBtnMCX.TabIndex = 4;
			this.rdBtnMCX.TabStop = true;
			this.rdBtnMCX.Text = "MCX";
			this.rdBtnMCX.CheckedChanged += new System.EventHandler(this.rdBtnMCX_CheckedChanged);
			// 
			// lstBoxExistSymbols
			// 
			this.lstBoxExistSymbols.Location = new System.Drawing.Point(24, 296);
			this.lstBoxExistSymbols.Name = "lstBoxExistSymbols";
			this.lstBoxExistSymbols.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lstBoxExistSymbols.Size = new System.Drawing.Size(144, 173);
			this.lstBoxExistSymbols.TabIndex = 5;
			// 
			// btnInsertSelected
			// 
			this.btnInsertSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnInsertSelected.Location = new System.Drawing.Point(208, 296);
			this.btnInsertSelected.Name = "btnInsertSelected";
			this.btnInsertSelected.Size = new System.Drawing.Size(80, 32);
			this.btnInsertSelected.TabIndex = 6;
			this.btnInsertSelected.Text = "&Add";
			this.btnInsertSelected.Click += new System.EventHandler(this.btnInsertSelected_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSelectAll.Location = new System.Drawing.Point(208, 341);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(80, 32);
			this.btnSelectAll.TabIndex = 7;
			this.btnSelectAll.Text = "A&dd all";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnDeleteSelected
			// 
			this.btnDeleteSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDeleteSelected.Location = new System.Drawing.Point(208, 386);
			this.btnDeleteSelected.Name = "btnDeleteSelected";
			this.btnDeleteSelected.Size = new System.Drawing.Size(80, 32);
			this.btnDeleteSelected.TabIndex = 8;
			this.btnDeleteSelected.Text = "&Remove";
			this.btnDeleteSelected.Click += new System.EventHandler(this.btnDeleteSelected_Click);
			// 
			// btnDeleteAll
			// 
			this.btnDeleteAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDeleteAll.Location = new System.Drawing.Point(208, 431);
			this.btnDeleteAll.Name = "btnDeleteAll";
			this.btnDeleteAll.Size = new System.Drawing.Size(80, 32);
			this.btnDeleteAll.TabIndex = 9;
			this.btnDeleteAll.Text = "Remove &all";
			this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(24, 488);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 23);
			this.btnUpdate.TabIndex = 10;
			this.btnUpdate.Text = "&Update";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// bnClose
			// 
			this.bnClose.Location = new System.Drawing.Point(398, 488);
			this.bnClose.Name = "bnClose";
			this.bnClose.Size = new System.Drawing.Size(75, 23);
			this.bnClose.TabIndex = 13;
			this.bnClose.Text = "C&lose";
			this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
			// 
			// lstBoxSelectedItems
			// 
			this.lstBoxSelectedItems.Location = new System.Drawing.Point(328, 296);
			this.lstBoxSelectedItems.Name = "lstBoxSelectedItems";
			this.lstBoxSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lstBoxSelectedItems.Size = new System.Drawing.Size(144, 173);
			this.lstBoxSelectedItems.TabIndex = 14;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(211, 488);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 12;
			this.btnClear.Text = "&Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// grpBoxSymbolSearch
			// 
			this.grpBoxSymbolSearch.Controls.Add(this.btnSearch);
			this.grpBoxSymbolSearch.Controls.Add(this.txtSearchString);
			this.grpBoxSymbolSearch.Controls.Add(this.lblSymbol);
			this.grpBoxSymbolSearch.Location = new System.Drawing.Point(24, 192);
			this.grpBoxSymbolSearch.Name = "grpBoxSymbolSearch";
			this.grpBoxSymbolSearch.Size = new System.Drawing.Size(448, 64);
			this.grpBoxSymbolSearch.TabIndex = 4;
			this.grpBoxSymbolSearch.TabStop = false;
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(248, 24);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 6;
			this.btnSearch.Text = "&Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// txtSearchString
			// 
			this.txtSearchString.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSearchString.Location = new System.Drawing.Point(84, 24);
			this.txtSearchString.Name = "txtSearchString";
			this.txtSearchString.Size = new System.Drawing.Size(144, 20);
			this.txtSearchString.TabIndex = 5;
			// 
			// lblSymbol
			// 
			this.lblSymbol.Location = new System.Drawing.Point(16, 24);
			this.lblSymbol.Name = "lblSymbol";
			this.lblSymbol.Size = new System.Drawing.Size(48, 24);
			this.lblSymbol.TabIndex = 0;
			this.lblSymbol.Text = "Symbol";
			// 
			// lblAvailableSymbols
			// 
			this.lblAvailableSymbols.Location = new System.Drawing.Point(24, 272);
			this.lblAvailableSymbols.Name = "lblAvailableSymbols";
			this.lblAvailableSymbols.Size = new System.Drawing.Size(136, 24);
			this.lblAvailableSymbols.TabIndex = 16;
			this.lblAvailableSymbols.Text = "Available Symbols";
			// 
			// lblSelectedSymbols
			// 
			this.lblSelectedSymbols.Location = new System.Drawing.Point(328, 272);
			this.lblSelectedSymbols.Name = "lblSelectedSymbols";
			this.lblSelectedSymbols.Size = new System.Drawing.Size(144, 24);
			this.lblSelectedSymbols.TabIndex = 17;
			this.lblSelectedSymbols.Text = "Selected Symbols";
			// 
			// grpBoxSegments
			// 
			this.grpBoxSegments.Controls.Add(this.combBoxMktSegments);
			this.grpBoxSegments.Location = new System.Drawing.Point(24, 120);
			this.grpBoxSegments.Name = "grpBoxSegments";
			this.grpBoxSegments.Size = new System.Drawing.Size(448, 64);
			this.grpBoxSegments.TabIndex = 3;
			this.grpBoxSegments.TabStop = false;
			this.grpBoxSegments.Text = "Select Market Segment";
			// 
			// combBoxMktSegments
			// 
			this.combBoxMktSegments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combBoxMktSegments.Items.AddRange(new object[] {
																	"SPOT",
																	"FUTURES"});
			this.combBoxMktSegments.Location = new System.Drawing.Point(16, 24);
			this.combBoxMktSegments.Name = "combBoxMktSegments";
			this.combBoxMktSegments.Size = new System.Drawing.Size(121, 21);
			this.combBoxMktSegments.TabIndex = 0;
			this.combBoxMktSegments.SelectedIndexChanged += new System.EventHandler(this.combBoxMktSegments_SelectedIndexChanged);
			// 
			// frmUnitConvMapping
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 525);
			this.Controls.Add(this.grpBoxSegments);
			this.Controls.Add(this.lblSelectedSymbols);
			this.Controls.Add(this.lblAvailableSymbols);
			this.Controls.Add(this.grpBoxSymbolSearch);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.lstBoxSelectedItems);
			this.Controls.Add(this.bnClose);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnDeleteAll);
			this.Controls.Add(this.btnDeleteSelected);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.btnInsertSelected);
			this.Controls.Add(this.lstBoxExistSymbols);
			this.Controls.Add(this.grpBoxMarkets);
			this.Controls.Add(this.combBoxConversionClass);
			this.Controls.Add(this.lblConversionClass);
			this.Name = "frmUnitConvMapping";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Unit Conversion Mapping";
			this.Load += new System.EventHandler(this.frmUnitConvMapping_Load);
			this.grpBoxMarkets.ResumeLayout(false);
			this.grpBoxSymbolSearch.ResumeLayout(false);
			this.grpBoxSymbolSearch.PerformLayout();
			this.grpBoxSegments.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the string from the clsConstants server, database, user and password settings
		/// using SQL Server user/password authentication; it cannot fail and always returns true.
		/// </summary>
		public bool GenerateConnectionString()
		{
			MGConnectionString ="Data Source="+ clsConstants.gsMGDBSet_DBIPAddress +";Initial Catalog="+ clsConstants.gsMGDBSet_DBName+ ";user id="+clsConstants.gsMGDBSet_DBUserId + ";password="+ clsConstants.gsMGDBSet_DBPassword;
			return true;
		}

		/// <summary>
		/// Returns false after showing the exception when building or opening fails, and Load stops
		/// on false. An already open connection is closed and dropped first so only one stays open;
		/// a non-null connection that is not open is simply replaced.
		/// </summary>
		public bool OpenDBConnections()
		{
			try
			{
				GenerateConnectionString();
				// first close before open
				if(MGConObject != null)
				{
					if(MGConObject.State ==ConnectionState.Open)
					{
						MGConObject.Close();
						MGConObject=null;
					}		
				}
				
				MGConObject = new SqlConnection(MGConnectionString);
				MGConObject.Open();
			}
			catch(Exception e)
			{
				MessageBox.Show("Exception Occurred "+Convert.ToString(e),"RalnebexConnect Admin");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Does nothing unless the connection is open, so the second call made by Dispose after the
		/// Close button is harmless. Always returns true.
		/// </summary>
		public bool CloseDBConnection()
		{
			if(MGConObject != null && MGConObject.State ==ConnectionState.Open)
			{
				MGConObject.Close();
				MGConObject=null;
				MGConnectionString="";
			}
			return true;
		}

		/// <summary>
		/// Appends each ConversionClass row to the combo without clearing it first. Setting
		/// SelectedIndex to 0 raises combBoxConversionClass_SelectedIndexChanged, which loads the
		/// selected list before Load continues.
		/// </summary>
		private void PopulateCombBox()
		{
			try
			{
				// A local command is used here, not the shared field.
				SqlCommand objMGSqlComm = new SqlCommand();

				strMGSQL = "select ConversionClass from tbl_UnitConversion ";

				objMGSqlComm.Connection = MGConObject;
				objMGSqlComm.CommandText = strMGSQL;
				SqlDataReader objSqlReader  = objMGSqlComm.ExecuteReader();
			
				while(objSqlReader.Read())
				{
					combBoxConversionClass.Items.Add(objSqlReader.GetSqlValue(0));
					nIndexSelected++;
				}
				objSqlReader.Close();
				if ( combBoxConversionClass.Items.Count >0 )
					combBoxConversionClass.SelectedIndex = 0;
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exception Occurred " + Convert.ToString(ex));
			}
		}

		/// <summary>
		/// Fills htbSelectedItems with every row whose symbol starts with the trimmed search text,
		/// within the segment IDs of the chosen exchange. A symbol with several tokens or segments
		/// shows once in the box but holds several row strings in the table. The box is not cleared
		/// here; btnSearch_Click clears it first. Whitespace-only text runs no query and leaves the
		/// table empty.
		/// </summary>
		private void populatelstBoxExistSymbols()
		{
			htbSelectedItems.Clear();
			try
			{	
				if ( txtSearchString.Text.Trim().Length != 0)
				{
					// Only the search text is a parameter; the segment ID list is placed into the
					// IN clause as text. For the text GO the pattern becomes GO%, so GOLD and
					// GOLDM both match.
					strMGSQL = "select sSymbol,nToken,nMarketSegmentId from ScripMaster " +
						" where nMarketSegmentId in (" + this.get_MktSegIdString() + ") and " +
						" sSymbol Like @SearchString + '%' ORDER BY sSymbol" ;
		
					objMGSqlComm.Connection = MGConObject;
					objMGSqlComm.CommandText = strMGSQL;
					objMGSqlComm.Parameters.Clear();
					objMGSqlComm.Parameters.AddWithValue("@SearchString", txtSearchString.Text.Trim());
					SqlDataReader objSqlReader  = objMGSqlComm.ExecuteReader();
					htbSelectedItems.Clear();
					while(objSqlReader.Read())
					{
						string strData = objSqlReader.GetSqlValue(0).ToString().Trim()+","+objSqlReader.GetSqlValue(1)+","+objSqlReader.GetSqlValue(2);
						addarrayList(objSqlReader.GetSqlValue(0).ToString().Trim(),strData,htbSelectedItems);
						if(!lstBoxExistSymbols.Items.Contains(objSqlReader.GetSqlValue(0).ToString().Trim()))
							lstBoxExistSymbols.Items.Add(objSqlReader.GetSqlValue(0).ToString().Trim());
					}
					objSqlReader.Close();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exception Occurred " + Convert.ToString(ex));
			}

		}

		/// <summary>
		/// Empties the pending tables but leaves htbSelectedItems, so the last search rows stay
		/// available to Add.
		/// </summary>
		public static void fnClearHash()
		{
			htbInsertItems.Clear();
			htbDeletedItems.Clear();
		}

		/// <summary>
		/// function to add the contents in the hashtable
		/// </summary>
		/// <param name="Key"></param>
		/// <param name="Data"></param>
		/// <param name="HashTab"></param>
		public static void addarrayList(string Key, string Data,Hashtable HashTab)
		{
			ArrayList arrTempList = null;
			if(HashTab.Contains(Key)) 
			{
				arrTempList =  (ArrayList)HashTab[Key]; 
				if(!arrTempList.Contains(Data))
				{ 
					arrTempList.Add(Data);
					HashTab[Key]=arrTempList;
				}
			} 
			else 
			{
				arrTempList = new ArrayList();
				arrTempList.Add(Data);
				HashTab.Add(Key,arrTempList); 
			} 
		} 

		//this method populate the items in the selected item list box
		private void PopulatelstBoxSelectedItems()
		{
			lstBoxSelectedItems.Items.Clear();
			htbSelectedItems.Clear();
			htbDeletedItems.Clear();
			htbInsertItems.Clear();

			strMGSQL = "select sSymbol,nToken,nMarketSegmentId from tbl_UnitConversionSymbolMapping " +
				" where ConversionClass = @ConversionClass and nMarketSegmentId" +
				" in (" + this.get_MktSegIdString() + ")"; 
			objMGSqlComm.Connection = MGConObject;
			objMGSqlComm.CommandText = strMGSQL;
			objMGSqlComm.Parameters.Clear();
			objMGSqlComm.Parameters.AddWithValue("@ConversionClass", combBoxConversionClass.SelectedItem.ToString().Trim());
			SqlDataReader objSqlReader  = objMGSqlComm.ExecuteReader();
			while(objSqlReader.Read())
			{
				string strData = objSqlReader.GetSqlValue(0).ToString().Trim()+","+objSqlReader.GetSqlValue(1)+","+objSqlReader.GetSqlValue(2);
				addarrayList(objSqlReader.GetSqlValue(0).ToString().Trim(),strData,htbInsertItems);
				if(!lstBoxSelectedItems.Items.Contains(objSqlReader.GetSqlValue(0).ToString().Trim()))
				lstBoxSelectedItems.Items.Add(objSqlReader.GetSqlValue(0).ToString().Trim());
			}
			objSqlReader.Close();
			objMGSqlComm.Connection = null;
		}

		/// <summary>
		/// Builds the IN list of segment IDs. MCX and NCDEX add one ID chosen by segment index (0
		/// spot, 1 futures); NSE EQ and BSE EQ add their single ID and ignore the segment. Each ID
		/// is followed by a comma, and the closing ' ' literal keeps the list valid after that
		/// comma. Example: MCX with FUTURES gives OMS_MCX_FUT followed by , ' '. With no segment
		/// chosen under MCX or NCDEX, only ' ' remains.
		/// </summary>
		private string get_MktSegIdString()
		{					
			sReqMktSegID = "";
			if ( rdBtnMCX.Checked )
			{
				if ( combBoxMktSegments.SelectedIndex == 0 ) sReqMktSegID += clsConstants.OMS_MCX_SPT + ",";
				if ( combBoxMktSegments.SelectedIndex == 1 ) sReqMktSegID += clsConstants.OMS_MCX_FUT + ",";
			}

			if ( rdBtnNCDEX.Checked )
			{
				if ( combBoxMktSegments.SelectedIndex == 0 ) sReqMktSegID += clsConstants.OMS_NCDEX_SPOT + ",";
				if ( combBoxMktSegments.SelectedIndex == 1 ) sReqMktSegID += clsConstants.OMS_NCDEX_FAO + ",";
			}
			
			if ( rdBtnNSEEQ.Checked )
				sReqMktSegID += clsConstants.OMS_NSE_EQ + ",";

			if ( rdBtnBSEEQ.Checked )
				sReqMktSegID += clsConstants.OMS_BSE_EQ + ",";

			sReqMktSegID += " ' '";
			return sReqMktSegID;			
		}

		/// <summary>
		/// Reads the admin config file, encrypted or plain as gbXMLEncryptionEnabled says, before
		/// any database work. A failed read shows a message and leaves the form with no connection
		/// and no data.
		/// </summary>
		private void frmUnitConvMapping_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(clsConstants.gbXMLEncryptionEnabled == true)
				{
					if(!clsCommonFunction.fnReadEncryptedConfigAdminFile())
					{
						MessageBox.Show("Unable to read "+clsConstants.gsConfigAdmin_FileName+" file..",clsConstants.const_XMLAdmin ,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;	
					}			
				}
				else
				{
					if(!clsCommonFunction.fnReadConfigAdminFile())
					{
						MessageBox.Show("Unable to read "+clsConstants.gsConfigAdmin_FileName+" file..",clsConstants.const_XMLAdmin ,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						return;	
					}			
				}
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,clsConstants.const_XMLAdmin);
				return;
			}
			try
			{
				// open connections
				if(!OpenDBConnections())
				{
					MessageBox.Show("Not able to connect to database","Conversion Factor",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				// populate all combo boxes like market type etc
				PopulateCombBox();
				// PopulateCombBox has already triggered a load through the class change handler,
				// but that load and this one run with no segment chosen. Selecting segment 0 below
				// raises combBoxMktSegments_SelectedIndexChanged, which reloads once more with the
				// segment ID in the filter.
				if ( combBoxConversionClass.Items.Count >0 )
				{
					if(combBoxConversionClass.Items.Count > 0)
					{
						PopulatelstBoxSelectedItems();
					}
					if ( combBoxMktSegments.Items.Count > 0 )
					{
						combBoxMktSegments.SelectedIndex = 0;
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exception Occurred " + Convert.ToString(ex));
			}
		}

		/// <summary>
		/// Closing here and again in Dispose is harmless because CloseDBConnection skips a
		/// connection that is already closed.
		/// </summary>
		private void bnClose_Click(object sender, System.EventArgs e)
		{
			CloseDBConnection();
			this.Close();
		}

		/// <summary>
		/// The empty check uses the untrimmed text. Whitespace passes here, but
		/// populatelstBoxExistSymbols then runs no query and the No Data Found message follows.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			lstBoxExistSymbols.Items.Clear();
			if(txtSearchString.Text.Length == 0)
			{
				MessageBox.Show("Enter the Search Data ","Unit Conversion Mapping ",MessageBoxButtons.OK,MessageBoxIcon.Warning );
				return;
			}
			else
			{
				// NSE EQ and BSE EQ ignore the segment, so the segment combo is disabled for them.
				if ( rdBtnBSEEQ.Checked || rdBtnNSEEQ.Checked )
				{
					combBoxMktSegments.Enabled = false;
				}
				this.populatelstBoxExistSymbols();
				if ( lstBoxExistSymbols.Items.Count == 0 )
					MessageBox.Show("No Data Found ","Unit Conversion Mapping ",MessageBoxButtons.OK,MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// Needs at least one item in either list, not a selected item. Pending inserts are saved
		/// before pending deletes. Because Add and Remove each take a symbol out of the other
		/// table, a symbol is pending in at most one of them. Afterwards the search is reset and
		/// the mapping list is reloaded. A failing call shows its message and skips the reload;
		/// calls already made are not undone here.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(combBoxConversionClass.Items.Count <= 0)
				{
					MessageBox.Show("No Conversion Class Added. ","Unit Conversion Mapping ",MessageBoxButtons.OK,MessageBoxIcon.Warning );
					return;
				}
				if(lstBoxSelectedItems.Items.Count == 0 && lstBoxExistSymbols.Items.Count == 0)
				{
					MessageBox.Show("Select items for Updation","Unit Conversion Mapping ",MessageBoxButtons.OK,MessageBoxIcon.Warning );
					return;
				}

				this.UpdateTblUnitConvSymbMapping();
				this.DeleteTblUnitConvSymbMapping();
				this.lstBoxExistSymbols.Items.Clear();
				txtSearchString.Text = "";
				frmUnitConvMapping.fnClearHash();
				if ( combBoxConversionClass.Items.Count >0 )
					this.PopulatelstBoxSelectedItems();

				MessageBox.Show("Updation Completed","Unit Conversion Mapping ");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Unit Conversion Mapping",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		//this will take data from the insert hash and insert if not available in the table
		//else it will update in the DB
		private void UpdateTblUnitConvSymbMapping()
		{
			IDictionaryEnumerator htbTempEnum = htbInsertItems.GetEnumerator();
			htbTempEnum.Reset();
			while(htbTempEnum.MoveNext())
			{
				// This list object may also be held by the table it was moved from, such as
				// htbSelectedItems after Add, so clearing it below empties that entry as well.
				ArrayList arrTempList = (ArrayList)htbTempEnum.Value;
				IEnumerator enumTemp = arrTempList.GetEnumerator();
				string	strData;
				string[] arrData;
				while(enumTemp.MoveNext())
				{
					strData = enumTemp.Current.ToString();
					arrData = strData.Split(',');
					strMGSQL = "exec stp_UpdateUnitConvSymbolMapping " +
						"@ConversionClass,@MktSegId,@Token,@Symbol" ;
					objMGSqlComm.Connection = MGConObject;
					objMGSqlComm.CommandText = strMGSQL;
					objMGSqlComm.Parameters.Clear();
					objMGSqlComm.Parameters.AddWithValue("@ConversionClass", combBoxConversionClass.SelectedItem.ToString());
					objMGSqlComm.Parameters.AddWithValue("@MktSegId", arrData[2]);
					objMGSqlComm.Parameters.AddWithValue("@Token", arrData[1]);
					objMGSqlComm.Parameters.AddWithValue("@Symbol", arrData[0]);
					objMGSqlComm.ExecuteNonQuery();
				}
				// clear the contents of the arraylist after executing 
				arrTempList.Clear();
			}
		}

		/// <summary>
		/// delete the entries in the hash dDelete from the tables.
		/// </summary>
		private void DeleteTblUnitConvSymbMapping()
		{
			IDictionaryEnumerator htbTempEnum = htbDeletedItems.GetEnumerator();
			htbTempEnum.Reset();
			while(htbTempEnum.MoveNext())
			{
				ArrayList arrTempList = (ArrayList)htbTempEnum.Value;
				IEnumerator enumTemp = arrTempList.GetEnumerator();
				string	strData;
				string[] arrData;
				while(enumTemp.MoveNext())
				{
					strData = enumTemp.Current.ToString();
					arrData = strData.Split(',');
					strMGSQL = "exec stp_DeleteUnitConvSymbolMapping " +
						"@ConversionClass,@MktSegId,@Token,@Symbol" ;	
					objMGSqlComm.Connection = MGConObject;
					objMGSqlComm.CommandText = strMGSQL;
					objMGSqlComm.Parameters.Clear();
					objMGSqlComm.Parameters.AddWithValue("@ConversionClass", combBoxConversionClass.SelectedItem.ToString());
					objMGSqlComm.Parameters.AddWithValue("@MktSegId", arrData[2]);
					objMGSqlComm.Parameters.AddWithValue("@Token", arrData[1]);
					objMGSqlComm.Parameters.AddWithValue("@Symbol", arrData[0]);
					objMGSqlComm.ExecuteNonQuery();
				}
				// clear the contents of the arraylist after executing 
				arrTempList.Clear();
			}
		}

		/// <summary>
		/// CheckedChanged fires for the radio that loses its check as well as the one that gains
		/// it, so switching exchange runs two handlers, and each reloads the selected list. Setting
		/// the segment to 0 reloads again through combBoxMktSegments_SelectedIndexChanged when the
		/// index actually changes.
		/// </summary>
		private void rdBtnMCX_CheckedChanged(object sender, System.EventArgs e)
		{
			txtSearchString.Text = "";
			if ( !combBoxMktSegments.Enabled )
				combBoxMktSegments.Enabled = true;
			if(txtSearchString.Text.Length != 0)
				lstBoxExistSymbols.Items.Clear();
			lstBoxSelectedItems.Items.Clear();
			if ( combBoxConversionClass.Items.Count >0 )
			{
				combBoxMktSegments.SelectedIndex = 0;
				PopulatelstBoxSelectedItems();
			}

			if(txtSearchString.Text.Length != 0)
				populatelstBoxExistSymbols();
		}

		/// <summary>
		/// Same steps as the MCX handler, except that the available list is always cleared and the
		/// segment is reset even when no class is loaded.
		/// </summary>
		private void rdBtnNCDEX_CheckedChanged(object sender, System.EventArgs e)
		{

			txtSearchString.Text = "";
			if ( !combBoxMktSegments.Enabled )
				combBoxMktSegments.Enabled = true;
			combBoxMktSegments.SelectedIndex = 0;
			lstBoxExistSymbols.Items.Clear();
			lstBoxSelectedItems.Items.Clear();
			if ( combBoxConversionClass.Items.Count >0 )
				PopulatelstBoxSelectedItems();

			if(txtSearchString.Text.Length != 0)
				populatelstBoxExistSymbols();
		}

		/// <summary>
		/// Forcing MCX resets the exchange for the new class. The pending tables are emptied
		/// because Update saves them under whichever class is current, so edits made under the old
		/// class would otherwise go to the new one.
		/// </summary>
		private void combBoxConversionClass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
			rdBtnMCX.Checked = true;
			lstBoxExistSymbols.Items.Clear();
			htbDeletedItems.Clear();
			htbInsertItems.Clear();
			lstBoxExistSymbols.Items.Clear();
			if ( combBoxConversionClass.Items.Count >0 )
				PopulatelstBoxSelectedItems();
			txtSearchString.Text = "";
			if(txtSearchString.Text.Length != 0)
				populatelstBoxExistSymbols();
		}

		/// <summary>
		/// Discards pending edits: the reload below clears all three tables and reads the saved
		/// mappings again.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstBoxExistSymbols.Items.Clear();
			txtSearchString.Text = "";
			rdBtnMCX.Checked = true;
			combBoxMktSegments.SelectedIndex = 0;
			if ( combBoxConversionClass.Items.Count >0 )
				PopulatelstBoxSelectedItems();
		}

		/// <summary>
		/// Moves each selected symbol back to the available list. A symbol with pending-insert
		/// rows, including rows loaded from the database, has them moved to htbDeletedItems so that
		/// Update deletes them. Symbols are gathered first and removed after the loop, because
		/// removing them inside it would shift SelectedItems under the index.
		/// </summary>
		private void btnDeleteSelected_Click(object sender, System.EventArgs e)
		{
			int nItems = 0;
			int i = 0;
			string strTemp = "";
			ArrayList arrTemp = new ArrayList();

			if(lstBoxSelectedItems.SelectedItems.Count > 0)
			{
				for(i=0;i<=lstBoxSelectedItems.SelectedItems.Count-1;i++)
				{
					strTemp = lstBoxSelectedItems.SelectedItems[i].ToString().Trim();
					if(!lstBoxExistSymbols.Items.Contains(strTemp))
					{
						lstBoxExistSymbols.Items.Add(strTemp);
					}
					arrTemp.Add(strTemp);
					if(htbInsertItems.Contains(strTemp))
					{
						this.fnUpdateHashTable(ref htbDeletedItems,strTemp,htbInsertItems[strTemp]);
						this.fnDeleteHashTable(ref htbInsertItems,strTemp);
					}
					nItems ++;
				}
				for(i=0;i<nItems;i++)
					lstBoxSelectedItems.Items.Remove(arrTemp[i].ToString());

			}
			else
				MessageBox.Show("Select a Valid Item","Unit Conversion Mapping",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			arrTemp = null;
		}


		/// <summary>
		/// Same as Remove, applied to every item. The list is cleared only after the loop because
		/// the loop reads it by index.
		/// </summary>
		private void btnDeleteAll_Click(object sender, System.EventArgs e)
		{
			string strSelectedData = "";
			if(lstBoxSelectedItems.Items.Count == 0)
			{
				MessageBox.Show("No Items for Selection","Unit Conversion Mapping",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			else
			{
				for(int i=0;i<=lstBoxSelectedItems.Items.Count-1;i++)
				{
					strSelectedData = lstBoxSelectedItems.Items[i].ToString().Trim();
					if(!lstBoxExistSymbols.Items.Contains(strSelectedData))
					{
						lstBoxExistSymbols.Items.Add(strSelectedData);
					}
					if(htbInsertItems.Contains(strSelectedData))
					{
						this.fnUpdateHashTable(ref htbDeletedItems,strSelectedData,htbInsertItems[strSelectedData]);
						this.fnDeleteHashTable(ref htbInsertItems,strSelectedData);
					}
				}
				lstBoxSelectedItems.Items.Clear();
			}
		}

		/// <summary>
		/// Moves each selected available symbol to the selected list. A symbol that is already
		/// there is reported, but its rows still replace its pending-insert entry.
		/// </summary>
		private void btnInsertSelected_Click(object sender, System.EventArgs e)
		{
			int nItems = 0;
			int i = 0;
			ArrayList arrTemp = new ArrayList();
			string strTemp = "";

			if(lstBoxExistSymbols.SelectedItems.Count > 0)
			{
				for(i=0;i<=lstBoxExistSymbols.SelectedItems.Count-1;i++)
				{
					strTemp = lstBoxExistSymbols.SelectedItems[i].ToString().Trim();
					if(!lstBoxSelectedItems.Items.Contains(strTemp))
					{
						lstBoxSelectedItems.Items.Add(strTemp);
						arrTemp.Add(strTemp);
						nItems ++;
					}
					else
					{
						MessageBox.Show("Symbol "+ strTemp +" already attached with the Conversion Class","Unit Conversion Mapping",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}

					// Whether the symbol is new or already in the table, its row data is replaced
					// by the latest search rows, or by the rows of its pending delete when the
					// search did not bring it, and that pending delete is cancelled.
					if(!htbInsertItems.Contains(strTemp))
					{
						this.fnUpdateHashTable(ref htbInsertItems,strTemp,htbSelectedItems[strTemp] ?? htbDeletedItems[strTemp]);
						this.fnDeleteHashTable(ref htbDeletedItems,strTemp);
					}
					else
					{
						htbInsertItems[strTemp] = htbSelectedItems[strTemp] ?? htbDeletedItems[strTemp];
						this.fnDeleteHashTable(ref htbDeletedItems,strTemp);
					}

				}
				// Removal waits until after the loop so that SelectedItems does not shift while it
				// is being indexed.
				for(i=0;i<nItems;i++)
					lstBoxExistSymbols.Items.Remove(arrTemp[i].ToString());
				lstBoxExistSymbols.ClearSelected();
			}
			else
				MessageBox.Show("Select a Valid Item","Unit Conversion Mapping",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			
			arrTemp = null;
		}

		/// <summary>
		/// Adds or overwrites the entry. The object stored is the one passed in, so a list moved
		/// between tables is shared, not copied.
		/// </summary>
		private void fnUpdateHashTable(ref Hashtable oHsh,string sKey,object oData)
		{
			if(!oHsh.Contains(sKey))
			{
				oHsh.Add(sKey,oData);
			}
			else
				oHsh[sKey] = oData;
		}

		private void fnDeleteHashTable(ref Hashtable oHsh,string sKey)
		{
			if(oHsh.Contains(sKey))
			{
				oHsh.Remove(sKey);
			}
		}

		/// <summary>
		/// Same as Add, applied to every available symbol, but the selection is not cleared
		/// afterwards.
		/// </summary>
		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			string strTemp = "";
			int nItems = 0;
			int i = 0;
			ArrayList arrTemp = new ArrayList();

			if(lstBoxExistSymbols.Items.Count == 0)
			{
				MessageBox.Show("No Items for Selection","Unit Conversion Mapping",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			else
			{
				for(i=0;i<=lstBoxExistSymbols.Items.Count-1;i++)
				{
					strTemp = lstBoxExistSymbols.Items[i].ToString().Trim();
					if(!lstBoxSelectedItems.Items.Contains(strTemp))
					{
						lstBoxSelectedItems.Items.Add(strTemp);
						arrTemp.Add(strTemp);
						nItems ++;
					}
					else
					{
						MessageBox.Show("Symbol "+ strTemp +" already attached with the Conversion Class","Unit Conversion Mapping",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}

					if(!htbInsertItems.Contains(strTemp))
					{
						this.fnUpdateHashTable(ref htbInsertItems,strTemp,htbSelectedItems[strTemp] ?? htbDeletedItems[strTemp]);
						this.fnDeleteHashTable(ref htbDeletedItems,strTemp);
					}
					else
					{
						htbInsertItems[strTemp] = htbSelectedItems[strTemp] ?? htbDeletedItems[strTemp];
						this.fnDeleteHashTable(ref htbDeletedItems,strTemp);
					}
				}
				for(i=0;i<nItems;i++)
					lstBoxExistSymbols.Items.Remove(arrTemp[i].ToString());
			}
		}

		/// <summary>
		/// Disables the segment combo only when this radio becomes checked; the MCX and NCDEX
		/// handlers enable it again. Unlike those handlers, it leaves the segment index as it is.
		/// </summary>
		private void rdBtnNSEEQ_CheckedChanged(object sender, System.EventArgs e)
		{
			txtSearchString.Text = "";
			if ( rdBtnNSEEQ.Checked )
				combBoxMktSegments.Enabled = false;
			lstBoxExistSymbols.Items.Clear();
			lstBoxSelectedItems.Items.Clear();
			if ( combBoxConversionClass.Items.Count >0 )
				PopulatelstBoxSelectedItems();
		}

		/// <summary>
		/// Same steps as the NSE EQ handler, for BSE EQ.
		/// </summary>
		private void rdBtnBSEEQ_CheckedChanged(object sender, System.EventArgs e)
		{
			txtSearchString.Text = "";
			if ( rdBtnBSEEQ.Checked )
				combBoxMktSegments.Enabled = false;
			lstBoxExistSymbols.Items.Clear();
			lstBoxSelectedItems.Items.Clear();
			if ( combBoxConversionClass.Items.Count >0 )
				PopulatelstBoxSelectedItems();
		}

		/// <summary>
		/// A new segment changes the ID filter, so both lists are emptied and the mappings
		/// reloaded, which also drops pending edits.
		/// </summary>
		private void combBoxMktSegments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lstBoxExistSymbols.Items.Clear();
			lstBoxSelectedItems.Items.Clear();
			if ( combBoxConversionClass.Items.Count >0 )
				PopulatelstBoxSelectedItems();
		}		
	
	}
}
