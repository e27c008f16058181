/*
 * Lists the users held in the connected database in a list view and lets an operator change one
 * selected user's status, broadcast interval, mobile-number validation, password and prepaid
 * expiry, or log users off. fnRefreshAction is the path every reload takes: it rereads the config
 * admin file, opens the database through the shared clsSQLCommon object, queries with the order,
 * user-set, status and code-pattern controls, and refills the list, the count label and UserList.
 * Clicking a row copies its columns into the User Status panel and into nUserStatus and
 * getSelectedRow. Update, Refill, Activate, Logoff and ActiveStream read that panel, write through
 * clsSQLCommon and reload the list. Each reload starts with fnClearAll, so after any reload a row
 * has to be clicked again before the panel holds a user.
 */
using System;
using System.Drawing;
using System.Messaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace WinAppConfigAdmin
{
	public class frmUserPwdInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.ListView lstViewUserList;
		private System.Windows.Forms.Label lblConnectedUsersCount;
		private System.Windows.Forms.Label lblUserListCountCaption;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.GroupBox grBOrderBy;
		private System.Windows.Forms.RadioButton rdBtnLastLogonTime;
		private System.Windows.Forms.RadioButton rdBtnUserCode;
		private System.Windows.Forms.GroupBox grBUserStatusInfo;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblUserCode;
		private System.Windows.Forms.Label lblUserCodeCaption;
		private System.Windows.Forms.Label lblSessionIdCaption;
		private System.Windows.Forms.Label lblSessionId;
		private System.Windows.Forms.CheckBox chkBoxResetPwd;
		private System.Windows.Forms.Label lblBcastModeCaption;
		/// <summary>
		/// Shared by every database action on the form; fnRefreshAction opens its connections, and
		/// Refill and Activate call GenerateConnectionString on it again before writing.
		/// </summary>
		private clsSQLCommon lobjSQLCommon = new clsSQLCommon();
		private System.Windows.Forms.RadioButton rdBtnallusers;
		private System.Windows.Forms.RadioButton rdBtnconnusers;
		private System.Windows.Forms.TextBox txtUCode;
		private System.Windows.Forms.Button btnSearch;
		string sMsgCaption="User Information";
		private System.Windows.Forms.GroupBox grUserBy;
		private System.Windows.Forms.GroupBox grSearchBy;
		private System.Windows.Forms.GroupBox grStatusBy;
		private System.Windows.Forms.RadioButton rdBtnallstatus;
		private System.Windows.Forms.RadioButton rdBtnActivestatus;
		private System.Windows.Forms.RadioButton rdBtnSuspendstatus;
		private System.Windows.Forms.RadioButton rdBtnLockedstatus;
		private System.Windows.Forms.CheckBox chkBoxMobileValid;
		private System.Windows.Forms.GroupBox grpBoxUserStatus;
		private System.Windows.Forms.RadioButton rdBtnLockUser;
		private System.Windows.Forms.RadioButton rdBtnSuspendUser;
		private System.Windows.Forms.RadioButton rdBtnValidUser;
		private System.Windows.Forms.Label lblMobileNo;
		private System.Windows.Forms.TextBox txtMobileNo;
		private System.Windows.Forms.RadioButton rdBtnDeletedStatus;
		private System.Windows.Forms.ComboBox cmbBoxBcastMode;
		private System.Windows.Forms.RadioButton rdBtnDisabledStatus;
		private System.Windows.Forms.GroupBox grBMobileDetails;
		private System.Windows.Forms.TextBox txtRefillPeriod;
		private System.Windows.Forms.Label lblRefillPeriod;
		private System.Windows.Forms.RadioButton rdBtnPostpaid;
		private System.Windows.Forms.RadioButton rdBtnPrepaid;
		private System.Windows.Forms.Button btnRefill;
		private System.Windows.Forms.Button btnLogoff;
		private System.Windows.Forms.Label lblUserIdCaption;
		private System.Windows.Forms.Label lblUserId;
		/// <summary>
		/// 1-based row number taken from the RowNo column of the last clicked row; after an update,
		/// Items[getSelectedRow - 1] is reselected.
		/// </summary>
		public int getSelectedRow;
		// The status of the clicked row (0 for a blank status); Update and Refill keep it when no
		// status radio is checked.
		private int nUserStatus = 0;
		private System.Windows.Forms.Button btnActivateUser;
		private System.Windows.Forms.Button btnDownloadUser;
		private System.Windows.Forms.Button btnSessionInfo;
		private System.Windows.Forms.Button btnStream;
		private System.Windows.Forms.Button btnLogoffAll;
		private System.Windows.Forms.Button btnAllUserDownload;
		/// <summary>
		/// User codes from the last reload, filled only while Connected Users is selected; Logoff
		/// All logs off exactly these codes. It is created in Load, so it is null until the form
		/// has loaded.
		/// </summary>
		public List<string> UserList;
		/// <summary>
		/// Passed to GetDBData, which creates and connects its own DBObject for the call when this
		/// is null.
		/// </summary>
		DBObject oOCDBObject;
		private System.ComponentModel.Container components = null;

		public frmUserPwdInfo()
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
				if (components != null) 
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
			this.lstViewUserList = new System.Windows.Forms.ListView();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.lblUserListCountCaption = new System.Windows.Forms.Label();
			this.lblConnectedUsersCount = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.grBOrderBy = new System.Windows.Forms.GroupBox();
			this.rdBtnUserCode = new System.Windows.Forms.RadioButton();
			this.rdBtnLastLogonTime = new System.Windows.Forms.RadioButton();
			this.grBUserStatusInfo = new System.Windows.Forms.GroupBox();
			this.btnLogoffAll = new System.Windows.Forms.Button();
			this.btnStream = new System.Windows.Forms.Button();
			this.btnActivateUser = new System.Windows.Forms.Button();
			this.btnLogoff = new System.Windows.Forms.Button();
			this.lblUserIdCaption = new System.Windows.Forms.Label();
			this.lblUserId = new System.Windows.Forms.Label();
			this.grBMobileDetails = new System.Windows.Forms.GroupBox();
			this.txtRefillPeriod = new System.Windows.Forms.TextBox();
			this.lblRefillPeriod = new System.Windows.Forms.Label();
			this.rdBtnPostpaid = new System.Windows.Forms.RadioButton();
			this.rdBtnPrepaid = new System.Windows.Forms.RadioButton();
			this.btnRefill = new System.Windows.Forms.Button();
			this.cmbBoxBcastMode = new System.Windows.Forms.ComboBox();
			this.txtMobileNo = new System.Windows.Forms.TextBox();
			this.lblMobileNo = new System.Windows.Forms.Label();
			this.grpBoxUserStatus = new System.Windows.Forms.GroupBox();
			this.rdBtnLockUser = new System.Windows.Forms.RadioButton();
			this.rdBtnSuspendUser = new System.Windows.Forms.RadioButton();
			this.rdBtnValidUser = new System.Windows.Forms.RadioButton();
			this.chkBoxMobileValid = new System.Windows.Forms.CheckBox();
			this.lblBcastModeCaption = new System.Windows.Forms.Label();
			this.chkBoxResetPwd = new System.Windows.Forms.CheckBox();
			this.lblSessionIdCaption = new System.Windows.Forms.Label();
			this.lblSessionId = new System.Windows.Forms.Label();
			this.lblUserCodeCaption = new System.Windows.Forms.Label();
			this.lblUserCode = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.grUserBy = new System.Windows.Forms.GroupBox();
			this.rdBtnconnusers = new System.Windows.Forms.RadioButton();
			this.rdBtnallusers = new System.Windows.Forms.RadioButton();
			this.grSearchBy = new System.Windows.Forms.GroupBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.txtUCode = new System.Windows.Forms.TextBox();
			this.grStatusBy = new System.Windows.Forms.GroupBox();
			this.rdBtnDisabledStatus = new System.Windows.Forms.RadioButton();
			this.rdBtnDeletedStatus = new System.Windows.Forms.RadioButton();
			this.rdBtnLockedstatus = new System.Windows.Forms.RadioButton();
			this.rdBtnSuspendstatus = new System.Windows.Forms.RadioButton();
			this.rdBtnActivestatus = new System.Windows.Forms.RadioButton();
			this.rdBtnallstatus = new System.Windows.Forms.RadioButton();
			this.btnDownloadUser = new System.Windows.Forms.Button();
			this.btnSessionInfo = new System.Windows.Forms.Button();
			this.btnAllUserDownload = new System.Windows.Forms.Button();
			this.grBOrderBy.SuspendLayout();
			this.grBUserStatusInfo.SuspendLayout();
			this.grBMobileDetails.SuspendLayout();
			this.grpBoxUserStatus.SuspendLayout();
			this.grUserBy.SuspendLayout();
			this.grSearchBy.SuspendLayout();
			this.grStatusBy.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstViewUserList
			// 
			this.lstViewUserList.AllowColumnReorder = true;
			this.lstViewUserList.FullRowSelect = true;
			this.lstViewUserList.GridLines = true;
			this.lstViewUserList.HideSelection = false;
			this.lstViewUserList.Location = new System.Drawing.Point(8, 56);
			this.lstViewUserList.MultiSelect = false;
			this.lstViewUserList.Name = "lstViewUserList";
			this.lstViewUserList.Size = new System.Drawing.Size(890, 283);
			this.lstViewUserList.TabIndex = 3;
			this.lstViewUserList.UseCompatibleStateImageBehavior = false;
			this.lstViewUserList.View = System.Windows.Forms.View.Details;
			this.lstViewUserList.SelectedIndexChanged += new System.EventHandler(this.lstViewUserList_SelectedIndexChanged);
			this.lstViewUserList.Click += new System.EventHandler(this.lstViewUserList_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(11, 475);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(11, 439);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(88, 24);
			this.btnRefresh.TabIndex = 6;
			this.btnRefresh.Text = "&Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// lblUserListCountCaption
			// 
			this.lblUserListCountCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUserListCountCaption.Location = new System.Drawing.Point(109, 475);
			this.lblUserListCountCaption.Name = "lblUserListCountCaption";
			this.lblUserListCountCaption.Size = new System.Drawing.Size(172, 26);
			this.lblUserListCountCaption.TabIndex = 9;
			this.lblUserListCountCaption.Text = "Total No. Of Connected Users :";
			this.lblUserListCountCaption.Click += new System.EventHandler(this.lblUserListCountCaption_Click);
			// 
			// lblConnectedUsersCount
			// 
			this.lblConnectedUsersCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConnectedUsersCount.Location = new System.Drawing.Point(287, 475);
			this.lblConnectedUsersCount.Name = "lblConnectedUsersCount";
			this.lblConnectedUsersCount.Size = new System.Drawing.Size(104, 24);
			this.lblConnectedUsersCount.TabIndex = 10;
			this.lblConnectedUsersCount.Text = "0";
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(111, 439);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(246, 16);
			this.lblInfo.TabIndex = 7;
			// 
			// grBOrderBy
			// 
			this.grBOrderBy.Controls.Add(this.rdBtnUserCode);
			this.grBOrderBy.Controls.Add(this.rdBtnLastLogonTime);
			this.grBOrderBy.Location = new System.Drawing.Point(8, 8);
			this.grBOrderBy.Name = "grBOrderBy";
			this.grBOrderBy.Size = new System.Drawing.Size(292, 40);
			this.grBOrderBy.TabIndex = 0;
			this.grBOrderBy.TabStop = false;
			this.grBOrderBy.Text = "User List Order By";
			// 
			// rdBtnUserCode
			// 
			this.rdBtnUserCode.Checked = true;
			this.rdBtnUserCode.Location = new System.Drawing.Point(8, 16);
			this.rdBtnUserCode.Name = "rdBtnUserCode";
			this.rdBtnUserCode.Size = new System.Drawing.Size(114, 16);
			this.rdBtnUserCode.TabIndex = 0;
			this.rdBtnUserCode.TabStop = true;
			this.rdBtnUserCode.Text = "&User  Code";
			this.rdBtnUserCode.CheckedChanged += new System.EventHandler(this.rdBtnUserCode_CheckedChanged);
			// 
			// rdBtnLastLogonTime
			// 
			this.rdBtnLastLogonTime.Location = new System.Drawing.Point(150, 16);
			this.rdBtnLastLogonTime.Name = "rdBtnLastLogonTime";
			this.rdBtnLastLogonTime.Size = new System.Drawing.Size(126, 16);
			this.rdBtnLastLogonTime.TabIndex = 1;
			this.rdBtnLastLogonTime.Text = "Last Logon Time";
			this.rdBtnLastLogonTime.CheckedChanged += new System.EventHandler(this.rdBtnLastLogonTime_CheckedChanged);
			// 
			// grBUserStatusInfo
			// 
			this.grBUserStatusInfo.Controls.Add(this.btnLogoffAll);
			this.grBUserStatusInfo.Controls.Add(this.btnStream);
			this.grBUserStatusInfo.Controls.Add(this.btnActivateUser);
			this.grBUserStatusInfo.Controls.Add(this.btnLogoff);
			this.grBUserStatusInfo.Controls.Add(this.lblUserIdCaption);
			this.grBUserStatusInfo.Controls.Add(this.lblUserId);
			this.grBUserStatusInfo.Controls.Add(this.grBMobileDetails);
			this.grBUserStatusInfo.Controls.Add(this.cmbBoxBcastMode);
			this.grBUserStatusInfo.Controls.Add(this.txtMobileNo);
			this.grBUserStatusInfo.Controls.Add(this.lblMobileNo);
			this.grBUserStatusInfo.Controls.Add(this.grpBoxUserStatus);
			this.grBUserStatusInfo.Controls.Add(this.chkBoxMobileValid);
			this.grBUserStatusInfo.Controls.Add(this.lblBcastModeCaption);
			this.grBUserStatusInfo.Controls.Add(this.chkBoxResetPwd);
			this.grBUserStatusInfo.Controls.Add(this.lblSessionIdCaption);
			this.grBUserStatusInfo.Controls.Add(this.lblSessionId);
			this.grBUserStatusInfo.Controls.Add(this.lblUserCodeCaption);
			this.grBUserStatusInfo.Controls.Add(this.lblUserCode);
			this.grBUserStatusInfo.Controls.Add(this.btnCancel);
			this.grBUserStatusInfo.Controls.Add(this.btnUpdate);
			this.grBUserStatusInfo.Location = new System.Drawing.Point(473, 345);
			this.grBUserStatusInfo.Name = "grBUserStatusInfo";
			this.grBUserStatusInfo.Size = new System.Drawing.Size(422, 324);
			this.grBUserStatusInfo.TabIndex = 5;
			this.grBUserStatusInfo.TabStop = false;
			this.grBUserStatusInfo.Text = "User Status";
			this.grBUserStatusInfo.Enter += new System.EventHandler(this.grBUserStatusInfo_Enter);
			// 
			// btnLogoffAll
			// 
			this.btnLogoffAll.Location = new System.Drawing.Point(309, 264);
			this.btnLogoffAll.Name = "btnLogoffAll";
			this.btnLogoffAll.Size = new System.Drawing.Size(88, 24);
			this.btnLogoffAll.TabIndex = 17;
			this.btnLogoffAll.Text = "Logoff All";
			this.btnLogoffAll.Click += new System.EventHandler(this.btnLogoffAll_Click);
			// 
			// btnStream
			// 
			this.btnStream.Location = new System.Drawing.Point(310, 212);
			this.btnStream.Name = "btnStream";
			this.btnStream.Size = new System.Drawing.Size(88, 24);
			this.btnStream.TabIndex = 15;
			this.btnStream.Text = "ActiveStream";
			this.btnStream.Click += new System.EventHandler(this.btnStream_Click);
			// 
			// btnActivateUser
			// 
			this.btnActivateUser.Location = new System.Drawing.Point(310, 160);
			this.btnActivateUser.Name = "btnActivateUser";
			this.btnActivateUser.Size = new System.Drawing.Size(88, 24);
			this.btnActivateUser.TabIndex = 13;
			this.btnActivateUser.Text = "&Activate User";
			this.btnActivateUser.Click += new System.EventHandler(this.btnActivateUser_Click);
			// 
			// btnLogoff
			// 
			this.btnLogoff.Location = new System.Drawing.Point(310, 238);
			this.btnLogoff.Name = "btnLogoff";
			this.btnLogoff.Size = new System.Drawing.Size(88, 24);
			this.btnLogoff.TabIndex = 16;
			this.btnLogoff.Text = "Logoff";
			this.btnLogoff.Click += new System.EventHandler(this.btnLogoff_Click);
			// 
			// lblUserIdCaption
			// 
			this.lblUserIdCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUserIdCaption.Location = new System.Drawing.Point(11, 25);
			this.lblUserIdCaption.Name = "lblUserIdCaption";
			this.lblUserIdCaption.Size = new System.Drawing.Size(104, 16);
			this.lblUserIdCaption.TabIndex = 0;
			this.lblUserIdCaption.Text = "User Id :";
			// 
			// lblUserId
			// 
			this.lblUserId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUserId.Location = new System.Drawing.Point(127, 25);
			this.lblUserId.Name = "lblUserId";
			this.lblUserId.Size = new System.Drawing.Size(90, 16);
			this.lblUserId.TabIndex = 1;
			// 
			// grBMobileDetails
			// 
			this.grBMobileDetails.Controls.Add(this.txtRefillPeriod);
			this.grBMobileDetails.Controls.Add(this.lblRefillPeriod);
			this.grBMobileDetails.Controls.Add(this.rdBtnPostpaid);
			this.grBMobileDetails.Controls.Add(this.rdBtnPrepaid);
			this.grBMobileDetails.Controls.Add(this.btnRefill);
			this.grBMobileDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grBMobileDetails.Location = new System.Drawing.Point(14, 228);
			this.grBMobileDetails.Name = "grBMobileDetails";
			this.grBMobileDetails.Size = new System.Drawing.Size(284, 86);
			this.grBMobileDetails.TabIndex = 19;
			this.grBMobileDetails.TabStop = false;
			this.grBMobileDetails.Text = "Mobile Details for iWin Users";
			// 
			// txtRefillPeriod
			// 
			this.txtRefillPeriod.Location = new System.Drawing.Point(184, 24);
			this.txtRefillPeriod.Name = "txtRefillPeriod";
			this.txtRefillPeriod.Size = new System.Drawing.Size(88, 20);
			this.txtRefillPeriod.TabIndex = 2;
			// 
			// lblRefillPeriod
			// 
			this.lblRefillPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRefillPeriod.Location = new System.Drawing.Point(96, 24);
			this.lblRefillPeriod.Name = "lblRefillPeriod";
			this.lblRefillPeriod.Size = new System.Drawing.Size(78, 26);
			this.lblRefillPeriod.TabIndex = 1;
			this.lblRefillPeriod.Text = "Refill Period : (No of Days)";
			// 
			// rdBtnPostpaid
			// 
			this.rdBtnPostpaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdBtnPostpaid.Location = new System.Drawing.Point(8, 56);
			this.rdBtnPostpaid.Name = "rdBtnPostpaid";
			this.rdBtnPostpaid.Size = new System.Drawing.Size(80, 24);
			this.rdBtnPostpaid.TabIndex = 3;
			this.rdBtnPostpaid.Text = "Postpaid";
			this.rdBtnPostpaid.CheckedChanged += new System.EventHandler(this.rdBtnPostpaid_CheckedChanged);
			// 
			// rdBtnPrepaid
			// 
			this.rdBtnPrepaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdBtnPrepaid.Location = new System.Drawing.Point(8, 24);
			this.rdBtnPrepaid.Name = "rdBtnPrepaid";
			this.rdBtnPrepaid.Size = new System.Drawing.Size(80, 24);
			this.rdBtnPrepaid.TabIndex = 0;
			this.rdBtnPrepaid.Text = "Prepaid";
			this.rdBtnPrepaid.CheckedChanged += new System.EventHandler(this.rdBtnPrepaid_CheckedChanged);
			// 
			// btnRefill
			// 
			this.btnRefill.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRefill.Location = new System.Drawing.Point(184, 56);
			this.btnRefill.Name = "btnRefill";
			this.btnRefill.Size = new System.Drawing.Size(88, 20);
			this.btnRefill.TabIndex = 4;
			this.btnRefill.Text = "R&efill";
			this.btnRefill.Click += new System.EventHandler(this.btnRefill_Click_1);
			// 
			// cmbBoxBcastMode
			// 
			this.cmbBoxBcastMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBoxBcastMode.Items.AddRange(new object[] {
																 "Refresh",
																 "Online",
																 "5 Sec",
																 "10 Sec",
																 "15 Sec",
																 "20 Sec",
																 "25 Sec",
																 "30 Sec",
																 "35 Sec",
																 "40 Sec",
																 "45 Sec",
																 "50 Sec",
																 "55 Sec",
																 "60 Sec"});
			this.cmbBoxBcastMode.Location = new System.Drawing.Point(128, 108);
			this.cmbBoxBcastMode.Name = "cmbBoxBcastMode";
			this.cmbBoxBcastMode.Size = new System.Drawing.Size(98, 21);
			this.cmbBoxBcastMode.TabIndex = 7;
			// 
			// txtMobileNo
			// 
			this.txtMobileNo.Location = new System.Drawing.Point(128, 137);
			this.txtMobileNo.MaxLength = 10;
			this.txtMobileNo.Name = "txtMobileNo";
			this.txtMobileNo.Size = new System.Drawing.Size(98, 20);
			this.txtMobileNo.TabIndex = 9;
			// 
			// lblMobileNo
			// 
			this.lblMobileNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMobileNo.Location = new System.Drawing.Point(12, 137);
			this.lblMobileNo.Name = "lblMobileNo";
			this.lblMobileNo.Size = new System.Drawing.Size(104, 18);
			this.lblMobileNo.TabIndex = 8;
			this.lblMobileNo.Text = "Mobile No";
			// 
			// grpBoxUserStatus
			// 
			this.grpBoxUserStatus.Controls.Add(this.rdBtnLockUser);
			this.grpBoxUserStatus.Controls.Add(this.rdBtnSuspendUser);
			this.grpBoxUserStatus.Controls.Add(this.rdBtnValidUser);
			this.grpBoxUserStatus.Location = new System.Drawing.Point(276, 12);
			this.grpBoxUserStatus.Name = "grpBoxUserStatus";
			this.grpBoxUserStatus.Size = new System.Drawing.Size(134, 92);
			this.grpBoxUserStatus.TabIndex = 10;
			this.grpBoxUserStatus.TabStop = false;
			// 
			// rdBtnLockUser
			// 
			this.rdBtnLockUser.Location = new System.Drawing.Point(12, 42);
			this.rdBtnLockUser.Name = "rdBtnLockUser";
			this.rdBtnLockUser.Size = new System.Drawing.Size(110, 16);
			this.rdBtnLockUser.TabIndex = 1;
			this.rdBtnLockUser.Text = "Lock User";
			// 
			// rdBtnSuspendUser
			// 
			this.rdBtnSuspendUser.Location = new System.Drawing.Point(11, 65);
			this.rdBtnSuspendUser.Name = "rdBtnSuspendUser";
			this.rdBtnSuspendUser.Size = new System.Drawing.Size(110, 16);
			this.rdBtnSuspendUser.TabIndex = 2;
			this.rdBtnSuspendUser.Text = "Suspend User";
			this.rdBtnSuspendUser.Visible = false;
			// 
			// rdBtnValidUser
			// 
			this.rdBtnValidUser.Location = new System.Drawing.Point(12, 18);
			this.rdBtnValidUser.Name = "rdBtnValidUser";
			this.rdBtnValidUser.Size = new System.Drawing.Size(112, 16);
			this.rdBtnValidUser.TabIndex = 0;
			this.rdBtnValidUser.Text = "Valid User";
			// 
			// chkBoxMobileValid
			// 
			this.chkBoxMobileValid.Location = new System.Drawing.Point(278, 134);
			this.chkBoxMobileValid.Name = "chkBoxMobileValid";
			this.chkBoxMobileValid.Size = new System.Drawing.Size(136, 16);
			this.chkBoxMobileValid.TabIndex = 12;
			this.chkBoxMobileValid.Text = "Mobile No Validation";
			// 
			// lblBcastModeCaption
			// 
			this.lblBcastModeCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBcastModeCaption.Location = new System.Drawing.Point(12, 108);
			this.lblBcastModeCaption.Name = "lblBcastModeCaption";
			this.lblBcastModeCaption.Size = new System.Drawing.Size(102, 16);
			this.lblBcastModeCaption.TabIndex = 6;
			this.lblBcastModeCaption.Text = "Broadcast  Mode :";
			// 
			// chkBoxResetPwd
			// 
			this.chkBoxResetPwd.Location = new System.Drawing.Point(278, 110);
			this.chkBoxResetPwd.Name = "chkBoxResetPwd";
			this.chkBoxResetPwd.Size = new System.Drawing.Size(136, 16);
			this.chkBoxResetPwd.TabIndex = 11;
			this.chkBoxResetPwd.Text = "Reset the Password";
			this.chkBoxResetPwd.CheckedChanged += new System.EventHandler(this.chkBoxResetPwd_CheckedChanged);
			// 
			// lblSessionIdCaption
			// 
			this.lblSessionIdCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSessionIdCaption.Location = new System.Drawing.Point(12, 79);
			this.lblSessionIdCaption.Name = "lblSessionIdCaption";
			this.lblSessionIdCaption.Size = new System.Drawing.Size(104, 16);
			this.lblSessionIdCaption.TabIndex = 4;
			this.lblSessionIdCaption.Text = "Session Id :";
			// 
			// lblSessionId
			// 
			this.lblSessionId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSessionId.Location = new System.Drawing.Point(128, 79);
			this.lblSessionId.Name = "lblSessionId";
			this.lblSessionId.Size = new System.Drawing.Size(90, 16);
			this.lblSessionId.TabIndex = 5;
			// 
			// lblUserCodeCaption
			// 
			this.lblUserCodeCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUserCodeCaption.Location = new System.Drawing.Point(12, 50);
			this.lblUserCodeCaption.Name = "lblUserCodeCaption";
			this.lblUserCodeCaption.Size = new System.Drawing.Size(104, 16);
			this.lblUserCodeCaption.TabIndex = 2;
			this.lblUserCodeCaption.Text = "User Code :";
			// 
			// lblUserCode
			// 
			this.lblUserCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUserCode.Location = new System.Drawing.Point(128, 50);
			this.lblUserCode.Name = "lblUserCode";
			this.lblUserCode.Size = new System.Drawing.Size(90, 16);
			this.lblUserCode.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(310, 290);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "Ca&ncel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(310, 186);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(88, 24);
			this.btnUpdate.TabIndex = 14;
			this.btnUpdate.Text = "&Update";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// grUserBy
			// 
			this.grUserBy.Controls.Add(this.rdBtnconnusers);
			this.grUserBy.Controls.Add(this.rdBtnallusers);
			this.grUserBy.Location = new System.Drawing.Point(312, 8);
			this.grUserBy.Name = "grUserBy";
			this.grUserBy.Size = new System.Drawing.Size(318, 40);
			this.grUserBy.TabIndex = 1;
			this.grUserBy.TabStop = false;
			this.grUserBy.Text = "User List Selection";
			// 
			// rdBtnconnusers
			// 
			this.rdBtnconnusers.Checked = true;
			this.rdBtnconnusers.Location = new System.Drawing.Point(18, 16);
			this.rdBtnconnusers.Name = "rdBtnconnusers";
			this.rdBtnconnusers.Size = new System.Drawing.Size(116, 22);
			this.rdBtnconnusers.TabIndex = 0;
			this.rdBtnconnusers.TabStop = true;
			this.rdBtnconnusers.Text = "Connected Users";
			this.rdBtnconnusers.CheckedChanged += new System.EventHandler(this.rdBtnconnusers_CheckedChanged_1);
			// 
			// rdBtnallusers
			// 
			this.rdBtnallusers.Location = new System.Drawing.Point(176, 16);
			this.rdBtnallusers.Name = "rdBtnallusers";
			this.rdBtnallusers.Size = new System.Drawing.Size(104, 22);
			this.rdBtnallusers.TabIndex = 1;
			this.rdBtnallusers.Text = "All Users";
			this.rdBtnallusers.CheckedChanged += new System.EventHandler(this.rdBtnallusers_CheckedChanged);
			// 
			// grSearchBy
			// 
			this.grSearchBy.Controls.Add(this.btnSearch);
			this.grSearchBy.Controls.Add(this.txtUCode);
			this.grSearchBy.Location = new System.Drawing.Point(638, 8);
			this.grSearchBy.Name = "grSearchBy";
			this.grSearchBy.Size = new System.Drawing.Size(258, 40);
			this.grSearchBy.TabIndex = 2;
			this.grSearchBy.TabStop = false;
			this.grSearchBy.Text = "Search User Code Pattern";
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(166, 14);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(66, 20);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// txtUCode
			// 
			this.txtUCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtUCode.Location = new System.Drawing.Point(10, 14);
			this.txtUCode.Name = "txtUCode";
			this.txtUCode.Size = new System.Drawing.Size(140, 20);
			this.txtUCode.TabIndex = 0;
			this.txtUCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// grStatusBy
			// 
			this.grStatusBy.Controls.Add(this.rdBtnDisabledStatus);
			this.grStatusBy.Controls.Add(this.rdBtnDeletedStatus);
			this.grStatusBy.Controls.Add(this.rdBtnLockedstatus);
			this.grStatusBy.Controls.Add(this.rdBtnSuspendstatus);
			this.grStatusBy.Controls.Add(this.rdBtnActivestatus);
			this.grStatusBy.Controls.Add(this.rdBtnallstatus);
			this.grStatusBy.Location = new System.Drawing.Point(13, 347);
			this.grStatusBy.Name = "grStatusBy";
			this.grStatusBy.Size = new System.Drawing.Size(448, 52);
			this.grStatusBy.TabIndex = 4;
			this.grStatusBy.TabStop = false;
			this.grStatusBy.Text = "Search by Status";
			// 
			// rdBtnDisabledStatus
			// 
			this.rdBtnDisabledStatus.Location = new System.Drawing.Point(344, 24);
			this.rdBtnDisabledStatus.Name = "rdBtnDisabledStatus";
			this.rdBtnDisabledStatus.Size = new System.Drawing.Size(66, 24);
			this.rdBtnDisabledStatus.TabIndex = 4;
			this.rdBtnDisabledStatus.Text = "Disabled";
			// 
			// rdBtnDeletedStatus
			// 
			this.rdBtnDeletedStatus.Location = new System.Drawing.Point(260, 24);
			this.rdBtnDeletedStatus.Name = "rdBtnDeletedStatus";
			this.rdBtnDeletedStatus.Size = new System.Drawing.Size(66, 24);
			this.rdBtnDeletedStatus.TabIndex = 3;
			this.rdBtnDeletedStatus.Text = "Deleted";
			this.rdBtnDeletedStatus.CheckedChanged += new System.EventHandler(this.rdBtnDeleted_CheckedChanged);
			// 
			// rdBtnLockedstatus
			// 
			this.rdBtnLockedstatus.Location = new System.Drawing.Point(176, 22);
			this.rdBtnLockedstatus.Name = "rdBtnLockedstatus";
			this.rdBtnLockedstatus.Size = new System.Drawing.Size(66, 24);
			this.rdBtnLockedstatus.TabIndex = 2;
			this.rdBtnLockedstatus.Text = "Locked";
			this.rdBtnLockedstatus.CheckedChanged += new System.EventHandler(this.rdBtnLockedstatus_CheckedChanged);
			// 
			// rdBtnSuspendstatus
			// 
			this.rdBtnSuspendstatus.Location = new System.Drawing.Point(158, 54);
			this.rdBtnSuspendstatus.Name = "rdBtnSuspendstatus";
			this.rdBtnSuspendstatus.Size = new System.Drawing.Size(68, 24);
			this.rdBtnSuspendstatus.TabIndex = 5;
			this.rdBtnSuspendstatus.Text = "Suspend";
			this.rdBtnSuspendstatus.Visible = false;
			this.rdBtnSuspendstatus.CheckedChanged += new System.EventHandler(this.rdBtnSuspendstatus_CheckedChanged);
			// 
			// rdBtnActivestatus
			// 
			this.rdBtnActivestatus.Location = new System.Drawing.Point(92, 22);
			this.rdBtnActivestatus.Name = "rdBtnActivestatus";
			this.rdBtnActivestatus.Size = new System.Drawing.Size(66, 24);
			this.rdBtnActivestatus.TabIndex = 1;
			this.rdBtnActivestatus.Text = "Active";
			this.rdBtnActivestatus.CheckedChanged += new System.EventHandler(this.rdBtnActivestatus_CheckedChanged);
			// 
			// rdBtnallstatus
			// 
			this.rdBtnallstatus.Checked = true;
			this.rdBtnallstatus.Location = new System.Drawing.Point(8, 22);
			this.rdBtnallstatus.Name = "rdBtnallstatus";
			this.rdBtnallstatus.Size = new System.Drawing.Size(66, 24);
			this.rdBtnallstatus.TabIndex = 0;
			this.rdBtnallstatus.TabStop = true;
			this.rdBtnallstatus.Text = "All";
			this.rdBtnallstatus.CheckedChanged += new System.EventHandler(this.rdBtnallstatus_CheckedChanged);
			// 
			// btnDownloadUser
			// 
			this.btnDownloadUser.Location = new System.Drawing.Point(241, 629);
			this.btnDownloadUser.Name = "btnDownloadUser";
			this.btnDownloadUser.Size = new System.Drawing.Size(104, 24);
			this.btnDownloadUser.TabIndex = 12;
			this.btnDownloadUser.Text = "&Download User";
			this.btnDownloadUser.Click += new System.EventHandler(this.btnDownloadUser_Click);
			// 
			// btnSessionInfo
			// 
			this.btnSessionInfo.Location = new System.Drawing.Point(131, 629);
			this.btnSessionInfo.Name = "btnSessionInfo";
			this.btnSessionInfo.Size = new System.Drawing.Size(104, 24);
			this.btnSessionInfo.TabIndex = 11;
			this.btnSessionInfo.Text = "&Session Info";
			this.btnSessionInfo.Click += new System.EventHandler(this.btnSessionInfo_Click);
			// 
			// btnAllUserDownload
			// 
			this.btnAllUserDownload.Location = new System.Drawing.Point(351, 629);
			this.btnAllUserDownload.Name = "btnAllUserDownload";
			this.btnAllUserDownload.Size = new System.Drawing.Size(116, 24);
			this.btnAllUserDownload.TabIndex = 13;
			this.btnAllUserDownload.Text = "&All User Download";
			this.btnAllUserDownload.Click += new System.EventHandler(this.btnAllUserDownload_Click);
			// 
			// frmUserPwdInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(904, 681);
			this.Controls.Add(this.btnAllUserDownload);
			this.Controls.Add(this.btnSessionInfo);
			this.Controls.Add(this.btnDownloadUser);
			this.Controls.Add(this.grStatusBy);
			this.Controls.Add(this.grSearchBy);
			this.Controls.Add(this.grUserBy);
			this.Controls.Add(this.grBUserStatusInfo);
			this.Controls.Add(this.grBOrderBy);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblConnectedUsersCount);
			this.Controls.Add(this.lblUserListCountCaption);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lstViewUserList);
			this.Name = "frmUserPwdInfo";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "OdinConnect Database User List";
			this.Load += new System.EventHandler(this.frmUserPwdInfo_Load);
			this.grBOrderBy.ResumeLayout(false);
			this.grBUserStatusInfo.ResumeLayout(false);
			this.grBUserStatusInfo.PerformLayout();
			this.grBMobileDetails.ResumeLayout(false);
			this.grBMobileDetails.PerformLayout();
			this.grpBoxUserStatus.ResumeLayout(false);
			this.grUserBy.ResumeLayout(false);
			this.grSearchBy.ResumeLayout(false);
			this.grSearchBy.PerformLayout();
			this.grStatusBy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// UserList and the list columns are set up before the first reload, because
		/// fnRefreshAction clears UserList and adds rows into those columns.
		/// </summary>
		private void frmUserPwdInfo_Load(object sender, System.EventArgs e)
		{
			UserList = new List<string>();
			if(!clsConstants.IsFTAPIVersion)
			{
				chkBoxResetPwd.Enabled=false;				
			}
			// No broadcast mode is shown until a row with a status is clicked.
			cmbBoxBcastMode.SelectedIndex = -1;
			clsListViewCommon.SetUserListColumnHeaders(lstViewUserList);
			fnRefreshAction();
		}
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			fnRefreshAction();
		}

		
		/// <summary>
		/// Reloads the list from the database using the current filter controls; every button,
		/// radio and search action that refreshes the view goes through here.
		/// </summary>
		private void fnRefreshAction()
		{
			lblInfo.Text = "Please Wait.....";
			// Repaints at once because the rest of the method runs on the UI thread, and the label
			// would otherwise not update until the method returned.
			lblInfo.Refresh();
			fnClearAll();
			lstViewUserList.Items.Clear();
			try
			{
				try
				{
					// The config admin file is reread on every reload, in encrypted or plain form
					// as the global flag says; a false return ends the reload after the message.
					if(clsConstants.gbXMLEncryptionEnabled)
					{			
						if(! clsCommonFunction.fnReadEncryptedConfigAdminFile())
						{
							MessageBox.Show("Unable to read " + clsConstants.gsConfigAdmin_FileName + " file..", clsConstants.const_XMLAdmin ,
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
					else
					{
						if(!clsCommonFunction.fnReadConfigAdminFile())
						{
							MessageBox.Show("Unable to read " + clsConstants.gsConfigAdmin_FileName + " file..", clsConstants.const_XMLAdmin,
								MessageBoxButtons.OK , MessageBoxIcon.Information);
							return;
						}
					}
				}
				catch(Exception Ex)
				{
					// An exception while reading the file is shown, and the reload still goes on
					// to build the connection string.
					MessageBox.Show(Ex.Message,clsConstants.const_XMLAdmin);
				}
				lobjSQLCommon.GenerateConnectionString();
				
				// A failed connection closes the whole form, not just the reload.
				if(!lobjSQLCommon.OpenDBConnections())
				{
					// Convert.ToChar(13) puts a carriage return between the two parts of the
					// message.
					MessageBox.Show(" Unable To Connect with OdinConnect Database," + Convert.ToChar(13) + " Please update the ConfigAdmin.xml file", sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
					Close();	
					return;
				}
				this.lstViewUserList.FullRowSelect = true;
				ArrayList rowdata = null;
				int count=0;
				string strPattern;
				string srchStatus="";
				// Only one status radio can be checked, so srchStatus holds at most one condition. It
				// is passed as SQL text that starts with "and", so the query it is appended to
				// must already have a WHERE clause.
				if(rdBtnActivestatus.Checked) srchStatus = "and Status = 0";
				if(rdBtnSuspendstatus.Checked) srchStatus = "and Status = 1";
				if(rdBtnLockedstatus.Checked) srchStatus = "and Status = 2";
				if(rdBtnDisabledStatus.Checked) srchStatus = "and Status = 3";
				if(rdBtnDeletedStatus.Checked) srchStatus = "and Status = 4";
				strPattern = txtUCode.Text;

				// With one radio checked in each group box, one of these four calls runs: sorted
				// by user code or by last logon time, over connected users or all users.
				// strPattern is the search text, upper-cased as typed and possibly empty.
				if(rdBtnUserCode.Checked && rdBtnconnusers.Checked)
				{
					rowdata = lobjSQLCommon.GetUserListRowData(ref count, clsSQLCommon.const_Usercode, clsSQLCommon.const_conn_users,strPattern,srchStatus);
				  		
				}
				if(rdBtnLastLogonTime.Checked && rdBtnconnusers.Checked)
				{
                    rowdata = lobjSQLCommon.GetUserListRowData(ref count, clsSQLCommon.const_LastLogonTime, clsSQLCommon.const_conn_users,strPattern,srchStatus);
				}
				
				if(rdBtnUserCode.Checked && rdBtnallusers.Checked)
				{
					rowdata = lobjSQLCommon.GetUserListRowData(ref count, clsSQLCommon.const_Usercode, clsSQLCommon.const_all_users,strPattern,srchStatus);
						
				}
				if(rdBtnLastLogonTime.Checked && rdBtnallusers.Checked)
				{
					rowdata = lobjSQLCommon.GetUserListRowData(ref count, clsSQLCommon.const_LastLogonTime, clsSQLCommon.const_all_users,strPattern,srchStatus);
				
				}
                // UserList is rebuilt from scratch; in All Users mode it stays empty, which is why
                // Logoff All then reports that no user was found.
                UserList.Clear();
				// Each rowdata entry is a string array indexed with the list view's column
				// constants; bfnAddRowData appends it as one list row.
				for(int i =0;i<rowdata.Count;i++)
				{
					if(rdBtnconnusers.Checked)
					{
						string[] temp= (string[]) rowdata[i];
						string userCode=temp[clsListViewCommon.const_UserList_LstView_UserCode_IDX];
						UserList.Add(userCode);
					}
					clsListViewCommon.bfnAddRowData(lstViewUserList,(string []) rowdata[i]);
				}		
				// The count comes back by ref from GetUserListRowData and is shown as it is, not
				// taken from rowdata.Count.
				lblConnectedUsersCount.Text = count.ToString();
			}
			catch (Exception Ex) 
			{
				// A failure in the query or the list fill ends here, leaving whatever rows were
				// already added.
				MessageBox.Show(Ex.Message,sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			lblInfo.Text = "";
		}

		/// <summary>
		/// Copies the clicked row into the User Status panel and records its status code and row
		/// number for Update and Refill.
		/// </summary>
		private void lstViewUserList_Click(object sender, System.EventArgs e)
		{
			// Prepaid is checked only when the expiry column holds something other than "NA"; the
			// Postpaid radio is not touched here.
			rdBtnPrepaid.Checked = false;
			int status =0;
			if(lstViewUserList.SelectedItems.Count>0)
			{
				if(String.Compare(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_ExpiryDate_IDX].Text,"NA") != 0)
				{
					rdBtnPrepaid.Checked = true;
				}
				lblUserCode.Text=lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_UserCode_IDX].Text;
				lblUserId.Text=lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_UserId_IDX].Text;
				lblSessionId.Text=lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_SessionId_IDX].Text;
				txtMobileNo.Text=lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_MobileNo_IDX].Text.Trim();
				// Mobile validation counts as on only for the exact text "On" after trimming.
				if(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_MoblieNoValidation_IDX].Text.Trim() == "On") chkBoxMobileValid.Checked = true; else  chkBoxMobileValid.Checked= false;
				rdBtnValidUser.Checked = false;
				rdBtnSuspendUser.Checked = false;
				rdBtnLockUser.Checked = false;
				cmbBoxBcastMode.SelectedIndex = -1;
				// Column 4 is the status text. When it is blank, the status radios and the
				// broadcast combo stay cleared, and Update then works with status 0 and the
				// interval left at 0. A Disabled row (status 3) has no radio either, and Update
				// and Refill keep its status.
				if(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_UserStatus_IDX].Text.Trim()!="")
				{
					chkBoxResetPwd.Checked=false;
					// The status text is matched exactly; a word that matches none of these leaves
					// status at its starting value 0.
					if(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_UserStatus_IDX].Text.Trim()== "Active") status = clsListViewCommon.const_ValidUser; 
					if(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_UserStatus_IDX].Text.Trim()=="Suspended") status = clsListViewCommon.const_SuspendedUser; 
					if(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_UserStatus_IDX].Text.Trim()=="Locked") status = clsListViewCommon.const_LockUser; 
					if(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_UserStatus_IDX].Text.Trim()=="Disabled") status = clsListViewCommon.const_DisabledUser;
					switch(status)
					{
						case clsListViewCommon.const_ValidUser:
							rdBtnValidUser.Checked=true;
							break;
						case clsListViewCommon.const_SuspendedUser:
							rdBtnSuspendUser.Checked=true;
							break;
						case clsListViewCommon.const_LockUser:
							rdBtnLockUser.Checked=true;
							break;
					}
						
					// Text that matches no case leaves the combo empty, and Update then writes an
					// interval of 0.
					switch(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_BcastTimeInterval_IDX].Text.Trim())
					{
						case "Refresh":
							// The index constants pick items by position, so they have to agree
							// with the order in which the designer adds the items: Refresh,
							// Online, then 5 Sec through 60 Sec.
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_Refresh;
							break;
						case "Online":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_Online;
							break;
						case "5 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_5Sec;
							break;
						case "10 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_10Sec;
							break;
						case "15 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_15Sec;
							break;
						case "20 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_20Sec;
							break;
						case "25 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_25Sec;
							break;
						case "30 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_30Sec;
							break;
						case "35 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_35Sec;
							break;
						case "40 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_40Sec;
							break;
						case "45 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_45Sec;
							break;
						case "50 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_50Sec;
							break;
						case "55 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_55Sec;
							break;
						case "60 Sec":
							cmbBoxBcastMode.SelectedIndex = clsConstants.BcastModeIndex_60Sec;
							break;
					}
				}
				// RowNo is parsed as a 16-bit number, so it has to be numeric text within that
				// range.
				getSelectedRow = Convert.ToInt16(lstViewUserList.SelectedItems[0].SubItems[clsListViewCommon.const_UserList_LstView_RowNo_IDX].Text);
				// Both values are stored only when a row is selected; a click that selects nothing
				// leaves the earlier values.
				nUserStatus = status;
			}
		}

		/// <summary>
		/// Writes the panel's values for the shown user, refusing when no user code is shown or the
		/// row has a session id, then reloads and reselects the row.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			int UStatus = nUserStatus;
			int bcastInterval = 0;
			if(lblUserCode.Text=="")
			{
				MessageBox.Show("Please Select The Valid UserCode",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
				fnClearAll();
				return;
			}
			// A non-empty session id marks the user as connected, and nothing at all is written.
			if(lblSessionId.Text.Trim()!="")
			{
				MessageBox.Show("User is corrently connected in LIVE Environment, any updation not allowed.", sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			else
			{
				// Declining the confirmation ends the whole update, not only the password reset.
				if(chkBoxResetPwd.Checked)
				{
					if(MessageBox.Show("Are you sure about password reset?",sMsgCaption,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}
				}
				// A checked radio overrides the clicked row's status; with none checked,
				// nUserStatus is written back unchanged. For example, a Locked row with Valid User
				// checked writes const_ValidUser.
				if(rdBtnValidUser.Checked)
				{
					UStatus = clsListViewCommon.const_ValidUser;
				}
				if(rdBtnSuspendUser.Checked)
				{
					UStatus = clsListViewCommon.const_SuspendedUser;
				}
				if(rdBtnLockUser.Checked)
				{
					UStatus = clsListViewCommon.const_LockUser;
				}
				// With no broadcast mode chosen (SelectedIndex -1 after fnClearAll) the interval
				// stays 0. "Refresh" is stored as -1 and "Online" as 0; each "N Sec" entry is
				// stored as N seconds.
				switch(Convert.ToString(cmbBoxBcastMode.SelectedItem).Trim())
				{
					case "Refresh":
						bcastInterval = -1 ;
						break;
					case "Online":
						bcastInterval = 0 ;
						break;
					case "5 Sec":
						bcastInterval = 5 ;
						break;
					case "10 Sec":
						bcastInterval = 10 ;
						break;
					case "15 Sec":
						bcastInterval=15 ;
						break;
					case "20 Sec":
						bcastInterval=20 ;
						break;
					case "25 Sec":
						bcastInterval = 25 ;
						break;
					case "30 Sec":
						bcastInterval = 30 ;
						break;
					case "35 Sec":
						bcastInterval = 35 ;
						break;
					case "40 Sec":
						bcastInterval = 40 ;
						break;
					case "45 Sec":
						bcastInterval = 45 ;
						break;
					case "50 Sec":
						bcastInterval = 50;
						break;
					case "55 Sec":
						bcastInterval = 55 ;
						break;
					case "60 Sec":
						bcastInterval = 60 ;
						break;
				}
				// With a password reset, the steps run as a chain: status first, then the
				// password, then the interval. A failure stops the later steps and the success
				// message.
				if (chkBoxResetPwd.Checked)
				{
					// Mobile validation is written first and whatever the later steps return; its
					// own failure only shows a message.
					updateMobileValidation();//call method to update mobile no
					if (!lobjSQLCommon.UpdateUserStatusInUserMaster(lblUserCode.Text.Trim(),UStatus))
					{
						MessageBox.Show("Unable To Update The Status Of User " + lblUserCode.Text.Trim(), sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					else
					{
                        if (!lobjSQLCommon.ResetUserPasswordInUserMaster(lblUserCode.Text.Trim()))
                        {
                            MessageBox.Show("Unable to reset password for user " + lblUserCode.Text.Trim(), sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            if (!lobjSQLCommon.UpdateUserBcastTimeIntervalInUserMaster(lblUserCode.Text.Trim(), bcastInterval))
                            {
                                MessageBox.Show("Unable To Update The Broadcast Time Interval Of User " + lblUserCode.Text.Trim(), sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                                MessageBox.Show("Password reset and status updation done successfully.", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // This reload runs only when the password reset succeeded, so a failed
                            // status or reset leaves the list and the panel as they were.
                            fnRefreshAction();
                        }
                    }
				}
				else
				{
					updateMobileValidation();//call method to update mobile no
					// A failed status update stops the interval update; either failure stops the
					// success message.
					if (!lobjSQLCommon.UpdateUserStatusInUserMaster(lblUserCode.Text.Trim(),UStatus))
						MessageBox.Show("Unable To Update The Status Of User " + lblUserCode.Text.Trim(), sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
					else if(!lobjSQLCommon.UpdateUserBcastTimeIntervalInUserMaster(lblUserCode.Text.Trim(),bcastInterval))
					{
						MessageBox.Show("Unable To Update The Broadcast Time Interval Of User " + lblUserCode.Text.Trim(), sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					else
						MessageBox.Show("Updation Done Successfully",sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
					// Unlike the reset path, this reload runs after any outcome.
					fnRefreshAction();
				}
				try
				{
					// Setting Selected does not raise the list's Click event, so the panel cleared
					// by the reload stays empty until a row is clicked.
					lstViewUserList.Items[getSelectedRow-1].Selected = true;
				}
				catch(Exception)
				{
					// Reached when the refreshed list no longer has that many rows, for example
					// after the user drops out of a filtered view; the last row is selected
					// instead, which is the row one place earlier when only that user dropped out.
					if(lstViewUserList.Items.Count>0)
						lstViewUserList.Items[lstViewUserList.Items.Count-1].Selected= true;
				}
			}
		}
		/// <summary>
		/// Sends the ON or OFF constant with the trimmed mobile number for the panel's user code.
		/// The number is sent as typed, limited only by the text box's 10-character maximum.
		/// </summary>
		private void updateMobileValidation()
		{
			string mobilenumber=txtMobileNo.Text.Trim();
			if(chkBoxMobileValid.Checked)
			{
				if (!lobjSQLCommon.UpdateMobileNoValidation(lblUserCode.Text.Trim(), clsConstants.const_MobileNoValidationON,mobilenumber)) 
				{
					MessageBox.Show("Unable To Update Mobile Validaton "+ lblUserCode.Text.Trim(),sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			else
			{
				if (!lobjSQLCommon.UpdateMobileNoValidation(lblUserCode.Text.Trim(), clsConstants.const_MobileNoValidationOFF,mobilenumber)) 
				{
					MessageBox.Show("Unable To Update Mobile Validaton "+ lblUserCode.Text.Trim(),sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}

		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			fnClearAll();
		}
		/// <summary>
		/// Empties the User Status panel. nUserStatus and getSelectedRow keep the last clicked
		/// row's values, and the Postpaid radio is left as it is.
		/// </summary>
		private void fnClearAll()
		{
			lblUserCode.Text="";
			lblUserId.Text="";
			lblSessionId.Text="";
			rdBtnValidUser.Checked = false;
			rdBtnSuspendUser.Checked = false;
			rdBtnLockUser.Checked = false;
			rdBtnPrepaid.Checked = false;
			txtRefillPeriod.Text="";
			chkBoxResetPwd.Checked = false;
			chkBoxMobileValid.Checked = false;
			cmbBoxBcastMode.SelectedIndex = -1;
			txtMobileNo.Text="";
			chkBoxMobileValid.Checked = false;
		}

		/// <summary>
		/// Undoes the tick when no user is shown; setting Checked to false raises this handler
		/// again, which then does nothing.
		/// </summary>
		private void chkBoxResetPwd_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxResetPwd.Checked)
			{
				if(lblUserCode.Text=="")
				{
					MessageBox.Show("Please Select The Valid UserCode",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
					chkBoxResetPwd.Checked=false;
					return;
				}
				else
				{
					
				}
			}
		}

		/// <summary>
		/// Each filter radio reloads on change. A change raises CheckedChanged on the radio being
		/// cleared as well as on the one being set, so one click can reload the list more than
		/// once.
		/// </summary>
		private void rdBtnUserCode_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();
		}

		private void rdBtnLastLogonTime_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();
		}

		private void lblUserListCountCaption_Click(object sender, System.EventArgs e)
		{
		
		}
		
		private void rdBtnallusers_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();
		}

		private void rdBtnconnusers_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();		
		}

		private void lstViewUserList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// The search text is read only inside fnRefreshAction, so typing has no effect until
		/// Search or another reload runs.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			fnRefreshAction();
		}

		private void rdBtnallstatus_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();
		}

		private void rdBtnActivestatus_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();		
		}

		private void rdBtnSuspendstatus_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();		
		}

		private void rdBtnLockedstatus_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();
		}

		private void rdBtnDeleted_CheckedChanged(object sender, System.EventArgs e)
		{
			fnRefreshAction();		
		}

		private void grBUserStatusInfo_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void btnRefill_Click(object sender, System.EventArgs e)
		{
			Boolean status = false;
			Boolean isTrue = true;
			int UStatus = nUserStatus;
			int Rperiod = 0;
			if(rdBtnPrepaid.Checked.Equals(true))
			{
				status = true;
				if(txtRefillPeriod.Text == "")
				{
					MessageBox.Show("Value Can't Be Null for Refill Period",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				char[] valueCh = txtRefillPeriod.Text.ToCharArray();
				System.Diagnostics.Debug.WriteLine(valueCh.Length);
				foreach(int ch in valueCh)
				{
					System.Diagnostics.Debug.WriteLine(ch);
					if(ch<48 || ch>57)
					{
						isTrue = false;
						break;
					}
				}
				if(isTrue.Equals(false))
				{
					MessageBox.Show("Enter Valid Value For Refill Period Between 0-9.",clsConstants.const_XMLAdmin ,MessageBoxButtons.OK, MessageBoxIcon.Information);
					isTrue = true;
					return;  
				}
				Rperiod = Convert.ToInt32(txtRefillPeriod.Text.Trim());
			}
			rdBtnPrepaid.Checked = false;
			if(rdBtnPostpaid.Checked.Equals(true)) status = false;
			rdBtnPostpaid.Checked = false;
			string userCode = lblUserCode.Text;
			
			try
			{
				lobjSQLCommon.GenerateConnectionString();
				if(rdBtnValidUser.Checked)
				{
					UStatus = clsListViewCommon.const_ValidUser;
				}
				if(rdBtnSuspendUser.Checked)
				{
					UStatus = clsListViewCommon.const_SuspendedUser;
				}
				if(rdBtnLockUser.Checked)
				{
					UStatus = clsListViewCommon.const_LockUser;
				}
				Boolean retVal = lobjSQLCommon.SetUserExpiryDate(userCode,status,UStatus,Rperiod);
				if(retVal.Equals(true))
				{
					MessageBox.Show("Refill Done Successfully",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
					fnRefreshAction();
				}
				else
				{
					MessageBox.Show("Refill Not Done ",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch(Exception Ex)
			{
				MessageBox.Show(Ex.Message,sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information	);
			}
		}

		private void rdBtnDisabledUser_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnRefil_Click(object sender, System.EventArgs e)
		{
		
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}
		
		/// <summary>
		/// Sets the shown user's expiry as prepaid with a day count, or as postpaid when Postpaid
		/// or neither radio is checked. It writes the status chosen the same way as in Update.
		/// </summary>
		private void btnRefill_Click_1(object sender, System.EventArgs e)
		{
			Boolean status = false;
			Boolean isTrue = true;
			int UStatus = nUserStatus;
			int Rperiod = 0;
			if(rdBtnPrepaid.Checked.Equals(true))
			{
				status = true;
				// Empty text is refused; when text is present, each character must be a decimal
				// digit.
				if(txtRefillPeriod.Text == "")
				{
					MessageBox.Show("Value Can't Be Null for Refill Period",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				char[] valueCh = txtRefillPeriod.Text.ToCharArray();
				System.Diagnostics.Debug.WriteLine(valueCh.Length);
				foreach(int ch in valueCh)
				{
					System.Diagnostics.Debug.WriteLine(ch);
					// 48 to 57 are the character codes of '0' to '9', so signs, spaces and decimal
					// points fail. For example, "30" passes and Rperiod becomes 30, while " 30"
					// fails on its leading space before Trim is reached.
					if(ch<48 || ch>57)
					{
						isTrue = false;
						break;
					}
				}
				if(isTrue.Equals(false))
				{
					MessageBox.Show("Enter Valid Value For Refill Period Between 0-9.",clsConstants.const_XMLAdmin ,MessageBoxButtons.OK, MessageBoxIcon.Information);
					txtRefillPeriod.Text = "";
					isTrue = true;
					return;  
				}
				Rperiod = Convert.ToInt32(txtRefillPeriod.Text.Trim());
			}
			// Both plan radios are cleared before the write, whatever its result, so another
			// attempt needs the plan chosen again.
			rdBtnPrepaid.Checked = false;
			// status stays true only for prepaid. Postpaid sets it false, and so does leaving both
			// radios unchecked, in which case Rperiod is also 0.
			if(rdBtnPostpaid.Checked.Equals(true)) status = false;
			rdBtnPostpaid.Checked = false;
			string userCode = lblUserCode.Text;
			
			try
			{
				lobjSQLCommon.GenerateConnectionString();
				if(rdBtnValidUser.Checked)
				{
					UStatus = clsListViewCommon.const_ValidUser;
				}
				if(rdBtnSuspendUser.Checked)
				{
					UStatus = clsListViewCommon.const_SuspendedUser;
				}
				if(rdBtnLockUser.Checked)
				{
					UStatus = clsListViewCommon.const_LockUser;
				}
				// Only a true result reloads the list; a false one leaves the rest of the panel
				// filled for another attempt.
				Boolean retVal = lobjSQLCommon.SetUserExpiryDate(userCode,status,UStatus,Rperiod);
				if(retVal.Equals(true))
				{
					MessageBox.Show("Refill Done Successfully",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
					fnRefreshAction();
				}
				else
				{
					MessageBox.Show("Refill Not Done ",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch(Exception Ex)
			{
				MessageBox.Show(Ex.Message,sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information	);
			}
		}

		/// <summary>
		/// Any change of Postpaid, including its being cleared, disables the period box, and any
		/// change of Prepaid enables it; the last event raised decides the box's state.
		/// </summary>
		private void rdBtnPostpaid_CheckedChanged(object sender, System.EventArgs e)
		{
			txtRefillPeriod.Enabled =false;
		}

		private void rdBtnPrepaid_CheckedChanged(object sender, System.EventArgs e)
		{
			txtRefillPeriod.Enabled =true;
		}
		

		private void lstViewUserList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// The check and the prompt use the user id, but the log-off call is made with the user
		/// code.
		/// </summary>
		private void btnLogoff_Click(object sender, System.EventArgs e)
		{
			if(lblUserId.Text.Trim() == string.Empty)
			{
				MessageBox.Show("Please Select the Valid User Id",sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
				fnClearAll();
				return;
			}
			if(System.Windows.Forms.DialogResult.No== MessageBox.Show("Do you want to Logoff User " + lblUserId.Text.Trim() ,"Logoff User",MessageBoxButtons.YesNo ,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1))
			{
				return;
			}
			lobjSQLCommon.Logoffuser(lblUserCode.Text.Trim());
			// Blocks the UI thread for one second before the reload.
			System.Threading.Thread.Sleep(1000);
			fnRefreshAction();
		}

		/// <summary>
		/// Writes const_ValidUser for the shown user unless Valid User is already checked, and
		/// reloads only when the write succeeds.
		/// </summary>
		private void btnActivateUser_Click(object sender, System.EventArgs e)
		{
			if (lblUserCode.Text=="")
			{
				MessageBox.Show("Please Select The Valid UserCode",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
				fnClearAll();
				return;
			}
			if(rdBtnValidUser.Checked)
			{
               MessageBox.Show("User Already Acive",sMsgCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
				fnClearAll();
				return;
			}	
			
			lobjSQLCommon.GenerateConnectionString();
			if (!lobjSQLCommon.UpdateUserStatusInUserMaster(lblUserCode.Text.Trim(), clsListViewCommon.const_ValidUser)) 
			{
				MessageBox.Show("User Activation Failed For User " + lblUserCode.Text.Trim(),sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("User Activated  Successfully.",sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
				fnRefreshAction();
			}
		}

		/// <summary>
		/// Opens the download form modally; nothing from the selected row is passed to it.
		/// </summary>
		private void btnDownloadUser_Click(object sender, System.EventArgs e)
		{
			frmUserDownload frmUDwn = new frmUserDownload();
			frmUDwn.ShowDialog();
		}

		/// <summary>
		/// Both the user id and the user code must be shown, although the query itself uses only
		/// the code.
		/// </summary>
		private void btnSessionInfo_Click(object sender, System.EventArgs e)
		{
			if(lblUserId.Text.Trim() == string.Empty || lblUserCode.Text.Trim()==string.Empty)
			{
				MessageBox.Show("Please Select the Valid User Id",sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			GetSessionInfoFromDB();
		}

		/// <summary>
		/// Runs stp_GetUserSessionInfo with the user code and shows the first result table in a
		/// non-modal frmSessionInfo. A null table, which GetDBData returns when there are no rows,
		/// gives the no-records message and a false result.
		/// </summary>
		private bool GetSessionInfoFromDB()
		{
			bool bres = true;
			SqlParameter[] oSqlParam = new SqlParameter[1];
			oSqlParam[0] =new SqlParameter("@sUserCode",SqlDbType.VarChar);
			oSqlParam[0].Value=lblUserCode.Text.Trim();
			DataTable odt = GetDBData("stp_GetUserSessionInfo",oSqlParam,oOCDBObject);
			if(odt == null)
			{
				MessageBox.Show("No Records Found.","Session Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
				bres = false;
			}
			else
			{
				
				frmSessionInfo oSessionInfo = new frmSessionInfo();
				oSessionInfo.sUserId=lblUserId.Text.Trim();
				oSessionInfo.sUserCode=lblUserCode.Text.Trim();
				oSessionInfo.SetSessionInfo(odt);
				oSessionInfo.Show();
			}
			return bres;
		}
		/// <summary>
		/// Runs a stored procedure and returns its first table, or null when there is no data set,
		/// no table or no rows. When the passed DBObject is null, one is built from the
		/// clsConstants database settings and connected; that object is local to the call.
		/// Exceptions propagate to the caller.
		/// </summary>
		public DataTable GetDBData(string ProcedureName,SqlParameter[] oSqlParameter,DBObject oOCDBObject)
		{
			DataTable oRetTable = null;
			try
			{
				if(oOCDBObject == null)
				{
					oOCDBObject = new DBObject();
					oOCDBObject.DBParam ="";
					if(clsConstants.gbIschktls)
					{
						oOCDBObject.DBMS = "MSOLEDBSQL";
					}
					else
					{
						oOCDBObject.DBMS ="SQLOLEDB";
					}
					oOCDBObject.Server = clsConstants.gsMGDBSet_DBIPAddress;
					oOCDBObject.Database = clsConstants.gsMGDBSet_DBName;
					oOCDBObject.UID = clsConstants.gsMGDBSet_DBUserId;
					oOCDBObject.PWD = clsConstants.gsMGDBSet_DBPassword;
					oOCDBObject.ApplicationName = "OCAdmin";

					oOCDBObject.DBConnect();
				}
				DataSet ds = oOCDBObject.DBExecuteProc(ProcedureName, oSqlParameter);

				if(ds!=null)
				if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				oRetTable=ds.Tables[0];
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return oRetTable;
		}

		/// <summary>
		/// Checks the user id but sends the user code to ActiveStreamMode, then reloads without a
		/// confirmation or pause.
		/// </summary>
		private void btnStream_Click(object sender, System.EventArgs e)
		{
			if(lblUserId.Text.Trim() == string.Empty)
			{
				MessageBox.Show("Please Select the Valid User Id",sMsgCaption,MessageBoxButtons.OK,MessageBoxIcon.Information);
				fnClearAll();
				return;
			}
			lobjSQLCommon.ActiveStreamMode(lblUserCode.Text.Trim());

			fnRefreshAction();
		}

		/// <summary>
		/// Logs off every code in UserList, which holds the connected users from the last reload
		/// after its pattern and status filters, not the database's current state.
		/// </summary>
		private void btnLogoffAll_Click(object sender, System.EventArgs e)
		{                   
			if(UserList.Count<=0)
			{
				MessageBox.Show("No user found in list!!");
				return;
			}
            
			if(System.Windows.Forms.DialogResult.No== MessageBox.Show("Do you really want to Logoff all Users" ,"Logoff Users",MessageBoxButtons.YesNo ,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1))
			{
				return;
			}
			foreach(string userCode in UserList)
			{
				lobjSQLCommon.Logoffuser(userCode.Trim());
			}
			UserList.Clear();
			System.Threading.Thread.Sleep(1000);
			fnRefreshAction();
		}

		/// <summary>
		/// Logoff All is enabled only in Connected Users mode, the one mode that fills UserList.
		/// </summary>
		private void rdBtnconnusers_CheckedChanged_1(object sender, System.EventArgs e)
		{
			if(rdBtnconnusers.Checked) btnLogoffAll.Enabled=true;
			else btnLogoffAll.Enabled=false;
		}

		/// <summary>
		/// Sends the download message for all users at once, with no selected row or confirmation
		/// required.
		/// </summary>
		private void btnAllUserDownload_Click(object sender, System.EventArgs e)
		{
			lobjSQLCommon.SendAllUserDownloadMessage();
		}
	}
}
