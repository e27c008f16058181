using System;
using System.IO;
using System.Text;
using System.Xml;
using OCFileEncryDecry;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// Functions shared by the forms: the log file, the password encodings and the reading of
	/// ConfigAdmin.xml into the clsConstants database settings.
	/// </summary>
	public class clsCommonFunction
	{
		public static void fnAppendText(string strFileName, string strText)
		{
			try
			{
				File.AppendAllText(strFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : " + strText + Environment.NewLine);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Password encoding for gsApplicationType NEW: the hex digits of the password's bytes.
		/// </summary>
		public static bool ConvertToHexStr(ref string strText)
		{
			try
			{
				StringBuilder sbHex = new StringBuilder();
				foreach (byte bChar in Encoding.ASCII.GetBytes(strText))
					sbHex.Append(bChar.ToString("X2"));
				strText = sbHex.ToString();
				return true;
			}
			catch (Exception ex)
			{
				fnAppendText(clsConstants.sExceptionFileName, "ConvertToHexStr : " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Password encoding for gsApplicationType OLD: the password encrypted with clsEncryDecry.
		/// </summary>
		public static bool encrypting(ref string strText)
		{
			try
			{
				strText = clsEncryDecry.fnEncrypt(strText);
				return true;
			}
			catch (Exception ex)
			{
				fnAppendText(clsConstants.sExceptionFileName, "encrypting : " + ex.Message);
				return false;
			}
		}

		public static bool fnReadConfigAdminFile()
		{
			try
			{
				return fnLoadConfigAdmin(File.ReadAllText(clsConstants.gsConfigAdmin_FileName));
			}
			catch (Exception ex)
			{
				fnAppendText(clsConstants.sExceptionFileName, "fnReadConfigAdminFile : " + ex.Message);
				return false;
			}
		}

		public static bool fnReadEncryptedConfigAdminFile()
		{
			try
			{
				return fnLoadConfigAdmin(clsEncryDecry.fnDecrypt(File.ReadAllText(clsConstants.gsConfigAdmin_FileName)));
			}
			catch (Exception ex)
			{
				fnAppendText(clsConstants.sExceptionFileName, "fnReadEncryptedConfigAdminFile : " + ex.Message);
				return false;
			}
		}

		private static bool fnLoadConfigAdmin(string strXml)
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.LoadXml(strXml);
			clsConstants.gsMGDBSet_DBIPAddress = fnElementText(xDoc, clsConstants.const_xElementNM_MG_SERVER);
			clsConstants.gsMGDBSet_DBName = fnElementText(xDoc, clsConstants.const_xElementNM_MG_DATABASE);
			clsConstants.gsMGDBSet_DBUserId = fnElementText(xDoc, clsConstants.const_xElementNM_MG_UID);
			clsConstants.gsMGDBSet_DBPassword = fnElementText(xDoc, clsConstants.const_xElementNM_MG_PWD);
			clsConstants.gsMGDBSet_OdinDBIPAddress = fnElementText(xDoc, clsConstants.const_xElementNM_MG_OMSSERVER);
			clsConstants.gsMGDBSet_OdinDBName = fnElementText(xDoc, clsConstants.const_xElementNM_MG_OMSDATABASE);
			clsConstants.gsMGDBSet_OdinDBUserId = fnElementText(xDoc, clsConstants.const_xElementNM_MG_OMSUID);
			clsConstants.gsMGDBSet_OdinDBPassword = fnElementText(xDoc, clsConstants.const_xElementNM_MG_OMSPWD);
			return true;
		}

		/// <summary>
		/// Text of the first element of that name, or "" when the file has none.
		/// </summary>
		public static string fnElementText(XmlDocument xDoc, string strElement)
		{
			XmlNodeList xNodes = xDoc.GetElementsByTagName(strElement);
			return xNodes.Count > 0 ? xNodes[0].InnerText.Trim() : "";
		}
	}
}
