/*
 * Checks the main window's title and state on start, and that both the Exit menu and closing the
 * window ask before quitting. Answering No is tested in-process; answering Yes ends the program,
 * so that case runs through TestUi.Run and reads the exit code.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace WinAppConfigAdmin.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartOpensEnabledMainWindowTitledFromDescriptionAndVersion()
		{
			frmMDI frmMain = TestUi.OpenMain();
			Assert.True(frmMain.Enabled);
			Assert.True(frmMain.Visible);
			// The expected title has two spaces before VER.
			Assert.Equal("Gateway Config Admin  VER : " + clsConstants.VER, frmMain.Text);
			frmMain.Dispose();
		}

		[Fact]
		public void ExitAndCloseAnsweredNoKeepTheProgram()
		{
			frmMDI frmMain = TestUi.OpenMain();
			// Both ways of leaving show the same question, and No must keep the window visible.
			var lstMessages = TestUi.Answer(DialogResult.No, () => TestUi.Menu(frmMain, "Exit").PerformClick());
			lstMessages.AddRange(TestUi.Answer(DialogResult.No, () => frmMain.Close()));
			Assert.Equal(new[] { "Are You Sure About Exit Of Application?", "Are You Sure About Exit Of Application?" }, lstMessages);
			Assert.True(frmMain.Visible);
			frmMain.Dispose();
		}

		[Theory]
		[InlineData("exit")]
		[InlineData("close")]
		public void ExitAndCloseAnsweredYesEndTheProgramWithCode100(string strHow)
		{
			Process oProcess = TestUi.Run(strHow);
			// Standard error is read before waiting and becomes the failure message if the exit
			// code is not 100.
			string strErr = oProcess.StandardError.ReadToEnd();
			Assert.True(oProcess.WaitForExit(60000));
			Assert.True(100 == oProcess.ExitCode, strErr);
		}
	}
}
