/*
 * Builds the column headers and rows of WinForms ListView grids. bfnAddColumnsHeader turns three
 * parallel arrays (captions, pixel widths, alignment codes) into columns. bfnAddRowData appends
 * one row whose array element i lands in column i. SetUserListColumnHeaders fills those three
 * arrays for the twelve-column user list and passes them to bfnAddColumnsHeader. The _IDX
 * constants tie each caption, width and alignment to the same slot, so a row array built with the
 * same indices lines up with the headers. All members are static and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace WinAppConfigAdmin
{
    public class clsListViewCommon
    {
        /// <summary>
        /// User status codes numbered 0 to 3.
        /// </summary>
        public const int const_ValidUser = 0;
        public const int const_SuspendedUser = 1;
        public const int const_LockUser = 2;
        public const int const_DisabledUser = 3;

        /// <summary>
        /// Sizes the three arrays in SetUserListColumnHeaders. The twelve _IDX values below must
        /// stay distinct and lie in 0..11. An index at or above this count throws
        /// IndexOutOfRangeException. A slot no index covers is left with a null caption, zero width
        /// and alignment code 0.
        /// </summary>
        public const int const_UserList_LstView_Col_Count = 12;
        public const int const_UserList_LstView_RowNo_IDX = 0;
        public const int const_UserList_LstView_UserId_IDX = 1;
        public const int const_UserList_LstView_UserCode_IDX = 2;
        public const int const_UserList_LstView_UserName_IDX = 3;
        public const int const_UserList_LstView_UserStatus_IDX = 4;
        public const int const_UserList_LstView_SessionId_IDX = 5;
        public const int const_UserList_LstView_BcastTimeInterval_IDX = 6;
        public const int const_UserList_LstView_MoblieNoValidation_IDX = 7;
        public const int const_UserList_LstView_MobileNo_IDX = 8;
        public const int const_UserList_LstView_LastLogonTime_IDX = 9;
        public const int const_UserList_LstView_ExpiryDate_IDX = 10;
        public const int const_UserList_LstView_Connection_Mode_IDX = 11;


        /// <summary>
        /// Header captions, placed by SetUserListColumnHeaders at the slot named by the matching
        /// _IDX constant.
        /// </summary>
        private const String const_UserList_LstView_RowNo_STR = "Sr. No";
        private const String const_UserList_LstView_UserId_STR = "User Id";
        private const String const_UserList_LstView_UserCode_STR = "User Code";
        private const String const_UserList_LstView_UserPassword_STR = "Password";
        private const String const_UserList_LstView_UserName_STR = "Name";
        private const String const_UserList_LstView_UserStatus_STR = "Status";
        private const String const_UserList_LstView_LastLogonTime_STR = "Last Logon Time";
        private const String const_UserList_LstView_SessionId_STR = "Session Id";
        public const String const_UserList_LstView_BcastTimeInterval_STR = "Broadcast Mode";
        public const String const_UserList_LstView_MobileNoValidation_STR = "Mobile No Validation";
        public const String const_UserList_LstView_MobileNo_STR = "Mobile No";
       
        public const String const_UserList_LstView_ExpiryDate_STR = "Expiry Date(For iWin Prepaid Users)";
        public const String const_UserList_LstView_ConnectedMode="Connected mode";

        /// <summary>
        /// Column widths in pixels, assigned straight to ColumnHeader.Width.
        /// </summary>
        private const int const_UserList_LstView_RowNo_WIDTH = 35;
        private const int const_UserList_LstView_UserId_WIDTH = 85;
        private const int const_UserList_LstView_UserCode_WIDTH = 85;
        private const int const_UserList_LstView_UserPassword_WIDTH = 1;
        private const int const_UserList_LstView_UserName_WIDTH = 90;
        private const int const_UserList_LstView_UserStatus_WIDTH = 45;
        private const int const_UserList_LstView_LastLogonTime_WIDTH = 155;
        private const int const_UserList_LstView_SessionId_WIDTH = 80;
        private const int const_UserList_LstView_BcastTimeInterval_WIDTH = 105;
        private const int const_UserList_LstView_MoblieNoValidation_WIDTH = 100;
        private const int const_UserList_LstView_MobileNo_WIDTH = 100;
       
        private const int const_UserList_LstView_ExpiryDate_WIDTH = 180;
        private const int const_UserList_LstView_ConnectedMode_WIDTH = 100;

        /// <summary>
        /// Alignment codes as bfnAddColumnsHeader reads them: 1 is left, 2 is centre, 3 is right,
        /// and any other value falls back to left.
        /// </summary>
        private const int const_UserList_LstView_RowNo_Align = 3;
        private const int const_UserList_LstView_UserId_Align = 3;
        private const int const_UserList_LstView_UserCode_Align = 1;
        private const int const_UserList_LstView_UserPassword_Align = 1;
        private const int const_UserList_LstView_UserName_Align = 1;
        private const int const_UserList_LstView_UserStatus_Align = 3;
        private const int const_UserList_LstView_LastLogonTime_Align = 3;
        private const int const_UserList_LstView_SessionId_Align = 1;
        private const int const_UserList_LstView_BcastTimeInterval_Align = 3;
        private const int const_UserList_LstView_MoblieNoValidation_Align = 3;
        private const int const_UserList_LstView_MobileNo_Align = 1;
       
        private const int const_UserList_LstView_ExpiryDate_Align = 1;
        private const int const_UserList_LstView_ConnectedMode_Align = 1;

        public clsListViewCommon()
        {
        }

        // All methods

        public static bool bfnAddColumnsHeader(System.Windows.Forms.ListView objListView, String[] sAllColHeads, int[] sAllColHeadWidths, int[] sAllColHeadAligns)
        {
            // ListView.Clear drops both the items and the columns, so any rows already shown are
            // lost along with the old headers.
            objListView.Clear();
            objListView.ForeColor = Color.Black;
            objListView.BackColor = Color.White;
            objListView.FullRowSelect = true;

            int lenI, loopCount;
            // The column count comes from the captions array alone. The widths and alignments
            // arrays must be at least this long or an IndexOutOfRangeException is thrown, and any
            // extra entries are ignored. An empty captions array leaves the view with no columns.
            loopCount = sAllColHeads.Length;
            for (lenI = 0; lenI < loopCount; lenI++)
            {
                ColumnHeader objColumnHeader1 = new ColumnHeader();
                objColumnHeader1.Text = sAllColHeads[lenI];
                objColumnHeader1.Width = sAllColHeadWidths[lenI];
                // Maps the numeric alignment code to HorizontalAlignment. For example, code 2
                // gives Center, and 0 or 4 fall to the default of Left.
                switch (sAllColHeadAligns[lenI])
                {
                    case 1:
                        objColumnHeader1.TextAlign = HorizontalAlignment.Left;
                        break;
                    case 2:
                        objColumnHeader1.TextAlign = HorizontalAlignment.Center;
                        break;
                    case 3:
                        objColumnHeader1.TextAlign = HorizontalAlignment.Right;
                        break;
                    default:
                        objColumnHeader1.TextAlign = HorizontalAlignment.Left;
                        break;
                }
                // Columns were emptied above and are added in index order, so inserting at lenI
                // always appends to the end.
                objListView.Columns.Insert(lenI, objColumnHeader1);
                objColumnHeader1 = null;
            }
            // Always returns true; any failure shows up as an exception instead.
            return true;
        }

        /// <summary>
        /// Appends one row at the end of the view from an array of cell strings, in column order.
        /// </summary>
        public static bool bfnAddRowData(System.Windows.Forms.ListView objListView, String[] sAllRowData)
        {
            int lenI, loopCount, ilvCount;
            // The array must hold at least one element: an empty array throws on the
            // sAllRowData[0] read below. A null array throws on the Length read here.
            loopCount = sAllRowData.Length;
            ilvCount = objListView.Items.Count;

            ListViewItem objlstViewItem1 = new ListViewItem();
            // Element 0 becomes the item's own text, which the ListView shows in the first column
            // and keeps as sub-item 0.
            objlstViewItem1.Text = sAllRowData[0];
            for (lenI = 1; lenI < loopCount; lenI++)
            {
                ListViewItem.ListViewSubItem objlstViewItemSubItem = new ListViewItem.ListViewSubItem();
                objlstViewItemSubItem.Text = sAllRowData[lenI];
                // Because sub-item 0 already holds the item text, inserting at lenI puts element
                // lenI in column lenI. For example, {"1", "u01", "C01"} yields three cells in
                // columns 0, 1 and 2. Elements beyond the column count are kept but not displayed.
                objlstViewItem1.SubItems.Insert(lenI, objlstViewItemSubItem);
            }
            // Inserting at the count read before the item was built places the new row after all
            // existing rows.
            objListView.Items.Insert(ilvCount, objlstViewItem1);
            return true;
        }

        /// <summary>
        /// Replaces whatever columns and rows the given ListView holds with the twelve user-list
        /// headers, each with its fixed caption, width and alignment.
        /// </summary>
        public static void SetUserListColumnHeaders(ListView objLstViewUserList)
        {
            // All three arrays share one length, which keeps bfnAddColumnsHeader's parallel-array
            // reads in bounds.
            String[] sColHeads = new String[const_UserList_LstView_Col_Count];
            int[] sColWidths = new int[const_UserList_LstView_Col_Count];
            int[] sColAligns = new int[const_UserList_LstView_Col_Count];

            // Each slot is chosen by its _IDX constant, so column order follows the index values
            // rather than the order of these statements.
            sColHeads[const_UserList_LstView_RowNo_IDX] = const_UserList_LstView_RowNo_STR;
            sColHeads[const_UserList_LstView_UserId_IDX] = const_UserList_LstView_UserId_STR;
            sColHeads[const_UserList_LstView_UserCode_IDX] = const_UserList_LstView_UserCode_STR;
            sColHeads[const_UserList_LstView_UserName_IDX] = const_UserList_LstView_UserName_STR;
            sColHeads[const_UserList_LstView_UserStatus_IDX] = const_UserList_LstView_UserStatus_STR;
            // LastLogonTime_IDX is 9, so "Last Logon Time" becomes the tenth column even though it
            // is assigned sixth here.
            sColHeads[const_UserList_LstView_LastLogonTime_IDX] = const_UserList_LstView_LastLogonTime_STR;
            sColHeads[const_UserList_LstView_SessionId_IDX] = const_UserList_LstView_SessionId_STR;
            sColHeads[const_UserList_LstView_BcastTimeInterval_IDX] = const_UserList_LstView_BcastTimeInterval_STR;
            sColHeads[const_UserList_LstView_MoblieNoValidation_IDX] = const_UserList_LstView_MobileNoValidation_STR;
            sColHeads[const_UserList_LstView_MobileNo_IDX] = const_UserList_LstView_MobileNo_STR;
          
            sColHeads[const_UserList_LstView_ExpiryDate_IDX] = const_UserList_LstView_ExpiryDate_STR;
            sColHeads[const_UserList_LstView_Connection_Mode_IDX] = const_UserList_LstView_ConnectedMode;

            // Widths sum to 35+85+85+90+45+155+80+105+100+100+180+100 = 1160 pixels, so a narrower
            // view shows a horizontal scroll bar in details view.
            sColWidths[const_UserList_LstView_RowNo_IDX] = const_UserList_LstView_RowNo_WIDTH;
            sColWidths[const_UserList_LstView_UserId_IDX] = const_UserList_LstView_UserId_WIDTH;
            sColWidths[const_UserList_LstView_UserCode_IDX] = const_UserList_LstView_UserCode_WIDTH;
            sColWidths[const_UserList_LstView_UserName_IDX] = const_UserList_LstView_UserName_WIDTH;
            sColWidths[const_UserList_LstView_UserStatus_IDX] = const_UserList_LstView_UserStatus_WIDTH;
            sColWidths[const_UserList_LstView_LastLogonTime_IDX] = const_UserList_LstView_LastLogonTime_WIDTH;
            sColWidths[const_UserList_LstView_SessionId_IDX] = const_UserList_LstView_SessionId_WIDTH;
            sColWidths[const_UserList_LstView_BcastTimeInterval_IDX] = const_UserList_LstView_BcastTimeInterval_WIDTH;
            sColWidths[const_UserList_LstView_MoblieNoValidation_IDX] = const_UserList_LstView_MoblieNoValidation_WIDTH;
            sColWidths[const_UserList_LstView_MobileNo_IDX] = const_UserList_LstView_MobileNo_WIDTH;
           
            sColWidths[const_UserList_LstView_ExpiryDate_IDX] = const_UserList_LstView_ExpiryDate_WIDTH;
            sColWidths[const_UserList_LstView_Connection_Mode_IDX] = const_UserList_LstView_ConnectedMode_WIDTH;

            // With these codes, row number, user id, status, last logon time, broadcast mode and
            // mobile validation are right-aligned; the other columns are left-aligned.
            sColAligns[const_UserList_LstView_RowNo_IDX] = const_UserList_LstView_RowNo_Align;
            sColAligns[const_UserList_LstView_UserId_IDX] = const_UserList_LstView_UserId_Align;
            sColAligns[const_UserList_LstView_UserCode_IDX] = const_UserList_LstView_UserCode_Align;
            sColAligns[const_UserList_LstView_UserName_IDX] = const_UserList_LstView_UserName_Align;
            sColAligns[const_UserList_LstView_UserStatus_IDX] = const_UserList_LstView_UserStatus_Align;
            sColAligns[const_UserList_LstView_LastLogonTime_IDX] = const_UserList_LstView_LastLogonTime_Align;
            sColAligns[const_UserList_LstView_SessionId_IDX] = const_UserList_LstView_SessionId_Align;
            sColAligns[const_UserList_LstView_BcastTimeInterval_IDX] = const_UserList_LstView_BcastTimeInterval_Align;
            sColAligns[const_UserList_LstView_MoblieNoValidation_IDX] = const_UserList_LstView_MoblieNoValidation_Align;
            sColAligns[const_UserList_LstView_MobileNo_IDX] = const_UserList_LstView_MobileNo_Align;

            sColAligns[const_UserList_LstView_ExpiryDate_IDX] = const_UserList_LstView_ExpiryDate_Align;
            sColAligns[const_UserList_LstView_Connection_Mode_IDX] = const_UserList_LstView_ConnectedMode_Align;
            // Clear List view items.
            objLstViewUserList.Clear();
            // bfnAddColumnsHeader clears the view again, sets black text on white with full-row
            // selection, then adds the twelve headers. Its always-true result is not used here.
            bfnAddColumnsHeader(objLstViewUserList, sColHeads, sColWidths, sColAligns);
        }

    }
}
