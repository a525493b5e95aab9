/*
 * Loads the system-wide settings record set for the system owner from an INIStore and exposes its
 * entries as typed, read-only properties, using the defaults passed to the store's getters when
 * nothing is stored. GetInstance builds one process-wide instance on first use and runs doLoad,
 * which calls the section loaders one after another. Reload and Refresh later rebuild or re-read
 * the store and run doLoad again. List-valued entries are kept as raw strings and parsed into
 * objects lazily under a lock; doLoadOwner clears those caches so the next read parses the new
 * strings. The static GetINIStrings and SaveINIStrings work on their own short-lived instances to
 * read or replace the raw records.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Construction is private: the shared instance comes from GetInstance, while GetINIStrings and
    /// SaveINIStrings build short-lived instances of their own. Every public value has a private
    /// setter, so it changes only when a doLoad* method runs.
    /// </summary>
    public class INISystemValues
    {
        /// <summary>
        /// Shared instance. GetInstance assigns it only after doLoad has completed, so a non-null
        /// value is always a fully loaded object.
        /// </summary>
        private static INISystemValues s_INISystemValues;
        /// <summary>
        /// Store identity: c_AppName and c_StoreName, together with the ID derived from
        /// UCSEnvironments.SystemCD, are what doINIStoreCreate passes to INIStore. Every instance
        /// of this class therefore opens the same record set.
        /// </summary>
        private const string c_AppName = "UCSINIStore";
        private const string c_StoreName = "SYSTEMVALUES";
        /// <summary>
        /// The store that every doLoad* method reads through the indexer m_INIStore[keyword].
        /// Reload swaps in a new INIStore object, while Refresh keeps this one and asks it to
        /// re-read.
        /// </summary>
        private INIStore m_INIStore;

        /// <summary>
        /// Each c_* string below is the key of one stored record. The loader looks up the string
        /// value, not the constant's name. If the text is changed, any record saved under the old
        /// key is missed and the default given in the doLoad* method is used instead.
        /// </summary>
        private const string c_OwnerAttributes = "OwnerAttributes";
        /// <summary>
        /// Raw owner-attribute records as they came from the store, or the single built-in record
        /// when the keyword has no params. m_INIOwnerAttributes holds the parsed form, built from
        /// these strings on the first read of INIOwnerAttributes and cleared by doLoadOwner.
        /// </summary>
        private string[] m_INIOwnerAttributeStrings;
        private INIOwnerAttribute[] m_INIOwnerAttributes;

        private const string c_SharedDBGroups = "SharedDBGroups";
        /// <summary>
        /// Same raw/parsed pair as the owner attributes. doLoadOwner fills the strings and clears
        /// m_INISharedDBGroups, and INISharedDBGroups rebuilds it on demand.
        /// </summary>
        private string[] m_INISharedDBGroupStrings;
        private INISharedDBGroup[] m_INISharedDBGroups;

        private const string c_SalesNodeTypeGroups = "SalesNodeTypeGroups";
        /// <summary>
        /// Raw/parsed pair for sales node type groups, handled exactly like the owner attribute and
        /// shared DB group pairs above.
        /// </summary>
        private string[] m_INISalesNodeTypeGroupStrings;
        private INISalesNodeTypeGroup[] m_INISalesNodeTypeGroups;

        private const string c_Mail_FromAddress = "Mail_FromAddress";
        private const string c_Mail_UseReplyTos = "Mail_UseReplyTos";
        private const string c_Mail_SubjectPrefix = "Mail_SubjectPrefix";

        private const string c_CreateOwner_StatusHoldingTimeMinutes = "CreateOwner_StatusHoldingTimeMinutes";
        private const string c_CreateOwner_NodeActiveHoldingTimeMonths = "CreateOwner_NodeActiveHoldingTimeMonths";
        private const string c_CreateOwner_StatisticsTimeZoneMinutes = "CreateOwner_StatisticsTimeZoneMinutes";
        private const string c_CreateOwner_ConsoleMessageHoldingTimeDays = "CreateOwner_ConsoleMessageHoldingTimeDays";
        private const string c_CreateOwner_ConsoleMessageUnreadHoldingTimeDays = "CreateOwner_ConsoleMessageUnreadHoldingTimeDays";
        private const string c_CreateOwner_SystemMessageVersion = "CreateOwner_SystemMessageVersion";

        private const string c_RemoveOwner_RejectBufferHour = "RemoveOwner_RejectBufferHour";

        private const string c_WebGateRoutes = "WebGateRoutes";
        /// <summary>
        /// Raw/parsed pair for WebGate routes. doLoadOwner fills the strings, using a one-route
        /// default built from Code_WebGateRouteCD.Default_WebGateRouteCD, and clears the parsed
        /// cache.
        /// </summary>
        private string[] m_INIWebGateRouteStrings;
        private INIWebGateRoute[] m_INIWebGateRoutes;

        private const string c_MonitorDataExpireHours = "MonitorDataExpireHours";
        /// <summary>
        /// The keyword holds owner CDs. m_SkipExceptedMessageOwnerIDs caches the IDs those CDs map
        /// to; SkipExceptedMessageOwnerIDs builds it lazily and doLoadOwner clears it.
        /// </summary>
        private const string c_SkipExceptedMessageOwnerCDs = "SkipExceptedMessageOwnerCDs";
        private string[] m_SkipExceptedMessageOwnerIDs;

        private const string c_MaximumNodeCount_Agent = "MaximumNodeCount_Agent";
        private const string c_MaximumNodeCount_NetworkDevice = "MaximumNodeCount_NetworkDevice";

        private const string c_Node_Allows_MultiInstance = "Node_Allows_MultiInstance";
        private const string c_Node_Allows_StatisticsLimitDays = "Node_Allows_StatisticsLimitDays";
        private const string c_Node_Allows_EndpointWatchNumber = "Node_Allows_EndpointWatchNumber";

        private const string c_Node_Display_Windows = "Node_Display_Windows";
        private const string c_Node_Display_WindowsOnAzureRole = "Node_Display_WindowsOnAzureRole";
        private const string c_Node_Display_WindowsOnAzureVM = "Node_Display_WindowsOnAzureVM";
        private const string c_Node_Display_WindowsOnAmazon = "Node_Display_WindowsOnAmazon";
        private const string c_Node_Display_WindowsOnHitachiCloud = "Node_Display_WindowsOnHitachiCloud";
        private const string c_Node_Display_Linux = "Node_Display_Linux";
        private const string c_Node_Display_LinuxOnAzureVM = "Node_Display_LinuxOnAzureVM";
        private const string c_Node_Display_LinuxOnAmazon = "Node_Display_LinuxOnAmazon";
        private const string c_Node_Display_LinuxOnHitachiCloud = "Node_Display_LinuxOnHitachiCloud";
        private const string c_Node_Display_SingleInstance = "Node_Display_SingleInstance";
        private const string c_Node_Display_MultiInstance = "Node_Display_MultiInstance";
        private const string c_Node_Display_SQLAzure = "Node_Display_SQLAzure";
        private const string c_Node_Display_NetworkDevice = "Node_Display_NetworkDevice";

        private const string c_Node_Default_UseHeartBeatWatch = "Node_Default_UseHeartBeatWatch";
        private const string c_Node_Default_HeartBeatWatchTimeout = "Node_Default_HeartBeatWatchTimeout";
        private const string c_Node_HeartBeatWatchMinimumMinutes = "Node_HeartBeatWatchMinimumMinutes";
        private const string c_Node_Default_UseHeartBeatRepeat = "Node_Default_UseHeartBeatRepeat";
        private const string c_Node_Default_HeartBeatRepeatTimeout = "Node_Default_HeartBeatRepeatTimeout";
        private const string c_Node_Default_PutMessage = "Node_Default_PutMessage";
        private const string c_Node_Default_UseMail = "Node_Default_UseMail";
        private const string c_Node_Default_UsePhone = "Node_Default_UsePhone";

        private const string c_Node_Additional_Title1 = "Node_Additional_Title1";
        private const string c_Node_Additional_Description10 = "Node_Additional_Description10";
        private const string c_Node_Additional_Description11 = "Node_Additional_Description11";
        private const string c_Node_Additional_Description12A = "Node_Additional_Description12A";
        private const string c_Node_Additional_Description12B = "Node_Additional_Description12B";
        private const string c_Node_Additional_Title2 = "Node_Additional_Title2";
        private const string c_Node_Additional_Description20 = "Node_Additional_Description20";
        private const string c_Node_Additional_Description21 = "Node_Additional_Description21";
        private const string c_Node_Additional_Description22 = "Node_Additional_Description22";
        private const string c_Node_Additional_Description23 = "Node_Additional_Description23";
        private const string c_Node_Tag_MaximumCount = "Node_Tag_MaximumCount";
        private const string c_Node_Use_APIWatch = "Node_Use_APIWatch";

        private const string c_User_Default_AllowAPI = "User_Default_AllowAPI";
        private const string c_User_Default_ReceiveCenterNotification = "User_Default_ReceiveCenterNotification";
        private const string c_User_Default_Remarks = "User_Default_Remarks";

        private const string c_WebGate_CacheRefreshIntervalSeconds = "WebGate_CacheRefreshIntervalSeconds";

        private const string c_WebGate2_ContentMaximumSizeMB = "WebGate2_ContentMaximumSizeMB";

        private const string c_API_ExtensionTypeMaximumBytes = "API_ExtensionTypeMaximumBytes";
        private const string c_API_ExtensionTransactionIDMaximumBytes = "API_ExtensionTransactionIDMaximumBytes";
        private const string c_API_ExtensionKeyMaximumBytes = "API_ExtensionKeyMaximumBytes";
        private const string c_API_ExtensionValueMaximumBytes = "API_ExtensionValueMaximumBytes";
        private const string c_API_ExtensionDataMaximumBytes = "API_ExtensionDataMaximumBytes";
        private const string c_API_DBSpaceCommandTimeoutSeconds = "API_DBSpaceCommandTimeoutSeconds";
        private const string c_API_MessageDefaultCreateTimeMinutes = "API_MessageDefaultCreateTimeMinutes";
        private const string c_API_ResourceBorderDays = "API_ResourceBorderDays";

        private const string c_UCSRestAPI_Enable_FullController = "UCSRestAPI_Enable_FullController";
        private const string c_UCSRestAPI_Enable_Other = "UCSRestAPI_Enable_Other";
        private const string c_UCSRestAPI_URI = "UCSRestAPI_URI";
        private const string c_UCSRestHookAPI_Enable_FullController = "UCSRestHookAPI_Enable_FullController";
        private const string c_UCSRestHookAPI_Enable_Other = "UCSRestHookAPI_Enable_Other";
        private const string c_UCSRestHookAPI_URI = "UCSRestHookAPI_URI";
        private const string c_UCSRestExAPI_Enable_FullController = "UCSRestExAPI_Enable_FullController";
        private const string c_UCSRestExAPI_Enable_Other = "UCSRestExAPI_Enable_Other";
        private const string c_UCSRestExAPI_URI = "UCSRestExAPI_URI";
        private const string c_UCSRestRegAPI_Enable_FullController = "UCSRestRegAPI_Enable_FullController";
        private const string c_UCSRestRegAPI_Enable_Other = "UCSRestRegAPI_Enable_Other";
        private const string c_UCSRestRegAPI_URI = "UCSRestRegAPI_URI";
        private const string c_UCSRestLoginAPI_Enable_FullController = "UCSRestLoginAPI_Enable_FullController";
        private const string c_UCSRestLoginAPI_Enable_Other = "UCSRestLoginAPI_Enable_Other";
        private const string c_UCSRestLoginAPI_URI = "UCSRestLoginAPI_URI";
        private const string c_DTSRestAPI_Enable_FullController = "DTSRestAPI_Enable_FullController";
        private const string c_DTSRestAPI_Enable_Other = "DTSRestAPI_Enable_Other";
        private const string c_DTSRestAPI_URI = "DTSRestAPI_URI";
        private const string c_LB4RestAPI_Enable_FullController = "LB4RestAPI_Enable_FullController";
        private const string c_LB4RestAPI_Enable_Other = "LB4RestAPI_Enable_Other";
        private const string c_LB4RestAPI_URI = "LB4RestAPI_URI";
        private const string c_WebGate2_URI = "WebGate2_URI";

        private const string c_Use_Owner_Entry_Mail = "Use_Owner_Entry_Mail";
        private const string c_Owner_Entry_Mail_To = "Owner_Entry_Mail_To";
        private const string c_Owner_Entry_Mail_CC = "Owner_Entry_Mail_CC";
        private const string c_Owner_Entry_Mail_BCC = "Owner_Entry_Mail_BCC";
        private const string c_Owner_Entry_Mail_Subject = "Owner_Entry_Mail_Subject";
        private const string c_Owner_Entry_Mail_Body = "Owner_Entry_Mail_Body";
        private const string c_Owner_Entry_Mail_Subject_Trial = "Owner_Entry_Mail_Subject_Trial";
        private const string c_Owner_Entry_Mail_Body_Trial = "Owner_Entry_Mail_Body_Trial";
        private const string c_TrialOwner_Comment = "TrialOwner_Comment";

        private const string c_Use_Owner_Remove_Mail = "Use_Owner_Remove_Mail";
        private const string c_Owner_Remove_Mail_To = "Owner_Remove_Mail_To";
        private const string c_Owner_Remove_Mail_CC = "Owner_Remove_Mail_CC";
        private const string c_Owner_Remove_Mail_BCC = "Owner_Remove_Mail_BCC";
        private const string c_Owner_Remove_Mail_Subject = "Owner_Remove_Mail_Subject";
        private const string c_Owner_Remove_Mail_Body = "Owner_Remove_Mail_Body";

        private const string c_Use_Node_Entry_Mail = "Use_Node_Entry_Mail";
        private const string c_Node_Entry_Mail_To = "Node_Entry_Mail_To";
        private const string c_Node_Entry_Mail_Subject = "Node_Entry_Mail_Subject";
        private const string c_Node_Entry_Mail_Body = "Node_Entry_Mail_Body";

        private const string c_Use_CenterUser_Entry_Mail = "Use_CenterUser_Entry_Mail";
        private const string c_CenterUser_Entry_Mail_To = "CenterUser_Entry_Mail_To";
        private const string c_CenterUser_Entry_Mail_Subject = "CenterUser_Entry_Mail_Subject";
        private const string c_CenterUser_Entry_Mail_Body = "CenterUser_Entry_Mail_Body";

        private const string c_Use_CenterUser_PasswordReset_Mail = "Use_CenterUser_PasswordReset_Mail";
        private const string c_CenterUser_PasswordReset_Mail_To = "CenterUser_PasswordReset_Mail_To";
        private const string c_CenterUser_PasswordReset_Mail_Subject = "CenterUser_PasswordReset_Mail_Subject";
        private const string c_CenterUser_PasswordReset_Mail_Body = "CenterUser_PasswordReset_Mail_Body";

        private const string c_Use_User_Entry_Mail = "Use_User_Entry_Mail";
        private const string c_User_Entry_Mail_To = "User_Entry_Mail_To";
        private const string c_User_Entry_Mail_Subject = "User_Entry_Mail_Subject";
        private const string c_User_Entry_Mail_Body = "User_Entry_Mail_Body";

        private const string c_Use_User_PasswordReset_Mail = "Use_User_PasswordReset_Mail";
        private const string c_User_PasswordReset_Mail_To = "User_PasswordReset_Mail_To";
        private const string c_User_PasswordReset_Mail_Subject = "User_PasswordReset_Mail_Subject";
        private const string c_User_PasswordReset_Mail_Body = "User_PasswordReset_Mail_Body";

        private const string c_Use_AppOwner_Entry_Mail = "Use_AppOwner_Entry_Mail";
        private const string c_AppOwner_Entry_Mail_To = "AppOwner_Entry_Mail_To";
        private const string c_AppOwner_Entry_Mail_CC = "AppOwner_Entry_Mail_CC";
        private const string c_AppOwner_Entry_Mail_BCC = "AppOwner_Entry_Mail_BCC";
        private const string c_AppOwner_Entry_Mail_Subject = "AppOwner_Entry_Mail_Subject";
        private const string c_AppOwner_Entry_Mail_Body = "AppOwner_Entry_Mail_Body";

        private const string c_Use_AppOwner_MoveTo_Mail = "Use_AppOwner_MoveTo_Mail";
        private const string c_AppOwner_MoveTo_Mail_To = "AppOwner_MoveTo_Mail_To";
        private const string c_AppOwner_MoveTo_Mail_CC = "AppOwner_MoveTo_Mail_CC";
        private const string c_AppOwner_MoveTo_Mail_BCC = "AppOwner_MoveTo_Mail_BCC";
        private const string c_AppOwner_MoveTo_Mail_Subject = "AppOwner_MoveTo_Mail_Subject";
        private const string c_AppOwner_MoveTo_Mail_Body = "AppOwner_MoveTo_Mail_Body";

        private const string c_Use_AppOwner_Remove_Mail = "Use_AppOwner_Remove_Mail";
        private const string c_AppOwner_Remove_Mail_To = "AppOwner_Remove_Mail_To";
        private const string c_AppOwner_Remove_Mail_CC = "AppOwner_Remove_Mail_CC";
        private const string c_AppOwner_Remove_Mail_BCC = "AppOwner_Remove_Mail_BCC";
        private const string c_AppOwner_Remove_Mail_Subject = "AppOwner_Remove_Mail_Subject";
        private const string c_AppOwner_Remove_Mail_Body = "AppOwner_Remove_Mail_Body";

        private const string c_Message_Node_Entry = "Message_Node_Entry";
        private const string c_Message_Node_Update = "Message_Node_Update";
        private const string c_Message_Node_Remove = "Message_Node_Remove";
        private const string c_Message_NodeCost_Update = "Message_NodeCost_Update";
        private const string c_Message_NodeCost_Notes = "Message_NodeCost_Notes";
        private const string c_Message_User_Entry = "Message_User_Entry";
        private const string c_Message_User_Update = "Message_User_Update";
        private const string c_Message_User_Remove = "Message_User_Remove";
        private const string c_Message_User_PasswordReset = "Message_User_PasswordReset";
        private const string c_Message_User_PhoneNumber_Entry = "Message_User_PhoneNumber_Entry";
        private const string c_Message_User_PhoneNumber_Remove = "Message_User_PhoneNumber_Remove";
        private const string c_Message_User_PhoneNumberAction_SetReady = "Message_User_PhoneNumberAction_SetReady";
        private const string c_Message_User_PhoneNumberAction_SetReject = "Message_User_PhoneNumberAction_SetReject";
        private const string c_Message_User_PhoneNumberAction_SendEmail = "Message_User_PhoneNumberAction_SendEmail";
        private const string c_Message_User_PhoneNumberAction_CallPhone = "Message_User_PhoneNumberAction_CallPhone";

        private const string c_SMTP_Subject_UseOriginalEditor = "SMTP_Subject_UseOriginalEditor";
        private const string c_SMTP_Subject_HeaderBytes_Maximum_1st = "SMTP_Subject_HeaderBytes_Maximum_1st";
        private const string c_SMTP_Subject_HeaderBytes_Maximum_2nd = "SMTP_Subject_HeaderBytes_Maximum_2nd";
        private const string c_SMTP_Body_Encoding = "SMTP_Body_Encoding";
        private const string c_SMTP_Backward_Body_Encoding = "SMTP_Backward_Body_Encoding";
        private const string c_SMTP_Backward_OwnerCDs = "SMTP_Backward_OwnerCDs";

        private const string c_SkipMessage_MaximumCountPerMinutes = "SkipMessage_MaximumCountPerMinutes";
        private const string c_SkipMessage_BufferMinutes = "SkipMessage_BufferMinutes";
        private const string c_SkipMessage_Notification = "SkipMessage_Notification";

        private const string c_Daily_DeleteBufferDays = "Daily_DeleteBufferDays";
        private const string c_Daily_DeleteCommandTimeout = "Daily_DeleteCommandTimeout";
        private const string c_Daily_CommonDBCapacityWarningLimit = "Daily_CommonDBCapacityWarningLimit";
        private const string c_Daily_OwnerDBCapacityWarningLimit = "Daily_OwnerDBCapacityWarningLimit";
        private const string c_Daily_SharedDBCapacityWarningLimit = "Daily_SharedDBCapacityWarningLimit";
        private const string c_Daily_CommonDBCapacityWarningPercentage = "Daily_CommonDBCapacityWarningPercentage";
        private const string c_Daily_OwnerDBCapacityWarningPercentage = "Daily_OwnerDBCapacityWarningPercentage";
        private const string c_Daily_SharedDBCapacityWarningPercentage = "Daily_SharedDBCapacityWarningPercentage";
        private const string c_Daily_DBOwnerCountWarningLimit = "Daily_DBOwnerCountWarningLimit";
        private const string c_Daily_NodeDeleteBufferMonth = "Daily_NodeDeleteBufferMonth";
        private const string c_Daily_MonthlyPaymentDeleteBufferMonth = "Daily_MonthlyPaymentDeleteBufferMonth";
        private const string c_Daily_UseMail_Start = "Daily_UseMail_Start";
        private const string c_Daily_UseMail_End = "Daily_UseMail_End";
        private const string c_Daily_MailBody_Start = "Daily_MailBody_Start";
        private const string c_Daily_MailBody_End = "Daily_MailBody_End";
        private const string c_Daily_MailSubject_Start = "Daily_MailSubject_Start";
        private const string c_Daily_MailSubject_End = "Daily_MailSubject_End";
        private const string c_Daily_MailAddr = "Daily_MailAddr";
        private const string c_Daily_CounterFile_RemoveDays = "Daily_CounterFile_RemoveDays";

        private const string c_Twilio_FQDN = "Twilio_FQDN";
        private const string c_Twilio_Port = "Twilio_Port";
        private const string c_Twilio_SiteName = "Twilio_SiteName";
        private const string c_Twilio_FileExtension = "Twilio_FileExtension";
        private const string c_Twilio_APICredential = "Twilio_APICredential";
        /// <summary>
        /// Unlike its neighbours, this constant is a phone number value, not a store keyword. It is
        /// the default for both Twilio_SMSFromNumber and Twilio_PhoneFromNumber. The two TestUse_*
        /// properties report true when the configured number equals it.
        /// </summary>
        private const string c_Twilio_TestNumber = "+15005550006";
        private const string c_Twilio_SMSFromNumber = "Twilio_SMSFromNumber";
        private const string c_Twilio_SMSStatusCheckIntervalMilliSeconds = "Twilio_SMSStatusCheckIntervalMilliSeconds";
        private const string c_Twilio_SMSStatusCheckRetryCount = "Twilio_SMSStatusCheckRetryCount";
        private const string c_PhoneEntry_SMSMessage = "PhoneEntry_SMSMessage";
        private const string c_PhoneEntry_EMailSubject = "PhoneEntry_EMailSubject";
        private const string c_PhoneEntry_EMailBody = "PhoneEntry_EMailBody";
        private const string c_PhoneEntry_FQDN = "PhoneEntry_FQDN";
        private const string c_PhoneEntry_Port = "PhoneEntry_Port";
        private const string c_PhoneEntry_URI = "PhoneEntry_URI";
        private const string c_Twilio_PhoneFromNumber = "Twilio_PhoneFromNumber";
        private const string c_Twilio_CallBack_1st_FQDN = "Twilio_CallBack_1st_FQDN";
        private const string c_Twilio_CallBack_1st_Port = "Twilio_CallBack_1st_Port";
        private const string c_Twilio_CallBack_2nd_FQDN = "Twilio_CallBack_2nd_FQDN";
        private const string c_Twilio_CallBack_2nd_Port = "Twilio_CallBack_2nd_Port";
        private const string c_Twilio_CallBack_Notification_URI = "Twilio_CallBack_Notification_URI";
        private const string c_Twilio_CallBack_2nd_Notification_URI = "Twilio_CallBack_2nd_Notification_URI";
        private const string c_Twilio_CallBack_PhoneEntry_URI = "Twilio_CallBack_PhoneEntry_URI";
        private const string c_Twilio_CallTimeoutSeconds_Minimum = "Twilio_CallTimeoutSeconds_Minimum";
        private const string c_Twilio_CallTimeoutSeconds_Maximum = "Twilio_CallTimeoutSeconds_Maximum";
        private const string c_Phone_IntervalMinutes_Minimum = "Phone_IntervalMinutes_Minimum";
        private const string c_Phone_IntervalMinutes_Maximum = "Phone_IntervalMinutes_Maximum";
        private const string c_Phone_RetryCount_Minimum = "Phone_RetryCount_Minimum";
        private const string c_Phone_RetryCount_Maximum = "Phone_RetryCount_Maximum";
        private const string c_Phone_RetryIntervalMinutes_Minimum = "Phone_RetryIntervalMinutes_Minimum";
        private const string c_Phone_RetryIntervalMinutes_Maximum = "Phone_RetryIntervalMinutes_Maximum";
        private const string c_Phone_Notification_Maximum = "Phone_Notification_Maximum";
        private const string c_Phone_IncidentHoldingTimeDays = "Phone_IncidentHoldingTimeDays";
        private const string c_Phone_StatusTimeoutSeconds_Queued = "Phone_StatusTimeoutSeconds_Queued";
        private const string c_Phone_StatusTimeoutSeconds_Ringing = "Phone_StatusTimeoutSeconds_Ringing";
        private const string c_Phone_StatusTimeoutSeconds_InProgress = "Phone_StatusTimeoutSeconds_InProgress";

        /// <summary>
        /// doLoadTwilio passes each of these three keywords together with a differently spelled
        /// fallback keyword; see doGetCounteryCodes.
        /// </summary>
        private const string c_AllowedCountryCodes_Japan = "AllowedCountryCodes_Japan";
        private const string c_AllowedCountryCodes_Other = "AllowedCountryCodes_Other";
        private const string c_NotAllowedCountryCodes = "NotAllowedCountryCodes";

        private const string c_AutomaticPhoneMail_Enable = "AutomaticPhoneMail_Enable";
        private const string c_AutomaticPhoneMail_From = "AutomaticPhoneMail_From";
        private const string c_AutomaticPhoneMail_Tos = "AutomaticPhoneMail_Tos";
        private const string c_AutomaticPhoneMail_CCs = "AutomaticPhoneMail_CCs";
        private const string c_AutomaticPhoneMail_BCCs = "AutomaticPhoneMail_BCCs";
        private const string c_AutomaticPhoneMail_AttachFileName = "AutomaticPhoneMail_AttachFileName";
        private const string c_ManualPhoneMail_Enable = "ManualPhoneMail_Enable";
        private const string c_ManualPhoneMail_From = "ManualPhoneMail_From";
        private const string c_ManualPhoneMail_Tos = "ManualPhoneMail_Tos";
        private const string c_ManualPhoneMail_CCs = "ManualPhoneMail_CCs";
        private const string c_ManualPhoneMail_BCCs = "ManualPhoneMail_BCCs";
        private const string c_ManualPhoneMail_AttachFileName = "ManualPhoneMail_AttachFileName";

        private const string c_Statistics_J01T_HoldingTimeDays = "Statistics_J01T_HoldingTimeDays";

        private const string c_DBClean_1stStartTimeHHMM = "DBClean_1stStartTimeHHMM";

        private const string c_MultiOwner_CacheTimeSeconds = "MultiOwner_CacheTimeSeconds";

        private const string c_WebHook_RelayPoint_CloudWatch = "WebHook_RelayPoint_CloudWatch";
        private const string c_WebHook_RelayPoint_EMail = "WebHook_RelayPoint_EMail";
        private const string c_WebHook_Subject = "WebHook_Subject";

        private const string c_Slack_Enable = "Slack_Enable";
        private const string c_Slack_fallback = "Slack_fallback";
        private const string c_Slack_color = "Slack_color";
        private const string c_Slack_pretext = "Slack_pretext";
        private const string c_Slack_author_name = "Slack_author_name";
        private const string c_Slack_author_link = "Slack_author_link";
        private const string c_Slack_author_icon = "Slack_author_icon";
        private const string c_Slack_title = "Slack_title";
        private const string c_Slack_title_link = "Slack_title_link";
        private const string c_Slack_text = "Slack_text";
        private const string c_Slack_footer = "Slack_footer";
        private const string c_Slack_footer_icon = "Slack_footer_icon";
        private const string c_Slack_ts = "Slack_ts";
        private const string c_Slack_Channel_Pattern = "Slack_Channel_Pattern";
        private const string c_Slack_UserToken_Pattern = "Slack_UserToken_Pattern";
        private const string c_Slack_BotToken_Pattern = "Slack_BotToken_Pattern";

        private const string c_Teams_Enable = "Teams_Enable";
        private const string c_Teams_Pattern = "Teams_Pattern";
        private const string c_Teams_Interval_Seconds = "Teams_Interval_Seconds";
        private const string c_Teams_429_Interval_Seconds = "Teams_429_Interval_Seconds";
        private const string c_Teams_Link_Prefix = "Teams_Link_Prefix";
        private const string c_Teams_Maximum_Display_Count = "Teams_Maximum_Display_Count";
        private const string c_Teams_Title = "Teams_Title";
        private const string c_Teams_Title_Template = "Teams_Title_Template";
        private const string c_Teams_Message1 = "Teams_Message1";
        private const string c_Teams_Message2 = "Teams_Message2";

        private const string c_Counter_SkipCommandCreateMessage = "Counter_SkipCommandCreateMessage";

        /// <summary>
        /// Returns the raw record strings of the system values store, creating and saving the store
        /// first if it does not exist yet. It works on its own throwaway instances and never
        /// touches the shared one from GetInstance.
        /// </summary>
        public static string[] GetINIStrings()
        {
            INISystemValues x_INISystemValues = new INISystemValues();
            // StoreCDNotFound marks a store with no saved data. Only in that case is the store
            // populated and saved before its strings are returned.
            if (x_INISystemValues.m_INIStore.StoreCDNotFound)
            {
                // Runs the full load against the empty store before saving; Save then writes
                // whatever the store holds under the system CD.
                x_INISystemValues.doLoad();
                x_INISystemValues.m_INIStore.Save(UCSEnvironments.SystemCD);
                // A new instance reopens the store from scratch. The strings returned below
                // therefore come from what was just saved, not from the in-memory object that did
                // the saving.
                x_INISystemValues = new INISystemValues();
            }
            return x_INISystemValues.m_INIStore.INIRecordStrings;
        }
        /// <summary>
        /// Replaces the stored records with inINIStrings through a fresh, unloaded instance. The
        /// shared instance is not updated: code reading INIInstance keeps the old values until
        /// Reload or Refresh is called on it.
        /// </summary>
        public static void SaveINIStrings(string[] inINIStrings)
        {
            INISystemValues x_INISystemValues = new INISystemValues();
            x_INISystemValues.m_INIStore.Save_INIStrings(inINIStrings);
        }

        #region Public
        /// <summary>
        /// Property form of GetInstance; both return the same shared, fully loaded object.
        /// </summary>
        public static INISystemValues INIInstance => GetInstance();
        /// <summary>
        /// Lazily creates the process-wide instance with double-checked locking. The outer null
        /// test lets later calls skip the mutex. The inner test, run inside the named WaitMutex,
        /// stops two callers that both saw null from loading twice. The mutex is released when the
        /// using block disposes it.
        /// </summary>
        public static INISystemValues GetInstance()
        {
            if (s_INISystemValues == null)
            {
                using (WaitMutex x_WaitMutex = new WaitMutex("lorrevia.com.UCS.Central.INISystemValues.GetInstance", WaitMutex.MutexRangeCode.Process))
                {
                    if (s_INISystemValues == null)
                    {
                        // The instance is built and loaded in a local variable and assigned to the
                        // static field only after doLoad returns. A caller passing the outer null
                        // test therefore never receives a half-loaded object. If doLoad throws,
                        // the field stays null and the next call tries again.
                        INISystemValues x_INISystemValues = new INISystemValues();
                        x_INISystemValues.doLoad();
                        s_INISystemValues = x_INISystemValues;
                    }
                }
            }
            return s_INISystemValues;
        }
        #endregion

        /// <summary>
        /// Only opens the store; no property is filled. GetInstance and GetINIStrings call doLoad
        /// before handing an instance out. Reading a lazy list such as INIOwnerAttributes before
        /// doLoad would hit a null raw-string array and throw NullReferenceException.
        /// </summary>
        private INISystemValues()
        {
            m_INIStore = doINIStoreCreate();
        }
        /// <summary>
        /// Opens the store for the system owner. Code_OwnerCD.GetID converts the owner CD from
        /// UCSEnvironments.SystemCD to its ID, which is combined with the application and store
        /// names; the two boolean flags are passed through unchanged.
        /// </summary>
        private INIStore doINIStoreCreate() => new INIStore(c_AppName, lorrevia.com.Bridge.Common.Code_OwnerCD.GetID(UCSEnvironments.SystemCD), c_StoreName, false, false);
        /// <summary>
        /// Discards the current store object, opens a new one and reloads every group, including
        /// clearing the lazy list caches through doLoadOwner.
        /// </summary>
        public void Reload()
        {
            m_INIStore = doINIStoreCreate();
            doLoad();
        }

        public void Refresh()
        {
            // When the store's Refresh returns false, the current values stay as they are and no
            // load work is done.
            if (!m_INIStore.Refresh()) return;
            doLoad();
        }

        /// <summary>
        /// Fills every property group by calling the section loaders in a fixed sequence. Each
        /// loader reads its own keywords, so the sequence only matters when one throws. For
        /// example, int.Parse inside doLoadNode can throw on a non-numeric list item; the loaders
        /// after it then do not run, and their properties keep their previous values.
        /// </summary>
        private void doLoad()
        {
            // Besides owner values, doLoadOwner loads shared DB groups, sales node type groups,
            // WebGate routes, the skip-excepted owner list and the maximum node counts, and it
            // resets all lazy caches.
            doLoadOwner();
            doLoadNode();
            doLoadUser();
            doLoadAPI();
            doLoadOwnerMail();
            doLoadNodeMail();
            doLoadCenterUserMail();
            doLoadUserMail();
            doLoadAppOwnerMail();
            doLoadWebMessage();
            doLoadSMTP();
            doLoadNotificationMessage();
            doLoadDaily();
            doLoadTwilio();
            doLoadManualPhone();
            doLoadStatistics();
            doLoadDBClean();
            doLoadMultiOwner();
            doLoadWebHook();
            doLoadSlack();
            doLoadTeams();
            doLoadCounter();
        }

        #region Owner

        /// <summary>
        /// Parsed owner attributes, one per raw record string and in the same order. Built once
        /// under lock(this) and reused until doLoadOwner sets the cache back to null.
        /// </summary>
        public INIOwnerAttribute[] INIOwnerAttributes
        {
            get
            {
                if (m_INIOwnerAttributes == null)
                {
                    // Double-checked: a second thread that also saw null waits here. Once the
                    // first thread finishes, it finds the cache set and skips the rebuild.
                    lock (this)
                    {
                        if (m_INIOwnerAttributes == null)
                        {
                            // The array is filled in a local variable and assigned to the field
                            // only when complete, so readers outside the lock never see an array
                            // with empty slots. If an INIOwnerAttribute constructor throws, the
                            // cache stays null and the next read tries again.
                            INIOwnerAttribute[] x_INIOwnerAttributes = new INIOwnerAttribute[m_INIOwnerAttributeStrings.Length];
                            for (int i = 0; i < m_INIOwnerAttributeStrings.Length; i++) x_INIOwnerAttributes[i] = new INIOwnerAttribute(m_INIOwnerAttributeStrings[i]);
                            m_INIOwnerAttributes = x_INIOwnerAttributes;
                        }
                    }
                }
                return m_INIOwnerAttributes;
            }
        }
        /// <summary>
        /// Validity check that discards the matching attribute.
        /// </summary>
        public bool CheckOwnerAttributeCD(string inOwnerAttributeCD) => CheckOwnerAttributeCD(inOwnerAttributeCD, out _);
        /// <summary>
        /// Returns true with the matching attribute when the code passes
        /// Code_OwnerAttributeCD.Check and appears in INIOwnerAttributes; otherwise returns false
        /// with null. The comparison uses the normalised code that Check outputs, not the raw
        /// argument. If the list holds the same code twice, the first entry wins.
        /// </summary>
        public bool CheckOwnerAttributeCD(string inOwnerAttributeCD, out INIOwnerAttribute outINIOwnerAttribute)
        {
            // A code that fails the format check is rejected before the list is searched, so a bad
            // code never causes the lazy list to be built.
            if (Code_OwnerAttributeCD.Check(inOwnerAttributeCD, out string x_OwnerAttributeCD) != Code_OwnerAttributeCD.CheckResultCode.OK)
            {
                outINIOwnerAttribute = null;
                return false;
            }
            foreach (INIOwnerAttribute x_INIOwnerAttribute in INIOwnerAttributes)
            {
                if (x_INIOwnerAttribute.OwnerAttributeCD == x_OwnerAttributeCD)
                {
                    outINIOwnerAttribute = x_INIOwnerAttribute;
                    return true;
                }
            }
            outINIOwnerAttribute = null;
            return false;
        }
        /// <summary>
        /// Lookup that turns a miss into a UserException whose message carries the code passed in.
        /// Use CheckOwnerAttributeCD where absence is a normal outcome.
        /// </summary>
        public INIOwnerAttribute GetINIOwnerAttribute(string inOwnerAttributeCD)
        {
            if (!CheckOwnerAttributeCD(inOwnerAttributeCD, out INIOwnerAttribute x_INIOwnerAttribute)) throw new UserException("OwnerAttribute Not Found:" + inOwnerAttributeCD);
            return x_INIOwnerAttribute;
        }

        /// <summary>
        /// Parsed shared DB groups, built lazily from m_INISharedDBGroupStrings with the same
        /// locking and publish-after-fill rule as INIOwnerAttributes.
        /// </summary>
        public INISharedDBGroup[] INISharedDBGroups
        {
            get
            {
                if (m_INISharedDBGroups == null)
                {
                    lock (this)
                    {
                        if (m_INISharedDBGroups == null)
                        {
                            INISharedDBGroup[] x_INISharedDBGroups = new INISharedDBGroup[m_INISharedDBGroupStrings.Length];
                            for (int i = 0; i < m_INISharedDBGroupStrings.Length; i++) x_INISharedDBGroups[i] = new INISharedDBGroup(m_INISharedDBGroupStrings[i]);
                            m_INISharedDBGroups = x_INISharedDBGroups;
                        }
                    }
                }
                return m_INISharedDBGroups;
            }
        }
        public bool CheckSharedDBGroupCD(string inSharedDBGroupCD) => CheckSharedDBGroupCD(inSharedDBGroupCD, out _);
        /// <summary>
        /// Validates the code with Code_SharedDBGroupCD.Check, then scans INISharedDBGroups for the
        /// normalised code. The first match is returned; a bad code or no match gives false and
        /// null.
        /// </summary>
        public bool CheckSharedDBGroupCD(string inSharedDBGroupCD, out INISharedDBGroup outINISharedDBGroup)
        {
            if (Code_SharedDBGroupCD.Check(inSharedDBGroupCD, out string x_SharedDBGroupCD) != Code_SharedDBGroupCD.CheckResultCode.OK)
            {
                outINISharedDBGroup = null;
                return false;
            }
            foreach (INISharedDBGroup x_INISharedDBGroup in INISharedDBGroups)
            {
                if (x_INISharedDBGroup.SharedDBGroupCD == x_SharedDBGroupCD)
                {
                    outINISharedDBGroup = x_INISharedDBGroup;
                    return true;
                }
            }
            outINISharedDBGroup = null;
            return false;
        }
        /// <summary>
        /// Throws UserException naming the requested code when CheckSharedDBGroupCD fails.
        /// </summary>
        public INISharedDBGroup GetINISharedDBGroup(string inSharedDBGroupCD)
        {
            if (!CheckSharedDBGroupCD(inSharedDBGroupCD, out INISharedDBGroup x_INISharedDBGroup))
                throw new UserException("SharedDBGroup Not Found:" + inSharedDBGroupCD);
            return x_INISharedDBGroup;
        }

        /// <summary>
        /// Parsed sales node type groups, cached and reset the same way as the other lazy lists.
        /// </summary>
        public INISalesNodeTypeGroup[] INISalesNodeTypeGroups
        {
            get
            {
                if (m_INISalesNodeTypeGroups == null)
                {
                    lock (this)
                    {
                        if (m_INISalesNodeTypeGroups == null)
                        {
                            INISalesNodeTypeGroup[] x_INISalesNodeTypeGroups = new INISalesNodeTypeGroup[m_INISalesNodeTypeGroupStrings.Length];
                            for (int i = 0; i < m_INISalesNodeTypeGroupStrings.Length; i++) x_INISalesNodeTypeGroups[i] = new INISalesNodeTypeGroup(m_INISalesNodeTypeGroupStrings[i]);
                            m_INISalesNodeTypeGroups = x_INISalesNodeTypeGroups;
                        }
                    }
                }
                return m_INISalesNodeTypeGroups;
            }
        }
        public bool CheckSalesNodeTypeGroupCD(string inSalesNodeTypeGroupCD) => CheckSalesNodeTypeGroupCD(inSalesNodeTypeGroupCD, out _);
        /// <summary>
        /// Same two-step test as the other Check*CD methods: a format check through
        /// Code_SalesNodeTypeGroupCD, then a linear scan comparing the normalised code.
        /// </summary>
        public bool CheckSalesNodeTypeGroupCD(string inSalesNodeTypeGroupCD, out INISalesNodeTypeGroup outINISalesNodeTypeGroup)
        {
            if (Code_SalesNodeTypeGroupCD.Check(inSalesNodeTypeGroupCD, out string x_SalesNodeTypeGroupCD) != Code_SalesNodeTypeGroupCD.CheckResultCode.OK)
            {
                outINISalesNodeTypeGroup = null;
                return false;
            }
            foreach (INISalesNodeTypeGroup x_INISalesNodeTypeGroup in INISalesNodeTypeGroups)
            {
                if (x_INISalesNodeTypeGroup.SalesNodeTypeGroupCD == x_SalesNodeTypeGroupCD)
                {
                    outINISalesNodeTypeGroup = x_INISalesNodeTypeGroup;
                    return true;
                }
            }
            outINISalesNodeTypeGroup = null;
            return false;
        }
        /// <summary>
        /// Throwing variant of CheckSalesNodeTypeGroupCD.
        /// </summary>
        public INISalesNodeTypeGroup GetINISalesNodeTypeGroup(string inSalesNodeTypeGroupCD)
        {
            if (!CheckSalesNodeTypeGroupCD(inSalesNodeTypeGroupCD, out INISalesNodeTypeGroup x_INISalesNodeTypeGroup))
                throw new UserException("SalesNodeTypeGroup Not Found:" + inSalesNodeTypeGroupCD);
            return x_INISalesNodeTypeGroup;
        }

        /// <summary>
        /// The scalar owner settings from here down to RemoveOwner_RejectBufferHour are all
        /// assigned in doLoadOwner.
        /// </summary>
        public string Mail_FromAddress { get; private set; }
        public bool Mail_UseReplyTos { get; private set; }
        public string Mail_SubjectPrefix { get; private set; }

        public int CreateOwner_StatusHoldingTimeMinutes { get; private set; }
        public int CreateOwner_NodeActiveHoldingTimeMonths { get; private set; }
        public int CreateOwner_StatisticsTimeZoneMinutes { get; private set; }
        public int CreateOwner_ConsoleMessageHoldingTimeDays { get; private set; }
        public int CreateOwner_ConsoleMessageUnreadHoldingTimeDays { get; private set; }
        /// <summary>
        /// Read as an int (default 200) and cast to the enum. C# enum casts do not check the value,
        /// so a stored number that names no member is kept as that raw number.
        /// </summary>
        public SystemMessageVersionCode CreateOwner_SystemMessageVersion { get; private set; }

        public int RemoveOwner_RejectBufferHour { get; private set; }

        /// <summary>
        /// Adds RemoveOwner_RejectBufferHour hours to the given end time and wraps the result in a
        /// new UTCDateTime. With the default of 24, an end time of 10:00 gives 10:00 on the
        /// following day. A stored negative value moves the result before the end time.
        /// </summary>
        public UTCDateTime GetRejectTime(UTCDateTime inEndTime) => new UTCDateTime(inEndTime.DateTime.AddHours(RemoveOwner_RejectBufferHour));

        #endregion

        #region WebGate

        /// <summary>
        /// Parsed WebGate routes, cached under lock(this) and rebuilt after each doLoadOwner.
        /// </summary>
        public INIWebGateRoute[] INIWebGateRoutes
        {
            get
            {
                if (m_INIWebGateRoutes == null)
                {
                    lock (this)
                    {
                        if (m_INIWebGateRoutes == null)
                        {
                            INIWebGateRoute[] x_INIWebGateRoutes = new INIWebGateRoute[m_INIWebGateRouteStrings.Length];
                            for (int i = 0; i < m_INIWebGateRouteStrings.Length; i++) x_INIWebGateRoutes[i] = new INIWebGateRoute(m_INIWebGateRouteStrings[i]);
                            m_INIWebGateRoutes = x_INIWebGateRoutes;
                        }
                    }
                }
                return m_INIWebGateRoutes;
            }
        }
        public bool CheckWebGateRouteCD(string inWebGateRouteCD) => CheckWebGateRouteCD(inWebGateRouteCD, out _);
        /// <summary>
        /// Accepts only codes that pass Code_WebGateRouteCD.Check and appear in INIWebGateRoutes;
        /// the normalised code from the check is what gets compared.
        /// </summary>
        public bool CheckWebGateRouteCD(string inWebGateRouteCD, out INIWebGateRoute outINIWebGateRoute)
        {
            if (Code_WebGateRouteCD.Check(inWebGateRouteCD, out string x_WebGateRouteCD) != Code_WebGateRouteCD.CheckResultCode.OK)
            {
                outINIWebGateRoute = null;
                return false;
            }
            foreach (INIWebGateRoute x_INIWebGateRoute in INIWebGateRoutes)
            {
                if (x_INIWebGateRoute.WebGateRouteCD == x_WebGateRouteCD)
                {
                    outINIWebGateRoute = x_INIWebGateRoute;
                    return true;
                }
            }
            outINIWebGateRoute = null;
            return false;
        }
        /// <summary>
        /// Raises UserException with the requested code when no route matches.
        /// </summary>
        public INIWebGateRoute GetINIWebGateRoute(string inWebGateRouteCD)
        {
            if (!CheckWebGateRouteCD(inWebGateRouteCD, out INIWebGateRoute x_INIWebGateRoute)) throw new UserException("WebGateRoute Not Found:" + inWebGateRouteCD);
            return x_INIWebGateRoute;
        }
        #endregion

        #region Node Action
        /// <summary>
        /// Loaded in doLoadOwner, default 240 hours.
        /// </summary>
        public int MonitorDataExpireHours { get; private set; }
        /// <summary>
        /// Exact, case-sensitive match of an owner ID against the converted list; an empty
        /// configured list returns false for every ID. Reading SkipExceptedMessageOwnerIDs here
        /// triggers the CD-to-ID conversion on first use, and that conversion can throw.
        /// </summary>
        public bool Check_SkipExceptedMessageOwner(string inOwnerID)
        {
            foreach (string x_SkipExceptedMessageOwnerID in SkipExceptedMessageOwnerIDs)
            {
                if (inOwnerID == x_SkipExceptedMessageOwnerID) return true;
            }
            return false;
        }
        /// <summary>
        /// Owner CDs taken straight from the store's params, without validation. The checks happen
        /// when SkipExceptedMessageOwnerIDs converts them.
        /// </summary>
        public string[] SkipExceptedMessageOwnerCDs { get; private set; }
        /// <summary>
        /// IDs for the configured owner CDs, in the same order. Each CD must pass
        /// Code_OwnerCD.Check_All. The first invalid CD aborts the build with a UserException and
        /// leaves the cache null, so every later read repeats the attempt and throws again until
        /// the stored value changes and is reloaded.
        /// </summary>
        public string[] SkipExceptedMessageOwnerIDs
        {
            get
            {
                if (m_SkipExceptedMessageOwnerIDs == null)
                {
                    lock (this)
                    {
                        if (m_SkipExceptedMessageOwnerIDs == null)
                        {
                            string[] x_SkipExceptedMessageOwnerIDs = new string[SkipExceptedMessageOwnerCDs.Length];
                            for (int i = 0; i < SkipExceptedMessageOwnerCDs.Length; i++)
                            {
                                // The error message shows the CD value output by Check_All, not
                                // the raw configured entry.
                                if (lorrevia.com.Bridge.Common.Code_OwnerCD.Check_All(SkipExceptedMessageOwnerCDs[i], out string x_OwnerCD) != lorrevia.com.Bridge.Common.Code_OwnerCD.CheckResultCode.OK)
                                    throw new UserException("Invalid INIStore/SkipExceptedMessageOwnerCDs:" + x_OwnerCD);
                                x_SkipExceptedMessageOwnerIDs[i] = lorrevia.com.Bridge.Common.Code_OwnerCD.GetID(x_OwnerCD);
                            }
                            m_SkipExceptedMessageOwnerIDs = x_SkipExceptedMessageOwnerIDs;
                        }
                    }
                }
                return m_SkipExceptedMessageOwnerIDs;
            }
        }

        /// <summary>
        /// Defaults are 100 for agents and 500 for network devices.
        /// </summary>
        public int MaximumNodeCount_Agent { get; private set; }
        public int MaximumNodeCount_NetworkDevice { get; private set; }

        /// <summary>
        /// Loads the owner section, WebGate routes and node-action settings. A list keyword with no
        /// params gets a single built-in record, so these parsed lists hold one entry even when
        /// nothing is configured. Scalars fall back to the default passed to each getter.
        /// </summary>
        private void doLoadOwner()
        {
            // Params is the list of values under the keyword. Zero entries means nothing is
            // configured, so one default record is used instead.
            if (m_INIStore[c_OwnerAttributes].Params.Length == 0)
            {
                m_INIOwnerAttributeStrings = new string[1];
                // Built-in record in the format that the INIOwnerAttribute constructor parses; its
                // fields are interpreted there, not here.
                m_INIOwnerAttributeStrings[0] = "Default,Default,Default,false,false,false,false,true,false,false,false,false,false";
            }
            else m_INIOwnerAttributeStrings = m_INIStore[c_OwnerAttributes].Params;

            if (m_INIStore[c_SharedDBGroups].Params.Length == 0)
            {
                m_INISharedDBGroupStrings = new string[1];
                // Built-in shared DB group record, parsed later by the INISharedDBGroup
                // constructor.
                m_INISharedDBGroupStrings[0] = "Default,500,500,";
            }
            else m_INISharedDBGroupStrings = m_INIStore[c_SharedDBGroups].Params;

            if (m_INIStore[c_SalesNodeTypeGroups].Params.Length == 0)
            {
                m_INISalesNodeTypeGroupStrings = new string[1];
                // Built-in sales node type group record, parsed later by the INISalesNodeTypeGroup
                // constructor.
                m_INISalesNodeTypeGroupStrings[0] = "Default,100;110;120;130;200;220;230;300;400";
            }
            else m_INISalesNodeTypeGroupStrings = m_INIStore[c_SalesNodeTypeGroups].Params;

            // The from-address and subject prefix are read without
            // INIResource.ReplaceResourceString, unlike the mail subjects and bodies loaded
            // through doGetStringSingleValue.
            Mail_FromAddress = m_INIStore[c_Mail_FromAddress].GetStringSingleValue("info@console.example");
            Mail_UseReplyTos = m_INIStore[c_Mail_UseReplyTos].GetBoolSingleValue(false);
            Mail_SubjectPrefix = m_INIStore[c_Mail_SubjectPrefix].GetStringSingleValue(string.Empty);

            CreateOwner_StatusHoldingTimeMinutes = m_INIStore[c_CreateOwner_StatusHoldingTimeMinutes].GetIntSingleValue(60);
            CreateOwner_NodeActiveHoldingTimeMonths = m_INIStore[c_CreateOwner_NodeActiveHoldingTimeMonths].GetIntSingleValue(7);
            CreateOwner_StatisticsTimeZoneMinutes = m_INIStore[c_CreateOwner_StatisticsTimeZoneMinutes].GetIntSingleValue(540);
            CreateOwner_ConsoleMessageHoldingTimeDays = m_INIStore[c_CreateOwner_ConsoleMessageHoldingTimeDays].GetIntSingleValue(60);
            CreateOwner_ConsoleMessageUnreadHoldingTimeDays = m_INIStore[c_CreateOwner_ConsoleMessageUnreadHoldingTimeDays].GetIntSingleValue(60);
            // The stored integer is cast directly to SystemMessageVersionCode.
            CreateOwner_SystemMessageVersion = (SystemMessageVersionCode)m_INIStore[c_CreateOwner_SystemMessageVersion].GetIntSingleValue(200);

            RemoveOwner_RejectBufferHour = m_INIStore[c_RemoveOwner_RejectBufferHour].GetIntSingleValue(24);

            if (m_INIStore[c_WebGateRoutes].Params.Length == 0)
            {
                m_INIWebGateRouteStrings = new string[1];
                // The default route record begins with the default route code. With nothing
                // configured, CheckWebGateRouteCD therefore still finds a match for
                // Code_WebGateRouteCD.Default_WebGateRouteCD.
                m_INIWebGateRouteStrings[0] = Code_WebGateRouteCD.Default_WebGateRouteCD + ",console.example,443,console.example,443";
            }
            else m_INIWebGateRouteStrings = m_INIStore[c_WebGateRoutes].Params;

            MonitorDataExpireHours = m_INIStore[c_MonitorDataExpireHours].GetIntSingleValue(240);
            // No default entry here: an unconfigured store gives an empty list, so no owner is
            // excepted.
            SkipExceptedMessageOwnerCDs = m_INIStore[c_SkipExceptedMessageOwnerCDs].Params;

            MaximumNodeCount_Agent = m_INIStore[c_MaximumNodeCount_Agent].GetIntSingleValue(100);
            MaximumNodeCount_NetworkDevice = m_INIStore[c_MaximumNodeCount_NetworkDevice].GetIntSingleValue(500);

            // Runs after all the new raw strings are in place. Clearing the caches under the same
            // lock the getters use makes the next read of each list parse the freshly loaded
            // strings.
            lock (this)
            {
                m_INIOwnerAttributes = null;
                m_INISharedDBGroups = null;
                m_INISalesNodeTypeGroups = null;
                m_INIWebGateRoutes = null;
                m_SkipExceptedMessageOwnerIDs = null;
            }
        }
        #endregion

        #region Node
        /// <summary>
        /// Sales node types that may run multi-instance. doLoadNode fills it from a comma list of
        /// numbers cast to the enum.
        /// </summary>
        public AllowSalesNodeTypeCode[] Node_Allows_MultiInstance { get; private set; }
        /// <summary>
        /// Allowed statistics retention values. Check_Node_Allows_StatisticsLimitDays accepts a
        /// value only if it equals one of them: with the default list 10,40,100,400, 40 is accepted
        /// and 30 is rejected.
        /// </summary>
        public int[] Node_Allows_StatisticsLimitDays { get; private set; }
        public bool Check_Node_Allows_StatisticsLimitDays(int inLimitDays)
        {
            foreach (int x_Node_Allows_StatisticsLimitDay in Node_Allows_StatisticsLimitDays)
            {
                if (x_Node_Allows_StatisticsLimitDay == inLimitDays) return true;
            }
            return false;
        }
        /// <summary>
        /// Allowed endpoint watch counts. With the default 1,5,10,
        /// Check_Node_Allows_EndpointWatchNumber accepts 5 and rejects 3.
        /// </summary>
        public int[] Node_Allows_EndpointWatchNumber { get; private set; }
        public bool Check_Node_Allows_EndpointWatchNumber(int inEndpointWatchNumber)
        {
            foreach (int x_Node_Allows_EndpointWatchNumber in Node_Allows_EndpointWatchNumber)
            {
                if (x_Node_Allows_EndpointWatchNumber == inEndpointWatchNumber) return true;
            }
            return false;
        }

        /// <summary>
        /// Display labels that EditNodeType maps node types to.
        /// </summary>
        public string Node_Display_Windows { get; private set; }
        public string Node_Display_WindowsOnAzureRole { get; private set; }
        public string Node_Display_WindowsOnAzureVM { get; private set; }
        public string Node_Display_WindowsOnAmazon { get; private set; }
        public string Node_Display_WindowsOnHitachiCloud { get; private set; }
        public string Node_Display_Linux { get; private set; }
        public string Node_Display_LinuxOnAzureVM { get; private set; }
        public string Node_Display_LinuxOnAmazon { get; private set; }
        public string Node_Display_LinuxOnHitachiCloud { get; private set; }
        public string Node_Display_SingleInstance { get; private set; }
        public string Node_Display_MultiInstance { get; private set; }
        public string Node_Display_SQLAzure { get; private set; }
        public string Node_Display_NetworkDevice { get; private set; }

        /// <summary>
        /// Node creation defaults and the heartbeat watch lower bound, all loaded in doLoadNode.
        /// </summary>
        public bool Node_Default_UseHeartBeatWatch { get; private set; }
        public int Node_Default_HeartBeatWatchTimeout { get; private set; }
        public int Node_HeartBeatWatchMinimumMinutes { get; private set; }
        public bool Node_Default_UseHeartBeatRepeat { get; private set; }
        public int Node_Default_HeartBeatRepeatTimeout { get; private set; }
        public bool Node_Default_PutMessage { get; private set; }

        public bool Node_Default_UseMail { get; private set; }
        public bool Node_Default_UsePhone { get; private set; }

        public string Node_Additional_Title1 { get; private set; }
        public string Node_Additional_Description10 { get; private set; }
        public string Node_Additional_Description11 { get; private set; }
        public string Node_Additional_Description12A { get; private set; }
        public string Node_Additional_Description12B { get; private set; }

        public string Node_Additional_Title2 { get; private set; }
        public string Node_Additional_Description20 { get; private set; }
        public string Node_Additional_Description21 { get; private set; }
        public string Node_Additional_Description22 { get; private set; }
        public string Node_Additional_Description23 { get; private set; }

        public int Node_Tag_MaximumCount { get; private set; }

        /// <summary>
        /// Loaded from the keyword Node_Use_APIWatch; the property name orders the words
        /// differently.
        /// </summary>
        public bool Node_UseAPI_Watch { get; private set; }


        /// <summary>
        /// Loads node type permissions, display labels, creation defaults and the additional
        /// description texts. The three numeric lists go through doGetInts, so a malformed entry
        /// throws and stops doLoad.
        /// </summary>
        private void doLoadNode()
        {
            int[] x_MultiInstances = doGetInts(c_Node_Allows_MultiInstance, "100,110,120,130,190,200,220,230,290");
            Node_Allows_MultiInstance = new AllowSalesNodeTypeCode[x_MultiInstances.Length];
            // Each number is cast straight to AllowSalesNodeTypeCode. Values with no named member
            // are kept as raw numbers and match only an argument with the same numeric value in
            // AllowMultiInstance.
            for (int i = 0; i < x_MultiInstances.Length; i++) Node_Allows_MultiInstance[i] = (AllowSalesNodeTypeCode)x_MultiInstances[i];
            Node_Allows_StatisticsLimitDays = doGetInts(c_Node_Allows_StatisticsLimitDays, "10,40,100,400");
            Node_Allows_EndpointWatchNumber = doGetInts(c_Node_Allows_EndpointWatchNumber, "1,5,10");

            Node_Display_Windows = m_INIStore[c_Node_Display_Windows].GetStringSingleValue("Windows(On-Premises)");
            Node_Display_WindowsOnAzureRole = m_INIStore[c_Node_Display_WindowsOnAzureRole].GetStringSingleValue("Windows(Microsoft Azure Cloud Services)");
            Node_Display_WindowsOnAzureVM = m_INIStore[c_Node_Display_WindowsOnAzureVM].GetStringSingleValue("Windows(Microsoft Azure Virtual Machines)");
            Node_Display_WindowsOnAmazon = m_INIStore[c_Node_Display_WindowsOnAmazon].GetStringSingleValue("Windows(Amazon EC2)");
            Node_Display_WindowsOnHitachiCloud = m_INIStore[c_Node_Display_WindowsOnHitachiCloud].GetStringSingleValue("Windows(Hitachi Cloud)");
            Node_Display_Linux = m_INIStore[c_Node_Display_Linux].GetStringSingleValue("Linux(On-Premises)");
            Node_Display_LinuxOnAzureVM = m_INIStore[c_Node_Display_LinuxOnAzureVM].GetStringSingleValue("Linux(Microsoft Azure Virtual Machines)");
            Node_Display_LinuxOnAmazon = m_INIStore[c_Node_Display_LinuxOnAmazon].GetStringSingleValue("Linux(Amazon EC2)");
            Node_Display_LinuxOnHitachiCloud = m_INIStore[c_Node_Display_LinuxOnHitachiCloud].GetStringSingleValue("Linux(Hitachi Cloud)");
            // Empty default: the single-instance label is blank unless configured.
            Node_Display_SingleInstance = m_INIStore[c_Node_Display_SingleInstance].GetStringSingleValue(string.Empty);
            Node_Display_MultiInstance = m_INIStore[c_Node_Display_MultiInstance].GetStringSingleValue("Scaling");
            Node_Display_SQLAzure = m_INIStore[c_Node_Display_SQLAzure].GetStringSingleValue("Databases Host");
            Node_Display_NetworkDevice = m_INIStore[c_Node_Display_NetworkDevice].GetStringSingleValue("Network Device");

            Node_Default_UseHeartBeatWatch = m_INIStore[c_Node_Default_UseHeartBeatWatch].GetBoolSingleValue(true);
            Node_Default_HeartBeatWatchTimeout = m_INIStore[c_Node_Default_HeartBeatWatchTimeout].GetIntSingleValue(15);
            Node_HeartBeatWatchMinimumMinutes = m_INIStore[c_Node_HeartBeatWatchMinimumMinutes].GetIntSingleValue(15);
            Node_Default_UseHeartBeatRepeat = m_INIStore[c_Node_Default_UseHeartBeatRepeat].GetBoolSingleValue(true);
            Node_Default_HeartBeatRepeatTimeout = m_INIStore[c_Node_Default_HeartBeatRepeatTimeout].GetIntSingleValue(60);
            Node_Default_PutMessage = m_INIStore[c_Node_Default_PutMessage].GetBoolSingleValue(true);

            Node_Default_UseMail = m_INIStore[c_Node_Default_UseMail].GetBoolSingleValue(true);
            Node_Default_UsePhone = m_INIStore[c_Node_Default_UsePhone].GetBoolSingleValue(true);

            Node_Additional_Title1 = m_INIStore[c_Node_Additional_Title1].GetStringSingleValue("ノード基本情報");
            Node_Additional_Description10 = m_INIStore[c_Node_Additional_Description10].GetStringSingleValue("ノード基本情報は、利用者サーバの基本情報を登録するものです");
            // These descriptions pass their defaults through INIResource.ReplaceResourceString
            // before the store lookup, and the stored value is then used as given. The title and
            // Description10 defaults skip that call.
            Node_Additional_Description11 = m_INIStore[c_Node_Additional_Description11].GetStringSingleValue(INIResource.ReplaceResourceString("〇 本情報の登録により、App Bridge Monitor Agent、App Bridge Kicker Agentが利用可能となります"));
            Node_Additional_Description12A = m_INIStore[c_Node_Additional_Description12A].GetStringSingleValue(INIResource.ReplaceResourceString("〇 App Bridge Monitor Agentをインストールしない限り、本情報を登録しても、Agent監視の課金は発生しません"));
            Node_Additional_Description12B = m_INIStore[c_Node_Additional_Description12B].GetStringSingleValue(INIResource.ReplaceResourceString("〇 App Bridge Kicker Agentをインストールしない限り、本情報を登録しても、オーナノード課金は発生しません"));

            Node_Additional_Title2 = m_INIStore[c_Node_Additional_Title2].GetStringSingleValue("ノード契約情報");
            Node_Additional_Description20 = m_INIStore[c_Node_Additional_Description20].GetStringSingleValue(INIResource.ReplaceResourceString("ノード契約情報は、App Bridge Monitorの利用者サーバ監視設定であり、課金に影響するものです"));
            Node_Additional_Description21 = m_INIStore[c_Node_Additional_Description21].GetStringSingleValue(INIResource.ReplaceResourceString("〇 統計保有日数は、Agent監視、応答監視の統計情報保有する日数であり、各監視の単価に影響します"));
            Node_Additional_Description22 = m_INIStore[c_Node_Additional_Description22].GetStringSingleValue(INIResource.ReplaceResourceString("〇 応答監視は、申請ベースの課金であり、エンドポイント上限数を登録した時点から課金が発生します"));
            Node_Additional_Description23 = m_INIStore[c_Node_Additional_Description23].GetStringSingleValue(INIResource.ReplaceResourceString("〇 API監視は、申請ベースの課金であり、API監視を有効とした時点から課金が発生します"));

            // Default limit of 32 tags per node.
            Node_Tag_MaximumCount = m_INIStore[c_Node_Tag_MaximumCount].GetIntSingleValue(32);

            Node_UseAPI_Watch = m_INIStore[c_Node_Use_APIWatch].GetBoolSingleValue(true);
        }

        /// <summary>
        /// Reads one stored string (or inDefault), splits it with CSV in plain style, and returns
        /// the items parsed as int in the same order. For "1,5,10" the result is {1, 5, 10}. An
        /// item that is not an integer makes int.Parse throw FormatException, and one outside the
        /// int range throws OverflowException.
        /// </summary>
        private int[] doGetInts(string inKeyword, string inDefault)
        {
            CSV x_CSV = new CSV(m_INIStore[inKeyword].GetStringSingleValue(inDefault), CSV.StringStyle.Plain);
            int[] x_MultiInstances = new int[x_CSV.Items.Length];
            for (int i = 0; i < x_CSV.Items.Length; i++) x_MultiInstances[i] = int.Parse(x_CSV[i]);
            return x_MultiInstances;
        }
        /// <summary>
        /// Maps a node type to its configured display label. The ten types named below each return
        /// their own label. Every other value, including NetworkDevice and any unnamed number,
        /// falls through to Node_Display_NetworkDevice.
        /// </summary>
        public string EditNodeType(AllowSalesNodeTypeCode inAllowSalesNodeType)
        {
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Windows)
                return Node_Display_Windows;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole)
                return Node_Display_WindowsOnAzureRole;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM)
                return Node_Display_WindowsOnAzureVM;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon)
                return Node_Display_WindowsOnAmazon;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnHitachiCloud)
                return Node_Display_WindowsOnHitachiCloud;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Linux)
                return Node_Display_Linux;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM)
                return Node_Display_LinuxOnAzureVM;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon)
                return Node_Display_LinuxOnAmazon;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnHitachiCloud)
                return Node_Display_LinuxOnHitachiCloud;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.SQLAzure)
                return Node_Display_SQLAzure;
            return Node_Display_NetworkDevice;
        }
        /// <summary>
        /// Decides whether a node type may be registered with or without multi-instance. When
        /// inMultiInstance is true, the type must appear in Node_Allows_MultiInstance. When it is
        /// false, every type is allowed except WindowsOnAzureRole.
        /// </summary>
        public bool AllowMultiInstance(AllowSalesNodeTypeCode inAllowSalesNodeType, bool inMultiInstance)
        {
            if (inMultiInstance)
            {
                foreach (AllowSalesNodeTypeCode x_Node_Allows_MultiInstance in Node_Allows_MultiInstance)
                {
                    if (inAllowSalesNodeType == x_Node_Allows_MultiInstance) return true;
                }
                return false;
            }
            else
            {
                // WindowsOnAzureRole is the one type refused in single-instance mode.
                if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole) return false;
                return true;
            }
        }
        /// <summary>
        /// True for the nine Windows and Linux variants, the same set that AllowResponseWatch marks
        /// as Allow. SQLAzure, NetworkDevice and any other value give false.
        /// </summary>
        public bool IsAgent(AllowSalesNodeTypeCode inAllowSalesNodeType)
        {
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Windows) return true;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole) return true;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM) return true;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon) return true;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnHitachiCloud) return true;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Linux) return true;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM) return true;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon) return true;
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnHitachiCloud) return true;
            return false;
        }
        /// <summary>
        /// API watch is offered only for WindowsOnAmazon and LinuxOnAmazon, and only when
        /// inMultiInstance is false. Every other type returns false. The result depends only on the
        /// two arguments, not on Node_UseAPI_Watch.
        /// </summary>
        public bool AllowAPIWatch(AllowSalesNodeTypeCode inAllowSalesNodeType, bool inMultiInstance)
        {
            switch (inAllowSalesNodeType)
            {
                case AllowSalesNodeTypeCode.WindowsOnAmazon:
                case AllowSalesNodeTypeCode.LinuxOnAmazon:
                    if (inMultiInstance) return false;
                    return true;

                default:
                    return false;
            }
        }
        /// <summary>
        /// Returns Allow for the nine agent types, Must for NetworkDevice and NotAllow for
        /// everything else. inMultiInstance is accepted but does not affect the result.
        /// </summary>
        public ResponseWatchTypeCode AllowResponseWatch(AllowSalesNodeTypeCode inAllowSalesNodeType, bool inMultiInstance)
        {
            switch (inAllowSalesNodeType)
            {
                case AllowSalesNodeTypeCode.Windows:
                case AllowSalesNodeTypeCode.WindowsOnAzureRole:
                case AllowSalesNodeTypeCode.WindowsOnAzureVM:
                case AllowSalesNodeTypeCode.WindowsOnAmazon:
                case AllowSalesNodeTypeCode.WindowsOnHitachiCloud:
                case AllowSalesNodeTypeCode.Linux:
                case AllowSalesNodeTypeCode.LinuxOnAzureVM:
                case AllowSalesNodeTypeCode.LinuxOnAmazon:
                case AllowSalesNodeTypeCode.LinuxOnHitachiCloud:
                    return ResponseWatchTypeCode.Allow;
                default:
                    if (inAllowSalesNodeType == AllowSalesNodeTypeCode.NetworkDevice) return ResponseWatchTypeCode.Must;
                    return ResponseWatchTypeCode.NotAllow;
            }
        }
        /// <summary>
        /// Members carry explicit numeric values, so their numbers stay the same if the members are
        /// reordered.
        /// </summary>
        public enum ResponseWatchTypeCode
        {
            Must = 100,
            Allow = 200,
            NotAllow = 201
        }

        #endregion 

        #region User

        /// <summary>
        /// User defaults, loaded by doLoadUser: API access off, center notification on and empty
        /// remarks, unless configured.
        /// </summary>
        public bool User_Default_AllowAPI { get; private set; }

        public bool User_Default_ReceiveCenterNotification { get; private set; }

        public string User_Default_Remarks { get; private set; }

        private void doLoadUser()
        {
            User_Default_AllowAPI = m_INIStore[c_User_Default_AllowAPI].GetBoolSingleValue(false);
            User_Default_ReceiveCenterNotification = m_INIStore[c_User_Default_ReceiveCenterNotification].GetBoolSingleValue(true);
            User_Default_Remarks = m_INIStore[c_User_Default_Remarks].GetStringSingleValue(string.Empty);
        }
        #endregion 

        #region API

        /// <summary>
        /// Default 300 seconds.
        /// </summary>
        public int WebGate_CacheRefreshIntervalSeconds { get; private set; }

        public int WebGate2_ContentMaximumSizeMB { get; private set; }
        /// <summary>
        /// Derived from WebGate2_ContentMaximumSizeMB in doLoadAPI rather than read from the store.
        /// </summary>
        public long WebGate2_ContentMaximumSizeBytes { get; private set; }

        public int API_ExtensionTypeMaximumBytes { get; private set; }
        public int API_ExtensionTransactionIDMaximumBytes { get; private set; }
        public int API_ExtensionKeyMaximumBytes { get; private set; }
        public int API_ExtensionValueMaximumBytes { get; private set; }
        public int API_ExtensionDataMaximumBytes { get; private set; }
        public int API_DBSpaceCommandTimeoutSeconds { get; private set; }
        public int API_MessageDefaultCreateTimeMinutes { get; private set; }
        public int API_ResourceBorderDays { get; private set; }

        public bool UCSRestAPI_Enable_FullController { get; private set; }
        public bool UCSRestAPI_Enable_Other { get; private set; }
        public string UCSRestAPI_URI { get; private set; }
        public bool UCSRestHookAPI_Enable_FullController { get; private set; }
        public bool UCSRestHookAPI_Enable_Other { get; private set; }
        public string UCSRestHookAPI_URI { get; private set; }
        public bool UCSRestExAPI_Enable_FullController { get; private set; }
        public bool UCSRestExAPI_Enable_Other { get; private set; }
        public string UCSRestExAPI_URI { get; private set; }
        public bool UCSRestRegAPI_Enable_FullController { get; private set; }
        public bool UCSRestRegAPI_Enable_Other { get; private set; }
        public string UCSRestRegAPI_URI { get; private set; }
        public bool UCSRestLoginAPI_Enable_FullController { get; private set; }
        public bool UCSRestLoginAPI_Enable_Other { get; private set; }
        public string UCSRestLoginAPI_URI { get; private set; }
        public bool DTSRestAPI_Enable_FullController { get; private set; }
        public bool DTSRestAPI_Enable_Other { get; private set; }
        public string DTSRestAPI_URI { get; private set; }
        public bool LB4RestAPI_Enable_FullController { get; private set; }
        public bool LB4RestAPI_Enable_Other { get; private set; }
        public string LB4RestAPI_URI { get; private set; }
        public string WebGate2_URI { get; private set; }

        private void doLoadAPI()
        {
            WebGate_CacheRefreshIntervalSeconds = m_INIStore[c_WebGate_CacheRefreshIntervalSeconds].GetIntSingleValue(300);

            WebGate2_ContentMaximumSizeMB = m_INIStore[c_WebGate2_ContentMaximumSizeMB].GetIntSingleValue(20);
            // The MB value is first copied into the long property so that the multiplication below
            // runs in 64-bit arithmetic. With the default of 20, the result is 20 × 1024 × 1024 =
            // 20971520 bytes. The same product in int arithmetic would overflow for a setting of
            // 2048 MB or more.
            WebGate2_ContentMaximumSizeBytes = WebGate2_ContentMaximumSizeMB;
            WebGate2_ContentMaximumSizeBytes = WebGate2_ContentMaximumSizeBytes * 1024 * 1024;

            API_ExtensionTypeMaximumBytes = m_INIStore[c_API_ExtensionTypeMaximumBytes].GetIntSingleValue(50);
            API_ExtensionTransactionIDMaximumBytes = m_INIStore[c_API_ExtensionTransactionIDMaximumBytes].GetIntSingleValue(50);
            API_ExtensionKeyMaximumBytes = m_INIStore[c_API_ExtensionKeyMaximumBytes].GetIntSingleValue(50);
            API_ExtensionValueMaximumBytes = m_INIStore[c_API_ExtensionValueMaximumBytes].GetIntSingleValue(100);
            // Extension data defaults to 32768 bytes, against 50 or 100 for the other extension
            // fields.
            API_ExtensionDataMaximumBytes = m_INIStore[c_API_ExtensionDataMaximumBytes].GetIntSingleValue(32768);
            API_DBSpaceCommandTimeoutSeconds = m_INIStore[c_API_DBSpaceCommandTimeoutSeconds].GetIntSingleValue(60);
            API_MessageDefaultCreateTimeMinutes = m_INIStore[c_API_MessageDefaultCreateTimeMinutes].GetIntSingleValue(120);
            API_ResourceBorderDays = m_INIStore[c_API_ResourceBorderDays].GetIntSingleValue(100);

            // Each REST API has two enable switches (full controller and other), both defaulting
            // to true, and a URI that defaults to empty.
            UCSRestAPI_Enable_FullController = m_INIStore[c_UCSRestAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestAPI_Enable_Other = m_INIStore[c_UCSRestAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestAPI_URI = m_INIStore[c_UCSRestAPI_URI].GetStringSingleValue(string.Empty);
            UCSRestHookAPI_Enable_FullController = m_INIStore[c_UCSRestHookAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestHookAPI_Enable_Other = m_INIStore[c_UCSRestHookAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestHookAPI_URI = m_INIStore[c_UCSRestHookAPI_URI].GetStringSingleValue(string.Empty);
            UCSRestExAPI_Enable_FullController = m_INIStore[c_UCSRestExAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestExAPI_Enable_Other = m_INIStore[c_UCSRestExAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestExAPI_URI = m_INIStore[c_UCSRestExAPI_URI].GetStringSingleValue(string.Empty);
            UCSRestRegAPI_Enable_FullController = m_INIStore[c_UCSRestRegAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestRegAPI_Enable_Other = m_INIStore[c_UCSRestRegAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestRegAPI_URI = m_INIStore[c_UCSRestRegAPI_URI].GetStringSingleValue(string.Empty);
            UCSRestLoginAPI_Enable_FullController = m_INIStore[c_UCSRestLoginAPI_Enable_FullController].GetBoolSingleValue(true);
            UCSRestLoginAPI_Enable_Other = m_INIStore[c_UCSRestLoginAPI_Enable_Other].GetBoolSingleValue(true);
            UCSRestLoginAPI_URI = m_INIStore[c_UCSRestLoginAPI_URI].GetStringSingleValue(string.Empty);
            DTSRestAPI_Enable_FullController = m_INIStore[c_DTSRestAPI_Enable_FullController].GetBoolSingleValue(true);
            DTSRestAPI_Enable_Other = m_INIStore[c_DTSRestAPI_Enable_Other].GetBoolSingleValue(true);
            DTSRestAPI_URI = m_INIStore[c_DTSRestAPI_URI].GetStringSingleValue(string.Empty);
            LB4RestAPI_Enable_FullController = m_INIStore[c_LB4RestAPI_Enable_FullController].GetBoolSingleValue(true);
            LB4RestAPI_Enable_Other = m_INIStore[c_LB4RestAPI_Enable_Other].GetBoolSingleValue(true);
            LB4RestAPI_URI = m_INIStore[c_LB4RestAPI_URI].GetStringSingleValue(string.Empty);
            WebGate2_URI = m_INIStore[c_WebGate2_URI].GetStringSingleValue(string.Empty);
        }
        #endregion

        #region OwnerMail
        /// <summary>
        /// Owner entry and removal mail settings, filled by doLoadOwnerMail.
        /// </summary>
        public bool Use_Owner_Entry_Mail { get; private set; }

        public string Owner_Entry_Mail_To { get; private set; }

        public string Owner_Entry_Mail_CC { get; private set; }

        public string Owner_Entry_Mail_BCC { get; private set; }

        public string Owner_Entry_Mail_Subject { get; private set; }

        public string Owner_Entry_Mail_Body { get; private set; }

        public string Owner_Entry_Mail_Subject_Trial { get; private set; }

        public string Owner_Entry_Mail_Body_Trial { get; private set; }

        public string TrialOwner_Comment { get; private set; }

        public bool Use_Owner_Remove_Mail { get; private set; }

        public string Owner_Remove_Mail_To { get; private set; }

        public string Owner_Remove_Mail_CC { get; private set; }

        public string Owner_Remove_Mail_BCC { get; private set; }

        public string Owner_Remove_Mail_Subject { get; private set; }

        public string Owner_Remove_Mail_Body { get; private set; }

        /// <summary>
        /// Recipients are read raw with empty defaults. Subjects and bodies go through
        /// doGetStringSingleValue or doGetStringMultiLineValue, so resource replacement applies to
        /// stored text and to the built-in defaults alike. The enable flags default to true.
        /// </summary>
        private void doLoadOwnerMail()
        {
            Use_Owner_Entry_Mail = m_INIStore[c_Use_Owner_Entry_Mail].GetBoolSingleValue(true);
            Owner_Entry_Mail_To = m_INIStore[c_Owner_Entry_Mail_To].GetStringSingleValue(string.Empty);
            Owner_Entry_Mail_CC = m_INIStore[c_Owner_Entry_Mail_CC].GetStringSingleValue(string.Empty);
            Owner_Entry_Mail_BCC = m_INIStore[c_Owner_Entry_Mail_BCC].GetStringSingleValue(string.Empty);
            Owner_Entry_Mail_Subject = doGetStringSingleValue(c_Owner_Entry_Mail_Subject, "App Bridge利用手続き完了通知");
            Owner_Entry_Mail_Body = doGetStringMultiLineValue(c_Owner_Entry_Mail_Body, TextResource.Default_OwnerEntryMail_Body);
            Owner_Entry_Mail_Subject_Trial = doGetStringSingleValue(c_Owner_Entry_Mail_Subject_Trial, "App Bridgeトライアル手続き完了通知");
            Owner_Entry_Mail_Body_Trial = doGetStringMultiLineValue(c_Owner_Entry_Mail_Body_Trial, TextResource.Default_OwnerEntryMail_Body_Trial);
            TrialOwner_Comment = doGetStringSingleValue(c_TrialOwner_Comment, "トライアル期間は %StartDate% から %TrialDays% 日間です。");

            Use_Owner_Remove_Mail = m_INIStore[c_Use_Owner_Remove_Mail].GetBoolSingleValue(true);
            Owner_Remove_Mail_To = m_INIStore[c_Owner_Remove_Mail_To].GetStringSingleValue(string.Empty);
            Owner_Remove_Mail_CC = m_INIStore[c_Owner_Remove_Mail_CC].GetStringSingleValue(string.Empty);
            Owner_Remove_Mail_BCC = m_INIStore[c_Owner_Remove_Mail_BCC].GetStringSingleValue(string.Empty);
            Owner_Remove_Mail_Subject = doGetStringSingleValue(c_Owner_Remove_Mail_Subject, "App Bridge解約手続き完了通知");
            Owner_Remove_Mail_Body = doGetStringMultiLineValue(c_Owner_Remove_Mail_Body, TextResource.Default_OwnerRemoveMail_Body);
        }
        #endregion

        #region NodeMail
        public bool Use_Node_Entry_Mail { get; private set; }

        public string Node_Entry_Mail_To { get; private set; }

        public string Node_Entry_Mail_Subject { get; private set; }

        public string Node_Entry_Mail_Body { get; private set; }

        /// <summary>
        /// Same pattern as the owner mails: an enable flag defaulting to true, a raw recipient, and
        /// a resource-replaced subject and multi-line body.
        /// </summary>
        private void doLoadNodeMail()
        {
            Use_Node_Entry_Mail = m_INIStore[c_Use_Node_Entry_Mail].GetBoolSingleValue(true);
            Node_Entry_Mail_To = m_INIStore[c_Node_Entry_Mail_To].GetStringSingleValue(string.Empty);
            Node_Entry_Mail_Subject = doGetStringSingleValue(c_Node_Entry_Mail_Subject, "App Bridge利用手続き完了通知（ノード登録完了）");
            Node_Entry_Mail_Body = doGetStringMultiLineValue(c_Node_Entry_Mail_Body, TextResource.Default_NodeMail_Body);
        }
        #endregion

        #region CenterUserMail
        public bool Use_CenterUser_Entry_Mail { get; private set; }

        public string CenterUser_Entry_Mail_To { get; private set; }

        public string CenterUser_Entry_Mail_Subject { get; private set; }

        public string CenterUser_Entry_Mail_Body { get; private set; }

        public bool Use_CenterUser_PasswordReset_Mail { get; private set; }

        public string CenterUser_PasswordReset_Mail_To { get; private set; }

        public string CenterUser_PasswordReset_Mail_Subject { get; private set; }

        public string CenterUser_PasswordReset_Mail_Body { get; private set; }

        /// <summary>
        /// Center-user mails differ from the other mail groups in being off by default.
        /// </summary>
        private void doLoadCenterUserMail()
        {
            Use_CenterUser_Entry_Mail = m_INIStore[c_Use_CenterUser_Entry_Mail].GetBoolSingleValue(false);
            CenterUser_Entry_Mail_To = m_INIStore[c_CenterUser_Entry_Mail_To].GetStringSingleValue(string.Empty);
            CenterUser_Entry_Mail_Subject = doGetStringSingleValue(c_CenterUser_Entry_Mail_Subject, "App Bridge センタユーザ登録通知");
            CenterUser_Entry_Mail_Body = doGetStringMultiLineValue(c_CenterUser_Entry_Mail_Body, TextResource.Default_CenterUserEntryMail_Body);

            Use_CenterUser_PasswordReset_Mail = m_INIStore[c_Use_CenterUser_PasswordReset_Mail].GetBoolSingleValue(false);
            CenterUser_PasswordReset_Mail_To = m_INIStore[c_CenterUser_PasswordReset_Mail_To].GetStringSingleValue(string.Empty);
            CenterUser_PasswordReset_Mail_Subject = doGetStringSingleValue(c_CenterUser_PasswordReset_Mail_Subject, "App Bridge パスワードリセット通知");
            CenterUser_PasswordReset_Mail_Body = doGetStringMultiLineValue(c_CenterUser_PasswordReset_Mail_Body, TextResource.Default_CenterUserPasswordResetMail_Body);
        }
        #endregion

        #region UserMail
        public bool Use_User_Entry_Mail { get; private set; }

        public string User_Entry_Mail_To { get; private set; }

        public string User_Entry_Mail_Subject { get; private set; }

        public string User_Entry_Mail_Body { get; private set; }

        public bool Use_User_PasswordReset_Mail { get; private set; }

        public string User_PasswordReset_Mail_To { get; private set; }

        public string User_PasswordReset_Mail_Subject { get; private set; }

        public string User_PasswordReset_Mail_Body { get; private set; }

        /// <summary>
        /// User entry and password reset mails default to enabled, unlike the center-user ones.
        /// </summary>
        private void doLoadUserMail()
        {
            Use_User_Entry_Mail = m_INIStore[c_Use_User_Entry_Mail].GetBoolSingleValue(true);
            User_Entry_Mail_To = m_INIStore[c_User_Entry_Mail_To].GetStringSingleValue(string.Empty);
            User_Entry_Mail_Subject = doGetStringSingleValue(c_User_Entry_Mail_Subject, "App Bridge ユーザ登録通知");
            User_Entry_Mail_Body = doGetStringMultiLineValue(c_User_Entry_Mail_Body, TextResource.Default_UserEntryMail_Body);

            Use_User_PasswordReset_Mail = m_INIStore[c_Use_User_PasswordReset_Mail].GetBoolSingleValue(true);
            User_PasswordReset_Mail_To = m_INIStore[c_User_PasswordReset_Mail_To].GetStringSingleValue(string.Empty);
            User_PasswordReset_Mail_Subject = doGetStringSingleValue(c_User_PasswordReset_Mail_Subject, "App Bridge パスワードリセット通知");
            User_PasswordReset_Mail_Body = doGetStringMultiLineValue(c_User_PasswordReset_Mail_Body, TextResource.Default_UserPasswordResetMail_Body);
        }
        #endregion

        #region AppOwnerMail
        public bool Use_AppOwner_Entry_Mail { get; private set; }

        public string AppOwner_Entry_Mail_To { get; private set; }

        public string AppOwner_Entry_Mail_CC { get; private set; }

        public string AppOwner_Entry_Mail_BCC { get; private set; }

        public string AppOwner_Entry_Mail_Subject { get; private set; }

        public string AppOwner_Entry_Mail_Body { get; private set; }

        public bool Use_AppOwner_MoveTo_Mail { get; private set; }

        public string AppOwner_MoveTo_Mail_To { get; private set; }

        public string AppOwner_MoveTo_Mail_CC { get; private set; }

        public string AppOwner_MoveTo_Mail_BCC { get; private set; }

        public string AppOwner_MoveTo_Mail_Subject { get; private set; }

        public string AppOwner_MoveTo_Mail_Body { get; private set; }

        public bool Use_AppOwner_Remove_Mail { get; private set; }

        public string AppOwner_Remove_Mail_To { get; private set; }

        public string AppOwner_Remove_Mail_CC { get; private set; }

        public string AppOwner_Remove_Mail_BCC { get; private set; }

        public string AppOwner_Remove_Mail_Subject { get; private set; }

        public string AppOwner_Remove_Mail_Body { get; private set; }

        /// <summary>
        /// Three AppOwner mail kinds: entry, move and removal. Each has an enable flag defaulting
        /// to true, raw To/CC/BCC values with empty defaults, and a resource-replaced subject and
        /// body.
        /// </summary>
        private void doLoadAppOwnerMail()
        {
            Use_AppOwner_Entry_Mail = m_INIStore[c_Use_AppOwner_Entry_Mail].GetBoolSingleValue(true);
            AppOwner_Entry_Mail_To = m_INIStore[c_AppOwner_Entry_Mail_To].GetStringSingleValue(string.Empty);
            AppOwner_Entry_Mail_CC = m_INIStore[c_AppOwner_Entry_Mail_CC].GetStringSingleValue(string.Empty);
            AppOwner_Entry_Mail_BCC = m_INIStore[c_AppOwner_Entry_Mail_BCC].GetStringSingleValue(string.Empty);
            AppOwner_Entry_Mail_Subject = doGetStringSingleValue(c_AppOwner_Entry_Mail_Subject, "App Bridgeアプリケーションオーナ登録完了通知");
            AppOwner_Entry_Mail_Body = doGetStringMultiLineValue(c_AppOwner_Entry_Mail_Body, TextResource.Default_AppOwnerEntryMail_Body);

            Use_AppOwner_MoveTo_Mail = m_INIStore[c_Use_AppOwner_MoveTo_Mail].GetBoolSingleValue(true);
            AppOwner_MoveTo_Mail_To = m_INIStore[c_AppOwner_MoveTo_Mail_To].GetStringSingleValue(string.Empty);
            AppOwner_MoveTo_Mail_CC = m_INIStore[c_AppOwner_MoveTo_Mail_CC].GetStringSingleValue(string.Empty);
            AppOwner_MoveTo_Mail_BCC = m_INIStore[c_AppOwner_MoveTo_Mail_BCC].GetStringSingleValue(string.Empty);
            AppOwner_MoveTo_Mail_Subject = doGetStringSingleValue(c_AppOwner_MoveTo_Mail_Subject, "App Bridgeアプリケーションオーナ異動完了通知");
            AppOwner_MoveTo_Mail_Body = doGetStringMultiLineValue(c_AppOwner_MoveTo_Mail_Body, TextResource.Default_AppOwnerMoveToMail_Body);

            Use_AppOwner_Remove_Mail = m_INIStore[c_Use_AppOwner_Remove_Mail].GetBoolSingleValue(true);
            AppOwner_Remove_Mail_To = m_INIStore[c_AppOwner_Remove_Mail_To].GetStringSingleValue(string.Empty);
            AppOwner_Remove_Mail_CC = m_INIStore[c_AppOwner_Remove_Mail_CC].GetStringSingleValue(string.Empty);
            AppOwner_Remove_Mail_BCC = m_INIStore[c_AppOwner_Remove_Mail_BCC].GetStringSingleValue(string.Empty);
            AppOwner_Remove_Mail_Subject = doGetStringSingleValue(c_AppOwner_Remove_Mail_Subject, "App Bridgeアプリケーションオーナ解約完了通知");
            AppOwner_Remove_Mail_Body = doGetStringMultiLineValue(c_AppOwner_Remove_Mail_Body, TextResource.Default_AppOwnerRemoveMail_Body);
        }
        #endregion

        #region Web Info Messages
        public string Message_Node_Entry { get; private set; }
        public string Message_Node_Update { get; private set; }
        public string Message_Node_Remove { get; private set; }

        public string Message_NodeCost_Update { get; private set; }
        public string Message_NodeCost_Notes { get; private set; }

        public string Message_User_Entry { get; private set; }
        public string Message_User_Update { get; private set; }
        public string Message_User_Remove { get; private set; }
        public string Message_User_PasswordReset { get; private set; }

        public string Message_User_PhoneNumber_Entry { get; private set; }
        public string Message_User_PhoneNumber_Remove { get; private set; }
        public string Message_User_PhoneNumberAction_SetReady { get; private set; }
        public string Message_User_PhoneNumberAction_SetReject { get; private set; }
        public string Message_User_PhoneNumberAction_SendEmail { get; private set; }
        public string Message_User_PhoneNumberAction_CallPhone { get; private set; }

        /// <summary>
        /// Screen messages. The node and node-cost messages are multi-line texts with defaults from
        /// TextResource; the user and phone-number messages are single-line with inline defaults.
        /// All of them pass through INIResource.ReplaceResourceString.
        /// </summary>
        private void doLoadWebMessage()
        {
            Message_Node_Entry = doGetStringMultiLineValue(c_Message_Node_Entry, TextResource.Default_Message_Node_Entry);
            Message_Node_Update = doGetStringMultiLineValue(c_Message_Node_Update, TextResource.Default_Message_Node_Update);
            Message_Node_Remove = doGetStringMultiLineValue(c_Message_Node_Remove, TextResource.Default_Message_Node_Remove);

            Message_NodeCost_Update = doGetStringMultiLineValue(c_Message_NodeCost_Update, TextResource.Default_Message_NodeCost_Update);
            Message_NodeCost_Notes = doGetStringMultiLineValue(c_Message_NodeCost_Notes, TextResource.Default_Message_NodeCost_Notes);

            Message_User_Entry = doGetStringSingleValue(c_Message_User_Entry, "登録が完了しました。ユーザには登録完了メールが送信されています");
            Message_User_Update = doGetStringSingleValue(c_Message_User_Update, "変更が完了しました");
            Message_User_Remove = doGetStringSingleValue(c_Message_User_Remove, "削除が完了しました");
            Message_User_PasswordReset = doGetStringSingleValue(c_Message_User_PasswordReset, "パスワードリセットが完了しました。ユーザにはパスワードリセットメールが送信されています");

            Message_User_PhoneNumber_Entry = doGetStringSingleValue(c_Message_User_PhoneNumber_Entry, "電話番号登録が完了しました");
            Message_User_PhoneNumber_Remove = doGetStringSingleValue(c_Message_User_PhoneNumber_Remove, "電話番号の削除が完了しました");
            Message_User_PhoneNumberAction_SetReady = doGetStringSingleValue(c_Message_User_PhoneNumberAction_SetReady, "電話番号ステータスを登録完了へ変更しました");
            Message_User_PhoneNumberAction_SetReject = doGetStringSingleValue(c_Message_User_PhoneNumberAction_SetReject, "電話番号ステータスを登録拒否へ変更しました");
            Message_User_PhoneNumberAction_SendEmail = doGetStringSingleValue(c_Message_User_PhoneNumberAction_SendEmail, "電話番号確認の電子メールを送信しました");
            // The default holds %-delimited tokens such as %PhoneIncidentID%. After
            // ReplaceResourceString, the result is stored as is, and this class performs no
            // further substitution on it.
            Message_User_PhoneNumberAction_CallPhone = doGetStringSingleValue(c_Message_User_PhoneNumberAction_CallPhone, "電話番号確認の電話を発信しました。発信状況は監視照会の%lt;a%nbsp;href=%quot;/UCSWebPublish/PhoneIncident.aspx?piid=%PhoneIncidentID%%quot;%nbsp;Target=%quot;AppBridgePhoneIncident%quot;%gt;電話発信状況照会%lt;/a%gt;を参照下さい");
        }


        #endregion

        #region SMTP
        /// <summary>
        /// A subject-editing flag plus two header byte limits whose defaults come from SMTPMessage
        /// constants.
        /// </summary>
        public bool SMTP_Subject_UseOriginalEditor { get; private set; }

        public int SMTP_Subject_HeaderBytes_Maximum_1st { get; private set; }
        public int SMTP_Subject_HeaderBytes_Maximum_2nd { get; private set; }

        public MailEncoding SMTP_Body_Encoding { get; private set; }

        /// <summary>
        /// Alternative body encoding for the owners listed in SMTP_Backward_OwnerCDs;
        /// CheckBackwardOwnerCD tells whether an owner is in that list.
        /// </summary>
        public MailEncoding SMTP_Backward_Body_Encoding { get; private set; }
        public string[] SMTP_Backward_OwnerCDs { get; private set; }

        /// <summary>
        /// Case-insensitive comparison (string.Compare with ignoreCase true), unlike
        /// Check_SkipExceptedMessageOwner, which compares IDs exactly. An empty list returns false.
        /// </summary>
        public bool CheckBackwardOwnerCD(string inOwnerCD)
        {
            foreach (string x_SMTP_Backward_OwnerCD in SMTP_Backward_OwnerCDs)
            {
                if (string.Compare(x_SMTP_Backward_OwnerCD, inOwnerCD, true) == 0) return true;
            }
            return false;
        }

        private void doLoadSMTP()
        {
            SMTP_Subject_UseOriginalEditor = m_INIStore[c_SMTP_Subject_UseOriginalEditor].GetBoolSingleValue(true);
            SMTP_Subject_HeaderBytes_Maximum_1st = m_INIStore[c_SMTP_Subject_HeaderBytes_Maximum_1st].GetIntSingleValue(SMTPMessage.Default_Subject_HeaderBytes_Maximum_1st);
            SMTP_Subject_HeaderBytes_Maximum_2nd = m_INIStore[c_SMTP_Subject_HeaderBytes_Maximum_2nd].GetIntSingleValue(SMTPMessage.Default_Subject_HeaderBytes_Maximum_2nd);
            // Stored as integers and cast to MailEncoding: 100 by default for the normal body and
            // 200 for the backward one. The cast keeps an unnamed number as is.
            SMTP_Body_Encoding = (MailEncoding)m_INIStore[c_SMTP_Body_Encoding].GetIntSingleValue(100);
            SMTP_Backward_Body_Encoding = (MailEncoding)m_INIStore[c_SMTP_Backward_Body_Encoding].GetIntSingleValue(200);
            // No default: an unconfigured store gives an empty list, so CheckBackwardOwnerCD
            // returns false for every owner.
            SMTP_Backward_OwnerCDs = m_INIStore[c_SMTP_Backward_OwnerCDs].Params;
        }

        #endregion

        #region Notification Message
        /// <summary>
        /// Skip-message throttling settings, read with defaults of 5, 30 and true in
        /// doLoadNotificationMessage.
        /// </summary>
        public int SkipMessage_MaximumCountPerMinutes { get; private set; }

        public int SkipMessage_BufferMinutes { get; private set; }

        public bool SkipMessage_Notification { get; private set; }

        private void doLoadNotificationMessage()
        {
            SkipMessage_MaximumCountPerMinutes = m_INIStore[c_SkipMessage_MaximumCountPerMinutes].GetIntSingleValue(5);
            SkipMessage_BufferMinutes = m_INIStore[c_SkipMessage_BufferMinutes].GetIntSingleValue(30);
            SkipMessage_Notification = m_INIStore[c_SkipMessage_Notification].GetBoolSingleValue(true);
        }

        #endregion

        #region Daily
        /// <summary>
        /// Daily cleanup settings, loaded by doLoadDaily.
        /// </summary>
        public int Daily_DeleteBufferDays { get; private set; }

        public int Daily_DeleteCommandTimeout { get; private set; }

        /// <summary>
        /// Capacity limits are stored in megabytes. The *Bytes properties convert on every read
        /// through FileControl.GetFileSize with SizeUnit.MB, so they follow a Reload without a
        /// separate reset.
        /// </summary>
        public int Daily_CommonDBCapacityWarningLimit { get; private set; } // MByte
        public long Daily_CommonDBCapacityWarningLimitBytes => FileControl.GetFileSize(Daily_CommonDBCapacityWarningLimit, FileControl.SizeUnit.MB); // Byte

        public int Daily_OwnerDBCapacityWarningLimit { get; private set; } // MByte
        public long Daily_OwnerDBCapacityWarningLimitBytes => FileControl.GetFileSize(Daily_OwnerDBCapacityWarningLimit, FileControl.SizeUnit.MB); // Byte

        public int Daily_SharedDBCapacityWarningLimit { get; private set; } // MByte
        public long Daily_SharedDBCapacityWarningLimitBytes => FileControl.GetFileSize(Daily_SharedDBCapacityWarningLimit, FileControl.SizeUnit.MB); // Byte

        /// <summary>
        /// Percentage thresholds, each defaulting to 25.
        /// </summary>
        public int Daily_CommonDBCapacityWarningPercentage { get; private set; }

        public int Daily_OwnerDBCapacityWarningPercentage { get; private set; }

        public int Daily_SharedDBCapacityWarningPercentage { get; private set; }

        public int Daily_DBOwnerCountWarningLimit { get; private set; }

        public int Daily_NodeDeleteBufferMonth { get; private set; }

        public int Daily_MonthlyPaymentDeleteBufferMonth { get; private set; }

        public bool Daily_UseMail_Start { get; private set; }

        public bool Daily_UseMail_End { get; private set; }

        public string Daily_MailBody_Start { get; private set; }

        public string Daily_MailBody_End { get; private set; }

        public string Daily_MailSubject_Start { get; private set; }

        public string Daily_MailSubject_End { get; private set; }

        public string Daily_MailAddr { get; private set; }

        public int Daily_CounterFile_RemoveDays { get; private set; }

        private void doLoadDaily()
        {
            Daily_DeleteBufferDays = m_INIStore[c_Daily_DeleteBufferDays].GetIntSingleValue(120);
            Daily_DeleteCommandTimeout = m_INIStore[c_Daily_DeleteCommandTimeout].GetIntSingleValue(60);
            // -1 is the default for all three capacity limits when nothing is configured;
            // FileControl.GetFileSize decides what that value converts to.
            Daily_CommonDBCapacityWarningLimit = m_INIStore[c_Daily_CommonDBCapacityWarningLimit].GetIntSingleValue(-1); // MBytes

            Daily_OwnerDBCapacityWarningLimit = m_INIStore[c_Daily_OwnerDBCapacityWarningLimit].GetIntSingleValue(-1); // MByte

            Daily_SharedDBCapacityWarningLimit = m_INIStore[c_Daily_SharedDBCapacityWarningLimit].GetIntSingleValue(-1); // MByte

            Daily_CommonDBCapacityWarningPercentage = m_INIStore[c_Daily_CommonDBCapacityWarningPercentage].GetIntSingleValue(25);
            Daily_OwnerDBCapacityWarningPercentage = m_INIStore[c_Daily_OwnerDBCapacityWarningPercentage].GetIntSingleValue(25);
            Daily_SharedDBCapacityWarningPercentage = m_INIStore[c_Daily_SharedDBCapacityWarningPercentage].GetIntSingleValue(25);

            Daily_DBOwnerCountWarningLimit = m_INIStore[c_Daily_DBOwnerCountWarningLimit].GetIntSingleValue(450);

            Daily_NodeDeleteBufferMonth = m_INIStore[c_Daily_NodeDeleteBufferMonth].GetIntSingleValue(12);
            Daily_MonthlyPaymentDeleteBufferMonth = m_INIStore[c_Daily_MonthlyPaymentDeleteBufferMonth].GetIntSingleValue(12);

            Daily_UseMail_Start = m_INIStore[c_Daily_UseMail_Start].GetBoolSingleValue(false);
            Daily_UseMail_End = m_INIStore[c_Daily_UseMail_End].GetBoolSingleValue(false);
            // The daily mail bodies use the raw single-line getter without ReplaceResourceString,
            // unlike the account mails, which use multi-line values with replacement.
            Daily_MailBody_Start = m_INIStore[c_Daily_MailBody_Start].GetStringSingleValue(TextResource.Default_Daily_MailBody_Start);
            Daily_MailBody_End = m_INIStore[c_Daily_MailBody_End].GetStringSingleValue(TextResource.Default_Daily_MailBody_End);
            Daily_MailSubject_Start = m_INIStore[c_Daily_MailSubject_Start].GetStringSingleValue("日次DBクリーン処理開始");
            Daily_MailSubject_End = m_INIStore[c_Daily_MailSubject_End].GetStringSingleValue("日次DBクリーン処理終了");
            // Empty recipient by default.
            Daily_MailAddr = m_INIStore[c_Daily_MailAddr].GetStringSingleValue(string.Empty);

            // Default 50 days.
            Daily_CounterFile_RemoveDays = m_INIStore[c_Daily_CounterFile_RemoveDays].GetIntSingleValue(50);
        }
        #endregion

        #region Twilio
        /// <summary>
        /// Twilio connection, SMS, phone-entry and call settings, all loaded by doLoadTwilio.
        /// </summary>
        public string Twilio_FQDN { get; private set; }
        public int Twilio_Port { get; private set; }
        public string Twilio_SiteName { get; private set; }
        public string Twilio_FileExtension { get; private set; }
        public string Twilio_APICredential { get; private set; }
        public string Twilio_SMSFromNumber { get; private set; }
        /// <summary>
        /// True when the SMS from-number equals c_Twilio_TestNumber. Because that constant is also
        /// the default, an unconfigured store reports true.
        /// </summary>
        public bool TestUse_Twilio_SMSFromNumber
        {
            get
            {
                if (Twilio_SMSFromNumber == c_Twilio_TestNumber) return true;
                return false;
            }
        }
        public int Twilio_SMSStatusCheckIntervalMilliSeconds { get; private set; }
        public int Twilio_SMSStatusCheckRetryCount { get; private set; }
        public string PhoneEntry_SMSMessage { get; private set; }
        public string PhoneEntry_EMailSubject { get; private set; }
        public string PhoneEntry_EMailBody { get; private set; }
        public string PhoneEntry_FQDN { get; private set; }
        public int PhoneEntry_Port { get; private set; }
        public string PhoneEntry_URI { get; private set; }
        public string Twilio_PhoneFromNumber { get; private set; }
        /// <summary>
        /// Same test as TestUse_Twilio_SMSFromNumber, applied to the voice-call from-number.
        /// </summary>
        public bool TestUse_Twilio_PhoneFromNumber
        {
            get
            {
                if (Twilio_PhoneFromNumber == c_Twilio_TestNumber) return true;
                return false;
            }
        }
        public string Twilio_CallBack_1st_FQDN { get; private set; }
        public int Twilio_CallBack_1st_Port { get; private set; }
        public string Twilio_CallBack_2nd_FQDN { get; private set; }
        public int Twilio_CallBack_2nd_Port { get; private set; }
        public string Twilio_CallBack_Notification_URI { get; private set; }
        public string Twilio_CallBack_2nd_Notification_URI { get; private set; }
        public string Twilio_CallBack_PhoneEntry_URI { get; private set; }
        public int Twilio_CallTimeoutSeconds_Minimum { get; private set; }
        public int Twilio_CallTimeoutSeconds_Maximum { get; private set; }

        public int Phone_IntervalMinutes_Minimum { get; private set; }
        public int Phone_IntervalMinutes_Maximum { get; private set; }
        public int Phone_RetryCount_Minimum { get; private set; }
        public int Phone_RetryCount_Maximum { get; private set; }
        public int Phone_RetryIntervalMinutes_Minimum { get; private set; }
        public int Phone_RetryIntervalMinutes_Maximum { get; private set; }
        public int Phone_Notification_Maximum { get; private set; }
        public int Phone_IncidentHoldingTimeDays { get; private set; }
        public int Phone_StatusTimeoutSeconds_Queued { get; private set; }
        public int Phone_StatusTimeoutSeconds_Ringing { get; private set; }
        public int Phone_StatusTimeoutSeconds_InProgress { get; private set; }

        /// <summary>
        /// Each entry is a country calling code with a leading '+', built by doGetCounteryCodes.
        /// CheckPhoneNumber matches phone numbers against these as prefixes.
        /// </summary>
        public string[] AllowedCountryCodes_Japan { get; private set; }
        public string[] AllowedCountryCodes_Other { get; private set; }
        public string[] NotAllowedCountryCodes { get; private set; }

        /// <summary>
        /// Loads all Twilio, phone-entry, call-limit and country-code settings. Statement order
        /// matters once: Twilio_CallBack_2nd_Notification_URI uses Twilio_CallBack_Notification_URI
        /// as its default, so that line must stay after the first URI is assigned.
        /// </summary>
        private void doLoadTwilio()
        {
            Twilio_FQDN = m_INIStore[c_Twilio_FQDN].GetStringSingleValue("api.twilio.com");
            Twilio_Port = m_INIStore[c_Twilio_Port].GetIntSingleValue(443);
            Twilio_SiteName = m_INIStore[c_Twilio_SiteName].GetStringSingleValue("2010-04-01");
            Twilio_FileExtension = m_INIStore[c_Twilio_FileExtension].GetStringSingleValue(@".json");
            // The stored literal NoExtension lets the configuration ask for no extension at all:
            // it becomes an empty string. Any other stored value, or the default .json, is used as
            // given.
            if (Twilio_FileExtension == "NoExtension") Twilio_FileExtension = string.Empty;
            // The credential defaults to empty when nothing is stored.
            Twilio_APICredential = m_INIStore[c_Twilio_APICredential].GetStringSingleValue(string.Empty);
            Twilio_SMSFromNumber = m_INIStore[c_Twilio_SMSFromNumber].GetStringSingleValue(c_Twilio_TestNumber);
            Twilio_SMSStatusCheckIntervalMilliSeconds = m_INIStore[c_Twilio_SMSStatusCheckIntervalMilliSeconds].GetIntSingleValue(500);
            // Status polling defaults: 500 milliseconds between checks and 10 retries.
            Twilio_SMSStatusCheckRetryCount = m_INIStore[c_Twilio_SMSStatusCheckRetryCount].GetIntSingleValue(10);

            PhoneEntry_SMSMessage = doGetStringMultiLineValue(c_PhoneEntry_SMSMessage, TextResource.Default_PhoneEntry_SMSMessage);
            PhoneEntry_EMailSubject = doGetStringSingleValue(c_PhoneEntry_EMailSubject, "App Bridge電話番号登録確認");
            PhoneEntry_EMailBody = doGetStringMultiLineValue(c_PhoneEntry_EMailBody, TextResource.Default_PhoneEntry_EMailBody);
            PhoneEntry_FQDN = m_INIStore[c_PhoneEntry_FQDN].GetStringSingleValue("console.example");
            PhoneEntry_Port = m_INIStore[c_PhoneEntry_Port].GetIntSingleValue(443);
            PhoneEntry_URI = m_INIStore[c_PhoneEntry_URI].GetStringSingleValue("/BCLUserManagement/UserDetail.aspx");

            Twilio_PhoneFromNumber = m_INIStore[c_Twilio_PhoneFromNumber].GetStringSingleValue(c_Twilio_TestNumber);
            Twilio_CallBack_1st_FQDN = m_INIStore[c_Twilio_CallBack_1st_FQDN].GetStringSingleValue(string.Empty);
            Twilio_CallBack_1st_Port = m_INIStore[c_Twilio_CallBack_1st_Port].GetIntSingleValue(443);
            Twilio_CallBack_2nd_FQDN = m_INIStore[c_Twilio_CallBack_2nd_FQDN].GetStringSingleValue(string.Empty);
            Twilio_CallBack_2nd_Port = m_INIStore[c_Twilio_CallBack_2nd_Port].GetIntSingleValue(443);
            Twilio_CallBack_Notification_URI = m_INIStore[c_Twilio_CallBack_Notification_URI].GetStringSingleValue("/TCAPI/2017-06-01/Notification/%OwnerCD%/%NodeCD%/%NotificationType%/%NotificationCD%/%NotificationID%");
            // With nothing stored for the second URI, both callback notification URIs end up
            // equal.
            Twilio_CallBack_2nd_Notification_URI = m_INIStore[c_Twilio_CallBack_2nd_Notification_URI].GetStringSingleValue(Twilio_CallBack_Notification_URI);
            Twilio_CallBack_PhoneEntry_URI = m_INIStore[c_Twilio_CallBack_PhoneEntry_URI].GetStringSingleValue("/TCAPI/2017-06-01/PhoneEntry/%OwnerCD%/%UserID%/0");
            Twilio_CallTimeoutSeconds_Minimum = m_INIStore[c_Twilio_CallTimeoutSeconds_Minimum].GetIntSingleValue(10);
            // Call timeout bounds default to 10 and 120 seconds.
            Twilio_CallTimeoutSeconds_Maximum = m_INIStore[c_Twilio_CallTimeoutSeconds_Maximum].GetIntSingleValue(120);

            // Minimum and maximum pairs for the phone interval, retry count and retry interval,
            // each read independently with its own default.
            Phone_IntervalMinutes_Minimum = m_INIStore[c_Phone_IntervalMinutes_Minimum].GetIntSingleValue(10);
            Phone_IntervalMinutes_Maximum = m_INIStore[c_Phone_IntervalMinutes_Maximum].GetIntSingleValue(60);
            Phone_RetryCount_Minimum = m_INIStore[c_Phone_RetryCount_Minimum].GetIntSingleValue(0);
            Phone_RetryCount_Maximum = m_INIStore[c_Phone_RetryCount_Maximum].GetIntSingleValue(10);

            Phone_RetryIntervalMinutes_Minimum = m_INIStore[c_Phone_RetryIntervalMinutes_Minimum].GetIntSingleValue(0);
            Phone_RetryIntervalMinutes_Maximum = m_INIStore[c_Phone_RetryIntervalMinutes_Maximum].GetIntSingleValue(15);
            Phone_Notification_Maximum = m_INIStore[c_Phone_Notification_Maximum].GetIntSingleValue(20);
            Phone_IncidentHoldingTimeDays = m_INIStore[c_Phone_IncidentHoldingTimeDays].GetIntSingleValue(60);
            // Per-status timeouts default to 120 seconds queued, 240 ringing and 300 in progress.
            Phone_StatusTimeoutSeconds_Queued = m_INIStore[c_Phone_StatusTimeoutSeconds_Queued].GetIntSingleValue(120);
            Phone_StatusTimeoutSeconds_Ringing = m_INIStore[c_Phone_StatusTimeoutSeconds_Ringing].GetIntSingleValue(240);
            Phone_StatusTimeoutSeconds_InProgress = m_INIStore[c_Phone_StatusTimeoutSeconds_InProgress].GetIntSingleValue(300);

            // The second argument is a fallback keyword, read only when the first keyword has no
            // params.
            AllowedCountryCodes_Japan = doGetCounteryCodes(c_AllowedCountryCodes_Japan, "AllowdCountryCodes_Japan");
            AllowedCountryCodes_Other = doGetCounteryCodes(c_AllowedCountryCodes_Other, "AllowdCountryCodes_Other");
            NotAllowedCountryCodes = doGetCounteryCodes(c_NotAllowedCountryCodes, "NotAllowdCountryCodes");
        }

        /// <summary>
        /// Builds a list of '+'-prefixed codes. The primary keyword's params are used; if it has
        /// none, the fallback keyword's params are used instead, never both. Each param is split as
        /// CSV and only its first item is kept, so a param "81,comment" yields "+81". Params that
        /// split into no items are skipped, and if both keywords are empty the result is an empty
        /// array.
        /// </summary>
        private string[] doGetCounteryCodes(string inKeyword, string inKeywordSub)
        {
            string[] x_Params = m_INIStore[inKeyword].Params;
            if (x_Params.Length == 0) x_Params = m_INIStore[inKeywordSub].Params;
            System.Collections.Generic.List<string> x_Result = new System.Collections.Generic.List<string>();
            foreach (string x_Param in x_Params)
            {
                CSV x_CSV = new CSV(x_Param, CSV.StringStyle.Plain);
                if (x_CSV.Items.Length == 0) continue;
                x_Result.Add("+" + x_CSV[0]);
            }
            return x_Result.ToArray();
        }
        /// <summary>
        /// Outcome of CheckPhoneNumber, with explicit numeric values.
        /// </summary>
        public enum PhoneCheckResultCode_Price
        {
            Japan = 100,
            Other = 200,
            Error = 900
        }
        /// <summary>
        /// Classifies a number by its country-code prefix, with a fixed precedence. A match in
        /// NotAllowedCountryCodes gives Error even if an allowed list also matches.
        /// AllowedCountryCodes_Other is checked before AllowedCountryCodes_Japan, and a number
        /// matching none of the lists is also Error. For example, with "+1" in Other and nothing in
        /// NotAllowed, "+1234" returns Other.
        /// </summary>
        public PhoneCheckResultCode_Price CheckPhoneNumber(string inPhoneNumber)
        {
            if (doContainsCountryCodes(NotAllowedCountryCodes, inPhoneNumber)) return PhoneCheckResultCode_Price.Error;
            if (doContainsCountryCodes(AllowedCountryCodes_Other, inPhoneNumber)) return PhoneCheckResultCode_Price.Other;
            if (doContainsCountryCodes(AllowedCountryCodes_Japan, inPhoneNumber)) return PhoneCheckResultCode_Price.Japan;
            return PhoneCheckResultCode_Price.Error;
        }
        /// <summary>
        /// Plain prefix test with string.StartsWith, so a code "+1" also matches numbers starting
        /// with "+12". A null phone number throws NullReferenceException. An empty code list
        /// returns false.
        /// </summary>
        private bool doContainsCountryCodes(string[] inCountryCodes, string inPhoneNumber)
        {
            foreach (string x_InCountryCode in inCountryCodes)
            {
                if (inPhoneNumber.StartsWith(x_InCountryCode)) return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Reads one value (or inDefault) and passes it through INIResource.ReplaceResourceString,
        /// so replacement applies to stored text and defaults alike.
        /// </summary>
        private string doGetStringSingleValue(string inKeyword, string inDefault) => INIResource.ReplaceResourceString(m_INIStore[inKeyword].GetStringSingleValue(inDefault));
        /// <summary>
        /// Multi-line counterpart: uses the store's GetStringMultiLineValue, then applies the same
        /// replacement.
        /// </summary>
        private string doGetStringMultiLineValue(string inKeyword, string inDefault) => INIResource.ReplaceResourceString(m_INIStore[inKeyword].GetStringMultiLineValue(inDefault));

        #region Manual Phone
        /// <summary>
        /// Automatic and manual phone-list mail settings. Recipient lists come straight from the
        /// store's params and are empty when nothing is configured.
        /// </summary>
        public bool AutomaticPhoneMail_Enable { get; private set; }
        public string AutomaticPhoneMail_From { get; private set; }
        public string[] AutomaticPhoneMail_Tos { get; private set; }
        public string[] AutomaticPhoneMail_CCs { get; private set; }
        public string[] AutomaticPhoneMail_BCCs { get; private set; }
        public string AutomaticPhoneMail_AttachFileName { get; private set; }
        public bool ManualPhoneMail_Enable { get; private set; }
        public string ManualPhoneMail_From { get; private set; }
        public string[] ManualPhoneMail_Tos { get; private set; }
        public string[] ManualPhoneMail_CCs { get; private set; }
        public string[] ManualPhoneMail_BCCs { get; private set; }
        public string ManualPhoneMail_AttachFileName { get; private set; }

        private void doLoadManualPhone()
        {
            AutomaticPhoneMail_Enable = m_INIStore[c_AutomaticPhoneMail_Enable].GetBoolSingleValue(false);
            AutomaticPhoneMail_From = m_INIStore[c_AutomaticPhoneMail_From].GetStringSingleValue(string.Empty);
            AutomaticPhoneMail_Tos = m_INIStore[c_AutomaticPhoneMail_Tos].Params;
            AutomaticPhoneMail_CCs = m_INIStore[c_AutomaticPhoneMail_CCs].Params;
            AutomaticPhoneMail_BCCs = m_INIStore[c_AutomaticPhoneMail_BCCs].Params;
            // Both attachment names default to the same file name.
            AutomaticPhoneMail_AttachFileName = m_INIStore[c_AutomaticPhoneMail_AttachFileName].GetStringSingleValue("PhoneNumberList.csv");

            ManualPhoneMail_Enable = m_INIStore[c_ManualPhoneMail_Enable].GetBoolSingleValue(false);
            ManualPhoneMail_From = m_INIStore[c_ManualPhoneMail_From].GetStringSingleValue(string.Empty);
            ManualPhoneMail_Tos = m_INIStore[c_ManualPhoneMail_Tos].Params;
            ManualPhoneMail_CCs = m_INIStore[c_ManualPhoneMail_CCs].Params;
            ManualPhoneMail_BCCs = m_INIStore[c_ManualPhoneMail_BCCs].Params;
            ManualPhoneMail_AttachFileName = m_INIStore[c_ManualPhoneMail_AttachFileName].GetStringSingleValue("PhoneNumberList.csv");
        }
        #endregion

        #region Statistics
        /// <summary>
        /// Default 11 days.
        /// </summary>
        public int Statistics_J01T_HoldingTimeDays { get; private set; }

        private void doLoadStatistics()
        {
            Statistics_J01T_HoldingTimeDays = m_INIStore[c_Statistics_J01T_HoldingTimeDays].GetIntSingleValue(11);
        }
        #endregion
        #region DBClean
        /// <summary>
        /// Kept as a four-character HHMM string (default "0015"); this class neither parses nor
        /// validates it.
        /// </summary>
        public string DBClean_1stStartTimeHHMM { get; private set; }
        private void doLoadDBClean()
        {
            DBClean_1stStartTimeHHMM = m_INIStore[c_DBClean_1stStartTimeHHMM].GetStringSingleValue("0015");
        }
        #endregion
        #region MultiOwner
        /// <summary>
        /// Default 300 seconds.
        /// </summary>
        public int MultiOwner_CacheTimeSeconds { get; private set; }
        private void doLoadMultiOwner()
        {
            MultiOwner_CacheTimeSeconds = m_INIStore[c_MultiOwner_CacheTimeSeconds].GetIntSingleValue(300);
        }
        #endregion

        #region WebHook
        public string WebHook_RelayPoint_CloudWatch { get; private set; }
        public string WebHook_RelayPoint_EMail { get; private set; }
        public string WebHook_Subject { get; private set; }
        /// <summary>
        /// URL, address and subject templates holding %-delimited tokens such as %OwnerCD% and
        /// %Token%. These getters skip ReplaceResourceString, and no token is replaced in this
        /// class.
        /// </summary>
        private void doLoadWebHook()
        {
            WebHook_RelayPoint_CloudWatch = m_INIStore[c_WebHook_RelayPoint_CloudWatch].GetStringSingleValue("https://api.console.example/hookapi/2018-05-01/Owners/%OwnerCD%/CloudWatch?token=%Token%");
            WebHook_RelayPoint_EMail = m_INIStore[c_WebHook_RelayPoint_EMail].GetStringSingleValue("%Token%@relay.example");
            WebHook_Subject = m_INIStore[c_WebHook_Subject].GetStringSingleValue("【%HookType% Notification %NotificationType%】 %NotificationCD% %OwnerCD% %NodeCD% %Subject%");
        }
        #endregion

        #region Slack
        public bool Slack_Enable { get; private set; }
        public string Slack_fallback { get; private set; }
        public string Slack_color { get; private set; }
        public string Slack_pretext { get; private set; }
        public string Slack_author_name { get; private set; }
        public string Slack_author_link { get; private set; }
        public string Slack_author_icon { get; private set; }
        public string Slack_title { get; private set; }
        public string Slack_title_link { get; private set; }
        public string Slack_text { get; private set; }
        public string Slack_footer { get; private set; }
        public string Slack_footer_icon { get; private set; }
        public bool Slack_ts { get; private set; }

        public string Slack_Channel_Pattern { get; private set; }
        public string Slack_UserToken_Pattern { get; private set; }
        public string Slack_BotToken_Pattern { get; private set; }
        /// <summary>
        /// Loads Slack attachment fields, mostly templates with %-tokens, plus three regular
        /// expressions. The token patterns accept only the xoxp- user form with four dash-separated
        /// groups and the xoxb- bot form with three, each group being 1 to 50 lowercase letters or
        /// digits.
        /// </summary>
        private void doLoadSlack()
        {
            Slack_Enable = m_INIStore[c_Slack_Enable].GetBoolSingleValue(true);
            Slack_fallback = m_INIStore[c_Slack_fallback].GetStringSingleValue("App Bridge Notification Occurred");
            Slack_color = m_INIStore[c_Slack_color].GetStringSingleValue("danger");
            Slack_pretext = m_INIStore[c_Slack_pretext].GetStringSingleValue(string.Empty);
            Slack_author_name = m_INIStore[c_Slack_author_name].GetStringSingleValue("%OwnerCD% %OwnerName%");
            Slack_author_link = m_INIStore[c_Slack_author_link].GetStringSingleValue(string.Empty);
            Slack_author_icon = m_INIStore[c_Slack_author_icon].GetStringSingleValue(string.Empty);
            Slack_title = m_INIStore[c_Slack_title].GetStringSingleValue("%Subject%");
            Slack_title_link = m_INIStore[c_Slack_title_link].GetStringSingleValue("https://console.example/");
            Slack_text = m_INIStore[c_Slack_text].GetStringSingleValue("%Body%");
            Slack_footer = m_INIStore[c_Slack_footer].GetStringSingleValue("Send by App Bridge Monitor");
            Slack_footer_icon = m_INIStore[c_Slack_footer_icon].GetStringSingleValue("https://console.example/BCLTop/ucs.ico");
            Slack_ts = m_INIStore[c_Slack_ts].GetBoolSingleValue(true);

            // The channel pattern accepts any string of 1 to 50 characters.
            Slack_Channel_Pattern = m_INIStore[c_Slack_Channel_Pattern].GetStringSingleValue(@"^.{1,50}$");
            Slack_UserToken_Pattern = m_INIStore[c_Slack_UserToken_Pattern].GetStringSingleValue(@"^xoxp-[a-z0-9]{1,50}-[a-z0-9]{1,50}-[a-z0-9]{1,50}-[a-z0-9]{1,50}$");
            Slack_BotToken_Pattern = m_INIStore[c_Slack_BotToken_Pattern].GetStringSingleValue(@"^xoxb-[a-z0-9]{1,50}-[a-z0-9]{1,50}-[a-z0-9]{1,50}$");
        }
        #endregion

        #region Teams
        public bool Teams_Enable { get; private set; }
        public string Teams_Pattern { get; private set; }
        public int Teams_Interval_Seconds { get; private set; }
        public int Teams_429_Interval_Seconds { get; private set; }
        public string Teams_Link_Prefix { get; private set; }
        public int Teams_Maximum_Display_Count { get; private set; }
        public string Teams_Title { get; private set; }
        public string Teams_Title_Template { get; private set; }
        public string Teams_Message1 { get; private set; }
        public string Teams_Message2 { get; private set; }

        /// <summary>
        /// Loads the Teams settings: an enable flag, a webhook URL pattern, two wait intervals, a
        /// display cap and message templates.
        /// </summary>
        private void doLoadTeams()
        {
            Teams_Enable = m_INIStore[c_Teams_Enable].GetBoolSingleValue(true);
            // The default pattern accepts URLs that begin with either of two webhook host
            // prefixes. It is anchored only at the start, so anything may follow.
            Teams_Pattern = m_INIStore[c_Teams_Pattern].GetStringSingleValue("^(https://outlook\\.office\\.com/webhook/|https://.*\\.webhook\\.office\\.com/webhookb2/)");
            Teams_Interval_Seconds = m_INIStore[c_Teams_Interval_Seconds].GetIntSingleValue(10);
            // A separate, longer wait for the case named 429 in the keyword: 120 seconds by
            // default, against 10 seconds for the normal interval.
            Teams_429_Interval_Seconds = m_INIStore[c_Teams_429_Interval_Seconds].GetIntSingleValue(120);
            Teams_Link_Prefix = m_INIStore[c_Teams_Link_Prefix].GetStringSingleValue("https://console.example");
            // Default cap of 10 displayed messages.
            Teams_Maximum_Display_Count = m_INIStore[c_Teams_Maximum_Display_Count].GetIntSingleValue(10);
            Teams_Title = m_INIStore[c_Teams_Title].GetStringSingleValue("App Bridge Notifications Summary");
            // These hold numbered placeholders. The title template uses {0}, {1}, {3} and {4}, and
            // Teams_Message2 uses {0}, {1} and {2}, so a configured replacement should keep the
            // same numbers.
            Teams_Title_Template = m_INIStore[c_Teams_Title_Template].GetStringSingleValue("{0}. [{3}]({4}){1}");
            Teams_Message1 = m_INIStore[c_Teams_Message1].GetStringSingleValue("複数の通知メッセージを検知したため、件名のみを表示しています");
            Teams_Message2 = m_INIStore[c_Teams_Message2].GetStringSingleValue("最大示数を超過する通知メッセージを検知したため、先頭の {1} 件を表示しています{0}検知されたメッセージ数は {2} 件です");
        }
        #endregion

        #region Counter
        /// <summary>
        /// Single flag, false by default, loaded by doLoadCounter.
        /// </summary>
        public bool Counter_SkipCommandCreateMessage { get; private set; }
        private void doLoadCounter() => Counter_SkipCommandCreateMessage = m_INIStore[c_Counter_SkipCommandCreateMessage].GetBoolSingleValue(false);
        #endregion 
    }
}
