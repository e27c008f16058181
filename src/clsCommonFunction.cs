using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using OCFileEncryDecry;

namespace WinAppConfigAdmin
{
	/// <summary>
	/// Functions shared by the forms: the log file, the password encodings, the reading of
	/// ConfigAdmin.xml into the clsConstants database settings, and the loading, grids and saving
	/// of the settings files.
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

		/// <summary>
		/// The settings file as a document, or null after telling the user it can't be read.
		/// </summary>
		public static XmlDocument fnLoadXmlFile(string strFileName)
		{
			try
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(strFileName);
				return xDoc;
			}
			catch (Exception ex)
			{
				fnAppendText(clsConstants.sExceptionFileName, "fnLoadXmlFile : " + ex.Message);
				MessageBox.Show("Unable to read " + strFileName + " file..", clsConstants.const_XMLAdmin, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
		}

		/// <summary>
		/// Writes the document to the settings file: its text encrypted with clsEncryDecry when
		/// bEncrypt, else plain.
		/// </summary>
		public static bool fnSaveXmlFile(XmlDocument xDoc, string strFileName, bool bEncrypt)
		{
			try
			{
				if (bEncrypt)
					File.WriteAllText(strFileName, clsEncryDecry.fnEncrypt(xDoc.OuterXml));
				else
					xDoc.Save(strFileName);
				MessageBox.Show(strFileName + " file saved.", clsConstants.const_XMLAdmin, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to save " + strFileName + " file.. " + ex.Message, clsConstants.const_XMLAdmin, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// A document of root strRoot with one element per row of a Name/Value grid.
		/// </summary>
		public static XmlDocument fnGridToXmlDocument(DataGridView grdSettings, string strRoot)
		{
			grdSettings.EndEdit();
			XmlDocument xDoc = new XmlDocument();
			xDoc.AppendChild(xDoc.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement xRoot = (XmlElement)xDoc.AppendChild(xDoc.CreateElement(strRoot));
			foreach (DataGridViewRow oRow in grdSettings.Rows)
				xRoot.AppendChild(xDoc.CreateElement(Convert.ToString(oRow.Cells[0].Value))).InnerText = Convert.ToString(oRow.Cells[1].Value);
			return xDoc;
		}

		/// <summary>
		/// One grid row per element, its cells the values of the attributes in column order; the
		/// row's Tag keeps the element for fnGridToAttributes.
		/// </summary>
		public static void fnFillAttributeGrid(DataGridView grdFields, System.Collections.IEnumerable xElements, string[] strAttributes)
		{
			grdFields.Rows.Clear();
			foreach (XmlElement xElement in xElements)
			{
				DataGridViewRow oRow = grdFields.Rows[grdFields.Rows.Add()];
				oRow.Tag = xElement;
				for (int i = 0; i < strAttributes.Length; i++)
					oRow.Cells[i].Value = xElement.GetAttribute(strAttributes[i]);
			}
		}

		/// <summary>
		/// Writes the grid's cells back into the attributes of the rows' elements.
		/// </summary>
		public static void fnGridToAttributes(DataGridView grdFields, string[] strAttributes)
		{
			grdFields.EndEdit();
			foreach (DataGridViewRow oRow in grdFields.Rows)
				for (int i = 0; i < strAttributes.Length; i++)
					((XmlElement)oRow.Tag).SetAttribute(strAttributes[i], Convert.ToString(oRow.Cells[i].Value));
		}
	}
}
