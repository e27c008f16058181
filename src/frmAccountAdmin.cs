/*
 * Two plain holder classes pair a caption with a short value and a checked flag, and
 * LoginModeCheck also keeps an index. Constructors store their arguments as given, without
 * validation.
 */
using System.Windows.Forms;

using System.Data.SqlClient;
using Microsoft.Win32;
using System.Security.Principal;
using System.Management;


namespace WinAppConfigAdmin
{
    class IWinSegmentCheck
    {
        public string DisplayText;
        public short Value;
        public bool Checked;
        public IWinSegmentCheck(string displayText, short value, bool check)
        {
            DisplayText = displayText;
            Value = value;
            Checked = check;
        }
        /// <summary>
        /// WinForms list controls display an item through its ToString result, so this override
        /// makes DisplayText the visible caption.
        /// </summary>
        public override string ToString()
        {
            return DisplayText;
        }
    }

    class LoginModeCheck
    {
        public string DisplayText;
        public short Value;
        public bool Checked;
        public int index;
        public LoginModeCheck(string displayText, short value, bool check, int index)
        {
            DisplayText = displayText;
            Value = value;
            Checked = check;
            this.index = index;
        }
        /// <summary>
        /// As in IWinSegmentCheck, the shown caption comes only from DisplayText, never from Value
        /// or index.
        /// </summary>
        public override string ToString()
        {
            return DisplayText;
        }
    }
}
