/*
 * Gathers shared names and defaults for a configuration admin tool. The compile-time constants
 * name XML elements, XML attributes, configuration fields, message codes, stored procedures and
 * tables. The mutable fields that follow hold configuration values. Instance fields give every new
 * clsConstants object its own copy of their defaults. Static fields are a single copy for the
 * whole process, read and written here without any locking. Static initializers run once, in the
 * order written, on first use of the type, so the timestamp in both log file names is fixed for
 * the whole run.
 */
using System;

namespace WinAppConfigAdmin
{
    /// <summary>
    /// Callers can create instances, but the const members are reached through the type name. C#
    /// copies const values into the code that uses them, so changing one means rebuilding every
    /// assembly that references it.
    /// </summary>
    public class clsConstants
    {
        /// <summary>
        /// A bare file name with no folder; opened as is, it resolves against the process's current
        /// directory.
        /// </summary>
        public const string const_StartupConfig = "StartupConfig.xml";
        /// <summary>
        /// sOld_OC and sNew_OC are upper-case strings, so a case-sensitive comparison against
        /// lower-case input will not match them.
        /// </summary>
        public const string sOld_OC = "OLD";
        public const string sNew_OC = "NEW";
        /// <summary>
        /// There are two spellings of yes and no: the numeric pair "1"/"0" and the letter pair
        /// "Y"/"N". Several instance flags below default to the letter form (gsEnableRefreshMode is
        /// "N"), so comparing one with gsNoNumeric gives false until a numeric value is assigned.
        /// </summary>
        public const string gsYesNumeric = "1";
        public const string gsNoNumeric = "0";
        public const string gsYes = "Y";
        public const string gsNo = "N";

        /// <summary>
        /// Message codes are kept as strings so leading zeros survive;
        /// const_MsgCode_GatewayBasicConfig is "0000", which parsed to an int becomes 0 and would
        /// no longer equal the string.
        /// </summary>
        public const string const_MsgCode_BcastTouchLineInfo = "31037";
        public const string const_MsgCode_BcastIndexInfo = "31039";
        public const string const_MsgCode_BcastBestFive = "31038";
        public const string const_MsgCode_BcastBestFiveDownload = "7200";
        public const string const_MsgCode_GetQuotes = "9000";
        public const string const_MsgCode_KeepAlive = "9997";
        public const string const_MsgCode_GatewayBasicConfig = "0000";
        public const string const_MsgCode_OMSEXPLEntryRequest = "4000";
        public const string const_MsgCode_HTTPMessageHeaderClientRequest = "9998";

        /// <summary>
        /// Any lookup made through these constants matches the string value, not the constant's
        /// name, and some values differ from their names. For example, const_FieldName_LoginMode
        /// holds "LoginModeToRestrict" and const_FieldName_RMSMsgQPath holds "RMSRequestQueuePath".
        /// </summary>
        public const string const_FieldName_HTTPHeadRequestFirstLine1 = "HTTPHeadRequestFirstLine1";
        public const string const_FieldName_HTTPHeadRequestSixthline = "HTTPHeadRequestSixthline";
        public const string const_FieldName_KeepAliveTime = "KeepAliveTime";
        public const string const_FieldName_SendToDeviceTimerInterval = "SendToDeviceTimerInterval";
        public const string const_FieldName_MaxInteractiveMsgToSendAtATime = "MaxInteractiveMsgToSendAtATime";
        public const string const_FieldName_MaxBroadcastMsgToSendAtATime = "MaxBroadcastMsgToSendAtATime";
        public const string const_FieldName_SinglePacketSizeInteractive = "SinglePacketSizeInteractive";
        public const string const_FieldName_SinglePacketSizeBroadcast = "SinglePacketSizeBroadcast";
        public const string const_FieldName_IndexTimerInterval = "IndexTimerInterval";
        public const string const_FieldName_IndexOnSubscription = "IndexOnSubscription";
        public const string const_FieldName_Inter2PortRequired = "Inter2PortRequired";
        public const string const_FieldName_RMSPortRequired = "RMSPortRequired";
        public const string const_FieldName_MamberId = "MamberId";
        public const string const_FieldName_BCastDataOnUDP = "BCastDataOnUDP";
        public const string const_FieldName_BCastPortRequired = "BCastPortRequired";
        public const string const_FieldName_ClientRetainLogin = "ClientRetainLogin";
        public const string const_FieldName_LoginMode = "LoginModeToRestrict";
        public const string const_FieldName_XmlModifiedDate = "XmlModifiedDate";
        public const string const_FieldName_UploadRetailClientInfo = "UploadRetailClientInfo";
        public const string const_FieldName_OrderQPath = "OrderQPath";
        public const string const_FieldName_TradeQPath = "TradeQPath";
        public const string const_FieldName_OrderRequestQPath = "OrderRequestQPath";
        public const string const_FieldName_EXPLQPath = "EXPLQPath";
        public const string const_FieldName_EXPLRequestQPath = "EXPLRequestQPath";
        public const string const_FieldName_RetailLoginQPath = "RetailLoginQPath";
        public const string const_FieldName_BcastExcgMsgQPath = "BcastExcgMsgQPath";
        public const string const_FieldName_RMSMsgQPath = "RMSRequestQueuePath";
        public const string const_FieldName_gsRefreshModeQPath = "RefreshModeQueuePath";
        public const string const_FieldName_gsNewsQPath = "NewsQueuePath";
        /// <summary>
        /// These gs-named members are still consts holding field names; the like-named instance
        /// fields further down, such as gsRESTServerURL and gsNewsQueuePath, hold the values.
        /// </summary>
        public const string const_FieldName_gsRESTServerURL = "RESTServerURL";
        public const string const_FieldName_EnableRESTServer = "EnableRESTServer";
        public const string const_FieldName_RESTTimeOut = "RESTTimeOut";
        public const string const_FieldName_gsIBTSerivceURL = "IBTServiceURL";
        public const string const_FieldName_EnableIBTService = "EnableIBTService";
        public const string const_FieldName_EnableRefreshMode = "EnableRefreshMode";
        /// <summary>
        /// The text is "EnableMCXMidNightChanges" even though the constant's name leaves out MCX,
        /// so search by the string when tracing a stored setting.
        /// </summary>
        public const string const_FieldName_EnableMidNightChanges = "EnableMCXMidNightChanges";
        public const string const_FieldName_SendLogoffMessageOnOMSReject = "SendLogoffMessageOnOMSReject";
        public const string const_FieldName_gsQueryTimeOutSec = "QueryTimeOutSec";
        public const string const_FieldName_gsIndicesSubscription = "IndicesSubscription";
        public const string const_FieldName_gsBCastEnable = "BCastEnable";
        public const string const_FieldName_gsIsNewPassEncryptKey = "IsNewPassEncryptKey";
        public const string const_FieldName_gsIsPrimary = "IsPrimary";
        public const string const_FieldName_gsHAKeepAliveIntervalinSec = "HAKeepAliveIntervalinSec";
        public const string const_FieldName_ChangeDietPwd = "ChangeDietPwd";
        public const string const_FieldName_BcastFromInfofeed = "BcastFromInfofeed";
        public const string const_FieldName_NSEBcastFromInfofeed = "NSEBcastFromInfofeed";
        public const string const_FieldName_BSEBcastFromInfofeed = "BSEBcastFromInfofeed";
        public const string const_FieldName_NSEFAOBcastFromInfofeed = "NSEFAOBcastFromInfofeed";
        /// <summary>
        /// One field name per log category; each is a separate string, so each log switch is a
        /// separate key.
        /// </summary>
        public const string const_FieldName_DisplayLog = "DisplayLog";
        public const string const_FieldName_MGSystemLog = "MGSystemLog";
        public const string const_FieldName_SessionLog = "SessionLog";
        public const string const_FieldName_ScripMasterUploadLog = "ScripMasterUploadLog";
        public const string const_FieldName_ExplsLog = "ExplsLog";
        public const string const_FieldName_TradesLog = "TradesLog";
        public const string const_FieldName_OrdersLog = "OrdersLog";
        public const string const_FieldName_ExceptionLog = "ExceptionLog";
        public const string const_FieldName_ODINLiteLog = "ODINLiteLog";
        public const string const_FieldName_ReqRespLog = "ReqRespLog";
        public const string const_FieldName_OdinConnectComprLog = "OdinConnectComprLog";
        public const string const_FieldName_OdinBroadcastLog = "OdinBroadcastLog";
        public const string const_FieldName_RetailBroadcastLog = "RetailBroadcastLog";
        public const string const_FieldName_MBroadcastLog = "MBroadcastLog";
        public const string const_FieldName_EnableQueue = "EnableQueue";
        /// <summary>
        /// FillTradesQ and FillTradeQ differ by a single letter and are separate keys, so mixing
        /// them up selects a different setting.
        /// </summary>
        public const string const_FieldName_FillTradesQ = "FillTradesQ";
        public const string const_FieldName_FillOrdersQ = "FillOrdersQ";
        public const string const_FieldName_FillOrderRequestQ = "FillOrderRequestQ";
        public const string const_FieldName_FillRetailLoginLogoffQ = "FillRetailLoginLogoffQ";
        public const string const_FieldName_FillTradeQ = "FillTradeQ";
        public const string const_FieldName_FillExplQ = "FillExplQ";
        public const string const_FieldName_FillExplRequestQ = "FillExplRequestQ";
        public const string const_FieldName_LicTextConfig = "LicTextConfig";
        public const string const_FieldName_LicTextValue = "LicTextValue";

        /// <summary>
        /// Each server, database, user and password group follows one pattern. The profile group's
        /// element names carry a PROFILESERVER prefix instead (PROFILESERVERDB, PROFILESERVERUID),
        /// so they cannot be built from the others by simple concatenation.
        /// </summary>
        public const string const_xElementNM_MG_SERVER = "SERVER";
        public const string const_xElementNM_MG_DATABASE = "DATABASE";
        public const string const_xElementNM_MG_UID = "UID";
        public const string const_xElementNM_MG_PWD = "PWD";
        public const string const_xElementNM_MG_OMSSERVER = "OMSSERVER";
        public const string const_xElementNM_MG_OMSDATABASE = "OMSDATABASE";
        public const string const_xElementNM_MG_OMSUID = "OMSUID";
        public const string const_xElementNM_MG_OMSPWD = "OMSPWD";
        public const string const_xElementNM_MG_DSNOC = "DSNOC";
        public const string const_xElementNM_MG_DSNOMS = "DSNOMS";
        public const string const_xElementNM_MG_INFOFEEDSERVER = "INFOFEEDSERVER";
        public const string const_xElementNM_MG_INFOFEEDDATABASE = "INFOFEEDDATABASE";
        public const string const_xElementNM_MG_INFOFEEDUID = "INFOFEEDUID";
        public const string const_xElementNM_MG_INFOFEEDPWD = "INFOFEEDPWD";
        public const string const_xElementNM_MG_PROFILESERVER = "PROFILESERVER";
        public const string const_xElementNM_MG_PROFILEDATABASE = "PROFILESERVERDB";
        public const string const_xElementNM_MG_PROFILEUID = "PROFILESERVERUID";
        public const string const_xElementNM_MG_PROFILEPWD = "PROFILESERVERPWD";
        public const string const_xElementNM_MG_SAMEDB = "BSAMEDB";
        public const string const_xElementNM_MG_CONFIGVER = "CONFIGVER";

        /// <summary>
        /// Many constants in this block and the InfoFeed block share the same text, such as "IP",
        /// "Port", "TerminalId", "Password" and "NewPassword". A value alone cannot show which
        /// constant was meant, and a switch using two of them as case labels fails to compile as a
        /// duplicate case.
        /// </summary>
        public const string const_xElementNM_APPDriv_DataItem_IP_BCAST = "IP";
        public const string const_xElementNM_APPDriv_DataItem_TCPIP_BCAST = "TCPIP";
        public const string const_xElementNM_APPDriv_DataItem_Port_BCAST = "Port";
        public const string const_xElementNM_APPDriv_DataItem_TCPPort_BCAST = "TCPPort";
        public const string const_xElementNM_APPDriv_DataItem_IP_MG = "IP";
        public const string const_xElementNM_APPDriv_DataItem_Port_MG = "Port";
        /// <summary>
        /// The element text is "InteractivePort2", with the trailing digit, not "InteractivePort".
        /// </summary>
        public const string const_xElementNM_APPDriv_DataItem_InteractivePort_MG = "InteractivePort2";
        public const string const_xElementNM_APPDriv_DataItem_BcastPort_MG = "BCastPort";
        public const string const_xElementNM_APPDriv_DataItem_RMSPort_MG = "RMSPort";
        public const string const_xElementNM_APPDriv_TerminalId_ODIN_DEALER = "TerminalId";
        public const string const_xElementNM_APPDriv_DataItem_Password_Interactive = "Password";
        public const string const_xElementNM_APPDriv_DataItem_NewPassword_Interactive = "NewPassword";
        public const string const_xElementNM_APPDriv_DataItem_IP_Interactive = "IP";
        public const string const_xElementNM_APPDriv_DataItem_Port_Interactive = "Port";
        /// <summary>
        /// These two element names are all upper case, unlike the mixed-case names above. XML names
        /// are case-sensitive, so the casing must match exactly.
        /// </summary>
        public const string const_xElementNM_APPDriv_DataItem_Is_NETZ_Enabled = "ISNETZENABLED";
        public const string const_xElementNM_APPDriv_DataItem_IS_PROFILE_UPDATE = "ISPROFILEUPDATE";

        /// <summary>
        /// const_Attribute_name and const_Attribute_Name differ only by case. XML compares
        /// attribute names case-sensitively, so they refer to different attributes.
        /// </summary>
        public const string const_Attribute_data = "data";
        public const string const_Attribute_name = "name";
        public const string const_Attribute_Name = "Name";
        public const string const_ElementField = "Field";
        public const string const_Attribute_Offset = "Offset";
        public const string const_Attribute_Length = "Length";
        public const string const_Attribute_DataType = "DataType";
        public const string const_Attribute_IsRequired = "IsRequired";
        public const string const_Attribute_Type = "Type";
        public const string const_HOST = "Host: ";
        public const string const_GETStart = "Get http://";
        public const string const_GETEnd = "/";
        public const string const_Attribute_Code = "Code";
        public const string const_Attribute_Allowed = "Allowed";
        public const string const_Attribute_NSEAllowed = "NSEAllowed";
        public const string const_Attribute_BSEAllowed = "BSEAllowed";
        public const string const_Attribute_DefaultValue = "DefaultValue";
        public const string const_Attribute_ParticipantCode = "ParticipantCode";
        public const string const_Attribute_ClientRetainLogin = "ClientRetainLogin";
        public const string const_Attribute_DisplayLog = "DisplayLog";
        public const string const_Attribute_EnableQueue = "EnableQueue";

        public const string const_xElementNM_APPDriv_TerminalId_InfoFeed_USER = "TerminalId";
        public const string const_xElementNM_APPDriv_DataItem_InfoFeed_UserId = "UserId";
        public const string const_xElementNM_APPDriv_DataItem_InfoFeed_Password = "Password";
        public const string const_xElementNM_APPDriv_DataItem_InfoFeed_NewPassword = "NewPassword";
        public const string const_xElementNM_APPDriv_DataItem_InfoFeed_IP = "IP";
        public const string const_xElementNM_APPDriv_DataItem_InfoFeed_Port = "Port";
        public const string const_xElementNM_APPDriv_DataItem_InfoFeed_AllowUpdate = "AllowUpdate";

        /// <summary>
        /// User states are 0 for active, 1 for suspended and 2 for locked. They are plain ints, so
        /// nothing here rejects another int value.
        /// </summary>
        public const int const_active_users = 0;
        public const int const_suspended_users = 1;
        public const int const_locked_users = 2;

        /// <summary>
        /// The OMS_ codes are powers of two written as strings, in step with the SEGMENTS enum
        /// where names match; OMS_BSE_EQ is "8" and SEGMENTS.BSE_EQ is 8. The set below counts 1 to
        /// 8 instead, so the same market gets different codes in the two sets and values from them
        /// must not be compared.
        /// </summary>
        public const string OMS_NSE_EQ = "1";
        public const string OMS_NSE_DERIVATIVE = "2";
        public const string OMS_BSE_DERIVATIVE = "4";
        public const string OMS_BSE_EQ = "8";
        public const string OMS_MCX_FUT = "16";
        public const string OMS_MCX_SPT = "32";
        public const string OMS_NCDEX_FAO = "64";
        public const string OMS_NCDEX_SPOT = "128";

        /// <summary>
        /// These share member names with SEGMENTS. clsConstants.BSE_EQ is the string "3", while
        /// SEGMENTS.BSE_EQ is the enum value 8, so always qualify which one is meant.
        /// </summary>
        public const string NSE_EQ = "1";
        public const string NSE_DERIVATIVE = "2";
        public const string BSE_EQ = "3";
        public const string BSE_DERIVATIVE = "4";
        public const string MCX_FUT = "5";
        public const string MCX_SPT = "6";
        public const string NCDEX_FAO = "7";
        public const string NCDEX_SPOT = "8";

        /// <summary>
        /// A char, so it can be passed straight to string.Split(char). It does not equal the
        /// one-character string "|" without a conversion.
        /// </summary>
        public const char const_Delimiter = '|';

        public const string STP_INSERTUPDATEWAREHOUSELOCINFO = "stp_InsertUpdateWarehouseLocInfo";
        public const string STP_UPDATEWARELOCINFODETAILS = "stp_InsertUpdateWarehouseLocDetails ";
        /// <summary>
        /// Both delete statements have no WHERE clause and end in a space, so appended text such as
        /// "where ..." joins into one statement. Run without anything appended, a DELETE removes
        /// every row of its table.
        /// </summary>
        public const string sDelQuery1 = "Delete from tbl_WarehouseLocInfo ";
        public const string sDelQuery2 = "Delete from tbl_WarehouseLocDetails ";
        /// <summary>
        /// TBL_CONVERSION and TBL_SCRIPMASTER also end in a space, so a following clause can be
        /// appended directly, as in "select * from " + TBL_SCRIPMASTER + "where ...".
        /// </summary>
        public const string TBL_CONVERSION = "tbl_UnitConversion ";
        public const string FIELD_CONVERSIONCLASS = "ConversionClass";
        public const string FIELD_CONVERSIONUNIT = "ConversionUnit";
        public const string FIELD_CONVERSIONFACT = "ConversionFactor";
        public const string TBL_SCRIPMASTER = "ScripMaster ";
        public const string TBL_CONVERSIONMAPPING = "tbl_UnitConversionSymbolMapping";
        public const string FIELD_TOKEN = "nToken";
        public const string FIELD_MKT_SEGID = "nMarketSegmentId";
        public const string FIELD_SYMBOL = "sSymbol";
        public const string STP_UPDATEUNITCONVSYMBOLMAPPING = "stp_UpdateUnitConvSymbolMapping";
        public const string STP_DELETEUNITCONVSYMBOLMAPPING = "stp_DeleteUnitConvSymbolMapping";

        public const int const_MobileNoValidationOFF = 0;
        public const int const_MobileNoValidationON = 1;
        public const int const_ExpiryDate = -1;

        /// <summary>
        /// Index 0 is refresh and 1 is online. For indices 2 through 13, the seconds in each name
        /// equal (index − 1) × 5: index 2 gives 5Sec and index 13 gives 60Sec.
        /// </summary>
        public const int BcastModeIndex_Refresh = 0;
        public const int BcastModeIndex_Online = 1;
        public const int BcastModeIndex_5Sec = 2;
        public const int BcastModeIndex_10Sec = 3;
        public const int BcastModeIndex_15Sec = 4;
        public const int BcastModeIndex_20Sec = 5;
        public const int BcastModeIndex_25Sec = 6;
        public const int BcastModeIndex_30Sec = 7;
        public const int BcastModeIndex_35Sec = 8;
        public const int BcastModeIndex_40Sec = 9;
        public const int BcastModeIndex_45Sec = 10;
        public const int BcastModeIndex_50Sec = 11;
        public const int BcastModeIndex_55Sec = 12;
        public const int BcastModeIndex_60Sec = 13;

        /// <summary>
        /// Both limits are ints; the maximum sits below int.MaxValue (2,147,483,647), so adding
        /// small amounts to it does not overflow.
        /// </summary>
        public const int nMaxThresholdLimit = 1999999999;
        public const int nMinThresholdLimit = 0;

        public const string const_FieldName_EnableValidationForLoginByTokenSSO = "EnableEncryptionForTokenSSO";
        public const string const_FieldName_gsWhiteListedIPs = "WhiteListedIPs";
        public const string const_FieldName_ManagerInstanceID = "ManagerInstanceID";
        public const string const_FieldName_TenentId = "TenentId";

        /// <summary>
        /// Every new clsConstants object starts with its own copy of these defaults, so a value set
        /// on one object is not seen through another.
        /// </summary>
        public string gsNewsQueuePath = "";
        public string gstxtMGDBIpAddr = "";
        public string gstxtMGDBName = "";
        public string gstxtMGDBUserId = "";
        public string gstxtMGDBPassword = "";
        public string gstxtODINDBIpAddr = "";
        public string gstxtOdinDBName = "";
        public string gstxtOdinDBUserId = "";
        public string gstxtOdinDBPassword = "";
        public string gstxtInfofeedDBIpAddr = "";
        public string gstxtInfofeedDBName = "";
        public string gstxtInfofeedDBUserId = "";
        public string gstxtInfofeedDBPassword = "";
        public string gstxtProfIpAddr = "";
        public string gstxtProfDBName = "";
        public string gstxtProfDBUserId = "";
        public string gstxtProfDBPassword = "";
        /// <summary>
        /// Some fields default to "N" or "Y" rather than empty, so a test against gsYes already has
        /// a definite answer before any value is loaded.
        /// </summary>
        public string gsSameDB = "N";
        public string gsConfigdllVer = "";
        public string gstxtMGLocalIPAddr = "";
        public string gstxtMGListenPort = "";
        public string gstxtMGInteractivePort = "";
        public string gstxtMGBCastListenPort = "";
        public string gstxtMGRMSListenPort = "";
        public string gstxtDSNOC = "";
        public string gtxtDSNODIN = "";
        public string gsISIOBMode = "";
        public string gstxtODINNewsBroadcastUDPIPAddress = "";
        public string gstxtODINNewsBroadcastUDPPort = "";
        public string gstxtODINNewsBroadcastTCPIPAddress = "";
        public string gstxtODINNewsBroadcastTCPPort = "";
        public string gstxtODINBroadcastUDPIPAddress = "";
        public string gstxtODINBroadcastTCPIPAddress = "";
        public string gstxtODINBroadcastUDPPort = "";
        public string gstxtODINBroadcastTCPPort = "";
        public string gstxtODINDealerName = "";
        public string gstxtODINDealerPassword = "";
        public string gstxtODINDealerNewPassword = "";
        public string gstxtODINInteractiveTCPIPAddress = "";
        public string gstxtODINInteractiveTCPIPPort = "";
        /// <summary>
        /// Fields that start empty equal neither gsYes nor gsNo, so a check against either one
        /// fails until a value is assigned.
        /// </summary>
        public string gsMsgBcastTouchLineInfoAllowed = "";
        public string gsMsgBcastIndexInfoAllowed = "";
        public string gsMsgBcastNSEIndexInfoAllowed = "";
        public string gsMsgBcastBSEIndexInfoAllowed = "";
        public string gsMsgBcastBestFiveAllowed = "";
        public string gsMsgBcastBestFiveDownloadAllowed = "";
        public string gsMsgBcastGetQuotesAllowed = "";
        public string IWINMktSegmentsNotAllowedForOrders = "";
        public string gsMsgHTTPIPAddress = "";
        public string gsMsgHTTP1stLineDefaultValue = "";
        public string gsMsgHTTP6thLineDefaultValue = "";
        public string gsMsgKeepAliveDefaultValue = "";
        public string gstxtInfoFeedUserId = "";
        public string gstxtInfoFeedPassword = "";
        public string gstxtInfoFeedNewPassword = "";
        public string gstxtInfoFeedIPAddress = "";
        public string gstxtInfoFeedIPPort = "";
        public string gstxtInfoFeedAllowUpdate = "";
        public string gsNSEFAOBcastFromInfofeed = "";
        public string gsBSEBcastFromInfofeed = "";
        public string gsNSEBcastFromInfofeed = "";
        public string gsBcastFromInfofeed = "";
        public string gsChangeDietPwd = "";
        public string gsMsgSendToDeviceTimerIntervalDefaultValue = "";
        public string gsMsgMaxInteractiveMsgToSendAtATimeDefaultValue = "";
        public string gsMaxBroadcastMsgToSendAtATimeDefaultValue = "";
        public string gsSinglePacketSizeInteractiveDefaultValue = "";
        public string gsSinglePacketSizeBroadcastDefaultValue = "";
        public string gsIndexTimerIntervalDefaultValue = "";
        public string gsMamberIdDefaultValue = "";
        public string gsIndexOnSubscriptionDefaultValue = "";
        public string gsBCastDataOnUDPDefaultValue = "";
        public string gsInteractivePortDefaultValue = "";
        public string gsGatewayBCastPortRequiredDefaultValue = "";
        public string gsGatewayRMSPortRequiredDefaultValue = "";
        public string gsClientRetainLoginDefaultValue = "";
        public string gsDisplayLogDefaultValue = "";
        public string gsEnableQueueDefaultValue = "";
        public string gsLicTextEnable = "N";
        public string gsXmlModifiedDateDefaultValue = "";
        public string gsUploadRetailClientInfoDefaultValue = "";
        public string gsOrderQPath = "";
        public string gsTradeQPath = "";
        public string gsOrderRequestQPath = "";
        public string gsEXPLQPath = "";
        public string gsEXPLRequestQPath = "";
        public string gsRetailLoginQPath = "";
        public string gsBcastExcgMsgQPath = "";
        public string gsRMSReqQPath = "";
        /// <summary>
        /// Both lines start with the same message. They are separate fields, so assigning one
        /// leaves the other unchanged.
        /// </summary>
        public string gsLicConfigText = "Concurrent license exceed . Kindly contact the administrator.";
        public string gsLicConfigDefaultText = "Concurrent license exceed . Kindly contact the administrator.";
        public string gsFIXRecoveryPath = "";
        public string gsFIXNonTransRecoveryPath = "";
        public string gsRefreshModeQPath = "";
        public string gsEnableRefreshMode = "N";
        public string gsSendLogoffMessageOnOMSReject = "N";
        /// <summary>
        /// The two URL fields default to the same URL. gsRESTTimeOut holds its number as the string
        /// "60000", so it has to be parsed before any numeric use.
        /// </summary>
        public string gsRESTServerURL = "http://localhost:8182/";
        public string gsRESTTimeOut = "60000";
        public string gsEnableRESTServer = "N";
        public string gsIBTServiceURL = "http://localhost:8182/";
        public string gsEnableIBTService = "N";
        public string gsEnableMCXMidNightChanges = "N";
        public string gsQueryTimeOutSec = "";
        public string gsIndicesSubscription = "";
        public string gsBCastEnable = "";
        public string gsIsNewPassEncryptKey = "";
        public string gsIsPrimary = "";
        public string gsHAKeepAliveIntervalinSec = "";
        public string gsEnableNETZ = "Y";
        public string gsUpdateProfDB = "N";
        /// <summary>
        /// Unlike its string neighbours, this is an int. Its default, 0, equals no LOGINMODE
        /// member, since every LOGINMODE value is non-zero.
        /// </summary>
        public int gnLoginModeValue = 0;
        public string gsEnableValidationForLoginByTokenSSO = "N";
        public string gsWhiteListedIPs = "";
        public int nWhiteListedIPCount = 5;
        /// <summary>
        /// STR_BLANK is a single space, while BLANK is the empty string; they are not equal and not
        /// interchangeable.
        /// </summary>
        public string STR_BLANK = " ";
        public string gsManagerInstanceID = "N";
        public string gsTenentId = "N";
        public string BLANK = "";

        /// <summary>
        /// Static fields from here on exist once per process and are shared by every instance and
        /// thread. Nothing in this class synchronizes access to them.
        /// </summary>
        public static bool bValidAdminUser = false;
        public static bool bNewPasswordEntered = false;
        /// <summary>
        /// Static initializers run in the order written, so sCurrentDateTime and sFileExt must stay
        /// above the two file-name fields. Moved below them, they would still be null when
        /// string.Concat runs, and the names would lose the timestamp and extension.
        /// </summary>
        private static string sCurrentDateTime = DateTime.Now.ToString("yyyyMMMddHHmmss");
        private static string sFileExt = ".log";
        /// <summary>
        /// Each name is formed once per process, as "ConfigAdmin" + stamp + ".log", so every log in
        /// a run shares it. MMM inserts the current culture's abbreviated month name and HH is a
        /// 24-hour clock, so the exact text depends on culture.
        /// </summary>
        public static string sExceptionFileName = string.Concat("ConfigAdminException", sCurrentDateTime, sFileExt);
        public static string sApplicationLogFile = string.Concat("ConfigAdmin", sCurrentDateTime, sFileExt);
        public static string gsConfig_FileName = "";
        public static string gsMessagesFileNameIOB = "";
        public static string gsMessagesFileNameRetail = "";
        /// <summary>
        /// gbXMLEncryptionEnabled and gbISIOB start as true, while the other static bool flags here
        /// start as false.
        /// </summary>
        public static bool gbXMLEncryptionEnabled = true;
        public static string gsApplicationType = "";
        public static string gsConfigAdmin_FileName = "";
        public static string gsRecoveryConfig_FileName = "";
        public static string sPasswordToReset = "<reset-password>";
        public static bool gbISIOB = true;
        public static string gsDealerCategory = "";
        public static string gsOCVersion = "";
        public static string gsTransactionResponseQPath = "";
        public static string gsOCINstanceName = "";
        public static bool gbIsMultiInstance = false;
        public static bool gbIschktls = false;
        /// <summary>
        /// Static but neither const nor readonly, so despite its const_ prefix any code can
        /// reassign it.
        /// </summary>
        public static string const_XMLAdmin = "ODIN Connect Admin";
        /// <summary>
        /// The MGDBSet and MGRecovery groups have parallel address, name, user and password fields.
        /// Assigning one group does not change the other.
        /// </summary>
        public static string gsMGDBSet_DBIPAddress = "";
        public static string gsMGDBSet_DBName = "";
        public static string gsMGDBSet_DBUserId = "";
        public static string gsMGDBSet_DBPassword = "";
        public static string gsMGDBSet_OdinDBIPAddress = "";
        public static string gsMGDBSet_OdinDBName = "";
        public static string gsMGDBSet_OdinDBUserId = "";
        public static string gsMGDBSet_OdinDBPassword = "";
        public static string gsMGRecovery_MGDBIPAddress = "";
        public static string gsMGRecovery_MGDBName = "";
        public static string gsMGRecovery_MGDBUserId = "";
        public static string gsMGRecovery_MGDBPassword = "";
        public static string gsMGRecovery_OrderQPath = "";
        public static string gsMGRecovery_TradeQPath = "";
        public static string gsMGRecovery_MarketSnapshot = "";
        public static string gsMGRecovery_OrderRequestQPath = "";
        public static string gsMGRecovery_RetailLoginQPath = "";
        public static string gsMGRecovery_ExplQPath = "";
        public static string gsMGRecovery_ExplRequestQPath = "";
        public static string gsMGRecovery_BcastMsgQPath = "";
        public static string gsMGRecovery_RMSRequestQPath = "";
        public static string gsMGRecovery_ProfileDBIPAddress = "";
        public static string gsMGRecovery_ProfileDBName = "";
        public static string gsMGRecovery_ProfileDBUserId = "";
        public static string gsMGRecovery_ProfileDBPassword = "";
        /// <summary>
        /// Holds an int count with a default of 5, unlike the string fields around it.
        /// </summary>
        public static int gsMGRecoveryThreads = 5;
        /// <summary>
        /// A char rather than a string, so it compares with 'Y'. Comparing it directly with the
        /// string constant gsYes does not compile.
        /// </summary>
        public static char gsBProfileDB = 'Y';
        public static string gsRecoveryConfigdllVer = "";
        public static string Pwd = "";
        public static string QUEUEPATH = "";
        /// <summary>
        /// A mutable static string, not a const, so readers see whatever value was last assigned at
        /// run time.
        /// </summary>
        public static string VER = "9.1.0.5";
        public static bool IsFTAPIVersion = false;
        public static short gnRecoveryInstanceId = 0;
        public static short gnNonTransRecoveryInstanceId = 0;
        public static string gnOCDealerId = "";

        /// <summary>
        /// The body is empty; the instance field initializers above run before it for every new
        /// object.
        /// </summary>
        public clsConstants()
        {
        }
    }
}
