/*
 * Reads StartupConfig.xml from the program's folder into clsConstants static fields before any
 * window is built, because other code reads those fields. If the file or the main form fails, the
 * user gets an error and the program ends without running a window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// The start: reads StartupConfig.xml from the program's folder into clsConstants, then runs
	/// the main window.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			frmMDI frmMain;
			// Only reading the startup file and building frmMDI can throw here.
			try
			{
				frmMain = fnCreateMainForm();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to read " + clsConstants.const_StartupConfig + " file.. " + ex.Message, clsConstants.const_XMLAdmin, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			Application.Run(frmMain);
		}

		/// <summary>
		/// Reads the start-up settings and returns the main window, enabled.
		/// </summary>
		public static frmMDI fnCreateMainForm()
		{
			fnReadStartupConfig();
			frmMDI frmMain = new frmMDI();
			frmMain.Enabled = true;
			return frmMain;
		}

		public static void fnReadStartupConfig()
		{
			string strFolder = AppDomain.CurrentDomain.BaseDirectory;
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(Path.Combine(strFolder, clsConstants.const_StartupConfig));
			// Path.Combine with a missing element gives "", which yields the folder itself, and a
			// rooted file name replaces the folder entirely.
			clsConstants.gsConfig_FileName = Path.Combine(strFolder, clsCommonFunction.fnElementText(xDoc, "ConfigFileName"));
			clsConstants.gsConfigAdmin_FileName = Path.Combine(strFolder, clsCommonFunction.fnElementText(xDoc, "ConfigAdminFileName"));
			clsConstants.gsMessagesFileNameIOB = Path.Combine(strFolder, clsCommonFunction.fnElementText(xDoc, "MessagesFileNameIOB"));
			clsConstants.gsMessagesFileNameRetail = Path.Combine(strFolder, clsCommonFunction.fnElementText(xDoc, "MessagesFileNameRetail"));
			clsConstants.gsRecoveryConfig_FileName = Path.Combine(strFolder, clsCommonFunction.fnElementText(xDoc, "RecoveryConfigFileName"));
			// These flags are true only when the text equals gsYes exactly. Other text or a
			// missing element gives false.
			clsConstants.gbXMLEncryptionEnabled = clsCommonFunction.fnElementText(xDoc, "XMLEncryptionEnabled") == clsConstants.gsYes;
			clsConstants.gsApplicationType = clsCommonFunction.fnElementText(xDoc, "ApplicationType");
			clsConstants.gbISIOB = clsCommonFunction.fnElementText(xDoc, "ISIOB") == clsConstants.gsYes;
			clsConstants.IsFTAPIVersion = clsCommonFunction.fnElementText(xDoc, "IsFTAPIVersion") == clsConstants.gsYes;
			// These two values are stored as read, not combined with the folder.
			clsConstants.QUEUEPATH = clsCommonFunction.fnElementText(xDoc, "QUEUEPATH");
			clsConstants.gnOCDealerId = clsCommonFunction.fnElementText(xDoc, "OCDealerId");
		}
	}
}
