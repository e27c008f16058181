/*
 * Gives an administration tool its data access to two SQL Server databases and its path to a
 * message queue. The Generate methods build connection strings from clsConstants, the Open methods
 * create connections held in public fields, and every query method then reuses those fields. Some
 * methods open and close around their own work, while the settings and market-detail methods
 * expect the caller to have opened the main connection already. Values read by the Get methods are
 * kept in public fields that the matching Update methods write back. Notifications are ASCII
 * pipe-delimited tag=value strings sent through one lazily created MessageQueue, and most failures
 * are caught and turned into a false or null result or a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Messaging;
using System.Collections;
using WinAppConfigAdmin;

namespace WinAppConfigAdmin
{
    /// <summary>
    /// One instance carries the connection state, the loaded settings values and the open queue, so
    /// a method that reads settings and the one that writes them back must run on the same
    /// instance.
    /// </summary>
    public class clsSQLCommon
    {
        /// <summary>
        /// Values for the nOrderBy argument of GetUserListRowData: 1 sorts by UserId, 2 sorts by
        /// LastLogonTime descending.
        /// </summary>
        public const int const_Usercode = 1;
        public const int const_LastLogonTime = 2;
        /// <summary>
        /// Values for nGroupby in GetUserListRowData: 1 keeps only users with a current session and
        /// takes the logon time from that session; 2 lists every user.
        /// </summary>
        public const int const_conn_users = 1;
        public const int const_all_users = 2;
        /// <summary>
        /// Main database connection shared by every method except the dealer lookups;
        /// OpenDBConnections replaces it and CloseDBConnection sets it to null after closing it.
        /// </summary>
        public SqlConnection MGConObject;
        /// <summary>
        /// Connection to the second database, built from the second set of clsConstants values;
        /// only SendUserDownload and SendAllUserDownloadMessage use it.
        /// </summary>
        public SqlConnection MGConObjectMGR;
        /// <summary>
        /// Created once by bOpenQueue and reused for every send while bQueue is true.
        /// </summary>
        private MessageQueue oMessageQueue;
        private string sMsgCaption = "User Information";
        private string MGConnectionString = "";
        private string MGConnectionStringMGR = "";
        /// <summary>
        /// Filled from the first row of tbl_UserSettings by GetMGDBUserSettings and written back by
        /// UpdateMGDBUserSettings; all five become 0 when that row's first column is null.
        /// </summary>
        public int nMaxDaysAllowedForPasswordExpiry = 0;
        public int nDaysForPwdExpiryWarning=0;
        public int nMaxFailedAttemptAllowed=0;
        public int nNoOfLastPasswordsNotAllowToSet=0;
        public int nKeepAliveTime = 0;
        /// <summary>
        /// Filled by GetMGDBUserCommonSettings from the ForceDownload and iWinVersion rows; they
        /// are strings because FieldValue is read through ToString, and niWinVersion starts as "0".
        /// </summary>
        public string nForceDownload = "";
        public string niWinVersion = "0";
        /// <summary>
        /// Per-segment flags loaded by GetIwinMarketDetails and sent back, in this field order, by
        /// UpdateIwinMarketDetails.
        /// </summary>
        public bool bNSEEQ_DMA = false;
        public bool bNSEDERV_DMA = false;
        public bool bBSEEQ_DMA = false;
        public bool bBSEDERV_DMA = false;
        public bool bMCX_DMA = false;
        public bool bNCDEX_DMA = false;
        public bool bMCXSX_DMA = false;
        /// <summary>
        /// Set once the queue object has been created and never reset, so the same queue is reused
        /// for the life of the instance.
        /// </summary>
        bool bQueue = false;

        public clsSQLCommon()
        {
        }

        /// <summary>
        /// Builds a SQL-authentication connection string from clsConstants. It must run before
        /// OpenDBConnections, which only reads the stored string; the result is true in every case.
        /// </summary>
        public bool GenerateConnectionString()
        {
            MGConnectionString = "Data Source="+clsConstants.gsMGDBSet_DBIPAddress + 
                ";Initial Catalog=" + clsConstants.gsMGDBSet_DBName + 
                ";user id=" + clsConstants.gsMGDBSet_DBUserId + ";password=" + clsConstants.gsMGDBSet_DBPassword;
            return true;

        }
        /// <summary>
        /// Same as GenerateConnectionString but for the second database; OpenDBConnectionsMGR
        /// depends on it having run first.
        /// </summary>
        public bool GenerateConnectionStringMGR()
        {
            MGConnectionStringMGR = "Data Source="+clsConstants.gsMGDBSet_OdinDBIPAddress + 
                ";Initial Catalog=" + clsConstants.gsMGDBSet_OdinDBName + 
                ";user id=" + clsConstants.gsMGDBSet_OdinDBUserId + ";password=" + clsConstants.gsMGDBSet_OdinDBPassword;
            return true;
        }

        /// <summary>
        /// Builds a fresh connection on every call: an open one is closed first, and one in any
        /// other state is dropped without closing. Any exception from creating or opening it
        /// becomes false, so callers must check the result rather than catch.
        /// </summary>
        public bool OpenDBConnections()
        {
            try
            {
                if (MGConObject != null)
                {
                    if (MGConObject.State == ConnectionState.Open)
                    {
                        MGConObject.Close();
                        MGConObject = null;
                    }
                }

                MGConObject = new SqlConnection(MGConnectionString);
                MGConObject.Open();
                
            }

            catch (Exception)
            {
                return false;
            }
            return true;


        }
        /// <summary>
        /// Closes and clears the main connection only when it is open; a connection that is already
        /// closed stays in the field. MGConObject is dereferenced, so a prior OpenDBConnections
        /// call is expected.
        /// </summary>
        public bool CloseDBConnection()
        {
            if (MGConObject.State == ConnectionState.Open)
            {
                MGConObject.Close();
                MGConObject = null;
            }

            return true;
        }
        /// <summary>
        /// Same replace-then-open rule as OpenDBConnections, applied to MGConObjectMGR with the
        /// second connection string.
        /// </summary>
        public bool OpenDBConnectionsMGR()
        {
            try
            {
                if (MGConObjectMGR != null)
                {
                    if (MGConObjectMGR.State == ConnectionState.Open)
                    {
                        MGConObjectMGR.Close();
                        MGConObjectMGR = null;
                    }
                }

                MGConObjectMGR = new SqlConnection(MGConnectionStringMGR);
                MGConObjectMGR.Open();

            }

            catch (Exception)
            {
                return false;
            }
            return true;


        }
        /// <summary>
        /// Closes and clears MGConObjectMGR only when it is open; the field must be non-null.
        /// </summary>
        public bool CloseDBConnectionMGR()
        {
            if (MGConObjectMGR.State == ConnectionState.Open)
            {
                MGConObjectMGR.Close();
                MGConObjectMGR = null;
            }

            return true;
        }

        /// <summary>
        /// Reads only the first row of tbl_UserSettings into the five public settings fields. It
        /// uses MGConObject as it stands, so the caller must have opened it. Only column 0 is
        /// checked for null: when it is null all five fields reset to 0, and when there is no row
        /// at all the fields keep their previous values.
        /// </summary>
        public bool GetMGDBUserSettings()
        {
            string sSQL = "select MaxDaysAllowedForPasswordExpiry,DaysForPwdExpiryWarning,MaxFailedAttemptAllowed,NoOfLastPasswordsNotAllowToSet,UserKeepAliveTime from tbl_UserSettings";
            int nID;
            nID = 0;
            try
            {
                SqlCommand MGCommandSelect = new SqlCommand(sSQL, this.MGConObject);
                // Execute Reader for persisting information.
                SqlDataReader MGDBReader = MGCommandSelect.ExecuteReader();
                if (MGDBReader.Read())
                {
                    if (!(MGDBReader.IsDBNull(0)))
                    {
                        nMaxDaysAllowedForPasswordExpiry = MGDBReader.GetInt32(0);
                        nDaysForPwdExpiryWarning = MGDBReader.GetInt32(1);
                        nMaxFailedAttemptAllowed = MGDBReader.GetInt32(2);
                        nNoOfLastPasswordsNotAllowToSet = MGDBReader.GetInt32(3);
                        nKeepAliveTime = MGDBReader.GetInt32(4);
                    }
                    else
                    {
                        nMaxDaysAllowedForPasswordExpiry = 0;
                        nDaysForPwdExpiryWarning = 0;
                        nMaxFailedAttemptAllowed = 0;
                        nNoOfLastPasswordsNotAllowToSet = 0;
                        nKeepAliveTime = 0;
                    }

                }
                // Close the reader.
                MGDBReader.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }


        /// <summary>
        /// Scans every name/value row of tbl_GatewayCommonSettings and keeps the values of the
        /// ForceDownload and iWinVersion rows, ignoring other names. MGConObject must already be
        /// open.
        /// </summary>
        public bool GetMGDBUserCommonSettings()
        {
            string sSQL = "select FieldName,FieldValue from tbl_GatewayCommonSettings";

            try
            {
                SqlCommand MGCommandSelect = new SqlCommand(sSQL, this.MGConObject);
                // Execute Reader for persisting information.
                SqlDataReader MGDBReader = MGCommandSelect.ExecuteReader();
                while (MGDBReader.Read())
                {
                    // A null FieldName resets both values to "0" and overrides any earlier row, so
                    // the outcome depends on row order.
                    if (!(MGDBReader.IsDBNull(0)))
                    {
                        if (MGDBReader["FieldName"].ToString() == "ForceDownload")
                            nForceDownload = MGDBReader["FieldValue"].ToString();

                        if (MGDBReader["FieldName"].ToString() == "iWinVersion")
                            niWinVersion = MGDBReader["FieldValue"].ToString();
                    }
                    else
                    {
                        nForceDownload = "0";
                        niWinVersion = "0";                       
                    }

                }
                // Close the reader.
                MGDBReader.Close();

                return true;
            }
            catch (Exception ex)
            {
                // Errors go to the exception file named in clsConstants as well as to the debug
                // output.
                clsCommonFunction.fnAppendText(clsConstants.sExceptionFileName, "GetMGDBUserCommonSettings : " + ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Opens the main connection only when it is missing or not open, and leaves it open
        /// afterwards. The result of that open isn't checked; a failed open shows up as an
        /// exception from ExecuteNonQuery, which the catch turns into false.
        /// </summary>
        public bool UpdateRecordGetwayCommonSetting(string forceDownload,string iWinversion)
        {
            try
            {
                if (MGConObject == null || MGConObject.State != ConnectionState.Open)
                    OpenDBConnections();

                // The stored procedure receives both values as varchar parameters.
                string sSQL = "stp_InsertRecordGatewyCommonSettings";
                SqlCommand MGCommand = new SqlCommand(sSQL, this.MGConObject);
                MGCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter param1 = new SqlParameter("@ForceDownload", SqlDbType.VarChar);
                param1.Value = forceDownload;
                SqlParameter param2 = new SqlParameter("@iWinVersion", SqlDbType.VarChar);
                param2.Value = iWinversion;

                MGCommand.Parameters.Add(param1);
                MGCommand.Parameters.Add(param2);
                MGCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                clsCommonFunction.fnAppendText(clsConstants.sExceptionFileName, "UpdateRecordGetwayCommonSetting : " + ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Sets the expiry and status of one user. OpenDBConnections replaces any current main
        /// connection, and this method closes it on success. With flag true the expiry becomes the
        /// number of seconds from the query's base date to the server's current time plus
        /// nNoofDays, so nNoofDays 30 stores the count for 30 days from now; with flag false it
        /// becomes -1, which GetUserListRowData shows as "NA".
        /// </summary>
        public bool SetUserExpiryDate(string UID,bool flag,int nstatus, int nNoofDays)
        {
            string sSQL = "";
            try
            {
                if (!OpenDBConnections()) //opem
                {
                    MessageBox.Show($" Unable To Connect with OdinConnect Database," + Convert.ToChar(13) + " Please update the ConfigAdmin.xml file", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // nNoofDays and nstatus go into the SQL text as numbers; only the user code is
                // sent as a parameter.
                if (flag.Equals(true))
                    sSQL = "update UserMaster set ExpiryDate=datediff(s,'01/01/1980',getdate()+" + nNoofDays + "),Status=" + nstatus + " where UserCode=@UserCode";
                else
                    sSQL = "update UserMaster set ExpiryDate=-1,Status=" + nstatus + " where UserCode=@UserCode";
                SqlCommand MGCommand1 = new SqlCommand(sSQL, MGConObject);
                MGCommand1.Parameters.AddWithValue("@UserCode", UID ?? "");
                // Execute Reader for persisting information.
                SqlDataReader MGDBReader1 = MGCommand1.ExecuteReader();
                // The update runs through ExecuteReader, and closing the reader right away
                // completes it before the connection is closed.
                MGDBReader1.Close();
                CloseDBConnection();
            }
            catch (Exception SQLEx)
            {
                MessageBox.Show(SQLEx.Message, sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one query from the ordering and grouping choices, runs it on a fresh main
        /// connection and returns an ArrayList of string arrays, one per user, laid out by
        /// clsListViewCommon column indexes. A second query counts current sessions into
        /// nConnectedUserCount. The connection is closed on success; a failed open or any error
        /// returns null, so callers must check for null.
        /// </summary>
        public ArrayList GetUserListRowData(ref int nConnectedUserCount, int nOrderBy, int nGroupby, string strPattern, string srchStatus)
        {
            string[] sUserData = null;
            ArrayList loListItems = new ArrayList(); 
            string sSQL = "select UserId,UserCode,UserPassword,Name,Status = case Status when 0 then 'Active' when 1 then 'Suspended' when 2 then 'Locked'" +
            "when 3 then 'Disabled'end ";

                // Connected-user lists take the logon time from the session row. All-user lists
                // convert UserMaster.LastLogonTime, stored as seconds from the base date, using
                // style 121 (yyyy-mm-dd hh:mi:ss.mmm).
                if (nGroupby == const_conn_users)
                    sSQL += ",convert(varchar(30),A.nLastLogonTime,121),";
                else
                    sSQL += ",convert(varchar(30),dateadd(ss,LastLogonTime,'01/01/1980'),121),";
                // SessionID prefers UserMaster.SessionId when it is non-empty, then the session
                // row's id, then an empty string. Mode is 'Stream' when UserMaster has a session
                // id, or when the session row has one and bInteractiveSocketStatus is above zero;
                // it is 'Refresh' for other sessions and empty when there is no session. Derived
                // table A keeps, for each user code, the row with the highest SrNo among rows with
                // nStatus 0 or 2 and a non-empty session id, and then drops those whose
                // nLogonStatusCode is -1.
                sSQL += "case Len(SessionId)" +
                                            "when 0 " +
                                             "then case when A.sSessionId is null then '' else case Len(A.sSessionId)" +
                                                      "when 0 " +
                                                       "then " +
                                                        "''" +
                                                   "else     A.sSessionId  end " +
                                               "end " +
                                         "else " +
                                             "SessionId end " + " AS SessionID " +
                                         ",BcastTimeInterval = " +
                                                "case BcastTimeInterval " +
                                                "when -1 then 'Refresh' " +
                                                "when 0 then 'Online' " +
                                                "when 5 then '5 Sec' " +
                                                "when 10 then '10 Sec' " +
                                                "when 15 then '15 Sec' " +
                                                "when 20 then '20 Sec' " +
                                                "when 25 then '25 Sec' " +
                                                "when 30 then '30 Sec' " +
                                                "when 35 then '35 Sec' " +
                                                "when 40 then '40 Sec' " +
                                                "when 45 then '45 Sec' " +
                                                "when 50 then '50 Sec' " +
                                                "when 55 then '55 Sec' " +
                                                "when 60 then '60 Sec'" +
                                                "end " +
                                             ",MobileNoValidation = " +
                                                "case MobileNoValidation " +
                                                "when 0 then 'Off' " +
                                                "when 1 then 'On' " +
                                                "end " +
                                             ",Mobile,convert(varchar(30),dateadd(s,ExpiryDate,'01/01/1980'),121) , case when Len(A.sSessionId) > 0 or Len (SessionId) > 0  then  case when SessionId is NOT NULL AND Len(SessionId) >  0 then 'Stream' " +
                                                "when A.sSessionId is NOT NULL AND Len(A.sSessionId) > 0  AND bInteractiveSocketStatus > 0 then 'Stream' " +
               		                            "else 'Refresh'  end  else '' end as Mode" +
                            " from UserMaster left join " +
                     "((select sSessionId,sUserId,bInteractiveSocketStatus,nLastLogonTime from SessionMaster with (nolock) where " +
                                            "SrNo in (select MAX(SrNo) from SessionMaster with (nolock) " +
                                                    "where nStatus in (2,0) AND Len(sSessionId) >  0 group by sUserCode) " +
                                                "and " +
                                                    "nLogonStatusCode != -1))" +
                       " A on UserId = A.sUserId ";

            // For a valid pair of arguments exactly one of the four blocks runs; any other
            // combination adds no where or order clause. srchStatus is raw SQL placed between the
            // where condition and the next clause, so it must be empty or a complete condition
            // that begins with and and ends with a space.
            if ((nOrderBy == const_Usercode) && (nGroupby == const_conn_users))
            {
                // For connected users, only rows that joined a current session are kept.
                sSQL += " where Len(A.sSessionId)>0 ";
                sSQL = sSQL + srchStatus + "and UserId like @Pattern + '%' order by UserId ";
            }

            if ((nOrderBy == const_LastLogonTime) && (nGroupby == const_conn_users))
            {
                sSQL += " where Len(A.sSessionId)>0 ";
                sSQL = sSQL + srchStatus + " and UserId like @Pattern + '%'order by LastLogonTime desc";
            }

            if ((nOrderBy == const_Usercode) && (nGroupby == const_all_users))
            {
                sSQL = sSQL + "where UserId like @Pattern + '%'" + srchStatus + "order by UserId  ";
            }
            if ((nOrderBy == const_LastLogonTime) && (nGroupby == const_all_users))
            {
                sSQL = sSQL + "where UserId like @Pattern + '%' " + srchStatus + "order by LastLogonTime desc ";
            }

            try
            {
                // Open DB Connection

                if (!OpenDBConnections())
                {
                    return null;
                }

                SqlCommand MGCommandSelect = new SqlCommand(sSQL, this.MGConObject);
                // strPattern works as a prefix: UserId is matched against the pattern followed by
                // %, so a null or empty pattern matches every user id.
                MGCommandSelect.Parameters.AddWithValue("@Pattern", strPattern ?? "");
                // Execute Reader for persisting information.
                SqlDataReader MGDBReader = MGCommandSelect.ExecuteReader();
                // Row numbers shown in the list start at 1 and follow the query order.
                int nCount = 1;
                //Read the User Details
                while (MGDBReader.Read())
                {
                    sUserData = new string[clsListViewCommon.const_UserList_LstView_Col_Count];
                    // UserList
                    sUserData[clsListViewCommon.const_UserList_LstView_RowNo_IDX] = nCount.ToString();
                    // Ordinals follow the select list: 0 UserId, 1 UserCode, 3 Name, 4 status
                    // text, 5 logon time, 6 SessionID, 7 to 9 broadcast interval, validation and
                    // mobile, 10 expiry, 11 Mode. Adding or moving a column in the select shifts
                    // all of them.
                    sUserData[clsListViewCommon.const_UserList_LstView_UserId_IDX] = MGDBReader.GetString(0).Trim();
                    sUserData[clsListViewCommon.const_UserList_LstView_UserCode_IDX] = MGDBReader.GetString(1).Trim();
                    sUserData[clsListViewCommon.const_UserList_LstView_UserName_IDX] = MGDBReader.GetString(3).Trim();
                    sUserData[clsListViewCommon.const_UserList_LstView_UserStatus_IDX] = MGDBReader.GetValue(4).ToString();
                    // A LastLogonTime of zero converts to the base date itself, which is shown as
                    // blank.
                    if (MGDBReader.GetString(5) != "1980-01-01 00:00:00.000")
                    {
                        sUserData[clsListViewCommon.const_UserList_LstView_LastLogonTime_IDX] = MGDBReader.GetString(5);
                    }
                    else
                    {
                        sUserData[clsListViewCommon.const_UserList_LstView_LastLogonTime_IDX] = "";
                    }
                    sUserData[clsListViewCommon.const_UserList_LstView_SessionId_IDX] = MGDBReader.GetString(6);
                    sUserData[clsListViewCommon.const_UserList_LstView_BcastTimeInterval_IDX] = MGDBReader.GetSqlValue(7).ToString();
                    sUserData[clsListViewCommon.const_UserList_LstView_MoblieNoValidation_IDX] = MGDBReader.GetSqlValue(8).ToString();
                    sUserData[clsListViewCommon.const_UserList_LstView_MobileNo_IDX] = MGDBReader.GetSqlValue(9).ToString();
                    System.Diagnostics.Debug.WriteLine(MGDBReader.GetSqlValue(10).ToString());
                    // An ExpiryDate of -1, as written by SetUserExpiryDate with flag false,
                    // converts to one second before the base date and is shown as NA.
                    if (MGDBReader.GetSqlValue(10).ToString().Equals("1979-12-31 23:59:59.000"))
                        sUserData[clsListViewCommon.const_UserList_LstView_ExpiryDate_IDX] = "NA";
                    else
                        sUserData[clsListViewCommon.const_UserList_LstView_ExpiryDate_IDX] = MGDBReader.GetSqlValue(10).ToString();

                    sUserData[clsListViewCommon.const_UserList_LstView_Connection_Mode_IDX] = MGDBReader.GetSqlValue(11).ToString();
                    
                    System.Diagnostics.Debug.WriteLine(sUserData[clsListViewCommon.const_UserList_LstView_SessionId_IDX]);
                    loListItems.Add(sUserData);

                    nCount = nCount + 1;
                }
                // Close the reader.
                MGDBReader.Close();
                MGCommandSelect = null;
                // Counts the same latest-session rows as table A, without the pattern or status
                // filters, so the count can differ from the number of rows returned.
                string sSQL1 = "select count(1) from SessionMaster with (nolock) " +
                            " where " +
                            "SrNo in (select MAX(SrNo) from SessionMaster with (nolock) " +
                                    "where nStatus in (2,0) AND Len(sSessionId) >  0 group by sUserCode) " +
                                " and " +
                                    "nLogonStatusCode != -1";
                MGCommandSelect = new SqlCommand(sSQL1, this.MGConObject);
                // Execute Reader for persisting information.
                MGDBReader = MGCommandSelect.ExecuteReader();

                if (MGDBReader.Read())
                {
                    if (!(MGDBReader.IsDBNull(0)))
                    {
                        nConnectedUserCount = MGDBReader.GetInt32(0);
                    }
                    else
                    {
                        nConnectedUserCount = 0;
                    }
                }
                else
                {
                    nConnectedUserCount = 0; 
                }
                MGDBReader.Close();
                CloseDBConnection();
                return loListItems;

            }

            catch (Exception SQLEx)
            {
                MessageBox.Show(SQLEx.Message, "const_MsgCaption");
                return null;

            }


        }



        /// <summary>
        /// Sets Status for one user. When the new status is 0, which GetUserListRowData shows as
        /// Active, the same batch also deletes that user's rows from tbl_UserFailedLoginAttempt.
        /// nStatus goes into the SQL as a number. The open result isn't checked, so a failed open
        /// surfaces as an exception and the method returns false.
        /// </summary>
        public bool UpdateUserStatusInUserMaster(string sUserCode, int nStatus)
        {
            string sSQL = "";

            OpenDBConnections();
            sSQL = " update UserMaster " +
                   " set Status = " + nStatus +
                   " where UserCode = @UserCode";
            if (nStatus == 0)
            {
                sSQL += "; delete from tbl_UserFailedLoginAttempt where UserCode = @UserCode";
            }
            try
            {
                SqlCommand MGCommandUpdateUser = new SqlCommand(sSQL, MGConObject);
                MGCommandUpdateUser.Parameters.AddWithValue("@UserCode", sUserCode ?? "");
                MGCommandUpdateUser.ExecuteNonQuery();
                CloseDBConnection();
                return true;
            }
            catch (Exception)
            {
                CloseDBConnection();
                return false;
            }
        }


        /// <summary>
        /// Runs stp_UpdateUserBcastTimeInterval with the user code as a parameter and the interval
        /// written in as a number. GetUserListRowData labels -1 as Refresh, 0 as Online and
        /// multiples of 5 up to 60 as seconds. The connection is closed in both outcomes.
        /// </summary>
        public bool UpdateUserBcastTimeIntervalInUserMaster(string sUserCode,int nBcastTimeInterval)
        {
            string sSQL = "";

            OpenDBConnections();
            sSQL = " exec stp_UpdateUserBcastTimeInterval @UserCode," + nBcastTimeInterval.ToString();
            try
            {
                SqlCommand MGCommandUpdateUser = new SqlCommand(sSQL, MGConObject);
                MGCommandUpdateUser.Parameters.AddWithValue("@UserCode", sUserCode ?? "");
                MGCommandUpdateUser.ExecuteNonQuery();
                CloseDBConnection();
                return true;
            }
            catch (Exception)
            {
                CloseDBConnection();
                return false;
            }
        }

        /// <summary>
        /// Resets the password to clsConstants.sPasswordToReset after converting it in place:
        /// ConvertToHexStr when gsApplicationType is "NEW", encrypting otherwise. stp_ResetPassword
        /// receives the converted value, not the configured text.
        /// </summary>
        public bool ResetUserPasswordInUserMaster(string sUserCode)
        {
            string sSQL = "";

            OpenDBConnections();
            string sPassword = clsConstants.sPasswordToReset;
             bool flagEncrypt = false;
            if (clsConstants.gsApplicationType == "NEW")
            {
                 flagEncrypt = clsCommonFunction.ConvertToHexStr(ref sPassword);
            }
            else
            {
                 flagEncrypt = clsCommonFunction.encrypting(ref sPassword);
            }

            // If the conversion reports false, no SQL runs and the result is false.
            if (flagEncrypt)
            {
                sSQL = " exec stp_ResetPassword @UserCode,@Password";                
                try
                {
                    SqlCommand MGCommandUpdateUser = new SqlCommand(sSQL, MGConObject);
                    MGCommandUpdateUser.Parameters.AddWithValue("@UserCode", sUserCode ?? "");
                    MGCommandUpdateUser.Parameters.AddWithValue("@Password", sPassword ?? "");
                    MGCommandUpdateUser.ExecuteNonQuery();
                    CloseDBConnection();
                    return true;
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                    CloseDBConnection();
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Writes the validation switch and the mobile number in one update; GetUserListRowData
        /// shows validation 0 as Off and 1 as On. Only the number and the user code are parameters.
        /// </summary>
        public bool UpdateMobileNoValidation(string sUserCode,int MobileValidation, string MobileNo)
        {
            string sSQL = "";

            OpenDBConnections();
            sSQL = " update UserMaster set MobileNoValidation = "+ MobileValidation + ",Mobile = @Mobile" +
                   " where UserCode = @UserCode";
            try
            {
                SqlCommand MGCommandUpdateUser = new SqlCommand(sSQL, MGConObject);
                MGCommandUpdateUser.Parameters.AddWithValue("@Mobile", MobileNo ?? "");
                MGCommandUpdateUser.Parameters.AddWithValue("@UserCode", sUserCode ?? "");
                MGCommandUpdateUser.ExecuteNonQuery();
                CloseDBConnection();
                return true;
            }
            catch (Exception)
            {
                CloseDBConnection();
                return false;
            }
        }

        /// <summary>
        /// Writes the five settings fields back, normally after GetMGDBUserSettings has filled them
        /// and the caller has changed them. The update has no where clause, so it sets every row of
        /// tbl_UserSettings. MGConObject must already be open; this method neither opens nor closes
        /// it.
        /// </summary>
        public bool UpdateMGDBUserSettings()
        {
            string sSQL = "";

            sSQL = " update tbl_UserSettings " +
                   " set MaxDaysAllowedForPasswordExpiry = " + nMaxDaysAllowedForPasswordExpiry +
                   ", DaysForPwdExpiryWarning = " + nDaysForPwdExpiryWarning +
                   ", MaxFailedAttemptAllowed = " + nMaxFailedAttemptAllowed +
                   ", NoOfLastPasswordsNotAllowToSet = " + nNoOfLastPasswordsNotAllowToSet +
                   ", UserKeepAliveTime = " + nKeepAliveTime;
            try
            {
                SqlCommand MGCommandUpdateUser = new SqlCommand(sSQL, MGConObject);
                MGCommandUpdateUser.ExecuteNonQuery();
                return true;
            }
            catch (Exception SQLEx)
            {
                MessageBox.Show(SQLEx.Message);
                return false;
            }
        }
        /// <summary>
        /// YesNo 1 passes 1 to stp_SetForcefulDownload, and any other value passes 0. The
        /// connection is opened here only when it is closed and is left open afterwards;
        /// MGConObject must not be null.
        /// </summary>
        public bool MakeForcefulDownloadonNextStartUp(int YesNo)
        {
            string sSQL = "";
            if (YesNo == 1)
            {
                sSQL = "exec stp_SetForcefulDownload 1" ;
            }
            else
            {
               sSQL = "exec stp_SetForcefulDownload 0" ;
            }
           
            try
            {
                SqlCommand MGCommandUpdateUser = new SqlCommand();
                
                MGCommandUpdateUser.Connection = MGConObject;
                MGCommandUpdateUser.CommandText = sSQL;
                if (MGCommandUpdateUser.Connection.State == ConnectionState.Closed) MGCommandUpdateUser.Connection.Open();
                MGCommandUpdateUser.ExecuteNonQuery();
                
                return true;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                return false;
            }
        }
        /// <summary>
        /// Builds an ASCII pipe-delimited tag=value message carrying the user code and queues it.
        /// The send result isn't checked and the method returns true on every path; exceptions are
        /// shown in a message box.
        /// </summary>
        public bool Logoffuser(string strUserCode)
        {
            try
            {
                string strLogoffMessage = "|64=900|4=OCAdmin|397=" + strUserCode;

                if (bOpenQueue())
                {
                    byte[] msg = System.Text.Encoding.ASCII.GetBytes(strLogoffMessage);
                    bSendDataToQueue(msg);
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }
        /// <summary>
        /// Queues a fixed message with no user field; like Logoffuser, it returns true whatever
        /// happens to the send.
        /// </summary>
        public bool SendGenericMessage()
        {
            try
            {
                string strGenericMessage = "|64=999|4=OCAdmin|";

                if (bOpenQueue())
                {
                    byte[] msg = System.Text.Encoding.ASCII.GetBytes(strGenericMessage);
                    bSendDataToQueue(msg);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }


        /// <summary>
        /// Sends the same message as Logoffuser with an extra 51=1 field appended.
        /// </summary>
        public bool ActiveStreamMode(string strUserCode)
        {
            try
            {
                string strLogoffMessage = "|64=900|4=OCAdmin|397=" + strUserCode+"|51=1";

                if (bOpenQueue())
                {
                    byte[] msg = System.Text.Encoding.ASCII.GetBytes(strLogoffMessage);
                    bSendDataToQueue(msg);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Checks in the second database that sUserId is a dealer whose sGroupCode equals the
        /// sDealerCode of the dealer with id sGroupId, and only then queues a 910 message carrying
        /// both ids. sErrMsg holds the outcome (not found, sent, send failure or the exception
        /// text) and stays empty if the queue can't be opened.
        /// </summary>
        public void SendUserDownload(string sGroupId, string sUserId, ref string sErrMsg)
        {
            sErrMsg = string.Empty;
            try
            {
                bool UserFound = false;

                // The open result isn't checked; a failed open makes Fill throw, and the catch
                // puts the message in sErrMsg.
                OpenDBConnectionsMGR();
                string strSelectSQL = "select * from tbl_DealerMaster where sDealerId = @UserId and " +
                                "sGroupCode in (select sDealerCode from tbl_DealerMaster where sDealerId = @GroupId) ";
                SqlCommand oSQLComm = new SqlCommand(strSelectSQL, MGConObjectMGR);
                oSQLComm.CommandType = CommandType.Text;
                oSQLComm.Parameters.AddWithValue("@UserId", sUserId ?? "");
                oSQLComm.Parameters.AddWithValue("@GroupId", sGroupId ?? "");
                DataTable dtDealerMaster = new DataTable();
                // Fill runs the parameterised query into dtDealerMaster, and one or more rows
                // count as found.
                SqlDataAdapter dbAdpUser = new SqlDataAdapter(oSQLComm);
                dbAdpUser.Fill(dtDealerMaster);
                if (dtDealerMaster != null)
                {
                    if (dtDealerMaster.Rows.Count > 0)
                        UserFound = true;
                }

                if (!UserFound)
                {
                    sErrMsg = "User Not Found in Manager Dealer Master. GroupId : " + sGroupId + " UserId : " + sUserId;
                    return;
                }


                
                string sGenericMessageNew = "|64=910|4=OCAdmin|396=" + sGroupId + "|397=" + sUserId;

                if (bOpenQueue())
                {                    
                    byte[] msg = System.Text.Encoding.ASCII.GetBytes(sGenericMessageNew);
                    if (bSendDataToQueue(msg))
                        sErrMsg = "User Download Send Successfully.";
                    else
                        sErrMsg = "Unable To Send User Download.";
                }
            }
            catch (Exception exp)
            {
                sErrMsg = exp.Message;
            }
            CloseDBConnectionMGR();
        }

        /// <summary>
        /// Builds the segment update message, queues it and reports the send result in a message
        /// box. With bDMA true only 230=1 follows the segment; otherwise 230=0 is followed by the
        /// group, dealer id and dealer code. For example, segment 1 with bDMA false and G, D, C
        /// gives 64=908|4=OCAdmin|1=1|230=0|396=G|67=D|397=C|. Trim is called on strsegmentId, and
        /// on the three ids when bDMA is false, and nothing here catches, so they must be non-null.
        /// </summary>
        public bool UpdateIwinDetailsOnline(string strsegmentId,bool bDMA, string strGroupId, string strDealerId, string strDealerCode)
        {
            string strMessage = String.Empty;
            strMessage += "64=908|4=OCAdmin|1=" + strsegmentId.Trim();

            strMessage += "|230=";
            if (bDMA)
                strMessage += "1";
            else
            {
                strMessage += "0";
                strMessage += "|396=" + strGroupId.Trim()
                                 + "|67=" + strDealerId.Trim()
                                 + "|397=" + strDealerCode.Trim();
            }

            strMessage += "|";

            byte[] msg = System.Text.Encoding.ASCII.GetBytes(strMessage);

            if (bOpenQueue())
            {
                if (bSendDataToQueue(msg))
                    MessageBox.Show("Message sent Successfully");
                else
                    MessageBox.Show("Unable To Send The Message", sMsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return true;
        }

        /// <summary>
        /// Wraps the bytes in a non-recoverable message, which MSMQ keeps in memory rather than on
        /// disk, labels it with the current local time and sends it. Returns false when the queue
        /// was never opened or when Send throws.
        /// </summary>
        private bool bSendDataToQueue(byte[] oData)
        {
            try
            {
                if (bQueue)
                {
                    System.Messaging.Message objMessage = new System.Messaging.Message();
                    objMessage.Recoverable = false;
                    // The body is serialised by the XmlMessageFormatter set in bOpenQueue.
                    objMessage.Body = oData;
                    objMessage.Label = DateTime.Now.ToString();
                    oMessageQueue.Send(objMessage);
                    objMessage = null;

                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the MessageQueue for clsConstants.QUEUEPATH on first use and sets bQueue; later
        /// calls return true without touching the queue. A constructor exception returns false and
        /// leaves bQueue unset, so the next call tries again.
        /// </summary>
        private bool bOpenQueue()
        {
            if (!bQueue)
            {
                try
                {
                    oMessageQueue = new MessageQueue(clsConstants.QUEUEPATH);
                    oMessageQueue.Formatter = new XmlMessageFormatter(new Type[] { typeof(byte[]) });
                    bQueue = true;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Loads per-segment flags from stp_GetIWinMarketDetails by matching each row's
        /// nMktSegmentId text to the segment constants; unmatched ids are skipped, and flags with
        /// no row keep their values. nAllowValue must come back as a bit, because the cast to bool
        /// throws on other types. The adapter opens MGConObject if it is closed and closes it
        /// again, but the field must not be null.
        /// </summary>
        public bool GetIwinMarketDetails()
        {
            try
            {
                DataTable dtCommSett = new DataTable();
                string strMarketDetails = "stp_GetIWinMarketDetails";

                SqlCommand oCmd = new SqlCommand(strMarketDetails, MGConObject);
                SqlDataAdapter oAdp = new SqlDataAdapter(oCmd);
                oAdp.Fill(dtCommSett);
                foreach (DataRow dr in dtCommSett.Rows)
                {
                    switch (dr["nMktSegmentId"].ToString())
                    {
                        case clsConstants.NSE_EQ:
                            bNSEEQ_DMA = (bool)dr["nAllowValue"];
                            break;
                        case clsConstants.NSE_DERIVATIVE:
                            bNSEDERV_DMA = (bool)dr["nAllowValue"];
                            break;
                        case clsConstants.BSE_EQ:
                            bBSEEQ_DMA = (bool)dr["nAllowValue"];
                            break;
                        case clsConstants.BSE_DERIVATIVE:
                            bBSEDERV_DMA = (bool)dr["nAllowValue"];
                            break;
                        case clsConstants.MCX_FUT:
                            bMCX_DMA = (bool)dr["nAllowValue"];
                            break;
                        case clsConstants.NCDEX_FAO:
                            bNCDEX_DMA = (bool)dr["nAllowValue"];
                            break;
                        case "11":
                            bMCXSX_DMA = (bool)dr["nAllowValue"];
                            break;
                    }
                    
                }

                return true;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Passes the seven flags to stp_UpdateIWinMarketDetails as 0/1 positional arguments in
        /// field order. For example, with only bNSEEQ_DMA and bMCXSX_DMA true the command is exec
        /// stp_UpdateIWinMarketDetails 1,0,0,0,0,0,1. The order must match the procedure's
        /// parameters, and MGConObject must already be open.
        /// </summary>
        public bool UpdateIwinMarketDetails()
        {
            try
            {
                string strMarketDetails = "exec stp_UpdateIWinMarketDetails ";
 				 if(!bNSEEQ_DMA)
                    strMarketDetails += "0,";
                 else
                    strMarketDetails += "1,";
                 if (!bNSEDERV_DMA)
                     strMarketDetails += "0,";
                 else
                     strMarketDetails += "1,";
                 if (!bBSEEQ_DMA)
                     strMarketDetails += "0,";
                 else
                     strMarketDetails += "1,";
                 if (!bBSEDERV_DMA)
                     strMarketDetails += "0,";
                 else
                     strMarketDetails += "1,";
                 if (!bMCX_DMA)
                     strMarketDetails += "0,";
                 else
                     strMarketDetails += "1,";
                 if (!bNCDEX_DMA)
                     strMarketDetails += "0,";
                 else
                     strMarketDetails += "1,";
                 // The last flag has no trailing comma.
                 if (!bMCXSX_DMA)
                     strMarketDetails += "0";
                 else
                     strMarketDetails += "1";

                SqlCommand oCmd = new SqlCommand(strMarketDetails, MGConObject);
                oCmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends a download message for each dealer, under the configured dealer id, that has no
        /// matching UserCode in the main database. The first phase reads an optional limit from
        /// tbl_FIXSysConfiguration and collects every UserCode. The second phase asks
        /// stp_GetDealerMaster_OC_New on the second database for dealers and queues a 910 message
        /// for each missing dealer code. The result is true in every case; outcomes are shown in
        /// message boxes.
        /// </summary>
        public bool SendAllUserDownloadMessage()
        {
            // Stays 0 when no limit row is found, and the procedure is then called without the
            // limit argument.
            int nMaxUserDownload = 0;
            bool bUserSend = false;
            List<string> lstDealerCode = new List<string>();
            try
            {
                 GenerateConnectionString();
                OpenDBConnections();
                DataTable dtData = new DataTable();
                string strSelectSQL = "select * from tbl_FIXSysConfiguration where nSerialNo = 10017";
                SqlCommand oSQLComm = new SqlCommand(strSelectSQL, MGConObject);
                oSQLComm.CommandType = CommandType.Text;                
                SqlDataAdapter dbAdpUser = new SqlDataAdapter(oSQLComm);
                dbAdpUser.Fill(dtData);
                if (dtData != null)
                {
                    if (dtData.Rows.Count > 0)
                    {
                        // sData must be an integer string; otherwise Convert throws, the catch
                        // shows the message, and the UserCode list stays empty, so every dealer
                        // returned later counts as missing.
                        nMaxUserDownload = Convert.ToInt32(dtData.Rows[0]["sData"].ToString());
                    }
                }

                strSelectSQL = "select * from UserMaster with (nolock)";
                oSQLComm = new SqlCommand(strSelectSQL, MGConObject);
                oSQLComm.CommandType = CommandType.Text;
                dtData = new DataTable();
                dbAdpUser = new SqlDataAdapter(oSQLComm);
                dbAdpUser.Fill(dtData);
                if (dtData != null)
                {
                    if (dtData.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtData.Rows.Count; i++)
                        {
                            lstDealerCode.Add(dtData.Rows[i]["UserCode"].ToString().Trim());
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }



            // Closes the main connection before the code switches to the second database.
            CloseDBConnection();
            try
            {
                GenerateConnectionStringMGR();
                OpenDBConnectionsMGR();
                string strSQL = "";
                if (nMaxUserDownload > 0)
                {
                    // With a limit, the value goes in as the fifth positional argument after fixed
                    // 0, '' and '' arguments; the dealer id is a parameter.
                    strSQL = "EXEC stp_GetDealerMaster_OC_New @DealerId,0,'','',"+nMaxUserDownload;
                }
                else
                {
                    strSQL = "EXEC stp_GetDealerMaster_OC_New @DealerId,0";
                }
                SqlCommand oSQLComm = new SqlCommand(strSQL, MGConObjectMGR);
                oSQLComm.CommandType = CommandType.Text;
                oSQLComm.Parameters.AddWithValue("@DealerId", clsConstants.gnOCDealerId ?? "");
                DataTable dtDealerMaster = new DataTable();
                SqlDataAdapter dbAdpUser = new SqlDataAdapter(oSQLComm);
                dbAdpUser.Fill(dtDealerMaster);

                if (dtDealerMaster != null)
                {
                    if (dtDealerMaster.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtDealerMaster.Rows.Count; i++)
                        {
                            string sUserId = dtDealerMaster.Rows[i]["UserId"].ToString().Trim();
                            string sGroupId = dtDealerMaster.Rows[i]["GroupId"].ToString().Trim();
                            string sDealerCode = dtDealerMaster.Rows[i]["DealerCode"].ToString().Trim();
                            // Only dealer codes absent from the main database's UserCode list are
                            // sent, compared after trimming and case-sensitively; for example,
                            // local codes A and B with dealer codes A and C send only C.
                            if (!lstDealerCode.Contains(sDealerCode))
                            {
                                // bUserSend records that at least one dealer qualified; it is set
                                // before any send is attempted.
                                bUserSend = true;
                                string sGenericMessageNew = "|64=910|4=OCAdmin|396=" + sGroupId + "|397=" + sUserId;

                                if (bOpenQueue())
                                {
                                    byte[] msg = System.Text.Encoding.ASCII.GetBytes(sGenericMessageNew);
                                    // A failed send ends the run here, and the catch shows why.
                                    if (!bSendDataToQueue(msg))
                                        throw new Exception("Unable To Send User Download For UserId : " + sUserId);
                                }
                            }

                            
                        }
                    }
                }
                if (bUserSend)
                    MessageBox.Show("All User Download Send Successfully.");
                else
                    MessageBox.Show("No user found to download.");
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

            

            CloseDBConnectionMGR();

            return true;
        }
        /// <summary>
        /// Queues the fixed generic message with an extra 998=2 field; like SendGenericMessage, it
        /// returns true whatever happens to the send.
        /// </summary>
        public bool SendScripMasterDownloadGenericMessage()
        {
            
            try
            {
                string strGenericMessage = "|64=999|4=OCAdmin|998=2";

                if (bOpenQueue())
                {
                    byte[] msg = System.Text.Encoding.ASCII.GetBytes(strGenericMessage);
                    bSendDataToQueue(msg);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }
    }
}
