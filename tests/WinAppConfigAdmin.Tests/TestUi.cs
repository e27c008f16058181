using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinAppConfigAdmin.Tests
{
	/// <summary>
	/// Drives the program as it joins itself: the start's main window, its menu items, the child
	/// forms and their controls; answers message boxes; reads the queue and the database.
	/// </summary>
	public static class TestUi
	{
		/// <summary>
		/// "exit" or "close": the program's main window asked to end, answered Yes (exit code 100).
		/// "queue": User Segment Mapping's Update Online with the queue named on a machine that is
		/// not there; each message box text is written out as a line starting with "> ".
		/// </summary>
		public static int Main(string[] args)
		{
			frmMDI frmMain = OpenMain();
			if (args[0] == "queue")
			{
				IwinMarketSettings frm = OpenChild<IwinMarketSettings>(frmMain, "User Segment Mapping");
				clsConstants.QUEUEPATH = @"nohost\private$\ocadmin";
				foreach (string strText in Answer(DialogResult.OK, () => Find<Button>(frm, "btnUpdateOnline").PerformClick()))
					Console.WriteLine("> " + strText);
				// A failed send poisons the queue client for the rest of the process, so this runs
				// apart from the other tests; its client thread keeps the process from ending.
				Environment.Exit(0);
			}
			Answer(DialogResult.Yes, () => { if (args[0] == "exit") Menu(frmMain, "Exit").PerformClick(); else frmMain.Close(); });
			return 0;
		}

		/// <summary>
		/// Starts this test program as a separate process (see Main).
		/// </summary>
		public static Process Run(string strHow)
		{
			return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WinAppConfigAdmin.Tests.exe") + "\" " + strHow) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
		}

		public static frmMDI OpenMain()
		{
			frmMDI frmMain = Program.fnCreateMainForm();
			frmMain.WindowState = FormWindowState.Normal;
			frmMain.Show();
			Application.DoEvents();
			return frmMain;
		}

		public static MenuItem Menu(frmMDI frmMain, string strText)
		{
			return All(frmMain.Menu.MenuItems).First(m => m.Text.Replace("&", "").Trim() == strText);
		}

		private static IEnumerable<MenuItem> All(Menu.MenuItemCollection items)
		{
			foreach (MenuItem m in items)
			{
				yield return m;
				foreach (MenuItem c in All(m.MenuItems)) yield return c;
			}
		}

		/// <summary>
		/// Clicks the menu item and returns the child form it opened; message boxes shown while
		/// it opens are answered OK and collected in lstMessages.
		/// </summary>
		public static T OpenChild<T>(frmMDI frmMain, string strMenu, List<string> lstMessages = null) where T : Form
		{
			List<string> lst = Answer(DialogResult.OK, () => { Menu(frmMain, strMenu).PerformClick(); Application.DoEvents(); });
			if (lstMessages != null) lstMessages.AddRange(lst);
			return frmMain.MdiChildren.OfType<T>().Last();
		}

		public static T Find<T>(Control parent, string strName) where T : Control
		{
			return (T)parent.Controls.Find(strName, true).First();
		}

		/// <summary>
		/// Runs the action; every message box it shows is answered with the result and its text
		/// returned.
		/// </summary>
		public static List<string> Answer(DialogResult result, Action action)
		{
			List<string> lstTexts = new List<string>();
			Type tBox = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
			Timer oTimer = new Timer();
			oTimer.Interval = 50;
			oTimer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == tBox && f.Visible).ToList())
				{
					lstTexts.Add((string)tBox.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
					f.DialogResult = result;
				}
			};
			oTimer.Start();
			try
			{
				action();
				Application.DoEvents();
			}
			finally
			{
				oTimer.Stop();
				oTimer.Dispose();
			}
			return lstTexts;
		}

		/// <summary>
		/// Takes every message now in the program's queue.
		/// </summary>
		public static List<string> DrainQueue()
		{
			List<string> lstMessages = new List<string>();
			using (MessageQueue oQueue = new MessageQueue(clsConstants.QUEUEPATH))
			{
				oQueue.Formatter = new XmlMessageFormatter(new Type[] { typeof(byte[]) });
				while (true)
				{
					try
					{
						lstMessages.Add(Encoding.ASCII.GetString((byte[])oQueue.Receive(TimeSpan.FromMilliseconds(500)).Body));
					}
					catch (MessageQueueException)
					{
						return lstMessages;
					}
				}
			}
		}

		/// <summary>
		/// Runs SQL on the gateway database (or the manager database) named in the shipped
		/// ConfigAdmin.xml; returns the first table of the result.
		/// </summary>
		public static DataTable Sql(string strSql, bool bManager = false, params object[] values)
		{
			Program.fnReadStartupConfig();
			clsCommonFunction.fnReadConfigAdminFile();
			string strConnection = bManager
				? "Data Source=" + clsConstants.gsMGDBSet_OdinDBIPAddress + ";Initial Catalog=" + clsConstants.gsMGDBSet_OdinDBName + ";user id=" + clsConstants.gsMGDBSet_OdinDBUserId + ";password=" + clsConstants.gsMGDBSet_OdinDBPassword
				: "Data Source=" + clsConstants.gsMGDBSet_DBIPAddress + ";Initial Catalog=" + clsConstants.gsMGDBSet_DBName + ";user id=" + clsConstants.gsMGDBSet_DBUserId + ";password=" + clsConstants.gsMGDBSet_DBPassword;
			using (SqlConnection oConnection = new SqlConnection(strConnection))
			{
				SqlCommand oCommand = new SqlCommand(strSql, oConnection);
				for (int i = 0; i < values.Length; i++)
					oCommand.Parameters.AddWithValue("@p" + i, values[i]);
				DataTable dt = new DataTable();
				new SqlDataAdapter(oCommand).Fill(dt);
				return dt;
			}
		}
	}
}
