/*
 * Hosts the admin screens as child windows inside one maximised main window. Each menu click
 * builds a new child form, sets this window as its MDI parent and shows it, so clicking an item
 * twice opens two copies. On load the window reads the assembly description and version and uses
 * them for its title. The description is also stored in clsConstants.const_XMLAdmin, which becomes
 * the caption of the exit prompts. The Exit menu item and closing the window both ask for
 * confirmation and then end the whole process with exit code 100. The designer leaves the form
 * with Enabled set to false.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// Summary description for frmMDI.
	/// </summary>
	public class frmMDI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the three top-level menus File, Database and Tools, in that order, by their Index
		/// values 0 to 2.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuConfig;
		private System.Windows.Forms.MenuItem mnuMessages;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuDatabase;
		private System.Windows.Forms.MenuItem mnuDatabasePwdSettings;
		private System.Windows.Forms.MenuItem mnuDatabaseUserSettings;
		private System.Windows.Forms.MenuItem mnuConfigAdmin;
		/// <summary>
		/// Set disabled and hidden in InitializeComponent, so mnuRecoveryConfig_Click cannot be
		/// reached from the menu as built here.
		/// </summary>
		private System.Windows.Forms.MenuItem mnuRecoveryConfig;
		/// <summary>
		/// Despite its name, this menu is captioned "&amp;Tools" and holds the warehouse upload and
		/// threshold limit items.
		/// </summary>
		private System.Windows.Forms.MenuItem mnuUpload;
		private System.Windows.Forms.MenuItem mnuWarehouselocn;
		private MenuItem mnuConversionFact;
        private MenuItem mnuConversionClassMap;
        private MenuItem mnuUserSegmentMapping;
        private MenuItem mnuThresholdLimit;
		/// <summary>
		/// Owns mainMenu1, which is created with it, so disposing components also releases the
		/// menu.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public frmMDI()
		{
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
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMDI));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuConfig = new System.Windows.Forms.MenuItem();
            this.mnuConfigAdmin = new System.Windows.Forms.MenuItem();
            this.mnuMessages = new System.Windows.Forms.MenuItem();
            this.mnuRecoveryConfig = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuDatabase = new System.Windows.Forms.MenuItem();
            this.mnuDatabasePwdSettings = new System.Windows.Forms.MenuItem();
            this.mnuDatabaseUserSettings = new System.Windows.Forms.MenuItem();
            this.mnuConversionFact = new System.Windows.Forms.MenuItem();
            this.mnuConversionClassMap = new System.Windows.Forms.MenuItem();
            this.mnuUserSegmentMapping = new System.Windows.Forms.MenuItem();
            this.mnuUpload = new System.Windows.Forms.MenuItem();
            this.mnuWarehouselocn = new System.Windows.Forms.MenuItem();
            this.mnuThresholdLimit = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuDatabase,
            this.mnuUpload});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuConfig,
            this.mnuConfigAdmin,
            this.mnuMessages,
            this.mnuRecoveryConfig,
            this.mnuExit});
            this.mnuFile.Text = "&File";
            // 
            // mnuConfig
            // 
            this.mnuConfig.Index = 0;
            this.mnuConfig.Text = "&Config.xml Setting";
            this.mnuConfig.Click += new System.EventHandler(this.mnuConfig_Click);
            // 
            // mnuConfigAdmin
            // 
            this.mnuConfigAdmin.Index = 1;
            this.mnuConfigAdmin.Text = "Config&Admin.xml Setting";
            this.mnuConfigAdmin.Click += new System.EventHandler(this.mnuConfigAdmin_Click);
            // 
            // mnuMessages
            // 
            this.mnuMessages.Index = 2;
            this.mnuMessages.Text = "&Messages.xml Setting";
            this.mnuMessages.Click += new System.EventHandler(this.mnuMessages_Click);
            // 
            // mnuRecoveryConfig
            // 
            this.mnuRecoveryConfig.Enabled = false;
            this.mnuRecoveryConfig.Index = 3;
            this.mnuRecoveryConfig.Text = "&RecoveryConfig.xml Setting";
            this.mnuRecoveryConfig.Visible = false;
            this.mnuRecoveryConfig.Click += new System.EventHandler(this.mnuRecoveryConfig_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 4;
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuDatabase
            // 
            this.mnuDatabase.Index = 1;
            this.mnuDatabase.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDatabasePwdSettings,
            this.mnuDatabaseUserSettings,
            this.mnuConversionFact,
            this.mnuConversionClassMap,
            this.mnuUserSegmentMapping});
            this.mnuDatabase.Text = "&Database";
            this.mnuDatabase.Click += new System.EventHandler(this.mnuDatabase_Click);
            // 
            // mnuDatabasePwdSettings
            // 
            this.mnuDatabasePwdSettings.Index = 0;
            this.mnuDatabasePwdSettings.Text = "&Settings";
            this.mnuDatabasePwdSettings.Click += new System.EventHandler(this.mnuDatabasePwdSettings_Click);
            // 
            // mnuDatabaseUserSettings
            // 
            this.mnuDatabaseUserSettings.Index = 1;
            this.mnuDatabaseUserSettings.Text = "&User List";
            this.mnuDatabaseUserSettings.Click += new System.EventHandler(this.mnuDatabaseUserSettings_Click);
            // 
            // mnuConversionFact
            // 
            this.mnuConversionFact.Index = 2;
            this.mnuConversionFact.Text = "&Conversion Factor";
            this.mnuConversionFact.Click += new System.EventHandler(this.mnuConversionFact_Click);
            // 
            // mnuConversionClassMap
            // 
            this.mnuConversionClassMap.Index = 3;
            this.mnuConversionClassMap.Text = "Unit Conversion &Mapping";
            this.mnuConversionClassMap.Click += new System.EventHandler(this.mnuConversionClassMap_Click);
            // 
            // mnuUserSegmentMapping
            // 
            this.mnuUserSegmentMapping.Index = 4;
            this.mnuUserSegmentMapping.Text = "User Segment Mapping";
            this.mnuUserSegmentMapping.Click += new System.EventHandler(this.mnuUserSegmentMapping_Click);
            // 
            // mnuUpload
            // 
            this.mnuUpload.Index = 2;
            this.mnuUpload.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuWarehouselocn,
            this.mnuThresholdLimit});
            this.mnuUpload.Text = "&Tools";
            // 
            // mnuWarehouselocn
            // 
            this.mnuWarehouselocn.Index = 0;
            this.mnuWarehouselocn.Text = "Upload &Warehouse ";
            this.mnuWarehouselocn.Click += new System.EventHandler(this.mnuWarehouselocn_Click);
            // 
            // mnuThresholdLimit
            // 
            this.mnuThresholdLimit.Index = 1;
            this.mnuThresholdLimit.Text = "Threshold&Limit";
            this.mnuThresholdLimit.Click += new System.EventHandler(this.mnuThresholdLimit_Click);
            // 
            // frmMDI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Enabled = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Menu = this.mainMenu1;
            this.Name = "frmMDI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RALNEBEX X-Plaza Connect Admin  ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMDI_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosingMain);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// MdiParent must be set before Show so the child opens inside this window rather than as a
		/// separate top-level form.
		/// </summary>
		private void mnuConfig_Click(object sender, System.EventArgs e)
		{
			Form1 frObj = new Form1();
			frObj.MdiParent = this; 
			frObj.Show();
		}

		private void mnuMessages_Click(object sender, System.EventArgs e)
		{
			frmMessagesAdmin frObj = new frmMessagesAdmin();
			frObj.MdiParent = this; 
			frObj.Show();
		}
				
		/// <summary>
		/// Choosing No leaves the application running; Yes calls Environment.Exit, which ends the
		/// process directly with code 100 instead of closing the form.
		/// </summary>
		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Are You Sure About Exit Of Application?",clsConstants.const_XMLAdmin,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No) 
			{
			}
			else
			{
				System.Environment.Exit(100);
			}

		}

		private void mnuDatabasePwdSettings_Click(object sender, System.EventArgs e)
		{
			frmGatewayDBSetings frObj = new frmGatewayDBSetings();
			frObj.MdiParent = this;
			frObj.Show();		
		}

		private void mnuDatabaseUserSettings_Click(object sender, System.EventArgs e)
		{
			frmUserPwdInfo frObj = new frmUserPwdInfo();
			frObj.MdiParent = this;
			frObj.Show();				
		}

		private void mnuConfigAdmin_Click(object sender, System.EventArgs e)
		{
			frmGatewayDBInfo frObj = new frmGatewayDBInfo();
			frObj.MdiParent = this;
			frObj.Show();			
		}
        
		private void frmMDI_Load(object sender, System.EventArgs e)
		{
			AssemblyDescriptionAttribute asm;
			asm = (AssemblyDescriptionAttribute)System.Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyDescriptionAttribute));
			clsConstants.const_XMLAdmin = asm.Description;
			this.Text=clsConstants.const_XMLAdmin;
			// To Assign Version Number
			this.Text = this.Text + "  " + "VER : "+ System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
		
		/// <summary>
		/// Also runs when the user closes the main window from its title bar. Setting e.Cancel
		/// keeps the window open; otherwise the process ends with code 100.
		/// </summary>
		private void OnClosingMain(object o, System.ComponentModel.CancelEventArgs e)
		{
			if(MessageBox.Show("Are You Sure About Exit Of Application?",clsConstants.const_XMLAdmin,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No) 
			{
				e.Cancel = true;
			}
			else
			{
				System.Environment.Exit(100);
			}

		}

		private void mnuRecoveryConfig_Click(object sender, System.EventArgs e)
		{
			frmRecoveryConfig frObj = new frmRecoveryConfig();
			frObj.MdiParent = this;
			frObj.Show();
		}

		private void mnuWarehouselocn_Click(object sender, System.EventArgs e)
		{
			frmUploadWarehouse frObj = new frmUploadWarehouse();
			frObj.MdiParent = this;
			frObj.Show();
		}

		private void mnuConversionFact_Click(object sender, System.EventArgs e)
		{
			frmConversionFactor frObj = new frmConversionFactor();
			frObj.MdiParent = this;
			frObj.Show();
		}

		private void mnuConversionClassMap_Click(object sender, System.EventArgs e)
		{
			frmUnitConvMapping frObj = new frmUnitConvMapping();
			frObj.MdiParent = this;
			frObj.Show();
		}

        private void menuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The "User Segment Mapping" item opens the IwinMarketSettings form.
        /// </summary>
        private void mnuUserSegmentMapping_Click(object sender, EventArgs e)
        {
            IwinMarketSettings frObj = new IwinMarketSettings();
            frObj.MdiParent = this;
            frObj.Show();
        }

        private void mnuDatabase_Click(object sender, EventArgs e)
        {

        }

        private void mnuThresholdLimit_Click(object sender, EventArgs e)
        {
            frmThresholdLimit frObj = new frmThresholdLimit();
            frObj.MdiParent = this;
            frObj.Show();
        }
	}
}
