/*
 * Opens each settings form from the File menu, changes values in its grid, lists or combo box, and
 * saves through btnSave. Three things are then checked: the file on disk, the clsConstants statics
 * where the form fills them, and the form's contents when it is opened again. xUnit builds a new
 * instance for every test, so each test gets a fresh main window, a byte snapshot of the five
 * settings files and the encryption flag. Dispose writes them all back afterwards. That restore
 * lets a test overwrite or corrupt a file without affecting the next one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using OCFileEncryDecry;
using Xunit;

namespace WinAppConfigAdmin.Tests
{
	/// <summary>
	/// File menu's settings forms: a value changed and saved is what the file holds and what the
	/// form shows when it opens again. The shipped files and gbXMLEncryptionEnabled are restored.
	/// </summary>
	public class SettingsFileTests : IDisposable
	{
		private readonly frmMDI frmMain = TestUi.OpenMain();
		private readonly bool bEncryption = clsConstants.gbXMLEncryptionEnabled;
		/// <summary>
		/// Contents are read as raw bytes so an encrypted or malformed file is restored exactly; a
		/// missing file makes ReadAllBytes throw, so every test would fail at construction.
		/// </summary>
		private readonly Dictionary<string, byte[]> dicShipped = new[] { clsConstants.gsConfig_FileName, clsConstants.gsConfigAdmin_FileName,
			clsConstants.gsMessagesFileNameIOB, clsConstants.gsMessagesFileNameRetail, clsConstants.gsRecoveryConfig_FileName }.ToDictionary(s => s, File.ReadAllBytes);

		public void Dispose()
		{
			foreach (var kv in dicShipped) File.WriteAllBytes(kv.Key, kv.Value);
			clsConstants.gbXMLEncryptionEnabled = bEncryption;
			frmMain.Dispose();
		}

		[Fact]
		public void ConfigXmlSavesGridValueAndCheckedListsAsOrOfCheckedValues()
		{
			Form1 frm = TestUi.OpenChild<Form1>(frmMain, "Config.xml Setting");
			Row(frm, "grdSettings", "KeepAliveTime").Cells[1].Value = "45";
			// Check leaves exactly the named items ticked, and the file then stores one number per
			// list, asserted below as 66 and 2056.
			Check(frm, "chkLstLoginMode", "WAVE_TABLET", "API_WEB");
			Check(frm, "chkLstSegments", "BSE_EQ", "NSECDS");
			Assert.Equal(new[] { clsConstants.gsConfig_FileName + " file saved." }, Save(frm));
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(clsConstants.gsConfig_FileName);
			// Reads the DefaultValue attribute of the Field element with the given Name; a missing
			// node would end the test with an exception rather than an assertion.
			Func<string, string> fnValue = s => xDoc.SelectSingleNode("//Field[@Name='" + s + "']/@DefaultValue").Value;
			Assert.Equal(new[] { "45", "66", "2056" }, new[] { fnValue("KeepAliveTime"), fnValue("LoginModeToRestrict"), fnValue("IWINMktSegmentsNotAllowedForOrders") });
			frm.Close();
			frm = TestUi.OpenChild<Form1>(frmMain, "Config.xml Setting");
			// Reopening must turn the stored numbers back into the same ticked items, listed in
			// list order.
			Assert.Equal("45", Row(frm, "grdSettings", "KeepAliveTime").Cells[1].Value);
			Assert.Equal(new[] { "WAVE_TABLET", "API_WEB" }, Checked(frm, "chkLstLoginMode"));
			Assert.Equal(new[] { "BSE_EQ", "NSECDS" }, Checked(frm, "chkLstSegments"));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ConfigAdminXmlSavedEncryptedOrPlainIsReadByTheDatabaseForms(bool bEncrypted)
		{
			string strFile = clsConstants.gsConfigAdmin_FileName;
			clsConstants.gbXMLEncryptionEnabled = bEncrypted;
			// In the encrypted case the shipped plain file is encrypted first, so the form has to
			// decrypt on load as well as encrypt on save.
			if (bEncrypted) File.WriteAllText(strFile, clsEncryDecry.fnEncrypt(File.ReadAllText(strFile)));
			frmGatewayDBInfo frm = TestUi.OpenChild<frmGatewayDBInfo>(frmMain, "ConfigAdmin.xml Setting");
			Row(frm, "grdSettings", "OMSDATABASE").Cells[1].Value = "ManagerDB2";
			Assert.Equal(new[] { strFile + " file saved." }, Save(frm));
			// Encrypted output must not show the new value as plain text, and plain output must.
			Assert.Equal(bEncrypted, !File.ReadAllText(strFile).Contains("ManagerDB2"));
			// The matching reader must accept the saved file and fill the clsConstants database
			// fields, of which only the Odin database name changed.
			Assert.True(bEncrypted ? clsCommonFunction.fnReadEncryptedConfigAdminFile() : clsCommonFunction.fnReadConfigAdminFile());
			Assert.Equal(new[] { "127.0.0.1", "GatewayDB", "ManagerDB2", "admin" },
				new[] { clsConstants.gsMGDBSet_DBIPAddress, clsConstants.gsMGDBSet_DBName, clsConstants.gsMGDBSet_OdinDBName, clsConstants.gsMGDBSet_OdinDBPassword });
			frm.Close();
			frm = TestUi.OpenChild<frmGatewayDBInfo>(frmMain, "ConfigAdmin.xml Setting");
			Assert.Equal("ManagerDB2", Row(frm, "grdSettings", "OMSDATABASE").Cells[1].Value);
		}

		[Fact]
		public void MessagesXmlSavesFieldEditsOfEachMessageChosenByCode()
		{
			// Which messages file the form edits depends on gbISIOB.
			string strFile = clsConstants.gbISIOB ? clsConstants.gsMessagesFileNameIOB : clsConstants.gsMessagesFileNameRetail;
			frmMessagesAdmin frm = TestUi.OpenChild<frmMessagesAdmin>(frmMain, "Messages.xml Setting");
			ComboBox cmbCode = TestUi.Find<ComboBox>(frm, "cmbMessageCode");
			// Both edits happen in one session with a code switch between them, so the first
			// message's change must survive selecting another code before the single save.
			cmbCode.SelectedItem = "9000";
			// Cell 2 holds Length and cell 4 holds IsRequired, as the XPath checks below show.
			Row(frm, "grdFields", "Token").Cells[2].Value = "12";
			cmbCode.SelectedItem = "9997";
			Row(frm, "grdFields", "UserId").Cells[4].Value = "N";
			Assert.Equal(new[] { strFile + " file saved." }, Save(frm));
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(strFile);
			Assert.Equal("12", xDoc.SelectSingleNode("//Message[@Code='9000']/Field[@Name='Token']/@Length").Value);
			Assert.Equal("N", xDoc.SelectSingleNode("//Message[@Code='9997']/Field[@Name='UserId']/@IsRequired").Value);
			frm.Close();
			frm = TestUi.OpenChild<frmMessagesAdmin>(frmMain, "Messages.xml Setting");
			TestUi.Find<ComboBox>(frm, "cmbMessageCode").SelectedItem = "9000";
			Assert.Equal("12", Row(frm, "grdFields", "Token").Cells[2].Value);
		}

		[Fact]
		public void RecoveryConfigXmlIsReadIntoTheStaticsAndSavedFromThem()
		{
			// The menu item is made visible and enabled before TestUi.OpenChild is given its
			// caption.
			MenuItem mnuRecovery = TestUi.Menu(frmMain, "RecoveryConfig.xml Setting");
			mnuRecovery.Visible = true;
			mnuRecovery.Enabled = true;
			frmRecoveryConfig frm = TestUi.OpenChild<frmRecoveryConfig>(frmMain, "RecoveryConfig.xml Setting");
			// Opening the form has already loaded the file into the statics, before anything is
			// saved.
			Assert.Equal("GatewayDB", clsConstants.gsMGRecovery_MGDBName);
			Row(frm, "grdSettings", "Threads").Cells[1].Value = "8";
			Row(frm, "grdSettings", "OrderQPath").Cells[1].Value = @".\private$\orders2";
			Assert.Equal(new[] { clsConstants.gsRecoveryConfig_FileName + " file saved." }, Save(frm));
			// Saving updates the statics as well, with Threads held as a number, and the file
			// keeps elements that were not edited, such as MGDBIPAddress.
			Assert.Equal(8, clsConstants.gsMGRecoveryThreads);
			Assert.Equal(@".\private$\orders2", clsConstants.gsMGRecovery_OrderQPath);
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(clsConstants.gsRecoveryConfig_FileName);
			Assert.Equal(new[] { "8", @".\private$\orders2", "127.0.0.1" },
				new[] { clsCommonFunction.fnElementText(xDoc, "Threads"), clsCommonFunction.fnElementText(xDoc, "OrderQPath"), clsCommonFunction.fnElementText(xDoc, "MGDBIPAddress") });
			frm.Close();
			frm = TestUi.OpenChild<frmRecoveryConfig>(frmMain, "RecoveryConfig.xml Setting");
			Assert.Equal("8", Row(frm, "grdSettings", "Threads").Cells[1].Value);
		}

		[Fact]
		public void UnreadableFileIsReportedAndNotSaved()
		{
			// Dispose restores the real file afterwards; here the form must report the read
			// failure on opening, through lstMessages, and leave Save disabled.
			File.WriteAllText(clsConstants.gsConfig_FileName, "not xml");
			List<string> lstMessages = new List<string>();
			Form1 frm = TestUi.OpenChild<Form1>(frmMain, "Config.xml Setting", lstMessages);
			Assert.Equal(new[] { "Unable to read " + clsConstants.gsConfig_FileName + " file.." }, lstMessages);
			Assert.False(TestUi.Find<Button>(frm, "btnSave").Enabled);
		}

		private static DataGridViewRow Row(Form frm, string strGrid, string strName)
		{
			// Matches the first row whose first cell equals the name; First throws when no row
			// does, which fails the test.
			return TestUi.Find<DataGridView>(frm, strGrid).Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == strName);
		}

		private static void Check(Form frm, string strList, params string[] strItems)
		{
			CheckedListBox chkLst = TestUi.Find<CheckedListBox>(frm, strList);
			// Sets every item, so any item not named is unchecked rather than left as it was.
			for (int i = 0; i < chkLst.Items.Count; i++)
				chkLst.SetItemChecked(i, strItems.Contains(chkLst.Items[i].ToString()));
		}

		private static string[] Checked(Form frm, string strList)
		{
			// Checked items come out in list order as their ToString text.
			return TestUi.Find<CheckedListBox>(frm, strList).CheckedItems.Cast<object>().Select(o => o.ToString()).ToArray();
		}

		private static List<string> Save(Form frm)
		{
			// Clicks Save, replies OK to any message box, and returns the messages shown.
			return TestUi.Answer(DialogResult.OK, () => TestUi.Find<Button>(frm, "btnSave").PerformClick());
		}
	}
}
