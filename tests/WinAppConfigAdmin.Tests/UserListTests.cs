/*
 * Tests the User List form against real user, session and dealer rows. xUnit builds a new instance
 * for each test, so every test gets its own random prefix p. User inserts rows under that prefix,
 * Open shows the form filtered to it, and Pick selects a row the way a mouse click would. Dispose
 * deletes every row starting with p from both databases and disposes the main window. Results are
 * read from the list view through Rows and Ids, from UserMaster through Db, and from the program's
 * queue through TestUi.DrainQueue, which is drained once before the actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WinAppConfigAdmin.Tests
{
	/// <summary>
	/// Database > User List: each action on users (UserId p+letter, UserCode that + "C"), sessions and
	/// dealers the test inserts and deletes.
	/// </summary>
	public class UserListTests : IDisposable
	{
		/// <summary>
		/// The prefix is a D followed by six upper-case hex digits. It keeps this test's rows apart
		/// from real users and from other tests' leftovers.
		/// </summary>
		private readonly string p = "D" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
		private frmMDI frmMain;

		public void Dispose()
		{
			// Dispose runs after each test even when it fails, so rows cannot leak into the next
			// test. @p0 + '%' matches every id built from p.
			TestUi.Sql("delete from UserMaster where UserId like @p0 + '%'; delete from SessionMaster where sUserId like @p0 + '%'; delete from tbl_UserFailedLoginAttempt where UserCode like @p0 + '%'", false, p);
			// Dealers live in the manager database, so this delete is sent with bManager set to
			// true.
			TestUi.Sql("delete from tbl_DealerMaster where sDealerId like @p0 + '%'", true, p);
			if (frmMain != null) frmMain.Dispose();
		}

		private void User(string strId, int nStatus = 0, int nLastLogon = 0, int nExpiry = -1, bool bSession = false)
		{
			// The user code is the id plus C and the name is the id. ExpiryDate -1 is shown as NA
			// in the list.
			TestUi.Sql("insert into UserMaster (UserId, UserCode, Name, Status, LastLogonTime, ExpiryDate) values (@p0, @p0 + 'C', @p0, @p1, @p2, @p3)", false, p + strId, nStatus, nLastLogon, nExpiry);
			if (bSession)
				TestUi.Sql("insert into SessionMaster (sSessionId, sUserId, sUserCode, bInteractiveSocketStatus) values ('S' + @p0, @p0, @p0 + 'C', 1)", false, p + strId);
		}

		private object Db(string strColumn, string strId)
		{
			// Reads the first column of the user's only row, and throws if the user was not
			// inserted.
			return TestUi.Sql("select " + strColumn + " from UserMaster where UserId = @p0", false, p + strId).Rows[0][0];
		}

		private frmUserPwdInfo Open()
		{
			frmMain = TestUi.OpenMain();
			frmUserPwdInfo frm = TestUi.OpenChild<frmUserPwdInfo>(frmMain, "User List");
			// Searching by the prefix limits the list to this test's users from the start.
			TestUi.Find<TextBox>(frm, "txtUCode").Text = p;
			Click(frm, "btnSearch");
			return frm;
		}

		private static List<string> Click(Control frm, string strName, DialogResult result = DialogResult.Yes)
		{
			// Yes is the default so confirmation questions go ahead. Radio buttons are clicked
			// through PerformClick too, so their handlers reload the list.
			return TestUi.Answer(result, () => { Control c = TestUi.Find<Control>(frm, strName); if (c is RadioButton) ((RadioButton)c).PerformClick(); else ((Button)c).PerformClick(); });
		}

		private static List<string[]> Rows(Control frm)
		{
			// Each row becomes its sub-item texts. Column 1 is the user id, and the tests read
			// status, session and time columns by index.
			return TestUi.Find<ListView>(frm, "lstViewUserList").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
		}

		private List<string> Ids(Control frm)
		{
			// Strips the prefix so assertions compare short ids such as A and C.
			return Rows(frm).Select(r => r[1].Substring(p.Length)).ToList();
		}

		/// <summary>
		/// Clicks the user's row as a user would.
		/// </summary>
		private void Pick(Control frm, string strId)
		{
			ListView lv = TestUi.Find<ListView>(frm, "lstViewUserList");
			lv.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == p + strId).Selected = true;
			// Selecting an item does not raise Click, so the protected OnClick is called by
			// reflection to run the form's row handler.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lv, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void ListingFiltersOrdersAndCountsConnectedUsers()
		{
			frmUserPwdInfo frm = Open();
			// Other connected users may already exist, so the count is compared as a difference
			// from this starting value.
			int nConnected = int.Parse(TestUi.Find<Label>(frm, "lblConnectedUsersCount").Text);
			User("A", 0, 200, -1, true);
			User("B", 2, 300, 3600);
			User("C", 3, 400, -1, true);
			User("D", 4, 50);
			TestUi.Sql("update SessionMaster set bInteractiveSocketStatus = 0 where sUserId = @p0", false, p + "C");
			Click(frm, "btnRefresh");
			// Only A and C have sessions. C counts as connected although its socket status is 0,
			// so the count rises by exactly 2.
			Assert.Equal(new[] { "A", "C" }, Ids(frm));
			Assert.Equal((nConnected + 2).ToString(), TestUi.Find<Label>(frm, "lblConnectedUsersCount").Text);
			string[] a = Rows(frm)[0];
			Assert.Equal(new[] { p + "AC", "Active", "S" + p + "A", "Online", "Off", "", "NA", "Stream" }, new[] { a[2], a[4], a[5], a[6], a[7], a[8], a[10], a[11] });
			Click(frm, "rdBtnLastLogonTime");
			// Sorting by last logon puts the larger time first, so C with 400 comes before A with
			// 200.
			Assert.Equal(new[] { "C", "A" }, Ids(frm));
			Assert.Equal("Refresh", Rows(frm)[0][11]);
			Click(frm, "rdBtnallusers");
			Assert.Equal(new[] { "C", "B", "A", "D" }, Ids(frm));
			string[] b = Rows(frm)[1];
			// Times are seconds from a fixed base, so expiry 3600 is shown as one hour past it and
			// last logon 300 as five minutes past it.
			Assert.Equal(new[] { "Locked", "", "1980-01-01 01:00:00.000", "", "1980-01-01 00:05:00.000" }, new[] { b[4], b[5], b[10], b[11], b[9] });
			Click(frm, "rdBtnUserCode");
			Assert.Equal(new[] { "A", "B", "C", "D" }, Ids(frm));
			// Select is lazy, so each radio is clicked only while ToArray enumerates. The results
			// show status 0 as Active, 2 as Locked, 3 as Disabled and 4 as Deleted.
			var statuses = new[] { "rdBtnActivestatus", "rdBtnLockedstatus", "rdBtnDisabledStatus", "rdBtnDeletedStatus" }.Select(s => { Click(frm, s); return string.Join(",", Ids(frm)); });
			Assert.Equal(new[] { "A", "B", "C", "D" }, statuses.ToArray());
			Click(frm, "rdBtnconnusers");
			Click(frm, "rdBtnallstatus");
			TestUi.Find<TextBox>(frm, "txtUCode").Text = p + "C";
			Click(frm, "btnSearch");
			Assert.Equal(new[] { "C" }, Ids(frm));
		}

		[Fact]
		public void UpdateWritesStatusBroadcastAndMobileUnlessConnectedOrNoneSelected()
		{
			User("A");
			User("B", 0, 0, -1, true);
			frmUserPwdInfo frm = Open();
			Click(frm, "rdBtnallusers");
			Pick(frm, "A");
			TestUi.Find<RadioButton>(frm, "rdBtnLockUser").Checked = true;
			// Broadcast mode index 3 is stored as BcastTimeInterval 10, and Lock User is stored as
			// status 2.
			TestUi.Find<ComboBox>(frm, "cmbBoxBcastMode").SelectedIndex = 3;
			TestUi.Find<CheckBox>(frm, "chkBoxMobileValid").Checked = true;
			TestUi.Find<TextBox>(frm, "txtMobileNo").Text = "9876543210";
			Assert.Equal(new[] { "Updation Done Successfully" }, Click(frm, "btnUpdate"));
			Assert.Equal(new object[] { 2, 10, 1, "9876543210" }, new[] { Db("Status", "A"), Db("BcastTimeInterval", "A"), Db("MobileNoValidation", "A"), Db("Mobile", "A") });
			Pick(frm, "B");
			TestUi.Find<RadioButton>(frm, "rdBtnLockUser").Checked = true;
			// B has a session, so its update is refused and its status stays 0.
			Assert.Equal(new[] { "User is corrently connected in LIVE Environment, any updation not allowed." }, Click(frm, "btnUpdate"));
			Click(frm, "btnCancel");
			// Cancel clears the picked row, so Update has no user to act on.
			Assert.Equal(new[] { "Please Select The Valid UserCode" }, Click(frm, "btnUpdate"));
			Assert.Equal(0, Db("Status", "B"));
			User("C", 4, 0, -1, false);
			Click(frm, "btnRefresh");
			Pick(frm, "C");
			// C has status 4 and no status radio is changed, yet Update still succeeds.
			Assert.Equal(new[] { "Updation Done Successfully" }, Click(frm, "btnUpdate"));
			// A Disabled user has no status radio; a password reset keeps the status.
			User("D", 3);
			Click(frm, "btnRefresh");
			Pick(frm, "D");
			TestUi.Find<CheckBox>(frm, "chkBoxResetPwd").Checked = true;
			Assert.Equal(new[] { "Are you sure about password reset?", "Password reset and status updation done successfully." }, Click(frm, "btnUpdate"));
			Assert.Equal(3, Db("Status", "D"));
			// A pattern typed before Update leaves fewer rows than the clicked row's number.
			Pick(frm, "D");
			TestUi.Find<TextBox>(frm, "txtUCode").Text = p + "A";
			Assert.Equal(new[] { "Updation Done Successfully" }, Click(frm, "btnUpdate"));
			Assert.Equal(new[] { "A" }, Ids(frm));
		}

		[Theory]
		[InlineData("NEW")]
		[InlineData("OLD")]
		public void PasswordResetStoresTheEncodedResetPassword(string strType)
		{
			string strOldType = clsConstants.gsApplicationType;
			try
			{
				User("A");
				frmUserPwdInfo frm = Open();
				// Set after Open, so only the reset path reads the changed type. NEW is checked
				// against hex encoding and OLD against the other encoding.
				clsConstants.gsApplicationType = strType;
				Click(frm, "rdBtnallusers");
				Pick(frm, "A");
				Assert.True(TestUi.Find<CheckBox>(frm, "chkBoxResetPwd").Enabled); // IsFTAPIVersion is Y in StartupConfig.xml
				TestUi.Find<CheckBox>(frm, "chkBoxResetPwd").Checked = true;
				List<string> lstMessages = Click(frm, "btnUpdate");
				string strExpected = clsConstants.sPasswordToReset;
				if (strType == "NEW") clsCommonFunction.ConvertToHexStr(ref strExpected); else clsCommonFunction.encrypting(ref strExpected);
				Assert.Equal(new[] { "Are you sure about password reset?", "Password reset and status updation done successfully." }, lstMessages);
				Assert.Equal(strExpected, Db("UserPassword", "A"));
			}
			finally
			{
				// gsApplicationType is shared static state, so it is restored even when an
				// assertion fails.
				clsConstants.gsApplicationType = strOldType;
			}
		}

		[Fact]
		public void RefillSetsPrepaidExpiryOrPostpaidAndRefusesNonDigits()
		{
			User("A");
			frmUserPwdInfo frm = Open();
			Click(frm, "rdBtnallusers");
			Pick(frm, "A");
			TestUi.Find<RadioButton>(frm, "rdBtnPrepaid").Checked = true;
			TestUi.Find<TextBox>(frm, "txtRefillPeriod").Text = "5";
			Assert.Equal(new[] { "Refill Done Successfully" }, Click(frm, "btnRefill"));
			// For example, a refill of 5 days read right after the click gives about 5.0, and the
			// small range allows for the seconds spent running the test.
			double nDays = (new DateTime(1980, 1, 1).AddSeconds((int)Db("ExpiryDate", "A")) - DateTime.Now).TotalDays;
			Assert.InRange(nDays, 4.99, 5.01);
			Assert.Equal(new DateTime(1980, 1, 1).AddSeconds((int)Db("ExpiryDate", "A")).ToString("yyyy-MM-dd HH:mm:ss.fff"), Rows(frm)[0][10]);
			Pick(frm, "A");
			// Picking the row again selects Prepaid from its stored expiry and empties the period
			// box, which gives the null-value message.
			Assert.True(TestUi.Find<RadioButton>(frm, "rdBtnPrepaid").Checked);
			Assert.Equal(new[] { "Value Can't Be Null for Refill Period" }, Click(frm, "btnRefill"));
			TestUi.Find<TextBox>(frm, "txtRefillPeriod").Text = "5a";
			Assert.Equal(new[] { "Enter Valid Value For Refill Period Between 0-9." }, Click(frm, "btnRefill"));
			TestUi.Find<RadioButton>(frm, "rdBtnPostpaid").Checked = true;
			Assert.Equal(new[] { "Refill Done Successfully" }, Click(frm, "btnRefill"));
			// Postpaid stores -1 whatever the period box holds, and the list shows NA.
			Assert.Equal(-1, Db("ExpiryDate", "A"));
			Assert.Equal("NA", Rows(frm)[0][10]);
		}

		[Fact]
		public void ActivateUserActivatesAndRefusesAnActiveUser()
		{
			User("A", 2);
			// A failed-login row for the user's code must be removed by activation along with the
			// status change.
			TestUi.Sql("insert into tbl_UserFailedLoginAttempt (UserCode) values (@p0 + 'AC')", false, p);
			frmUserPwdInfo frm = Open();
			Click(frm, "rdBtnallusers");
			Pick(frm, "A");
			Assert.Equal(new[] { "User Activated  Successfully." }, Click(frm, "btnActivateUser"));
			Assert.Equal(0, Db("Status", "A"));
			Assert.Empty(TestUi.Sql("select * from tbl_UserFailedLoginAttempt where UserCode = @p0 + 'AC'", false, p).Rows);
			Pick(frm, "A");
			Assert.Equal(new[] { "User Already Acive" }, Click(frm, "btnActivateUser"));
		}

		[Fact]
		public void ActivateUserActivatesADisabledRowClickedAfterAnActiveOne()
		{
			User("A");
			User("B", 3);
			frmUserPwdInfo frm = Open();
			Click(frm, "rdBtnallusers");
			Pick(frm, "A");
			// A second Pick must replace the first row's data, so the activation acts on B.
			Pick(frm, "B");
			Assert.Equal(new[] { "User Activated  Successfully." }, Click(frm, "btnActivateUser"));
			Assert.Equal(0, Db("Status", "B"));
		}

		[Fact]
		public void LogoffLogoffAllAndActiveStreamSendTheirMessages()
		{
			User("A", 0, 0, -1, true);
			User("B", 0, 0, -1, true);
			frmUserPwdInfo frm = Open();
			// Empties the queue first so the later drain holds only what these clicks send.
			TestUi.DrainQueue();
			Pick(frm, "A");
			Click(frm, "btnLogoff");
			Pick(frm, "B");
			Click(frm, "btnStream");
			Click(frm, "btnLogoffAll");
			Assert.Equal(new[] { "Please Select the Valid User Id" }, Click(frm, "btnLogoff"));
			// Expected in click order: logoff of A, stream of B with an extra 51=1 field, then
			// Logoff All sending A and B. Logoff All also clears the selection, so the last Logoff
			// is refused and sends nothing.
			Assert.Equal(new[] { "|64=900|4=OCAdmin|397=" + p + "AC", "|64=900|4=OCAdmin|397=" + p + "BC|51=1", "|64=900|4=OCAdmin|397=" + p + "AC", "|64=900|4=OCAdmin|397=" + p + "BC" },
				TestUi.DrainQueue().Where(m => m.Contains(p)));
		}

		[Fact]
		public void SessionInfoShowsAndRefreshesTheSessionsOrNoRecords()
		{
			User("A", 0, 0, -1, true);
			User("B");
			// A second session for A lets the grid show two rows, with T before S.
			TestUi.Sql("insert into SessionMaster (sSessionId, sUserId, sUserCode, nStatus) values ('T' + @p0, @p0, @p0 + 'C', 1)", false, p + "A");
			frmUserPwdInfo frm = Open();
			Click(frm, "rdBtnallusers");
			Pick(frm, "A");
			Click(frm, "btnSessionInfo");
			frmSessionInfo frmInfo = Application.OpenForms.OfType<frmSessionInfo>().Last();
			DataGridView gv = TestUi.Find<DataGridView>(frmInfo, "gvSessionInfo");
			Assert.Equal(new[] { "T" + p + "A", "S" + p + "A" }, ((DataTable)gv.DataSource).Rows.Cast<DataRow>().Select(r => r["sSessionId"]));
			TestUi.Sql("delete from SessionMaster where sSessionId = 'T' + @p0", false, p + "A");
			Click(frmInfo, "btnRefresh");
			Assert.Equal(new[] { "S" + p + "A" }, ((DataTable)gv.DataSource).Rows.Cast<DataRow>().Select(r => r["sSessionId"]));
			TestUi.Sql("delete from SessionMaster where sUserId = @p0", false, p + "A");
			// Once A has no sessions, a refresh shows one message and clears the grid's data
			// source.
			Assert.Equal(new[] { "No Records Found." }, Click(frmInfo, "btnRefresh"));
			Assert.Null(gv.DataSource);
			frmInfo.Close();
			Pick(frm, "B");
			// B never had a session, so the main form reports no records without opening the
			// session window.
			Assert.Equal(new[] { "No Records Found." }, Click(frm, "btnSessionInfo"));
		}

		[Fact]
		public void DownloadUserSendsAFoundUserAndRefusesTheRest()
		{
			// G is the group and U a user of it, both in the manager database.
			TestUi.Sql("insert into tbl_DealerMaster (sDealerId, sGroupCode, sDealerCode) values (@p0 + 'G', @p0 + 'GC', @p0 + 'GC'), (@p0 + 'U', @p0 + 'GC', @p0 + 'UC')", true, p);
			frmUserPwdInfo frm = Open();
			TestUi.DrainQueue();
			List<string> lstLabels = new List<string>();
			Timer oTimer = new Timer();
			oTimer.Interval = 100;
			// The download window opens modally from the click, so this timer fills it from inside
			// that window's message loop. TestUi.Answer's own timer answers the message boxes
			// meanwhile.
			oTimer.Tick += (s, e) =>
			{
				frmUserDownload frmDown = Application.OpenForms.OfType<frmUserDownload>().FirstOrDefault(f => f.Visible);
				if (frmDown == null) return;
				oTimer.Stop();
				// Four cases: a found pair, an unknown user, an empty group id and an empty user
				// id. The label is cleared first so a stale message is never read.
				foreach (string[] ids in new[] { new[] { p + "G", p + "U" }, new[] { p + "G", p + "X" }, new[] { "", p + "U" }, new[] { p + "G", "" } })
				{
					TestUi.Find<TextBox>(frmDown, "txtGroupId").Text = ids[0];
					TestUi.Find<TextBox>(frmDown, "txtUserDownloadUId").Text = ids[1];
					TestUi.Find<Label>(frmDown, "lblErrMsg").Text = "";
					TestUi.Find<Button>(frmDown, "btnOk").PerformClick();
					lstLabels.Add(TestUi.Find<Label>(frmDown, "lblErrMsg").Text);
				}
				frmDown.Close();
			};
			oTimer.Start();
			List<string> lstMessages = Click(frm, "btnDownloadUser");
			oTimer.Dispose();
			Assert.Equal(new[] { "User Download Send Successfully.", "User Not Found in Manager Dealer Master. GroupId : " + p + "G UserId : " + p + "X", "", "" }, lstLabels);
			// Empty ids are reported by message box, not the label, which is why the last two
			// label entries are empty. Confirmation questions are filtered out.
			Assert.Equal(new[] { "Please Enter Valid Group Id", "Please Enter Valid User Id" }, lstMessages.Where(m => !m.StartsWith("Do you want")));
			// Only the found pair is sent to the queue.
			Assert.Equal(new[] { "|64=910|4=OCAdmin|396=" + p + "G|397=" + p + "U" }, TestUi.DrainQueue().Where(m => m.Contains(p)));
		}

		[Fact]
		public void AllUserDownloadSendsMissingDealersUpToTheConfiguredCount()
		{
			User("A");
			// User A already exists in UserMaster, so only dealers B and E count as missing. G is
			// the group's own row.
			TestUi.Sql("insert into tbl_DealerMaster (sDealerId, sGroupCode, sDealerCode) values (@p0 + 'G', @p0 + 'GC', @p0 + 'GC'), (@p0 + 'A', @p0 + 'GC', @p0 + 'AC'), (@p0 + 'B', @p0 + 'GC', @p0 + 'BC'), (@p0 + 'E', @p0 + 'GC', @p0 + 'EC')", true, p);
			frmUserPwdInfo frm = Open();
			TestUi.DrainQueue();
			// TestUi.Sql reads the start's settings again, so the dealer id is set before each click.
			string strOldDealer = clsConstants.gnOCDealerId;
			Func<List<string>> fnSend = () => { clsConstants.gnOCDealerId = p + "G"; return Click(frm, "btnAllUserDownload"); };
			string strMsg = "|64=910|4=OCAdmin|396=" + p + "G|397=" + p;
			try
			{
				Assert.Equal(new[] { "All User Download Send Successfully." }, fnSend());
				Assert.Equal(new[] { strMsg + "B", strMsg + "E" }, TestUi.DrainQueue().Where(m => m.Contains(p)));
				// With sData set to 2 for this row, the next send carries only B instead of B and
				// E.
				TestUi.Sql("update tbl_FIXSysConfiguration set sData = '2' where nSerialNo = 10017");
				Assert.Equal(new[] { "All User Download Send Successfully." }, fnSend());
				Assert.Equal(new[] { strMsg + "B" }, TestUi.DrainQueue().Where(m => m.Contains(p)));
				TestUi.Sql("delete from tbl_DealerMaster where sDealerId in (@p0 + 'B', @p0 + 'E')", true, p);
				Assert.Equal(new[] { "No user found to download." }, fnSend());
				Assert.Empty(TestUi.DrainQueue().Where(m => m.Contains(p)));
				TestUi.Sql("delete from tbl_DealerMaster where sDealerId = @p0 + 'A'", true, p);
				// Even with A deleted, the group row G alone still gives nothing to download.
				Assert.Equal(new[] { "No user found to download." }, fnSend());
			}
			finally
			{
				// Resets the shared configuration row to '0' and restores the static dealer id,
				// even when an assertion fails.
				TestUi.Sql("update tbl_FIXSysConfiguration set sData = '0' where nSerialNo = 10017");
				clsConstants.gnOCDealerId = strOldDealer;
			}
		}
	}
}
