/*
 * Drives four child forms of the admin program through their own controls and checks both what
 * they show and what they write to the database. Each test opens a main window, prepares rows with
 * strCleanup plus any inserts, and opens the form from its menu. It then types into controls found
 * by name and clicks buttons, collecting the message box texts. It reads rows back through fnRows,
 * and its finally block disposes the window and runs strCleanup again. Parallel test runs are
 * turned off for the assembly, so tests never share the tables or the static settings at the same
 * time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WinAppConfigAdmin.Tests
{
	/// <summary>
	/// Database > Conversion Factor, Database > Unit Conversion Mapping, Tools > Upload Warehouse
	/// and Tools > ThresholdLimit, on rows the tests make (names start with TSTE).
	/// </summary>
	public class ToolsTests
	{
		/// <summary>
		/// Removes only rows whose key starts with TSTE, except the two warehouse tables, which are
		/// emptied completely. Tests that upload warehouse files therefore see only their own rows.
		/// Batching the statements into one string needs no separators, because SQL Server accepts
		/// them back to back.
		/// </summary>
		private const string strCleanup =
			"delete from tbl_UnitConversion where ConversionClass like 'TSTE%' " +
			"delete from tbl_UnitConversionSymbolMapping where sSymbol like 'TSTE%' " +
			"delete from ScripMaster where sSymbol like 'TSTE%' " +
			"delete from tbl_WarehouseLocInfo delete from tbl_WarehouseLocDetails " +
			"delete from tbl_FIXThresholdLimit where sUserId like 'TSTE%' " +
			"delete from UserMaster where UserCode like 'TSTE%'";

		// The rows of the query, fields joined by '|', rows by ';'.
		private static string fnRows(string strSql)
		{
			// For example, a row with TSTE1, KG and 2.5 comes back as "TSTE1|KG|2.5000", because
			// the factor column returns four decimal places. No rows gives an empty string, which
			// the tests use to assert that something was deleted.
			return string.Join(";", TestUi.Sql(strSql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
		}

		private static List<string> fnClick(Form frm, string strButton, DialogResult result = DialogResult.OK)
		{
			// The default answer is OK, so a confirmation question answered by this helper gets OK
			// rather than Yes. The returned list holds every message box text in the order shown,
			// so an empty list means the click showed none.
			return TestUi.Answer(result, () => TestUi.Find<Button>(frm, strButton).PerformClick());
		}

		private static void fnSet(Form frm, string strName, string strText)
		{
			// Goes through Control rather than TextBox so labels, combo boxes and text boxes can
			// all be set or read by name. Find searches child controls at every depth and throws
			// if the name is missing.
			TestUi.Find<Control>(frm, strName).Text = strText;
		}

		private static string fnText(Form frm, string strName)
		{
			return TestUi.Find<Control>(frm, strName).Text;
		}

		private static void fnChoose(ComboBox cmb, string strItem)
		{
			// Picks by displayed text. If the item is absent, IndexOf gives -1, which clears the
			// selection instead of failing.
			cmb.SelectedIndex = cmb.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(strItem);
		}

		private static string[] fnItems(Form frm, string strList)
		{
			// Gives the list box items as their displayed strings, in list order.
			return TestUi.Find<ListBox>(frm, strList).Items.Cast<object>().Select(o => o.ToString()).ToArray();
		}

		/// <summary>
		/// Runs the action; the file dialog it opens is given the file name and accepted.
		/// </summary>
		private static void fnAnswerFileDialog(string strFile, Action action)
		{
			// Reaches into private members of the Windows Forms assembly in use: the nested dialog
			// form, its owner field and the FileDialog's file name box and Open/Save button. A
			// change in those internals makes this helper throw.
			Type tForm = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			Timer oTimer = new Timer();
			oTimer.Interval = 50;
			// The dialog is modal, so the action does not return until it closes. This timer keeps
			// firing inside the dialog's message loop until the dialog is visible.
			oTimer.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => tForm.IsInstanceOfType(o) && o.Visible);
				if (f == null) return;
				// Stops first so the name is typed and the button pressed only once, even if
				// another tick comes before the dialog closes.
				oTimer.Stop();
				object oDialog = tForm.GetField("owner", flags).GetValue(f);
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(oDialog)).Text = strFile;
				((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(oDialog)).PerformClick();
			};
			oTimer.Start();
			try
			{
				// Unlike TestUi.Answer, message boxes raised here are not answered, so the action
				// must show none.
				action();
			}
			finally
			{
				oTimer.Stop();
				oTimer.Dispose();
			}
		}

		[Fact]
		public void ConversionFactorAddsUpdatesAndDeletesAClass()
		{
			frmMDI frmMain = TestUi.OpenMain();
			TestUi.Sql(strCleanup);
			try
			{
				// Update both inserts and updates. A class typed into the boxes is inserted, while
				// a class chosen in combConvClass is updated in place.
				frmConversionFactor frm = TestUi.OpenChild<frmConversionFactor>(frmMain, "Conversion Factor");
				ComboBox cmb = TestUi.Find<ComboBox>(frm, "combConvClass");
				fnSet(frm, "txtConvertClass", "TSTE1");
				fnSet(frm, "txtConvertUnit", "KG");
				// The factor is stored with four decimal places, so 2.5 reads back as 2.5000 and
				// 0.001 later reads back as 0.0010.
				fnSet(frm, "txtConvertFactor", "2.5");
				Assert.Equal(new[] { "Updation Sucessful " }, fnClick(frm, "btnUpdate"));
				Assert.Equal("TSTE1|KG|2.5000", fnRows("select ConversionClass, ConversionUnit, ConversionFactor from tbl_UnitConversion where ConversionClass like 'TSTE%'"));

				// Choosing the stored class fills the three text boxes from the database. That is
				// what turns the next Update into an update of TSTE1 rather than a second insert.
				fnChoose(cmb, "TSTE1");
				Assert.Equal(new[] { "TSTE1", "KG", "2.5000" }, new[] { fnText(frm, "txtConvertClass"), fnText(frm, "txtConvertUnit"), fnText(frm, "txtConvertFactor") });
				fnSet(frm, "txtConvertUnit", "GM");
				fnSet(frm, "txtConvertFactor", "0.001");
				Assert.Equal(new[] { "Updation Sucessful " }, fnClick(frm, "btnUpdate"));
				Assert.Equal("TSTE1|GM|0.0010", fnRows("select ConversionClass, ConversionUnit, ConversionFactor from tbl_UnitConversion where ConversionClass like 'TSTE%'"));

				fnChoose(cmb, "TSTE1");
				// Deleting removes the row and also takes the class out of the combo box, which
				// the last assertion checks.
				Assert.Equal(new[] { "Deletion Sucessful  " }, fnClick(frm, "btnDelete"));
				Assert.Equal("", fnRows("select ConversionClass from tbl_UnitConversion where ConversionClass like 'TSTE%'"));
				Assert.DoesNotContain("TSTE1", cmb.Items.Cast<object>().Select(o => o.ToString()));
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
			}
		}

		[Fact]
		public void ConversionFactorRefusesEmptyFieldExistingClassAndNonNumericFactor()
		{
			frmMDI frmMain = TestUi.OpenMain();
			// TSTE2 already exists, so typing that name later must be refused rather than
			// duplicated.
			TestUi.Sql(strCleanup + " insert into tbl_UnitConversion values ('TSTE2', 'KG', 1)");
			try
			{
				frmConversionFactor frm = TestUi.OpenChild<frmConversionFactor>(frmMain, "Conversion Factor");
				string strSql = "select ConversionClass, ConversionUnit, ConversionFactor from tbl_UnitConversion where ConversionClass like 'TSTE%'";
				// The unit box is left empty, so the first click must stop at the null-value check
				// before anything reaches the database.
				fnSet(frm, "txtConvertClass", "TSTE3");
				fnSet(frm, "txtConvertFactor", "1");
				Assert.Equal(new[] { "Cannot Insert Null Values " }, fnClick(frm, "btnUpdate"));

				fnSet(frm, "txtConvertClass", "TSTE2");
				fnSet(frm, "txtConvertUnit", "GM");
				fnSet(frm, "txtConvertFactor", "2");
				Assert.Equal(new[] { "Conversion Class already exists" }, fnClick(frm, "btnUpdate"));

				fnSet(frm, "txtConvertClass", "TSTE3");
				fnSet(frm, "txtConvertUnit", "GM");
				// A non-numeric factor reaches SQL Server, and its conversion error text comes
				// back as the single message box. The row check after it shows that no TSTE3 row
				// was added.
				fnSet(frm, "txtConvertFactor", "abc");
				Assert.Contains("Error converting data type", fnClick(frm, "btnUpdate").Single());
				Assert.Equal("TSTE2|KG|1.0000", fnRows(strSql));

				// A bad factor for a stored class leaves that class as it was.
				fnChoose(TestUi.Find<ComboBox>(frm, "combConvClass"), "TSTE2");
				fnSet(frm, "txtConvertFactor", "abc");
				Assert.Contains("Error converting data type", fnClick(frm, "btnUpdate").Single());
				Assert.Equal("TSTE2|KG|1.0000", fnRows(strSql));
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
			}
		}

		// One symbol per segment: MCX SPOT 32, MCX FUTURES 16, NCDEX SPOT 128, NCDEX FUTURES 64,
		// NSE EQ 1, BSE EQ 8; the token is 7000 + the segment.
		private static void fnMakeMappingRows()
		{
			// Two classes are made so the test can switch between them and see the selected list
			// reload for each class.
			string strSql = strCleanup + " insert into tbl_UnitConversion values ('TSTEA', 'KG', 1) insert into tbl_UnitConversion values ('TSTEB', 'KG', 1)";
			foreach (int nSegment in new[] { 32, 16, 128, 64, 1, 8 })
				strSql += " insert into ScripMaster values (" + nSegment + ", " + (7000 + nSegment) + ", 'TSTES" + nSegment + "')";
			TestUi.Sql(strSql);
		}

		[Fact]
		public void UnitConvMappingAddsAndRemovesSymbolsOfAClass()
		{
			frmMDI frmMain = TestUi.OpenMain();
			fnMakeMappingRows();
			try
			{
				frmUnitConvMapping frm = TestUi.OpenChild<frmUnitConvMapping>(frmMain, "Unit Conversion Mapping");
				ComboBox cmb = TestUi.Find<ComboBox>(frm, "combBoxConversionClass");
				ListBox lstLeft = TestUi.Find<ListBox>(frm, "lstBoxExistSymbols");
				ListBox lstRight = TestUi.Find<ListBox>(frm, "lstBoxSelectedItems");
				// The search below uses the form's default exchange and segment radio choices.
				// Those match only segment 32, so exactly one symbol is listed.
				fnChoose(cmb, "TSTEA");
				fnSet(frm, "txtSearchString", "TSTE");
				Assert.Empty(fnClick(frm, "btnSearch"));
				lstLeft.SetSelected(0, true);
				// Insert moves the selected symbol from the search list to the selected list, and
				// nothing is written until Update.
				Assert.Empty(fnClick(frm, "btnInsertSelected"));
				Assert.Equal(new[] { "TSTES32" }, fnItems(frm, "lstBoxSelectedItems"));
				Assert.Equal(new[] { "Updation Completed" }, fnClick(frm, "btnUpdate"));
				string strSql = "select ConversionClass, nMarketSegmentId, nToken, sSymbol from tbl_UnitConversionSymbolMapping where sSymbol like 'TSTE%'";
				// The mapping row copies the segment and token of the ScripMaster row found by the
				// search, giving 32 and 7032 here.
				Assert.Equal("TSTEA|32|7032|TSTES32", fnRows(strSql));

				// Switching classes reloads the selected list from the stored mappings. TSTEB has
				// none, and TSTEA shows its saved symbol again.
				fnChoose(cmb, "TSTEB");
				Assert.Empty(fnItems(frm, "lstBoxSelectedItems"));
				fnChoose(cmb, "TSTEA");
				Assert.Equal(new[] { "TSTES32" }, fnItems(frm, "lstBoxSelectedItems"));

				lstRight.SetSelected(0, true);
				Assert.Empty(fnClick(frm, "btnDeleteSelected"));
				// Removing a symbol puts it back in the search list. The following Update then
				// deletes its mapping row.
				Assert.Equal(new[] { "TSTES32" }, fnItems(frm, "lstBoxExistSymbols"));
				Assert.Equal(new[] { "Updation Completed" }, fnClick(frm, "btnUpdate"));
				Assert.Equal("", fnRows(strSql));
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
			}
		}

		[Fact]
		public void UnitConvMappingKeepsASymbolRemovedAndAddedBackBeforeUpdate()
		{
			frmMDI frmMain = TestUi.OpenMain();
			TestUi.Sql(strCleanup + " insert into tbl_UnitConversion values ('TSTEA', 'KG', 1)" +
				" insert into tbl_UnitConversionSymbolMapping values ('TSTEA', 32, 7032, 'TSTES32') insert into tbl_UnitConversionSymbolMapping values ('TSTEA', 32, 7033, 'TSTET32')");
			try
			{
				frmUnitConvMapping frm = TestUi.OpenChild<frmUnitConvMapping>(frmMain, "Unit Conversion Mapping");
				fnChoose(TestUi.Find<ComboBox>(frm, "combBoxConversionClass"), "TSTEA");
				// Delete All moves both mapped symbols to the left list. Adding TSTET32 back
				// before Update must keep only that mapping, with token 7033.
				Assert.Empty(fnClick(frm, "btnDeleteAll"));
				ListBox lstLeft = TestUi.Find<ListBox>(frm, "lstBoxExistSymbols");
				lstLeft.SetSelected(lstLeft.Items.IndexOf("TSTET32"), true);
				Assert.Empty(fnClick(frm, "btnInsertSelected"));
				Assert.Equal(new[] { "Updation Completed" }, fnClick(frm, "btnUpdate"));
				Assert.Equal("TSTEA|32|7033|TSTET32", fnRows("select ConversionClass, nMarketSegmentId, nToken, sSymbol from tbl_UnitConversionSymbolMapping where sSymbol like 'TSTE%'"));
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
			}
		}

		[Fact]
		public void UnitConvMappingSearchesTheChosenExchangeAndSegmentOnly()
		{
			frmMDI frmMain = TestUi.OpenMain();
			fnMakeMappingRows();
			try
			{
				frmUnitConvMapping frm = TestUi.OpenChild<frmUnitConvMapping>(frmMain, "Unit Conversion Mapping");
				// An empty search box and a pattern that matches nothing each give their own
				// single message, and neither fills the list.
				Assert.Equal(new[] { "Enter the Search Data " }, fnClick(frm, "btnSearch"));
				fnSet(frm, "txtSearchString", "TSTEZ");
				Assert.Equal(new[] { "No Data Found " }, fnClick(frm, "btnSearch"));
				// Each tuple holds the exchange radio, the segment combo index and the segment id
				// expected back. For example, NCDEX with index 1 must list only TSTES64. An index
				// of -1 marks the equity exchanges, where the combo is not set.
				foreach (var oCase in new[] { Tuple.Create("rdBtnMCX", 0, 32), Tuple.Create("rdBtnMCX", 1, 16), Tuple.Create("rdBtnNCDEX", 0, 128), Tuple.Create("rdBtnNCDEX", 1, 64), Tuple.Create("rdBtnNSEEQ", -1, 1), Tuple.Create("rdBtnBSEEQ", -1, 8) })
				{
					TestUi.Find<RadioButton>(frm, oCase.Item1).PerformClick();
					if (oCase.Item2 >= 0)
						TestUi.Find<ComboBox>(frm, "combBoxMktSegments").SelectedIndex = oCase.Item2;
					fnSet(frm, "txtSearchString", "TSTE");
					Assert.Empty(fnClick(frm, "btnSearch"));
					Assert.Equal(new[] { "TSTES" + oCase.Item3 }, fnItems(frm, "lstBoxExistSymbols"));
				}
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
			}
		}

		[Fact]
		public void UploadWarehouseStoresAFileChosenWithBrowse()
		{
			string strFile = Path.Combine(Path.GetTempPath(), "tste_warehouse.txt");
			// The first line has three fields and goes to tbl_WarehouseLocInfo. Each later line
			// has five fields and goes to tbl_WarehouseLocDetails.
			File.WriteAllText(strFile, "LOC1|NAME1|CITY1\nA1|b1|c1|d1|e1\nA2|b2|c2|d2|e2\n");
			frmMDI frmMain = TestUi.OpenMain();
			TestUi.Sql(strCleanup);
			try
			{
				frmUploadWarehouse frm = TestUi.OpenChild<frmUploadWarehouse>(frmMain, "Upload Warehouse");
				// Browse opens a file dialog, and fnAnswerFileDialog types the path and accepts
				// it, which must fill txtFilePath.
				fnAnswerFileDialog(strFile, () => TestUi.Find<Button>(frm, "btnBrowse").PerformClick());
				Assert.Equal(strFile, fnText(frm, "txtFilePath"));
				Assert.Empty(fnClick(frm, "btnUpload"));
				// The count is 3 because it includes the first line, although only two detail rows
				// are stored.
				Assert.Equal("3", fnText(frm, "lblNoOfRecords"));
				Assert.Equal("Upload Completed ", fnText(frm, "lblProgress"));
				Assert.Equal("LOC1|NAME1|CITY1", fnRows("select sField1, sField2, sField3 from tbl_WarehouseLocInfo"));
				// Each detail row is stored with market segment 64 before its five fields. The
				// order by makes the expected string independent of insert order.
				Assert.Equal("64|A1|b1|c1|d1|e1;64|A2|b2|c2|d2|e2", fnRows("select nMarketSegmentId, sField1, sField2, sField3, sField4, sField5 from tbl_WarehouseLocDetails order by sField1"));
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
				File.Delete(strFile);
			}
		}

		[Fact]
		public void UploadWarehouseRefusesAnotherFirstLineOrAnEmptyFileAndKeepsTheOldRows()
		{
			string strFile = Path.Combine(Path.GetTempPath(), "tste_warehouse.txt");
			// The first line has only two fields, so the file must be refused as a whole.
			File.WriteAllText(strFile, "LOC1|NAME1\nA1|b1|c1|d1|e1\n");
			frmMDI frmMain = TestUi.OpenMain();
			// Rows that already exist must survive a refused upload, which the OLD;OLD check
			// proves for both tables.
			TestUi.Sql(strCleanup + " insert into tbl_WarehouseLocInfo values ('OLD', '', '') insert into tbl_WarehouseLocDetails values (64, 'OLD', '', '', '', '')");
			string strSql = "select sField1 from tbl_WarehouseLocInfo union all select sField1 from tbl_WarehouseLocDetails";
			try
			{
				frmUploadWarehouse frm = TestUi.OpenChild<frmUploadWarehouse>(frmMain, "Upload Warehouse");
				fnSet(frm, "txtFilePath", strFile);
				Assert.Equal(new[] { "File Selected is an Invalid File" }, fnClick(frm, "btnUpload"));
				// A refused file also clears the path box, so the user has to choose again.
				Assert.Equal("", fnText(frm, "txtFilePath"));
				Assert.Equal("OLD;OLD", fnRows(strSql));

				File.WriteAllText(strFile, "");
				fnSet(frm, "txtFilePath", strFile);
				Assert.Contains("NullReferenceException", fnClick(frm, "btnUpload").Single());
				Assert.Equal("OLD;OLD", fnRows(strSql));
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
				File.Delete(strFile);
			}
		}

		[Fact]
		public void UploadWarehouseClosesAfterConfigAdminCouldNotBeRead()
		{
			frmMDI frmMain = TestUi.OpenMain();
			// Points the shared static file name at a file that does not exist, so opening the
			// form shows one read error.
			clsConstants.gsConfigAdmin_FileName = Path.Combine(Path.GetTempPath(), "tste_missing.xml");
			try
			{
				List<string> lstMessages = new List<string>();
				// The error appears while the form opens, so it is gathered through OpenChild's
				// message list rather than a later click.
				frmUploadWarehouse frm = TestUi.OpenChild<frmUploadWarehouse>(frmMain, "Upload Warehouse", lstMessages);
				Assert.Equal(new[] { "Unable to read " + clsConstants.gsConfigAdmin_FileName + " file.." }, lstMessages);
				Assert.Empty(fnClick(frm, "btnClose"));
				// Close must still dispose the form after the failed read.
				Assert.True(frm.IsDisposed);
			}
			finally
			{
				frmMain.Dispose();
				// Reads the start settings again before any later test uses clsConstants.
				Program.fnReadStartupConfig();
			}
		}

		[Fact]
		public void ThresholdLimitSavesShowsAndRemovesADealersLimit()
		{
			frmMDI frmMain = TestUi.OpenMain();
			// Only UserCode and UserId are given. The dealer combo lists UserMaster codes, so
			// TSTEDLR can be selected.
			TestUi.Sql(strCleanup + " insert into UserMaster (UserId, UserCode) values ('TSTEDLR', 'TSTEDLR')");
			try
			{
				frmThresholdLimit frm = TestUi.OpenChild<frmThresholdLimit>(frmMain, "ThresholdLimit");
				TestUi.Find<ComboBox>(frm, "cmbThresholdLimit").SelectedItem = "TSTEDLR";
				fnSet(frm, "txtThresholdLimit", "12345");
				Assert.Equal(new[] { "Updation Done Successfully" }, fnClick(frm, "btnSave"));
				Assert.Equal("12345", fnRows("select nBytesCount from tbl_FIXThresholdLimit where sUserId = 'TSTEDLR'"));
				// Closing and reopening shows that the stored limit is loaded from the database,
				// not kept in the form.
				fnClick(frm, "btnClose");

				frm = TestUi.OpenChild<frmThresholdLimit>(frmMain, "ThresholdLimit");
				TestUi.Find<ComboBox>(frm, "cmbThresholdLimit").SelectedItem = "TSTEDLR";
				Assert.Equal("12345", fnText(frm, "txtThresholdLimit"));
				Assert.True(TestUi.Find<Button>(frm, "btnRemove").Enabled);
				// The confirmation is answered OK by fnClick's default, and the remove goes ahead,
				// as the empty row check after it shows.
				Assert.Equal(new[] { "Are you sure you want to Remove the ThresholdLimit of Dealer TSTEDLR ?" }, fnClick(frm, "btnRemove"));
				Assert.Equal("", fnRows("select nBytesCount from tbl_FIXThresholdLimit where sUserId = 'TSTEDLR'"));
				Assert.Equal("", fnText(frm, "txtThresholdLimit"));
				Assert.False(TestUi.Find<Button>(frm, "btnRemove").Enabled);
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
			}
		}

		[Fact]
		public void ThresholdLimitRefusesAnEmptyBoxAndValuesOutsideTheRange()
		{
			frmMDI frmMain = TestUi.OpenMain();
			TestUi.Sql(strCleanup + " insert into UserMaster (UserId, UserCode) values ('TSTEDLR', 'TSTEDLR')");
			try
			{
				frmThresholdLimit frm = TestUi.OpenChild<frmThresholdLimit>(frmMain, "ThresholdLimit");
				TestUi.Find<ComboBox>(frm, "cmbThresholdLimit").SelectedItem = "TSTEDLR";
				List<string> lstMessages = new List<string>();
				// An empty box, a value one above 1999999999, and -1 are each refused with one
				// message. The row check afterwards shows that none was saved.
				foreach (string strValue in new[] { "", "2000000000", "-1" })
				{
					fnSet(frm, "txtThresholdLimit", strValue);
					lstMessages.AddRange(fnClick(frm, "btnSave"));
				}
				Assert.Equal(new[] { "Threshold Limit Must be<= 1999999999 and >= 0", "Threshold Limit Must be <= 1999999999 and >= 0", "Threshold Limit Must be <= 1999999999 and >= 0" }, lstMessages);
				Assert.Equal("", fnRows("select nBytesCount from tbl_FIXThresholdLimit where sUserId = 'TSTEDLR'"));
			}
			finally
			{
				frmMain.Dispose();
				TestUi.Sql(strCleanup);
			}
		}
	}
}
