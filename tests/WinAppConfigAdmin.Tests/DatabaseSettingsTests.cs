/*
 * Drives the Settings and User Segment Mapping child forms of the main window through TestUi and
 * checks what they do to tbl_UserSettings, tbl_GatewayCommonSettings, tbl_IWinMarketDetails and
 * the message queue. Tests that change rows read them before the main window opens. They then act
 * on controls found by name and compare the message-box texts that TestUi.Answer returns. Finally
 * they reopen the form to see the saved values shown again. Their finally blocks write the saved
 * rows back and dispose the main window, so later tests start from the same data. The failing-send
 * case runs in a separate process and is judged only by its console output.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinAppConfigAdmin.Tests
{
	/// <summary>
	/// Database > Settings and Database > User Segment Mapping; each test puts back the settings
	/// it changes.
	/// </summary>
	public class DatabaseSettingsTests
	{
		private const string strUserSettings = "select MaxDaysAllowedForPasswordExpiry, DaysForPwdExpiryWarning, MaxFailedAttemptAllowed, NoOfLastPasswordsNotAllowToSet, UserKeepAliveTime from tbl_UserSettings";
		/// <summary>
		/// Ordering by FieldName keeps ForceDownload before iWinVersion, which the expected fnRows
		/// strings rely on.
		/// </summary>
		private const string strCommonSettings = "select FieldName, FieldValue from tbl_GatewayCommonSettings where FieldName in ('ForceDownload', 'iWinVersion') order by FieldName";
		/// <summary>
		/// Rows come back in segment-id order, which lines up with arrSegments position by
		/// position; the expected table below shows the ids are 1, 2, 3, 4, 5, 7 and 11.
		/// </summary>
		private const string strMarketDetails = "select nMktSegmentId, nAllowValue from tbl_IWinMarketDetails order by nMktSegmentId";
		private static readonly string[] arrUserBoxes = { "txtMaxDaysPwdExpiry", "txtDaysPwdExpiryWarning", "txtMaxFailedAttempts", "txtLastPwdsNotAllowed", "txtKeepAliveTime" };
		/// <summary>
		/// Names of the per-segment child controls; the tests look inside each for rdbDMA and
		/// rdbOneTouch radio buttons and an lblExch label.
		/// </summary>
		private static readonly string[] arrSegments = { "ctlNSEEQ", "ctlNSEDERV", "ctlBSEEQ", "ctlBSEDERV", "ctlMCX", "ctlNCDEX", "ctlMCXSX" };

		private static string fnRows(string strSql)
		{
			return string.Join(";", TestUi.Sql(strSql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
		}

		private static List<string> fnClick(Form frm, string strButton)
		{
			// Clicks the named button while TestUi.Answer replies OK to message boxes, and returns
			// the message texts it collects so tests can assert what the form reported.
			return TestUi.Answer(DialogResult.OK, () => TestUi.Find<Button>(frm, strButton).PerformClick());
		}

		private static string[] fnTexts(Form frm, params string[] arrNames)
		{
			// Returns the Text of each named control in the order given, for comparing a form's
			// fields with a stored row.
			return arrNames.Select(s => TestUi.Find<Control>(frm, s).Text).ToArray();
		}

		private static void fnRestoreSettings(DataRow drUser, DataTable dtCommon)
		{
			// The five values go back by position, so this relies on ItemArray following the
			// column order of strUserSettings.
			TestUi.Sql("update tbl_UserSettings set MaxDaysAllowedForPasswordExpiry = @p0, DaysForPwdExpiryWarning = @p1, MaxFailedAttemptAllowed = @p2, NoOfLastPasswordsNotAllowToSet = @p3, UserKeepAliveTime = @p4", false, drUser.ItemArray);
			// Each common row is FieldName then FieldValue, so dr[1] fills @p0 (the value) and
			// dr[0] fills @p1 (the name).
			foreach (DataRow dr in dtCommon.Rows)
				TestUi.Sql("update tbl_GatewayCommonSettings set FieldValue = @p0 where FieldName = @p1", false, dr[1], dr[0]);
		}

		[Fact]
		public void SettingsSavesUserCommonAndForcefulDownloadAndShowsThemAgain()
		{
			// Rows are captured before the form opens so the finally block can restore them even
			// when an assertion fails.
			DataRow drUser = TestUi.Sql(strUserSettings).Rows[0];
			DataTable dtCommon = TestUi.Sql(strCommonSettings);
			frmMDI frmMain = TestUi.OpenMain();
			try
			{
				frmGatewayDBSetings frm = TestUi.OpenChild<frmGatewayDBSetings>(frmMain, "Settings");
				// The form must open showing exactly the stored user settings, compared as
				// strings.
				Assert.Equal(drUser.ItemArray.Select(o => o.ToString()), fnTexts(frm, arrUserBoxes));
				string[] arrNew = { "45", "7", "4", "6", "90" };
				for (int i = 0; i < arrUserBoxes.Length; i++)
					TestUi.Find<TextBox>(frm, arrUserBoxes[i]).Text = arrNew[i];
				Assert.Equal(new[] { "Updation Done Successfully" }, fnClick(frm, "btnSaveUserSettings"));
				Assert.Equal("45|7|4|6|90", fnRows(strUserSettings));

				TestUi.Find<TextBox>(frm, "txtForceDownload").Text = "0";
				TestUi.Find<TextBox>(frm, "txtiWinVersion").Text = "9.1.0.5";
				Assert.Equal(new[] { "Updation Done Successfully" }, fnClick(frm, "btnSaveCommonSettings"));
				Assert.Equal("ForceDownload|0;iWinVersion|9.1.0.5", fnRows(strCommonSettings));
				// Forceful download is a separate save: after the box is checked and its button
				// clicked, ForceDownload turns to 1 while iWinVersion keeps the value saved just
				// before.
				TestUi.Find<CheckBox>(frm, "chkBoxForcefulDownload").Checked = true;
				Assert.Equal(new[] { "Updation Done Successfully" }, fnClick(frm, "btnForcefulDownload"));
				Assert.Equal("ForceDownload|1;iWinVersion|9.1.0.5", fnRows(strCommonSettings));
				frm.Close();

				frm = TestUi.OpenChild<frmGatewayDBSetings>(frmMain, "Settings");
				// Reopening proves the form loads what was saved: the user boxes show arrNew and
				// the common boxes show 1 and 9.1.0.5.
				Assert.Equal(arrNew.Concat(new[] { "1", "9.1.0.5" }), fnTexts(frm, arrUserBoxes.Concat(new[] { "txtForceDownload", "txtiWinVersion" }).ToArray()));
				Assert.True(TestUi.Find<CheckBox>(frm, "chkBoxForcefulDownload").Checked);
			}
			finally
			{
				fnRestoreSettings(drUser, dtCommon);
				frmMain.Dispose();
			}
		}

		[Fact]
		public void SettingsRefusesAUserSettingThatIsNotANumber()
		{
			string strBefore = fnRows(strUserSettings);
			frmMDI frmMain = TestUi.OpenMain();
			try
			{
				frmGatewayDBSetings frm = TestUi.OpenChild<frmGatewayDBSetings>(frmMain, "Settings");
				TestUi.Find<TextBox>(frm, "txtMaxDaysPwdExpiry").Text = "77";
				// 6O holds a letter O, so one bad box must stop the whole save, and the 77 typed
				// into another box stays unstored too.
				TestUi.Find<TextBox>(frm, "txtKeepAliveTime").Text = "6O";
				Assert.Equal(new[] { "Each User Setting Must Be A Number" }, fnClick(frm, "btnSaveUserSettings"));
				// The table must still match the snapshot taken before the form opened.
				Assert.Equal(strBefore, fnRows(strUserSettings));
			}
			finally
			{
				frmMain.Dispose();
			}
		}

		[Fact]
		public void SettingsSendButtonsPutTheirMessagesInTheQueue()
		{
			frmMDI frmMain = TestUi.OpenMain();
			try
			{
				frmGatewayDBSetings frm = TestUi.OpenChild<frmGatewayDBSetings>(frmMain, "Settings");
				// Emptying the queue first means the next drain holds only what these two clicks
				// put in, in click order.
				TestUi.DrainQueue();
				fnClick(frm, "btnGenericMessage");
				fnClick(frm, "btnScripMasterDownload");
				Assert.Equal(new[] { "|64=999|4=OCAdmin|", "|64=999|4=OCAdmin|998=2" }, TestUi.DrainQueue());
			}
			finally
			{
				frmMain.Dispose();
			}
		}

		[Fact]
		public void UserSegmentMappingSavesChoicesShowsThemAgainAndSendsOnlineUpdate()
		{
			DataTable dtBefore = TestUi.Sql(strMarketDetails);
			frmMDI frmMain = TestUi.OpenMain();
			try
			{
				IwinMarketSettings frm = TestUi.OpenChild<IwinMarketSettings>(frmMain, "User Segment Mapping");
				// On opening, the radio states must mirror nAllowValue: the DMA button is checked
				// exactly where the stored value is true.
				Assert.Equal(dtBefore.Rows.Cast<DataRow>().Select(r => (bool)r[1]), arrSegments.Select(s => TestUi.Find<RadioButton>(TestUi.Find<Control>(frm, s), "rdbDMA").Checked));
				Assert.Equal("NSE DERV", TestUi.Find<Label>(TestUi.Find<Control>(frm, "ctlNSEDERV"), "lblExch").Text);
				bool[] arrDMA = { true, false, false, true, false, false, true };
				for (int i = 0; i < arrSegments.Length; i++)
					TestUi.Find<RadioButton>(TestUi.Find<Control>(frm, arrSegments[i]), arrDMA[i] ? "rdbDMA" : "rdbOneTouch").PerformClick();
				Assert.Equal(new[] { "Updation Done Successfully" }, fnClick(frm, "btnSave"));
				// The saved table pairs each segment id with its arrDMA choice in order; for
				// example the first control, id 1, saved True, and the last, id 11, saved True.
				Assert.Equal("1|True;2|False;3|False;4|True;5|False;7|False;11|True", fnRows(strMarketDetails));
				frm.Close();

				frm = TestUi.OpenChild<IwinMarketSettings>(frmMain, "User Segment Mapping");
				Assert.Equal(arrDMA, arrSegments.Select(s => TestUi.Find<RadioButton>(TestUi.Find<Control>(frm, s), "rdbDMA").Checked));
				Assert.Equal(arrDMA.Select(b => !b), arrSegments.Select(s => TestUi.Find<RadioButton>(TestUi.Find<Control>(frm, s), "rdbOneTouch").Checked));
				TestUi.Find<TextBox>(frm, "txtGroupId").Text = "G1";
				TestUi.Find<TextBox>(frm, "txtDealerId").Text = "D1";
				TestUi.Find<TextBox>(frm, "txtDealerCode").Text = "C1";
				TestUi.DrainQueue();
				// Update Online sends one message per segment, seven in all, and each send is
				// answered with its own message box.
				Assert.Equal(Enumerable.Repeat("Message sent Successfully", 7), fnClick(frm, "btnUpdateOnline"));
				// Segments set to DMA send 230=1 with no dealer fields, while One Touch segments
				// send 230=0 followed by the group, dealer id and dealer code typed above.
				Assert.Equal(new[] {
					"64=908|4=OCAdmin|1=1|230=1|", "64=908|4=OCAdmin|1=2|230=0|396=G1|67=D1|397=C1|",
					"64=908|4=OCAdmin|1=3|230=0|396=G1|67=D1|397=C1|", "64=908|4=OCAdmin|1=4|230=1|",
					"64=908|4=OCAdmin|1=5|230=0|396=G1|67=D1|397=C1|", "64=908|4=OCAdmin|1=7|230=0|396=G1|67=D1|397=C1|",
					"64=908|4=OCAdmin|1=11|230=1|" }, TestUi.DrainQueue());
			}
			finally
			{
				// Puts back every segment's nAllowValue from the snapshot, value first and then id
				// to match @p0 and @p1.
				foreach (DataRow dr in dtBefore.Rows)
					TestUi.Sql("update tbl_IWinMarketDetails set nAllowValue = @p0 where nMktSegmentId = @p1", false, dr[1], dr[0]);
				frmMain.Dispose();
			}
		}

		[Fact]
		public void UserSegmentMappingOnlineUpdateReportsSendsThatFail()
		{
			// Runs the program in its own process with the argument queue, and its console output
			// is then read.
			System.Diagnostics.Process oProcess = TestUi.Run("queue");
			// Both streams are read to the end before waiting, since a child blocked on a full
			// output pipe would not exit.
			string strOut = oProcess.StandardOutput.ReadToEnd();
			string strErr = oProcess.StandardError.ReadToEnd();
			Assert.True(oProcess.WaitForExit(60000));
			// All seven sends must fail, one line starting with > each; the output and errors
			// become the failure message.
			Assert.True(Enumerable.Repeat("> Unable To Send The Message", 7).SequenceEqual(strOut.Split('\n').Where(l => l.StartsWith("> "))), strOut + strErr);
		}
	}
}
