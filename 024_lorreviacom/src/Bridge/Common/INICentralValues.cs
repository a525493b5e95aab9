/*
 * Reads the Bridge system's shared central settings from an INI-backed store and exposes each one
 * as a read-only property, with a built-in default for every key. The private constructor only
 * opens an INIStore for a fixed app code, the owner ID of BridgeSystemCD and a fixed store code.
 * doLoad then runs one loader per area in a fixed order, and each loader reads keys through the
 * store's typed getters and fills properties on the same object. Most callers share one
 * process-wide instance that is built lazily under a named mutex. GetINIStrings and SaveINIStrings
 * use throwaway instances to export or replace the raw INI lines. Refresh reloads only when the
 * store reports a change, while Reload always reopens the store and reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Diagnostics;
using lorrevia.com.LB4.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.AWS.Common;
using AWSEndpoint = lorrevia.com.AWS.Common.AWSEndpoint;
using Version = lorrevia.com.UCS.Common.Version;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Each stored setting has a private setter, so values change only inside the load methods and
    /// always on the same object. A caller that keeps a reference to INIInstance therefore sees new
    /// values after Refresh or Reload without fetching the instance again. m_INIStore is the one
    /// piece of state that every loader reads from. Replacing it, as Reload does, changes the
    /// source for all sections at once.
    /// </summary>
    public class INICentralValues
    {
        /// <summary>
        /// Public IniCentralValue単一インスタンスのメンバ
        /// </summary>
        private static INICentralValues s_INICentralValues = null;

        /// <summary>
        /// INIファイルの中、当クラスに使われるApp名称コード
        /// </summary>
        private const string c_AppName = "BRGStoreCom";
        /// <summary>
        /// INIファイルの中、当クラスに使われるStore名称コード
        /// </summary>
        private const string c_StoreName = "CENTRALVALUES";
        /// <summary>
        /// INIファイルの中、当クラスに使われるINIStoreオブジェクト
        /// </summary>
        private INIStore m_INIStore;
        /// <summary>
        /// INIファイルの中、当クラスに使われるConstセクション名称コード
        /// </summary>
        #region INIファイルの中、当クラスに使われるConstセクション名称コード

        private const string c_Use_App_DepartmentControl = "Use_App_DepartmentControl";
        /// <summary>
        /// Each constant holds the exact key text that is looked up in the store, and the C#
        /// identifier is only a handle. Changing a string value changes which INI key is read and
        /// saved, so existing INI content stops matching. Renaming an identifier has no effect on
        /// storage. Keys are grouped by the prefix that matches the loader which reads them.
        /// </summary>
        private const string c_Use_App_BillingPreConfirmed = "Use_App_BillingPreConfirmed";
        private const string c_Use_App_BillingConfirmed = "Use_App_BillingConfirmed";
        private const string c_Owner_AllowAutoCD = "Owner_AllowAutoCD";
        private const string c_Owner_AutoCDMinimumNumber = "Owner_AutoCDMinimumNumber";
        private const string c_Owner_AllowAppOwner = "Owner_AllowAppOwner";
        private const string c_Owner_AllowBillingOnline = "Owner_AllowBillingOnline";
        private const string c_Owner_AllowBillingInternal = "Owner_AllowBillingInternal";
        private const string c_Owner_AllowCostPerson = "Owner_AllowCostPerson";
        private const string c_Owner_CostPerson_MailAddrPattern = "Owner_CostPerson_MailAddrPattern";
        private const string c_Owner_AllowCostMove = "Owner_AllowCostMove";
        /// <summary>
        /// The identifier has no underscore between Owner and CostMove, but the key text does.
        /// Lookups use the key text, so the INI entry must be spelled
        /// Owner_CostMove_LastMonthPoint.
        /// </summary>
        private const string c_OwnerCostMove_LastMonthPoint = "Owner_CostMove_LastMonthPoint";
        private const string c_Owner_BillingAttributes = "Owner_BillingAttributes";
        private const string c_Set403_FileName_Maintenance = "Set403_FileName_Maintenance";
        private const string c_Set403_FileName_403Error = "Set403_FileName_403Error";
        private const string c_Set403_Allowed_IPSecurities = "Set403_Allowed_IPSecurities";
        private const string c_Set403_Denied_IPSecurities = "Set403_Denied_IPSecurities";
        private const string c_Set403_ExcludedApplications = "Set403_ExcludedApplications";
        private const string c_API_ContentMaximumMB = "API_ContentMaximumMB";
        /// <summary>
        /// The key text uses the same Secounds spelling as the identifier and the property. INI
        /// files must use this exact spelling for the value to be found; otherwise the default is
        /// used.
        /// </summary>
        private const string c_API_Auth_LowLimit_Secounds = "API_Auth_LowLimit_Secounds";
        private const string c_API_Auth_HighLimit_Secounds = "API_Auth_HighLimit_Secounds";
        private const string c_HookAPI_ContentMaximumMB = "HookAPI_ContentMaximumMB";
        /// <summary>
        /// DTS_Enable gates the whole DTS group. When it reads false, doLoadDTS returns before it
        /// reads any of the DTS keys from here down to DTS_Extension_Prices.
        /// </summary>
        private const string c_DTS_Enable = "DTS_Enable";
        private const string c_DTS_MaximumBrowserDownloadSizeMB = "DTS_MaximumBrowserDownloadSizeMB";
        private const string c_DTS_UploadError_PendingHours = "DTS_UploadError_PendingHours";
        private const string c_DTS_UploadError_RestartLimitHours = "DTS_UploadError_RestartLimitHours";
        private const string c_DTS_DownloadError_RestartLimitHours = "DTS_DownloadError_RestartLimitHours";
        private const string c_DTS_Standard_StorageType = "DTS_Standard_StorageType";
        private const string c_DTS_Standard_S3ServerSideEncoding = "DTS_Standard_S3ServerSideEncoding";
        private const string c_DTS_Standard_S3APICredential = "DTS_Standard_S3APICredential";
        private const string c_DTS_Standard_S3SystemName = "DTS_Standard_S3SystemName";
        private const string c_DTS_Standard_S3BucketName = "DTS_Standard_S3BucketName";
        private const string c_DTS_Backup_S3APICredential = "DTS_Backup_S3APICredential";
        private const string c_DTS_Backup_S3SystemName = "DTS_Backup_S3SystemName";
        private const string c_DTS_Backup_S3BucketName = "DTS_Backup_S3BucketName";
        private const string c_DTS_Backup_S3RetryCount = "DTS_Backup_S3RetryCount";
        private const string c_DTS_Backup_S3RetryIntervalMilliseconds = "DTS_Backup_S3RetryIntervalMilliseconds";
        private const string c_DTS_Upload_HoldingDays = "DTS_Upload_HoldingDays";
        private const string c_DTS_TimeoutURL = "DTS_TimeoutURL";
        private const string c_DTS_Extension_Prices = "DTS_Extension_Prices";
        private const string c_Calendar_YearRange_Low = "Calendar_YearRange_Low";
        private const string c_Calendar_YearRange_High = "Calendar_YearRange_High";
        /// <summary>
        /// LB4_Enable gates the LB4 keys down to LB4_TaskSchedule_Remarks2 in the same way.
        /// LB4_C0T_FromMailAddr is the exception: doLoadPublicModule reads it whether or not LB4 is
        /// enabled.
        /// </summary>
        private const string c_LB4_Enable = "LB4_Enable";
        private const string c_LB4_ContentMaximumMB = "LB4_ContentMaximumMB";
        private const string c_LB4_StepCountInTask = "LB4_StepCountInTask";
        private const string c_LB4_ScheduleCountInTask = "LB4_ScheduleCountInTask";
        private const string c_LB4_TaskInstanceKeepDays = "LB4_TaskInstanceKeepDays";
        private const string c_LB4_Message_DBMaximumLength = "LB4_Message_DBMaximumLength";
        private const string c_LB4_Message_PieceSizeKB = "LB4_Message_PieceSizeKB";
        private const string c_LB4_Module_S3APICredential = "LB4_Module_S3APICredential";
        private const string c_LB4_Module_S3SystemName = "LB4_Module_S3SystemName";
        private const string c_LB4_Module_S3BucketName = "LB4_Module_S3BucketName";
        private const string c_LB4_Data_S3APICredential = "LB4_Data_S3APICredential";
        private const string c_LB4_Data_S3SystemName = "LB4_Data_S3SystemName";
        private const string c_LB4_Data_S3BucketName = "LB4_Data_S3BucketName";
        private const string c_LB4_Message_S3APICredential = "LB4_Message_S3APICredential";
        private const string c_LB4_Message_S3SystemName = "LB4_Message_S3SystemName";
        private const string c_LB4_Message_S3BucketName = "LB4_Message_S3BucketName";
        private const string c_LB4_CallAPI_APICredential = "LB4_CallAPI_APICredential";
        private const string c_LB4_CallAPI_FQDN = "LB4_CallAPI_FQDN";
        private const string c_LB4_CallAPI_Port = "LB4_CallAPI_Port";
        private const string c_LB4_BodySeparateLength = "LB4_BodySeparateLength";
        private const string c_LB4_DefineURL = "LB4_DefineURL";
        private const string c_LB4_InstanceURL = "LB4_InstanceURL";
        private const string c_LB4_SameTaskRetryIntervalSeconds = "LB4_SameTaskRetryIntervalSeconds";
        private const string c_LB4_Default_Task_PauseSettingTimeMinutes = "LB4_Default_Task_PauseSettingTimeMinutes";
        private const string c_LB4_Default_Step_StartPendingTimeMinutes = "LB4_Default_Step_StartPendingTimeMinutes";
        /// <summary>
        /// These two identifiers end in Minuts, but their key text ends in Minutes. The INI file
        /// must use the Minutes spelling, which is also the spelling of the properties they fill.
        /// </summary>
        private const string c_LB4_Default_Step_WaitingTimeoutMinuts_1st = "LB4_Default_Step_WaitingTimeoutMinutes_1st";
        private const string c_LB4_Default_Step_WaitingTimeoutMinuts_Repeat = "LB4_Default_Step_WaitingTimeoutMinutes_Repeat";
        private const string c_LB4_Default_Step_RunningTimeoutMinutes_1st = "LB4_Default_Step_RunningTimeoutMinutes_1st";
        private const string c_LB4_Default_Step_RunningTimeoutMinutes_Repeat = "LB4_Default_Step_RunningTimeoutMinutes_Repeat";
        private const string c_LB4_Schedule_Remarks = "LB4_Schedule_Remarks";
        private const string c_LB4_Linux_Support = "LB4_Linux_Support";
        private const string c_LB4_Remove_NewS3ModuleVersion_Hours = "LB4_Remove_NewS3ModuleVersion_Hours";
        private const string c_LB4_Remove_S3ModuleVersion_Interval_Hours = "LB4_Remove_S3ModuleVersion_Interval_Hours";
        private const string c_LB4_Remove_Instance_Days = "LB4_Remove_Instance_Days";
        private const string c_LB4_Remove_TransportData_Days = "LB4_Remove_TransportData_Days";
        private const string c_LB4_Retry_Limit_Days = "LB4_Retry_Limit_Days";
        private const string c_LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB = "LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB";
        private const string c_LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB = "LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB";
        private const string c_LB4_CenterAgent_OwnerMaximumRunCount = "LB4_CenterAgent_OwnerMaximumRunCount";
        private const string c_LB4_TaskBilling_ChangePlan = "LB4_TaskBilling_ChangePlan";
        private const string c_LB4_TaskBilling_Type2 = "LB4_TaskBilling_Type2";
        private const string c_LB4_TaskSchedule_Daily_TaskCD = "LB4_TaskSchedule_Daily_TaskCD";
        private const string c_LB4_TaskSchedule_Daily_CheckIntervalMinutes = "LB4_TaskSchedule_Daily_CheckIntervalMinutes";
        private const string c_LB4_TaskSchedule_OnDemand_TaskCD = "LB4_TaskSchedule_OnDemand_TaskCD";
        private const string c_LB4_TaskSchedule_OnDemand_Arguments = "LB4_TaskSchedule_OnDemand_Arguments";
        private const string c_LB4_TaskSchedule_Remarks1 = "LB4_TaskSchedule_Remarks1";
        private const string c_LB4_TaskSchedule_Remarks2 = "LB4_TaskSchedule_Remarks2";
        private const string c_LB4_C0T_FromMailAddr = "LB4_C0T_FromMailAddr";
        /// <summary>
        /// The two credential limits are read by doLoadCredential and are not gated by any enable
        /// flag.
        /// </summary>
        private const string c_Credential_AWS_MaxCount = "Credential_AWS_MaxCount";
        private const string c_Credential_Azure_MaxCount = "Credential_Azure_MaxCount";
        private const string c_Support_MaximumUploadSizeMB = "Support_MaximumUploadSizeMB";
        private const string c_Support_MaximumRequestCount = "Support_MaximumRequestCount";
        private const string c_Support_MaximumTitleLength = "Support_MaximumTitleLength";
        private const string c_Support_MaximumCommentLength = "Support_MaximumCommentLength";
        private const string c_Support_Accept_Days = "Support_Accept_Days";
        private const string c_Support_Accept_HHMM = "Support_Accept_HHMM";
        private const string c_Support_S3APICredential = "Support_S3APICredential";
        private const string c_Support_S3SystemName = "Support_S3SystemName";
        private const string c_Support_S3BucketName_Control = "Support_S3BucketName_Control";
        private const string c_Support_S3BucketName_Data = "Support_S3BucketName_Data";
        private const string c_Support_Request_Init_Comment = "Support_Request_Init_Comment";
        private const string c_Support_Request_Init_SelectTo = "Support_Request_Init_SelectTo";
        private const string c_Support_Request_Init_AutoCCs = "Support_Request_Init_AutoCCs";
        private const string c_Support_Request_Init_BCCs = "Support_Request_Init_BCCs";
        private const string c_Support_Request_User_CenterNotification = "Support_Request_User_CenterNotification";
        private const string c_Support_Request_User_WebLogin = "Support_Request_User_WebLogin";
        private const string c_Support_Request_User_CheckEnter = "Support_Request_User_CheckEnter";
        private const string c_Support_EMail_FromAddr = "Support_EMail_FromAddr";
        private const string c_Support_EMail_AdminAddr = "Support_EMail_AdminAddr";
        private const string c_Support_EMail_Request_Subject = "Support_EMail_Request_Subject";
        private const string c_Support_EMail_Request_Body = "Support_EMail_Request_Body";
        private const string c_Support_EMail_Response_Subject = "Support_EMail_Response_Subject";
        private const string c_Support_EMail_Response_Body = "Support_EMail_Response_Body";
        private const string c_Support_RequestInfo_URL_Prefix = "Support_RequestInfo_URL_Prefix";

        #endregion

        /// <summary>
        /// 各サーバ共有値INI文字列配列取得
        /// </summary>
        /// <returns></returns>
        public static string[] GetINIStrings()
        {
            // A fresh instance is used here, not the shared one, so exporting never loads or
            // replaces the cached singleton. Its constructor opens the store without running any
            // loader.
            INICentralValues sINICentralValues = new INICentralValues();
            // StoreCDNotFound marks a store that has no saved record yet. In that case doLoad runs
            // every loader against the new store, and Save is called under BridgeSystemCD before
            // anything is returned. The first export of a missing store therefore also performs a
            // save.
            if (sINICentralValues.m_INIStore.StoreCDNotFound)
            {
                sINICentralValues.doLoad();
                sINICentralValues.m_INIStore.Save(BRGEnvironments.BridgeSystemCD);
                // The instance is built again after Save. The strings returned then come from a
                // store opened after the save, not from the object that was just saved.
                sINICentralValues = new INICentralValues();
            }
            // When the store already existed, no loader runs and the record lines are returned
            // exactly as the store holds them.
            return sINICentralValues.m_INIStore.INIRecordStrings;
        }

        /// <summary>
        /// 自マシン及び別サーバ共有値のINI値を保存する
        /// </summary>
        /// <param name="inINIStrings"></param>
        public static void SaveINIStrings(string[] inINIStrings)
        {
            // Writes through a throwaway instance and never touches s_INICentralValues. The shared
            // instance keeps its loaded values until someone calls Refresh or Reload on it.
            INICentralValues wCentralValues = new INICentralValues();
            wCentralValues.m_INIStore.Save_INIStrings(inINIStrings);
        }

        /// <summary>
        /// IniCentralValue単一インスタンス
        /// </summary>
        public static INICentralValues INIInstance
        {
            get
            {
                // The first null check is outside the mutex, so once the instance exists every
                // later access returns it without waiting on the mutex.
                if (s_INICentralValues == null)
                {
                    // The mutex name is the type's full name plus GetInstance, so every caller in
                    // the process contends on the same name. The second null check inside the lock
                    // catches a thread that waited while another thread finished building the
                    // instance. Without it, that thread would build and load a second copy and
                    // overwrite the field.
                    using (new WaitMutex(typeof(INICentralValues).FullName + "." + nameof(GetInstance), WaitMutex.MutexRangeCode.Process))
                    {
                        //Singleton対象判定 二重実行チェック
                        if (s_INICentralValues == null)
                        {
                            // The instance is fully loaded before it is stored in the static
                            // field, so the field never points at an object whose loaders have not
                            // run. If doLoad throws, for example from an LB4 endpoint check, the
                            // field stays null and the next access tries again from the start.
                            INICentralValues wINICentralValues = new INICentralValues();
                            wINICentralValues.doLoad();
                            s_INICentralValues = wINICentralValues;
                        }
                    }
                }
                return s_INICentralValues;
            }
        }

        /// <summary>
        /// IniCentralValue単一インスタンス
        /// </summary>
        /// <returns></returns>
        public static INICentralValues GetInstance()
        {
            // Returns the same object as INIInstance, including the lazy creation on first use.
            return INIInstance;
        }

        /// <summary>
        /// Constractor
        /// </summary>
        private INICentralValues()
        {
            // Only opens the store. No setting is filled until doLoad runs, so an object straight
            // from this constructor has default property values: false, zero or null.
            m_INIStore = this.doINIStoreCreate();
        }

        /// <summary>
        /// INIファイルを読み直し、再ロードする
        /// </summary>
        public void Reload()
        {
            // The store is replaced first, so every loader in doLoad reads the newly opened store.
            // Settings are then overwritten on this same object, one section at a time and without
            // a lock. Another thread can therefore read a mix of old and new values while this
            // runs. An exception partway through leaves the earlier sections updated and the later
            // ones unchanged.
            m_INIStore = this.doINIStoreCreate();
            this.doLoad();
        }

        /// <summary>
        /// INIStoreオブジェクトを生成する
        /// </summary>
        /// <returns></returns>
        private INIStore doINIStoreCreate()
        {
            // The store is identified by the app code, the owner ID that Code_OwnerCD.GetID
            // derives from BridgeSystemCD, and the store code. Every instance of this class opens
            // the same store, whether it is the singleton or a throwaway instance in GetINIStrings
            // or SaveINIStrings.
            return new INIStore(c_AppName, Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false, false);
        }

        /// <summary>
        /// INIファイルが変更されていれば、再ロードする
        /// </summary>
        public void Refresh()
        {
            // When the store's Refresh returns false, no loader runs and every current value
            // stays. A true result reloads every section, not only the keys that changed.
            if (!m_INIStore.Refresh())
            {
                return;
            }
            doLoad();
        }

        /// <summary>
        /// INIファイルから値をロードする
        /// </summary>
        private void doLoad()
        {
            // Sections load in this fixed order and pass no values to each other except through
            // the store. If doLoadLB4 throws, doLoadPublicModule, doLoadCredential and
            // doLoadSupportData are skipped for that pass and keep whatever they held before.
            doLoadUseApplication();
            doLoadOwner();
            doLoadSet403();
            doLoadAPI();
            doLoadDTS();
            doLoadCalendar();
            doLoadLB4();
            // doLoadPublicModule sets LB4_C0T_FromMailAddr even after doLoadLB4 has returned early
            // for a disabled LB4.
            doLoadPublicModule();            
            doLoadCredential();
            doLoadSupportData();
        }

        /// <summary>
        /// App配下の各コンテンツ処理で、部門管理機能を使用/不使用するか
        /// </summary>
        public bool Use_App_DepartmentControl
        {
            get;
            private set;
        }

        /// <summary>
        /// App配下の各コンテンツ処理で、契約者処理を使用/不使用するか
        /// </summary>
        public bool Use_App_BillingPreConfirmed
        {
            get;
            private set;
        }

        /// <summary>
        /// App配下の各コンテンツ処理で、パートナー処理を使用/不使用するか
        /// </summary>
        public bool Use_App_BillingConfirmed
        {
            get;
            private set;
        }

        /// <summary>
        /// 部門管理機能、契約者処理、パートナー処理を使用するか
        /// </summary>
        private void doLoadUseApplication()
        {
            // All three flags default to true. An INI file without these keys therefore leaves
            // department control and both billing switches on.
            this.Use_App_DepartmentControl = m_INIStore[c_Use_App_DepartmentControl].GetBoolSingleValue(true);
            this.Use_App_BillingPreConfirmed = m_INIStore[c_Use_App_BillingPreConfirmed].GetBoolSingleValue(true);
            this.Use_App_BillingConfirmed = m_INIStore[c_Use_App_BillingConfirmed].GetBoolSingleValue(true);
        }
        #region Owner関連
        /// <summary>
        /// オーナ情報登録処理で、オーナコードの振り直しを行うか
        /// true = 行う(0～振り直し), false = 行わない（通常の登録）
        /// </summary>
        public bool Owner_AllowAutoCD
        {
            get;
            private set;
        }

        /// <summary>
        /// オーナコード振り直し時の採番番号下限
        /// </summary>
        public int Owner_AutoCDMinimumNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// オーナ情報登録処理で、Bridgeの登録、削除を行うか
        /// true = 行う(オーナの登録、修正、削除で、Bridgeが登録、修正、削除される), false = 行わない（Bridgeが修正、削除される。Bridgeの登録はフォーム経由で行う)
        /// AWS設定されていないため、初期値はfalse
        /// </summary>
        public bool Owner_AllowAppOwner
        {
            get;
            private set;
        }

        /// <summary>
        /// オーナ情報登録処理で、Onlineタイプのオーナで、契約支払い方法の指定を行うか。
        /// true = 行う(Onlineオーナ本人が課金方法を確定する), false = 行わない（Onlineオーナの課金方法は審査を受けて、提供コンテンツ上の審査集計日付にて課金される)
        /// </summary>
        public bool Owner_AllowBillingOnline
        {
            get;
            private set;
        }

        /// <summary>
        /// オーナ情報登録処理で、InternalタイプのタイプのオーナをAdminユーザが作成する時に、契約支払い方法の指定を行うか。
        /// true = 行う(Internalを指定する), false = 行わない（Internalユーザの課金方法は審査を受けて、提供コンテンツ上の審査集計日付にて課金される)
        /// </summary>
        public bool Owner_AllowBillingInternal
        {
            get;
            private set;
        }

        /// <summary>
        /// 課金担当者(契約者)のログイン許可機能を有効とするか
        /// true = 有効(課金料金の指定では、課金-料金単価種別が料金設定ユーザ単価の場合、課金担当者のOwner_CostPerson項目に沿う)
        ///               (core_unit_setting テーブルを読む)
        /// false = 無効(課金料金の指定では、課金-料金単価種別が料金設定ユーザの場合はシステムで取得する引き算となる)
        ///             　(cost_bill/cost_page テーブルを読む)
        /// </summary>
        public bool Owner_AllowCostPerson
        {
            get;
            private set;
        }

        /// <summary>
        /// 別テーブル(core_user)のメールアドレスパターンです。
        /// ユーザのID或いはメールアドレスにマッチします。
        /// (これは課金担当者の選択肢になります)
        /// </summary>
        public string Owner_CostPerson_MailAddrPattern
        {
            get;
            private set;
        }

        /// <summary>
        /// 処理課金情報を他の契約者に移行するバッチを実行するか。
        /// true = 実行する(契約引き継ぎ画面から課金情報の移行を実行する), false = 実行しない（契約引き継ぎ画面が生成されず、課金情報の移行も実行されない）
        /// </summary>
        public bool Owner_AllowCostMove
        {
            get;
            private set;
        }

        /// <summary>
        /// 課金-処理課金-処理課金照会-課金移動月指定の下限値以下が指定された場合は、
        /// この値に変更される
        /// </summary>
        public UTCDateTime Owner_CostMove_LastMonthPoint
        {
            get;
            private set;
        }

        /// <summary>
        /// 課金機能で登録できる契約者の属性
        /// </summary>
        public INIBillingAttribute[] Owner_BillingAttributes
        {
            get;
            private set;
        }

        /// <summary>
        /// 課金機能で定義する、Onlineタイプの課金属性 Owner_BillingAttributesより抜粋
        /// </summary>
        public INIBillingAttribute Owner_BillingAttribute_Online
        {
            get;
            private set;
        }

        /// <summary>
        /// 課金機能で定義する、Salesタイプの課金属性 Owner_BillingAttributesより抜粋
        /// </summary>
        public INIBillingAttribute Owner_BillingAttribute_Sales
        {
            get;
            private set;
        }

        /// <summary>
        /// 課金機能で定義する、Internaタイプの課金属性 Owner_BillingAttributesより抜粋
        /// </summary>
        public INIBillingAttribute Owner_BillingAttribute_Internal
        {
            get;
            private set;
        }

        /// <summary>
        /// 課金機能で定義する、Adminタイプの課金属性 Owner_BillingAttributesより抜粋
        /// </summary>
        public INIBillingAttribute Owner_BillingAttribute_Admin
        {
            get;
            private set;
        }

        /// <summary>
        /// Ownerの甘い説明は以下の通り。
        /// ①契約のことである。
        /// ②BRIDGEで動作するすべてのデータベースには、ownerCDキーが振られ、約３５０テーブルに存在する。
        /// ③さらにデータコード型則をもつデータコード情報がある。これはownerCD型と同じであるが、堅くオーナをイメージするなら、こちらを使う。
        /// </summary>
        private void doLoadOwner()
        {

            // The defaults are as follows. Automatic owner codes are on, with 10000 as the lowest
            // number. App-owner handling is off. Online and internal billing choice are on.
            // Cost-person login is off.
            this.Owner_AllowAutoCD = m_INIStore[c_Owner_AllowAutoCD].GetBoolSingleValue(true);
            this.Owner_AutoCDMinimumNumber = m_INIStore[c_Owner_AutoCDMinimumNumber].GetIntSingleValue(10000);
            this.Owner_AllowAppOwner = m_INIStore[c_Owner_AllowAppOwner].GetBoolSingleValue(false);

            this.Owner_AllowBillingOnline = m_INIStore[c_Owner_AllowBillingOnline].GetBoolSingleValue(true);
            this.Owner_AllowBillingInternal = m_INIStore[c_Owner_AllowBillingInternal].GetBoolSingleValue(true);
            this.Owner_AllowCostPerson = m_INIStore[c_Owner_AllowCostPerson].GetBoolSingleValue(false);
            // The cost-person pattern is read as a single string and stored as is. No check or
            // compilation of the pattern happens here.
            this.Owner_CostPerson_MailAddrPattern = m_INIStore[c_Owner_CostPerson_MailAddrPattern].GetStringSingleValue("@vendor.example$");

            this.Owner_AllowCostMove = m_INIStore[c_Owner_AllowCostMove].GetBoolSingleValue(false);
            // The last-month point is parsed into a UTCDateTime. When the key is absent, the
            // default is built from a fixed eight-character date string passed to the UTCDateTime
            // constructor.
            this.Owner_CostMove_LastMonthPoint = m_INIStore[c_OwnerCostMove_LastMonthPoint].GetUTCDateTimeSingleValue(new UTCDateTime("20200508"));

            // Each of the four named attributes starts as the built-in default for its type code.
            // A type that is missing from the INI list still has a non-null entry after the loop.
            this.Owner_BillingAttribute_Online = new INIBillingAttribute(BillingAttributeTypeCode.Online);
            this.Owner_BillingAttribute_Sales = new INIBillingAttribute(BillingAttributeTypeCode.Sales);
            this.Owner_BillingAttribute_Internal = new INIBillingAttribute(BillingAttributeTypeCode.Internal);
            this.Owner_BillingAttribute_Admin = new INIBillingAttribute(BillingAttributeTypeCode.Admin);

            // Each parameter line is parsed into an INIBillingAttribute and routed by its type.
            // Any type other than Online, Sales or Internal falls into the Admin slot, so an
            // unexpected type code replaces the Admin default. When a type repeats, the later line
            // wins. For example, lines typed Sales, Sales, Online keep the second Sales line and
            // the Online line, while Internal and Admin stay at their defaults.
            foreach (string wLine in m_INIStore[c_Owner_BillingAttributes].Params)
            {
                INIBillingAttribute wBillingAttribute = new INIBillingAttribute(wLine);
                if (wBillingAttribute.BillingAttributeType == BillingAttributeTypeCode.Online)
                {
                    this.Owner_BillingAttribute_Online = wBillingAttribute;
                }
                else if (wBillingAttribute.BillingAttributeType == BillingAttributeTypeCode.Sales)
                {
                    this.Owner_BillingAttribute_Sales = wBillingAttribute;
                }
                else if (wBillingAttribute.BillingAttributeType == BillingAttributeTypeCode.Internal)
                {
                    this.Owner_BillingAttribute_Internal = wBillingAttribute;
                }
                else
                {
                    this.Owner_BillingAttribute_Admin = wBillingAttribute;
                }
            }
            // The combined array is rebuilt after the loop in the fixed order Online, Sales,
            // Internal, Admin. It always has exactly four entries, one per named property, however
            // many INI lines there were. Extra lines of a repeated type do not appear in it.
            this.Owner_BillingAttributes = new INIBillingAttribute[4];
            this.Owner_BillingAttributes[0] = this.Owner_BillingAttribute_Online;
            this.Owner_BillingAttributes[1] = this.Owner_BillingAttribute_Sales;
            this.Owner_BillingAttributes[2] = this.Owner_BillingAttribute_Internal;
            this.Owner_BillingAttributes[3] = this.Owner_BillingAttribute_Admin;
        }
        #endregion
        #region IIS関連
        /// <summary>
        /// メンテナンス時はWebフォルダ配下フォルダへ配置されるHTMLファイル名
        /// </summary>
        public string Set403_FileName_Maintenance
        {
            // The two HTML file names default when their keys are absent. They are stored as
            // given, with no check on their form.
            get;
            private set;
        }

        /// <summary>
        /// IIS403.5時は、ルートフォルダへ配置されるHTMLファイル名
        /// </summary>
        public string Set403_FileName_403Error
        {
            get;
            private set;
        }

        /// <summary>
        /// IPアドレス制限を掛けた時に、除外するフォルダ一覧
        /// each 除外するフォルダ
        /// </summary>
        public INICentralValues_IIS_IPSecurity[] Set403_Allowed_IPSecurities
        {
            // Filled by doLoadSet403 and never null after a load. When nothing is configured, it
            // holds two built-in entries.
            get;
            private set;
        }

        /// <summary>
        /// IPアドレス制限を掛けた時に、適用するフォルダ一覧
        /// each 適用するフォルダ
        /// </summary>
        public INICentralValues_IIS_IPSecurity[] Set403_Denied_IPSecurities
        {
            // Never null after a load. It can be empty, because the denied list has no built-in
            // entries.
            get;
            private set;
        }

        /// <summary>
        /// IPアドレス制限を掛けた時に、除外するフォルダ一覧
        /// </summary>
        public string[] Set403_ExcludedApplications
        {
            get;
            private set;
        }

        /// <summary>
        /// IPアドレス制限を掛けた時に、除外するフォルダ一覧かどうかのチェック
        /// </summary>
        /// <param name="inIISApplicationPath">IIS上のフォルダ名</param>
        /// <returns></returns>
        public bool Set403_CheckTargetApplication(string inIISApplicationPath)
        {
            // Returns false for a path that matches a name in Set403_ExcludedApplications and true
            // for every other path. With the built-in list, "/Default Web Site/API" gives false
            // and "/Default Web Site/Portal" gives true.
            if (CompareIISApplicationNames(this.Set403_ExcludedApplications, inIISApplicationPath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applicationフォルダ名比較
        /// </summary>
        /// <param name="inApplicationNames"></param>
        /// <param name="inIISApplicationPath"></param>
        /// <returns></returns>
        public static bool CompareIISApplicationNames(string[] inApplicationNames, string inIISApplicationPath)
        {
            // Stops at the first matching name. An empty list returns false, and a null list
            // throws from the foreach. The method is static, so callers can test any list, not
            // only the loaded exclusion list.
            foreach (string wApplicationName in inApplicationNames)
            {
                if (doCompareIISApplicationPath(inIISApplicationPath, wApplicationName)) return true;
            }
            return false;
        }

        /// <summary>
        /// IIS上のフォルダ名と、リストのフォルダ名の比較を実施する
        /// </summary>
        /// <param name="inIISApplicationPath">IIS上のフォルダ名</param>
        /// <param name="inCheckApplicationName">比較リストのフォルダ名</param>
        /// <returns></returns>
        private static bool doCompareIISApplicationPath(string inIISApplicationPath, string inCheckApplicationName)
        {
            // Both sides are lowered, so the match ignores case. A slash is put before the list
            // name, so only a whole trailing path segment matches: "/site/API" matches "API", but
            // "/site/ExAPI" does not end with "/api". Only the end of the path is tested, so
            // "/site/api/sub" does not match. A null path or name throws from ToLower.
            string wIISPath = inIISApplicationPath.ToLower();

            //先頭 / を補完する
            string wCheckName = "/" + inCheckApplicationName.ToLower();

            if (wIISPath.EndsWith(wCheckName)) return true;
            return false;
        }

        /// <summary>
        /// 403処理関連
        /// </summary>
        private void doLoadSet403()
        {
            // The maintenance and 403 file names are read first and are independent of the address
            // lists below.
            this.Set403_FileName_Maintenance = m_INIStore[c_Set403_FileName_Maintenance].GetStringSingleValue("maintenance.html");
            this.Set403_FileName_403Error = m_INIStore[c_Set403_FileName_403Error].GetStringSingleValue("403Error.html");

            // When the allowed key has no parameters, the list falls back to two built-in entries,
            // each an address with a mask. A configured list replaces both defaults entirely; it
            // is not merged with them.
            string[] wIPSecurities = m_INIStore[c_Set403_Allowed_IPSecurities].Params;
            if (wIPSecurities.Length == 0)
            {
                this.Set403_Allowed_IPSecurities = new INICentralValues_IIS_IPSecurity[2];
                this.Set403_Allowed_IPSecurities[0] = new INICentralValues_IIS_IPSecurity("127.0.0.1", "255.255.255.255");
                this.Set403_Allowed_IPSecurities[1] = new INICentralValues_IIS_IPSecurity("192.168.0.0", "255.255.0.0");
            }
            else
            {
                // Each parameter line goes to the single-string constructor of
                // INICentralValues_IIS_IPSecurity. The array keeps the INI order and length.
                this.Set403_Allowed_IPSecurities = new INICentralValues_IIS_IPSecurity[wIPSecurities.Length];
                for (int wI = 0; wI < wIPSecurities.Length; wI++)
                {
                    this.Set403_Allowed_IPSecurities[wI] = new INICentralValues_IIS_IPSecurity(wIPSecurities[wI]);
                }
            }

            // Denied entries have no defaults. An empty key yields an empty array, never null, so
            // callers can iterate without a null check.
            wIPSecurities = m_INIStore[c_Set403_Denied_IPSecurities].Params;
            this.Set403_Denied_IPSecurities = new INICentralValues_IIS_IPSecurity[wIPSecurities.Length];
            for (int wI = 0; wI < wIPSecurities.Length; wI++)
            {
                this.Set403_Denied_IPSecurities[wI] = new INICentralValues_IIS_IPSecurity(wIPSecurities[wI]);
            }

            // The exclusion list is taken as raw parameter strings. The fourteen built-in
            // application names are used only when that list is empty. A configured list replaces
            // all of them, so any name that must stay excluded has to be listed in the INI as
            // well.
            this.Set403_ExcludedApplications = m_INIStore[c_Set403_ExcludedApplications].Params;
            if (this.Set403_ExcludedApplications.Length == 0)
            {
                this.Set403_ExcludedApplications = new string[14];
                this.Set403_ExcludedApplications[0] = "UCSWebGate";
                this.Set403_ExcludedApplications[1] = "UCSWebGate2";
                this.Set403_ExcludedApplications[2] = "API";
                this.Set403_ExcludedApplications[3] = "ExAPI";
                this.Set403_ExcludedApplications[4] = "ExAPI2";
                this.Set403_ExcludedApplications[5] = "LBBCC";
                this.Set403_ExcludedApplications[6] = "S4WebService";
                this.Set403_ExcludedApplications[7] = "BRGStoreGate";
                this.Set403_ExcludedApplications[8] = "TAPI";
                this.Set403_ExcludedApplications[9] = "TCAPI";
                this.Set403_ExcludedApplications[10] = "DTSAPI";
                this.Set403_ExcludedApplications[11] = "LB4API";
                this.Set403_ExcludedApplications[12] = "HookAPI";
                this.Set403_ExcludedApplications[13] = "CError";
            }
        }
        #endregion
        #region API関連
        /// <summary>
        /// 通常APIにて受取る、コンテンツの最大サイズ[MB]
        /// </summary>
        public int API_ContentMaximumMB
        {
            get;
            private set;
        }

        /// <summary>
        /// 通常APIにて受取る、コンテンツの最大サイズ[Bytes]
        /// </summary>
        public long API_ContentMaximumBytes
        {
            get;
            private set;
        }

        /// <summary>
        /// TAPI認証最小有効秒数
        /// </summary>
        public int API_Auth_LowLimit_Secounds
        {
            get;
            private set;
        }

        /// <summary>
        /// TAPI認証最大有効秒数
        /// </summary>
        public int API_Auth_HighLimit_Secounds
        {
            get;
            private set;
        }

        /// <summary>
        /// HookAPIにて受取る、コンテンツの最大サイズ[MB]
        /// </summary>
        public int HookAPI_ContentMaximumMB
        {
            get;
            private set;
        }

        /// <summary>
        /// HookAPIにて受取る、コンテンツの最大サイズ[Bytes]
        /// </summary>
        public long HookAPI_ContentMaximumBytes
        {
            get;
            private set;
        }

        /// <summary>
        /// 収集API関連
        /// </summary>
        private void doLoadAPI()
        {
            // Each byte limit is derived from its MB value right after that value is read, through
            // FileControl.GetFileSize, so both always come from the same load. The authentication
            // bounds default to -1800 and 1800 seconds, which is 30 minutes on either side of
            // zero.
            this.API_ContentMaximumMB = m_INIStore[c_API_ContentMaximumMB].GetIntSingleValue(5);
            this.API_ContentMaximumBytes = FileControl.GetFileSize(this.API_ContentMaximumMB, FileControl.SizeUnit.MB);
            this.API_Auth_LowLimit_Secounds = m_INIStore[c_API_Auth_LowLimit_Secounds].GetIntSingleValue(-1800);
            this.API_Auth_HighLimit_Secounds = m_INIStore[c_API_Auth_HighLimit_Secounds].GetIntSingleValue(1800);
            this.HookAPI_ContentMaximumMB = m_INIStore[c_HookAPI_ContentMaximumMB].GetIntSingleValue(20);
            // The HookAPI limit defaults to 20 MB, separate from the 5 MB default of the general
            // API limit.
            this.HookAPI_ContentMaximumBytes = FileControl.GetFileSize(this.HookAPI_ContentMaximumMB, FileControl.SizeUnit.MB);
        }
        #endregion
        #region DTS関連
        /// <summary>
        /// DTS(Drop Transfer Service)を有効状態かチェックします
        /// </summary>
        public bool DTS_Enable
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザがダウンロード出来る最大アップロードファイルサイズのページを開こうとした時、
        /// エラーにする判定をするサイズ MB = EL 500 Condの500です
        /// </summary>
        public int DTS_MaximumBrowserDownloadSizeMB
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザがダウンロード出来る最大アップロードファイルサイズのページを開こうとした時、
        /// エラーにする判定をするサイズ Byte = EL 500 Condの500です
        /// </summary>
        public long DTS_MaximumBrowserDownloadSize
        {
            // Computed on each read rather than stored. The L suffixes make the multiplication
            // long, so large MB values do not overflow int. Example: the default 500 gives 500 ×
            // 1024 × 1024 = 524,288,000 bytes, and 4096 MB gives 4,294,967,296 bytes, which would
            // not fit in an int. Because it reads DTS_MaximumBrowserDownloadSizeMB, it is 0 on a
            // fresh load with DTS disabled.
            get { return this.DTS_MaximumBrowserDownloadSizeMB * 1024L * 1024L; }
        }

        /// <summary>
        /// アップロード(Source-Standard)のメタデータ上、有効なアップロードデータとする時間
        /// 既にメタデータＡにてアップロードされている時、別ファイルのメタデータＢによるメタデータＡが上書きされた時、時間経過を実施し､
        /// 当メタデータＡが削除されないように避難し始めますが、結局メタデータＡによるバックアップが完了しない場合があるため、
        /// 当メタデータＡによる再アップロードに伴い、全置換とすることを許可する時間
        /// 
        /// Beforeの意味は、
        /// BeforeTimeMinutesが20分の場合
        /// 03:00に発行チケットを作成したとき、
        /// このチケットに基づく03:00より20分前以降（03:20以降）
        /// にデータが上がっていた場合、データを上書きしない。
        /// 
        /// 注意度【物理削除直後キーは新規とみなされる】
        /// </summary>
        public int DTS_UploadError_PendingHours
        {
            get;
            private set;
        }

        /// <summary>
        /// アップロード時、アップ済みだが未承認のままメタデータが存在し、Hour時間が経過した場合、
        /// 再取得コマンドを発行し中断状態にするHour
        /// オリジナルは、2時間としていますが、アップ停止直後に再開、を防止する。
        /// 
        /// 注意レベル【物理削除直後キーは新規とみなされる】
        /// </summary>
        public int DTS_UploadError_RestartLimitHours
        {
            get;
            private set;
        }

        /// <summary>
        /// ダウンロード時、取出済みだが未承認のままメタデータが存在し、Hour時間が経過した場合、
        /// 再取得コマンドを発行し中断状態にするHour
        /// </summary>
        public int DTS_DownloadError_RestartLimitHours
        {
            get;
            private set;
        }

        /// <summary>
        /// ＤＴＳ（Drop Transfer Service）の保存先
        /// </summary>
        public DTSStandardStorageTypeCode DTS_Standard_StorageType
        {
            get;
            private set;
        }

        /// <summary>
        /// AmazonS3を使用する場合のサーバサイド暗号化(SSE-S3)を標準で使用するかのフラグ
        /// </summary>
        public bool DTS_Standard_S3ServerSideEncoding
        {
            get;
            private set;
        }

        /// <summary>
        /// データを保存する場合に使用するS3のアクションアカウントトークン(AWS APIの接続に使用するアクセスキー)
        /// </summary>
        public string DTS_Standard_S3AccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// データを保存する場合に使用するS3のアクションユーザ認証用パスワード(AWS APIの接続に使用するパスワード)
        /// </summary>
        public string DTS_Standard_S3SecretAccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// データを保存するのに使用するS3のシステム名(AWSのリージョン)
        /// </summary>
        public string DTS_Standard_S3SystemName
        {
            get;
            private set;
        }

        /// <summary>
        /// データの保存に使用するS3のゲートウェイ情報、データの保存先の国(日本システム＝Tokyo)、S3のゲートウェイURL(S3リージョン)を含んでいます
        /// </summary>
        public AWSEndpoint DTS_Standard_AWSEndpoint
        {
            get;
            private set;
        }

        /// <summary>
        /// データを保存するのに使用するS3のバケット名(データを一元管理するS3上のパス)
        /// </summary>
        public string DTS_Standard_S3BucketName
        {
            get;
            private set;
        }

        /// <summary>
        /// バックアップ先のS3のアクションアカウントトークン(AWS APIの接続に使用するアクセスキー)
        /// </summary>
        public string DTS_Backup_S3AccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// バックアップ先のS3のアクションユーザ認証用パスワード(AWS APIの接続に使用するパスワード)
        /// </summary>
        public string DTS_Backup_S3SecretAccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// バックアップ先のS3のシステム名(AWSのリージョン)
        /// </summary>
        public string DTS_Backup_S3SystemName
        {
            get;
            private set;
        }

        /// <summary>
        /// データのバックアップ先に使用するS3のゲートウェイ情報、データの保存先の国(日本システム＝Tokyo)、S3のゲートウェイURL(S3リージョン)を含んでいます
        /// </summary>
        public AWSEndpoint DTS_Backup_AWSEndpoint
        {
            get;
            private set;
        }

        /// <summary>
        /// バックアップ先のS3のバケット名(データを一元管理するS3上のパス)
        /// </summary>
        public string DTS_Backup_S3BucketName
        {
            get;
            private set;
        }


        /// <summary>
        /// バックアップ先のS3へのデータアップロードを失敗した時、リトライする回数)
        /// </summary>
        public int DTS_Backup_S3RetryCount
        {
            get;
            private set;
        }

        /// <summary>
        /// バックアップ先のS3へのデータアップロードを失敗した時、リトライするまでに待つミリ秒)
        /// </summary>
        public int DTS_Backup_S3RetryIntervalMilliseconds
        {
            get;
            private set;
        }

        /// <summary>
        /// DTS返送期限設定は何日後までデータを持つか
        /// </summary>
        public int DTS_Upload_HoldingDays
        {
            get;
            private set;
        }

        /// <summary>
        /// ＤＴＳタイムアウト時の戻り先
        /// </summary>
        public string DTS_TimeoutURL
        {
            get;
            private set;
        }

        /// <summary>
        /// ダウンロード延長サービスの加算単位Listです
        /// </summary>
        public INICentralValues_DTS_Extention_Price[] DTS_Extension_Prices
        {
            get;
            private set;
        }

        /// <summary>
        /// 最小延長サービスの加算単位です
        /// </summary>
        public INICentralValues_DTS_Extention_Price DTS_Extension_Price_Minimum
        {
            get;
            private set;
        }

        /// <summary>
        /// 小延長サービスの加算単位です
        /// </summary>
        public INICentralValues_DTS_Extention_Price DTS_Extension_Price_Small
        {
            get;
            private set;
        }

        /// <summary>
        /// 中延長サービスの加算単位です
        /// </summary>
        public INICentralValues_DTS_Extention_Price DTS_Extension_Price_Medium
        {
            get;
            private set;
        }

        /// <summary>
        /// 大延長サービスの加算単位です
        /// </summary>
        public INICentralValues_DTS_Extention_Price DTS_Extension_Price_Large
        {
            get;
            private set;
        }

        private void doLoadDTS()
        {
            // The early return leaves every other DTS property at its previous value. On a fresh
            // instance those are false, 0 or null. After Refresh or Reload they are the values of
            // the last load in which DTS was enabled.
            this.DTS_Enable = m_INIStore[c_DTS_Enable].GetBoolSingleValue(false);
            if (!DTS_Enable)
            {
                return;
            }
            string[] wLines;

            // The browser download cap defaults to 500 MB. The upload pending time and both
            // restart limits default to 8 hours.
            this.DTS_MaximumBrowserDownloadSizeMB = m_INIStore[c_DTS_MaximumBrowserDownloadSizeMB].GetIntSingleValue(500);
            this.DTS_UploadError_PendingHours = m_INIStore[c_DTS_UploadError_PendingHours].GetIntSingleValue(8);
            this.DTS_UploadError_RestartLimitHours = m_INIStore[c_DTS_UploadError_RestartLimitHours].GetIntSingleValue(8);
            this.DTS_DownloadError_RestartLimitHours = m_INIStore[c_DTS_DownloadError_RestartLimitHours].GetIntSingleValue(8);

            // The stored integer is cast straight to the enum without a range check, so any number
            // is accepted. AmazonS3, with the value 100, is the only named member and is also the
            // default.
            this.DTS_Standard_StorageType = (DTSStandardStorageTypeCode)m_INIStore[c_DTS_Standard_StorageType].GetIntSingleValue((int)DTSStandardStorageTypeCode.AmazonS3);
            this.DTS_Standard_S3ServerSideEncoding = m_INIStore[c_DTS_Standard_S3ServerSideEncoding].GetBoolSingleValue(true);
            // One INI value holds the whole credential. APICredential splits it into AccountID and
            // AuthToken, which become the access key and the secret. When the key is absent, an
            // empty string is passed to the parser.
            APICredential wStandardCredentiall = new APICredential(m_INIStore[c_DTS_Standard_S3APICredential].GetStringSingleValue(string.Empty));
            this.DTS_Standard_S3AccessKey = wStandardCredentiall.AccountID;
            this.DTS_Standard_S3SecretAccessKey = wStandardCredentiall.AuthToken;
            this.DTS_Standard_S3SystemName = m_INIStore[c_DTS_Standard_S3SystemName].GetStringSingleValue(AWSEndpoint.SystemName_Tokyo);
            // The endpoint is resolved from the system name that was just read, and the default
            // system name is AWSEndpoint.SystemName_Tokyo. The result is stored as returned, null
            // included.
            this.DTS_Standard_AWSEndpoint = AWSEndpoint.GetAWSEndpoint(this.DTS_Standard_S3SystemName);
            this.DTS_Standard_S3BucketName = m_INIStore[c_DTS_Standard_S3BucketName].GetStringSingleValue(string.Empty);

            // The backup target is read the same way as the standard one, with its own credential,
            // system name, endpoint and bucket. Retry count and interval default to 5 and 500
            // milliseconds.
            APICredential wBackupCredentiall = new APICredential(m_INIStore[c_DTS_Backup_S3APICredential].GetStringSingleValue(string.Empty));
            this.DTS_Backup_S3AccessKey = wBackupCredentiall.AccountID;
            this.DTS_Backup_S3SecretAccessKey = wBackupCredentiall.AuthToken;
            this.DTS_Backup_S3SystemName = m_INIStore[c_DTS_Backup_S3SystemName].GetStringSingleValue(AWSEndpoint.SystemName_Tokyo);
            this.DTS_Backup_AWSEndpoint = AWSEndpoint.GetAWSEndpoint(this.DTS_Backup_S3SystemName);
            this.DTS_Backup_S3BucketName = m_INIStore[c_DTS_Backup_S3BucketName].GetStringSingleValue(string.Empty);
            this.DTS_Backup_S3RetryCount = m_INIStore[c_DTS_Backup_S3RetryCount].GetIntSingleValue(5);
            this.DTS_Backup_S3RetryIntervalMilliseconds = m_INIStore[c_DTS_Backup_S3RetryIntervalMilliseconds].GetIntSingleValue(500);
            // The holding period defaults to 400 days. The timeout URL is read as one string with
            // no format check.
            this.DTS_Upload_HoldingDays = m_INIStore[c_DTS_Upload_HoldingDays].GetIntSingleValue(400);
            this.DTS_TimeoutURL = m_INIStore[c_DTS_TimeoutURL].GetStringSingleValue("https://mercury.service.example/");

            // An empty price list falls back to four built-in lines of eight comma-separated
            // numbers each. A configured list replaces all four.
            if (m_INIStore[c_DTS_Extension_Prices].Params.Length == 0)
            {
                wLines = new string[] {
                    "100,5000,1,50,10,1,200,40",
                    "200,10000,10,500,100,10,2000,400",
                    "300,25000,50,2500,512,50,10000,2048",
                    "400,50000,100,5000,1024,100,20000,4096"
                }
                ;
            }
            else
            {
                wLines = m_INIStore[c_DTS_Extension_Prices].Params;
            }
            // Every parsed line is kept in DTS_Extension_Prices in INI order. Each line is also
            // routed to a named slot by its type: Minimum, Small and Medium go to their own slots,
            // and every other type goes to Large. A later line of the same type overwrites the
            // slot. A type with no line leaves its slot as it was, which is null on a fresh
            // instance.
            this.DTS_Extension_Prices = new INICentralValues_DTS_Extention_Price[wLines.Length];
            for (int wI = 0; wI < wLines.Length; wI++)
            {
                INICentralValues_DTS_Extention_Price wDTS_Extension_Price = new INICentralValues_DTS_Extention_Price(wLines[wI]);
                this.DTS_Extension_Prices[wI] = wDTS_Extension_Price;
                if (wDTS_Extension_Price.ExtensionType == INICentralValues_DTS_Extention_Price.ExtensionTypeCode.Minimum)
                {
                    this.DTS_Extension_Price_Minimum = wDTS_Extension_Price;
                }
                else if (wDTS_Extension_Price.ExtensionType == INICentralValues_DTS_Extention_Price.ExtensionTypeCode.Small)
                {
                    this.DTS_Extension_Price_Small = wDTS_Extension_Price;
                }
                else if (wDTS_Extension_Price.ExtensionType == INICentralValues_DTS_Extention_Price.ExtensionTypeCode.Medium)
                {
                    this.DTS_Extension_Price_Medium = wDTS_Extension_Price;
                }
                else
                {
                    this.DTS_Extension_Price_Large = wDTS_Extension_Price;
                }
            }
        }
        /// <summary>
        /// ＤＴＳ（Drop Transfer Service）のデータ格納先種別
        /// </summary>
        public enum DTSStandardStorageTypeCode : int
        {
            /// <summary>
            /// AmazonS3であれば100
            /// </summary>
            AmazonS3 = 100,
        }
        #endregion
        #region カレンダー関連
        /// <summary>
        /// カレンダー画面の年初期値
        /// </summary>
        public int Calendar_YearRange_Low
        {
            get;
            private set;
        }
        /// <summary>
        /// カレンダー画面の年終了値
        /// </summary>
        public int Calendar_YearRange_High
        {
            get;
            private set;
        }

        private void doLoadCalendar()
        {
            // The calendar bounds default to 0 and 10. They are read independently, with no check
            // that Low is below High.
            this.Calendar_YearRange_Low = m_INIStore[c_Calendar_YearRange_Low].GetIntSingleValue(0);
            this.Calendar_YearRange_High = m_INIStore[c_Calendar_YearRange_High].GetIntSingleValue(10);
        }
        #endregion
        #region LB4関連
        /// <summary>
        /// バッチ運用ソリューション（LB4）を有効状態かチェックします
        /// </summary>
        public bool LB4_Enable
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4(Loading bay)により、C0Tから呼ぶ場合の要求で受取る受取る、コンテンツの最大サイズ[MB]
        /// </summary>
        public int LB4_ContentMaximumMB
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4(Loading bay)により、C0Tから呼ぶ場合の要求で受取る受取る、コンテンツの最大サイズ[Bytes]
        /// </summary>
        public long LB4_ContentMaximumBytes
        {
            get;
            private set;
        }

        /// <summary>
        /// タスク定義のステップ項目の登録下限値
        /// </summary>
        public int LB4_StepCountInTask
        {
            get;
            private set;
        }

        /// <summary>
        /// タスク定義のスケジュール項目の登録下限値
        /// </summary>
        public int LB4_ScheduleCountInTask
        {
            get;
            private set;
        }

        /// <summary>
        /// タスクインスタンスにてデータベースへ残す期間日数
        /// 通常は３か月だが、運用ログを取りたい場合は６か月を指定
        /// </summary>
        public int LB4_TaskInstanceKeepDays
        {
            get;
            private set;
        }

        /// <summary>
        /// 通常、ファイルにメッセージを出力するが、その結果の下りファイルをInstanceエージェントが受取、インスタンス結果登録処理にてメッセージを格納する
        /// DBへ格納するメッセージ格納長の下限値任意
        /// </summary>
        public int LB4_Message_DBMaximumLength
        {
            get;
            private set;
        }

        /// <summary>
        /// DBへ格納するメッセージを分割して、応答する時の根本的な１つのサイズ設定 KB
        /// </summary>
        public int LB4_Message_PieceSizeKB
        {
            get;
            private set;
        }

        /// <summary>
        /// DBへ格納するメッセージを分割して、応答する時の根本的な１つのサイズ設定 Byte
        /// </summary>
        public int LB4_Message_PieceSizeByte
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントが使用するモジュールを取得するS3のアクションアカウントトークン(AWS APIの接続に使用するアクセスキー)
        /// </summary>
        public string LB4_Module_S3AccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントが使用するモジュールを取得するS3のアクションユーザ認証用パスワード(AWS APIの接続に使用するパスワード)
        /// </summary>
        public string LB4_Module_S3SecretAccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントが使用するモジュールの取得するのに使用するS3のゲートウェイ情報、モジュールの取得元の国(日本システム＝Tokyo)、S3のゲートウェイURL(S3リージョン)を含んでいます
        /// </summary>
        public AWSEndpoint LB4_Module_AWSEndpoint
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントが使用するモジュールを取得するのに使用するS3のバケット名(モジュールを一元管理するS3上のパス)
        /// </summary>
        public string LB4_Module_S3BucketName
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントがモジュールを取得する場合、AuthenticateUserによりオーナＩＤの判定を実施するが、モジュールＩＤの判断ができない為、エージェントＩＤで判定を行う。
        /// その為に、データ格納先で使用するS3にアクセス権限を付与する必要がある。その時使用するアクション権限キー
        /// </summary>
        public string LB4_Data_S3AccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントがモジュールを取得する場合、AuthenticateUserによりオーナＩＤの判定を実施するが、モジュールＩＤの判断ができない為、エージェントＩＤで判定を行う。
        /// その為に、データ格納先で使用するS3にアクセス権限を付与する必要がある。その時使用するアクション認証キー
        /// </summary>
        public string LB4_Data_S3SecretAccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// 処理用テンポラリデータを格納する時に使用するS3のゲートウェイ情報、処理用テンポラリデータの保存先の国(日本システム＝Tokyo)、S3のゲートウェイURL(S3リージョン)を含んでいます
        /// </summary>
        public AWSEndpoint LB4_Data_AWSEndpoint
        {
            get;
            private set;
        }

        /// <summary>
        /// ジョブ系は、処理用テンポラリデータにデータを保存することがあるが、そのデータが格納されているS3のバケット名(凡用テンポラリデータを一元管理するS3上のパス)
        /// この設定はタスク定義上の一時データキーを一番上位のフォルダに設定し、その配下はエージェントIDと同じでフォルダが作成される。
        /// アカウントやモジュールが同じでも異なるエージェントは制限がかかる。
        /// </summary>
        public string LB4_Data_S3BucketName
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントが、タスクインスタンスのメッセージを格納する時に使用するS3のアクションアカウントトークン(AWS APIの接続に使用するアクセスキー)
        /// </summary>
        public string LB4_Message_S3AccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントが、タスクインスタンスのメッセージを格納する時に使用するS3のアクションユーザ認証用パスワード(AWS APIの接続に使用するパスワード)
        /// </summary>
        public string LB4_Message_S3SecretAccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントが、タスクインスタンスのメッセージを格納する時使用するを格納するS3のゲートウェイ情報、処理用テンポラリデータの保存先の国(日本システム＝Tokyo)、S3のゲートウェイURL(S3リージョン)を含んでいます
        /// </summary>
        public AWSEndpoint LB4_Message_AWSEndpoint
        {
            get;
            private set;
        }

        /// <summary>
        /// 各エージェントが、タスクインスタンスのメッセージを格納する時使用するS3のバケット名(メッセージを一元管理するS3上のパス)
        /// </summary>
        public string LB4_Message_S3BucketName
        {
            get;
            private set;
        }

        /// <summary>
        /// Instanceエージェントが、C0TにHTTPプロトコルを使用し接続する場合の認証に使用する管理IDパスワード
        /// </summary>
        public string LB4_CallAPI_AccessID
        {
            get;
            private set;
        }

        /// <summary>
        /// Instanceエージェントが、C0TにHTTPプロトコルを使用し接続する場合の認証に使用する管理IDパスワード
        /// </summary>
        public string LB4_CallAPI_Password
        {
            get;
            private set;
        }

        /// <summary>
        ///  Instanceエージェントが、C0Tサーバの収集APIに接続する場合の認証に使用するＦＱＤＮ
        /// </summary>
        public string LB4_CallAPI_FQDN
        {
            get;
            private set;
        }

        /// <summary>
        /// Instanceエージェントが、C0Tサーバの収集APIに接続する場合の認証に使用するポート
        /// </summary>
        public int LB4_CallAPI_Port
        {
            get;
            private set;
        }

        /// <summary>
        /// タスクインスタンスのメッセージを格納する場合、本文レベルで分割する時の閾値文字列長
        /// </summary>
        public int LB4_BodySeparateLength
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4TaskDefine エージェントがANDでC0Tを直接参照する時の、URL情報
        /// </summary>
        public string LB4_DefineURL
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4TaskInstance エージェントがANDでC0Tを直接参照する時の、URL情報
        /// </summary>
        public string LB4_InstanceURL
        {
            get;
            private set;
        }

        /// <summary>
        /// PEND状態になるべきステップが、タイムアウト設定された時、１件目はデフォルトで、インスタンス使用ルートと開始待ちタイムアウトによる他システム使用ルートを示すが、
        /// 開始待ちタイムアウトのリトライが過去に行われていて、まだどちらのルートも未実施の場合、このインターバル秒で待たせる。
        /// </summary>
        public int LB4_SameTaskRetryIntervalSeconds
        {
            get;
            private set;
        }

        /// <summary>
        /// タスク定義の一時停止の値が ″-1″だった時、まだスケジュールファイルを作成していないスケジューラからのタスクインスタンスに設定される一時停止の時間。
        /// スケジューラは１回のバッチ処理の内、インスタンスを指示する時、開始日時降順に約15件の翌日分インスタンスをC0TのImportLvT4Instanceサービスを使用しインスタンスに設定する。
        /// その時に、当該タスクインスタンスが開始日時及び、一時停止により、１回のスケジューラ実行時間内に開始しないとOwner毎にエラーが画面に表示される。
        /// </summary>
        public int LB4_Default_Task_PauseSettingTimeMinutes
        {
            get;
            private set;
        }

        /// <summary>
        /// タスク定義のステップ項目の開始待ちタイムアウトタイム minutes 単位
        /// 各タスクの各ステップの設定正値が０は、タスク定義にステップ時で０を設定した時や、項目自体がない、
        /// スケジュール定義で０を設定した時に、使用してほしい値がタスクインスタンスなどで取得される。
        /// 正値は、タスクの各ステップの上限制限値となる。
        /// 開始した時に実行中制限時間判定値で使用する
        /// カスタムの場合は17桁、カレンダーの場合は帳尻は０埋め
        /// </summary>
        public int LB4_Default_Step_StartPendingTimeMinutes
        {
            get;
            private set;
        }

        /// <summary>
        /// 各タスクの各ステップの開始待ちタイムアウトタイム最初の時間 minutes 単位
        ///  カスタムの場合は17桁、カレンダーの場合は帳尻は０埋め
        /// </summary>
        public int LB4_Default_Step_WaitingTimeoutMinutes_1st
        {
            get;
            private set;
        }

        /// <summary>
        /// タスク定義のステップ項目の開始待ちタイムアウトタイム最初の時間 minutes 単位
        /// 各タスクの各ステップの設定正値が０は、タスク定義にステップ時で０を設定した時や、項目自体がない、
        /// スケジュール定義で０を設定した時に、使用してほしい値がタスクインスタンスなどで取得される。
        /// 正値は、タスクの各ステップの上限制限値となる。
        /// 再測定なので、０で設定しても数分で処理されてしまう。
        /// 再測定時は運用的にエラーになる可能性があるため多少長めに取ることは当然だが、その前提
        /// </summary>
        public int LB4_Default_Step_WaitingTimeoutMinutes_Repeat
        {
            get;
            private set;
        }

        /// <summary>
        /// 各タスクの各ステップの実行中タイムアウトタイム最初の時間 minutes 単位
        /// 各タスクの各ステップの設定正値が０は、タスク定義にステップ時で０を設定した時や、項目自体がない、
        /// スケジュール定義で０を設定した時に、使用してほしい値がタスクインスタンスなどで取得される。
        /// 正値は、タスクの各ステップの上限制限値となる。
        /// </summary>
        public int LB4_Default_Step_RunningTimeoutMinutes_1st
        {
            get;
            private set;
        }

        /// <summary>
        /// 各タスクの各ステップの実行中タイムアウトタイム最初の時間 minutes 単位
        /// 各タスクの各ステップの設定正値が０は、タスク定義にステップ時で０を設定した時や、項目自体がない、
        /// スケジュール定義で０を設定した時に、使用してほしい値がタスクインスタンスなどで取得される。
        /// 正値は、タスクの各ステップの上限制限値となる。
        /// 再測定なので、０で設定しても数分で処理されてしまう。
        /// 再測定時は運用的にエラーになる可能性があるため多少長めに取ることは当然だが、その前提
        /// </summary>
        public int LB4_Default_Step_RunningTimeoutMinutes_Repeat
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4TaskSchedule_1LBのスケジュール組込時備考に挿入する備考（<< >> ★"は使用出来ない 改行は＄ｎ）
        /// </summary>
        public string LB4_Schedule_Remarks { get; private set; }

        /// <summary>
        /// LINUX用OS対応を行うかどうかの設定
        /// </summary>
        public bool LB4_Linux_Support { get; private set; }

        /// <summary>
        /// 新しいモジュールバージョンが存在するサーバに対して、SYSTEMの削除時刻設定を実施した際に残す時間        
        /// </summary>
        public int LB4_Remove_NewS3ModuleVersion_Hours { get; private set; }

        /// <summary>
        /// モジュール削除バッチインターバルの設定、Hour単位
        /// </summary>
        public int LB4_Remove_S3ModuleVersion_Interval_Hours { get; private set; }

        /// <summary>
        /// CenterAgentからの要求に対し、ルールチェックを行うモジュール。
        /// そのうち、下位に返却する物理削除対象のタスクインスタンス情報
        /// そのタスクインスタンスに登録されている下位明細(Step及びSchedule)も逐次物理削除し返却する。
        /// <returns>物理削除を実施するＬＢ４共通タスクインスタンス表のＥＭ＿ＣＬＯＳＵＲＥ＿ＤＴ</returns>
        /// </summary>
        public int LB4_Remove_Instance_Days { get; private set; }

        /// <summary>
        /// 指定した更新日数が経過した場合、データを削除する対象エージェント
        /// 零と負の設定はスキップされるが、零及び負以外の場合、情報が削除されるので、ユーザ機能メールアドレスは設定しない。
        /// </summary>
        public int LB4_Remove_TransportData_Days { get; private set; }

        /// <summary>
        /// ヘッダの下りのワーキングタイム
        /// C0Tから起動させた時に、リトライは何日以内までできるか
        /// </summary>
        public int LB4_Retry_Limit_Days { get; private set; }

        /// <summary>
        /// CenterAgentが数分置きにOwner毎に演算を行った後、下位のモジュールの取得要求をしたときに受験する返却ファイルの単位で受取る、コンテンツの最大サイズ[MB]
        /// </summary>
        public int LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB { get; private set; }

        /// <summary>
        /// CenterAgentが数分置きにOwner毎に演算を行った後、下位のモジュールの取得要求をしたときに受験する返却ファイルの単位で受取る、コンテンツの最大サイズ[Bytes]
        /// </summary>
        public long LB4_CenterAgent_DataDownloadMaximumZIPFileSize { get; private set; }

        /// <summary>
        /// CenterAgentがLB4DefineServiceに対して発行する、DataDownloadをした時に受取るモジュールの全体の圧縮されたサイズ[MB]
        /// </summary>
        public int LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB { get; private set; }

        /// <summary>
        /// CenterAgentがLB4DefineServiceに対して発行する、DataDownloadをした時に受取るモジュールの全体の圧縮されたサイズ[Bytes]
        /// </summary>
        public long LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSize { get; private set; }

        /// <summary>
        /// CenterAgentが起動している時に排他キーとなるタスクインスタンス配下のOwner毎を数。
        /// タスクインスタンス配下のOwner毎の演算を複数契約に対して実施するが、件数によりメモリを多く消費するため、Owner毎を指定数までに制限するもの
        /// </summary>
        public int LB4_CenterAgent_OwnerMaximumRunCount { get; private set; }
        /// <summary>
        /// 課金機能でLB4を課金する場合に、契約のプランに対して登録する場合は、trueになる。
        /// </summary>
        public bool LB4_TaskBilling_ChangePlan
        {
            get;
            private set;
        }
        /// <summary>
        /// 処理課金-処理課金情報-処理課金登録-合計の設定を行う計算でTypeが2（derivative_num＝LBのステップ数(スケジュール読み替え)）
        /// を使用するかどうか。
        /// true - used, false - not used
        /// </summary>
        public bool LB4_TaskBilling_Type2
        {
            get;
            private set;
        }
        /// <summary>
        /// LB4によるスケジュール時定時スケジュールにて使用するタスク定義のLB4タスクコードを文字列で渡す<<>>及び“不可
        /// </summary>
        public string LB4_TaskSchedule_Daily_TaskCD
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4によるスケジュール時定時スケジュールにて使用するタスク定義のLB4起動チェックを実行する間隔 分単位、但し18の約数
        /// </summary>
        public int LB4_TaskSchedule_Daily_CheckIntervalMinutes
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4によるスケジュール時随時スケジュールにて使用するタスク定義のLB4タスクコードを文字列で渡す<<>>及び“不可
        /// </summary>
        public string LB4_TaskSchedule_OnDemand_TaskCD
        {
            get;
            private set;
        }

        /// <summary>
        /// LB4によるスケジュール時随時スケジュールにて使用するタスク定義のLB4時点コード文字列の設定 ％で変換
        /// </summary>
        public string LB4_TaskSchedule_OnDemand_Arguments
        {
            get;
            private set;
        }

        /// <summary>
        /// 定期スケジューラ起動時所感 << >> きごう ★"は使用出来ない
        /// </summary>
        public string LB4_TaskSchedule_Remarks1
        {
            get;
            private set;
        }

        /// <summary>
        /// 随時スケジューラ起動時所感 << >> きごう ★"は使用出来ない
        /// </summary>
        public string LB4_TaskSchedule_Remarks2
        {
            get;
            private set;
        }

        /// <summary>
        /// バッチ運用ソリューション（LB4）共通モジュールのＳＭＴＰのＦＲＯＭメールアドレス
        /// </summary>
        public string LB4_C0T_FromMailAddr
        {
            get;
            private set;
        }
        /// <summary>
        /// バッチ運用ソリューション関連
        /// </summary>
        private void doLoadLB4()
        {
            // As with DTS, returning here leaves every LB4 property at its previous value: the
            // type default on a fresh instance, or the values of the last enabled load after
            // Refresh or Reload.
            this.LB4_Enable = m_INIStore[c_LB4_Enable].GetBoolSingleValue(false);
            if (!this.LB4_Enable)
            {
                return;
            }
            this.LB4_ContentMaximumMB = m_INIStore[c_LB4_ContentMaximumMB].GetIntSingleValue(20);
            // The byte limit is derived from the MB value just read. The default of 20 MB matches
            // the HookAPI default but is configured separately.
            this.LB4_ContentMaximumBytes = FileControl.GetFileSize(this.LB4_ContentMaximumMB, FileControl.SizeUnit.MB);
            this.LB4_StepCountInTask = m_INIStore[c_LB4_StepCountInTask].GetIntSingleValue(128);
            this.LB4_ScheduleCountInTask = m_INIStore[c_LB4_ScheduleCountInTask].GetIntSingleValue(15);
            this.LB4_TaskInstanceKeepDays = m_INIStore[c_LB4_TaskInstanceKeepDays].GetIntSingleValue(60);
            this.LB4_Message_DBMaximumLength = m_INIStore[c_LB4_Message_DBMaximumLength].GetIntSingleValue(2000);
            this.LB4_Message_PieceSizeKB = m_INIStore[c_LB4_Message_PieceSizeKB].GetIntSingleValue(1024);
            // The conversion multiplies ints, so the result is an int. The default of 1024 KB
            // gives 1,048,576 bytes, and any KB value above 2,097,151 does not fit in the result.
            this.LB4_Message_PieceSizeByte = this.LB4_Message_PieceSizeKB * 1024;
            // The module, data and message credentials each come from a single INI value that
            // APICredential splits into an account ID and a token.
            APICredential wLB4_ModuleS3Credential = new APICredential(m_INIStore[c_LB4_Module_S3APICredential].GetStringSingleValue(string.Empty));
            this.LB4_Module_S3AccessKey = wLB4_ModuleS3Credential.AccountID;
            this.LB4_Module_S3SecretAccessKey = wLB4_ModuleS3Credential.AuthToken;
            // Each of the three S3 endpoints (module, data and message) is resolved from its
            // system name, with the Tokyo name as the default. A null result throws UserException
            // naming the key, which stops the rest of doLoad. Unlike DTS and Support, these three
            // sections keep no system-name property of their own.
            this.LB4_Module_AWSEndpoint = AWSEndpoint.GetAWSEndpoint(m_INIStore[c_LB4_Module_S3SystemName].GetStringSingleValue(AWSEndpoint.SystemName_Tokyo));
            if (this.LB4_Module_AWSEndpoint == null)
            {
                throw new UserException("Invalid LB4_Module_S3SystemName");
            }
            this.LB4_Module_S3BucketName = m_INIStore[c_LB4_Module_S3BucketName].GetStringSingleValue(string.Empty);
            APICredential wLB4_DataS3Credential = new APICredential(m_INIStore[c_LB4_Data_S3APICredential].GetStringSingleValue(string.Empty));
            this.LB4_Data_S3AccessKey = wLB4_DataS3Credential.AccountID;
            this.LB4_Data_S3SecretAccessKey = wLB4_DataS3Credential.AuthToken;
            this.LB4_Data_AWSEndpoint = AWSEndpoint.GetAWSEndpoint(m_INIStore[c_LB4_Data_S3SystemName].GetStringSingleValue(AWSEndpoint.SystemName_Tokyo));
            if (this.LB4_Data_AWSEndpoint == null)
            {
                throw new UserException("Invalid LB4_Data_S3SystemName");
            }
            this.LB4_Data_S3BucketName = m_INIStore[c_LB4_Data_S3BucketName].GetStringSingleValue(string.Empty);
            APICredential wLB4_MessageS3Credential = new APICredential(m_INIStore[c_LB4_Message_S3APICredential].GetStringSingleValue(string.Empty));
            this.LB4_Message_S3AccessKey = wLB4_MessageS3Credential.AccountID;
            this.LB4_Message_S3SecretAccessKey = wLB4_MessageS3Credential.AuthToken;
            this.LB4_Message_AWSEndpoint = AWSEndpoint.GetAWSEndpoint(m_INIStore[c_LB4_Message_S3SystemName].GetStringSingleValue(AWSEndpoint.SystemName_Tokyo));
            if (this.LB4_Message_AWSEndpoint == null)
            {
                throw new UserException("Invalid LB4_Message_S3SystemName");
            }
            this.LB4_Message_S3BucketName = m_INIStore[c_LB4_Message_S3BucketName].GetStringSingleValue(string.Empty);
            // The CallAPI credential is split into an access ID and a password. The FQDN and port
            // default to the loopback address and port 80.
            APICredential wLB4_Credential = new APICredential(m_INIStore[c_LB4_CallAPI_APICredential].GetStringSingleValue(string.Empty));
            this.LB4_CallAPI_AccessID = wLB4_Credential.AccountID;
            this.LB4_CallAPI_Password = wLB4_Credential.AuthToken;
            this.LB4_CallAPI_FQDN = m_INIStore[c_LB4_CallAPI_FQDN].GetStringSingleValue("127.0.0.1");
            this.LB4_CallAPI_Port = m_INIStore[c_LB4_CallAPI_Port].GetIntSingleValue(80);
            this.LB4_BodySeparateLength = m_INIStore[c_LB4_BodySeparateLength].GetIntSingleValue(500);
            // Both URLs default to local paths and are stored as given. No slash handling or
            // validation happens here.
            this.LB4_DefineURL = m_INIStore[c_LB4_DefineURL].GetStringSingleValue("http://127.0.0.1/LB4TaskDefineWeb/");
            this.LB4_InstanceURL = m_INIStore[c_LB4_InstanceURL].GetStringSingleValue("http://127.0.0.1/LB4TaskInstanceWeb/");
            // The retry interval defaults to 300 seconds and the task pause to 60 minutes. The
            // step timeouts default to 0 for start pending, 10 minutes for a first run and 30
            // minutes for repeats.
            this.LB4_SameTaskRetryIntervalSeconds = m_INIStore[c_LB4_SameTaskRetryIntervalSeconds].GetIntSingleValue(300);
            this.LB4_Default_Task_PauseSettingTimeMinutes = m_INIStore[c_LB4_Default_Task_PauseSettingTimeMinutes].GetIntSingleValue(60);
            this.LB4_Default_Step_StartPendingTimeMinutes = m_INIStore[c_LB4_Default_Step_StartPendingTimeMinutes].GetIntSingleValue(0);
            this.LB4_Default_Step_WaitingTimeoutMinutes_1st = m_INIStore[c_LB4_Default_Step_WaitingTimeoutMinuts_1st].GetIntSingleValue(10);
            this.LB4_Default_Step_WaitingTimeoutMinutes_Repeat = m_INIStore[c_LB4_Default_Step_WaitingTimeoutMinuts_Repeat].GetIntSingleValue(30);
            this.LB4_Default_Step_RunningTimeoutMinutes_1st = m_INIStore[c_LB4_Default_Step_RunningTimeoutMinutes_1st].GetIntSingleValue(10);
            this.LB4_Default_Step_RunningTimeoutMinutes_Repeat = m_INIStore[c_LB4_Default_Step_RunningTimeoutMinutes_Repeat].GetIntSingleValue(30);
            // The remark texts default to built-in Japanese sentences and are each read as a
            // single-line value.
            this.LB4_Schedule_Remarks = m_INIStore[c_LB4_Schedule_Remarks].GetStringSingleValue("スケジューラは毎日15:00以降に起動実施され、翌日分をスケジュールします");
            this.LB4_Linux_Support = m_INIStore[c_LB4_Linux_Support].GetBoolSingleValue(false);
            // The cleanup and retry periods default to 24 hours, 24 hours, 90 days, 12 days and 10
            // days, in the order of these lines.
            this.LB4_Remove_NewS3ModuleVersion_Hours = m_INIStore[c_LB4_Remove_NewS3ModuleVersion_Hours].GetIntSingleValue(24);
            this.LB4_Remove_S3ModuleVersion_Interval_Hours = m_INIStore[c_LB4_Remove_S3ModuleVersion_Interval_Hours].GetIntSingleValue(24);
            this.LB4_Remove_Instance_Days = m_INIStore[c_LB4_Remove_Instance_Days].GetIntSingleValue(90);
            this.LB4_Remove_TransportData_Days = m_INIStore[c_LB4_Remove_TransportData_Days].GetIntSingleValue(12);
            this.LB4_Retry_Limit_Days = m_INIStore[c_LB4_Retry_Limit_Days].GetIntSingleValue(10);
            this.LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB = m_INIStore[c_LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB].GetIntSingleValue(10);
            // Both CenterAgent size limits default to 10 MB and are converted to bytes with
            // FileControl.GetFileSize right after being read. The owner run count defaults to 4.
            this.LB4_CenterAgent_DataDownloadMaximumZIPFileSize = FileControl.GetFileSize(this.LB4_CenterAgent_DataDownloadMaximumZIPFileSizeMB, FileControl.SizeUnit.MB);
            this.LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB = m_INIStore[c_LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB].GetIntSingleValue(10);
            this.LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSize = FileControl.GetFileSize(this.LB4_CenterAgent_DataDownloadMaximumTotalExtractedFileSizeMB, FileControl.SizeUnit.MB);
            this.LB4_CenterAgent_OwnerMaximumRunCount = m_INIStore[c_LB4_CenterAgent_OwnerMaximumRunCount].GetIntSingleValue(4);
            // Both task-billing switches default to true.
            this.LB4_TaskBilling_ChangePlan = m_INIStore[c_LB4_TaskBilling_ChangePlan].GetBoolSingleValue(true);
            this.LB4_TaskBilling_Type2 = m_INIStore[c_LB4_TaskBilling_Type2].GetBoolSingleValue(true);
            this.LB4_TaskSchedule_Daily_TaskCD = m_INIStore[c_LB4_TaskSchedule_Daily_TaskCD].GetStringSingleValue("LB4_TASK_SCHEDULE");
            // The daily check interval defaults to 30 minutes. Nothing here checks that a
            // configured value has any particular divisor.
            this.LB4_TaskSchedule_Daily_CheckIntervalMinutes = m_INIStore[c_LB4_TaskSchedule_Daily_CheckIntervalMinutes].GetIntSingleValue(30);
            this.LB4_TaskSchedule_OnDemand_TaskCD = m_INIStore[c_LB4_TaskSchedule_OnDemand_TaskCD].GetStringSingleValue("LB4_TASK_SCHEDULE_ONDEMAND");
            // The on-demand argument template keeps %OwnerCD%, %TaskCD% and %TargetDate% as
            // literal text, because no substitution happens in this class.
            this.LB4_TaskSchedule_OnDemand_Arguments = m_INIStore[c_LB4_TaskSchedule_OnDemand_Arguments].GetStringSingleValue("#ALL:/os %OwnerCD% /ts %TaskCD% /sd %TargetDate% /remove true");
            this.LB4_TaskSchedule_Remarks1 = m_INIStore[c_LB4_TaskSchedule_Remarks1].GetStringSingleValue("随時スケジューラは、他のスケジューラが生成したタスクインスタンスを削除し、スケジューリングを実施します");
            this.LB4_TaskSchedule_Remarks2 = m_INIStore[c_LB4_TaskSchedule_Remarks2].GetStringSingleValue("定時スケジューラに先駆け、随時スケジューラを起動したとき、定時スケジューラはスケジューリングを実行しません。これにより、随時スケジューラのスケジューリング結果が有効となります");
        }

        #endregion
        #region 共通モジュール関連
        /// <summary>
        /// バッチ運用ソリューション（LB4）共通モジュールのＳＭＴＰのＦＲＯＭメールアドレス
        /// </summary>
        private void doLoadPublicModule()
        {
            // The mail sender is loaded outside doLoadLB4, so it has a value even when LB4_Enable
            // is false or doLoadLB4 returned early.
            this.LB4_C0T_FromMailAddr = m_INIStore[c_LB4_C0T_FromMailAddr].GetStringSingleValue("kicker.noreply@service.example");
        }
        #endregion
        #region AWS関連
        /// <summary>
        /// お客様がAWS管理ＵＩを使用して、ログを参照したいアカウントを一覧化を行う場合の、上限數
        /// </summary>
        public int Credential_AWS_MaxCount
        {
            get;
            private set;
        }
        /// <summary>
        /// お客様がAzure管理ＵＩを使用して、ログを参照したいアカウントを一覧化を行う場合の、上限數
        /// </summary>
        public int Credential_Azure_MaxCount
        {
            get;
            private set;
        }

        /// <summary>
        /// お客様がAWS/Azure管理ＵＩを使用して、ログを参照/保存許可エラーログを参照したいアカウントを一覧化を行う場合の、上限數
        /// </summary>
        private void doLoadCredential()
        {


            // Both account-list limits default to 128 and are read on every load without any
            // enable flag.
            this.Credential_AWS_MaxCount = m_INIStore[c_Credential_AWS_MaxCount].GetIntSingleValue(128);
            this.Credential_Azure_MaxCount = m_INIStore[c_Credential_Azure_MaxCount].GetIntSingleValue(128);
        }

        #endregion
        #region サポートデータ関連
        /// <summary>
        /// ユーザがアップロード出来る最大ファイルサイズ MB = EL
        /// </summary>
        public int Support_MaximumUploadSizeMB
        {
            get;
            private set;
        }

        /// <summary>
        /// ユーザがアップロード出来る最大ファイルサイズ Byte
        /// </summary>
        public long Support_MaximumUploadSize
        {
            // Computed on each read from the MB setting, using long arithmetic. Example: the
            // default of 25 MB gives 25 × 1024 × 1024 = 26,214,400 bytes.
            get { return this.Support_MaximumUploadSizeMB * 1024L * 1024L; }
        }

        /// <summary>
        /// リクエスト要求がユーザから同時に何件来ても受け付ける最大数
        /// </summary>
        public int Support_MaximumRequestCount
        {
            get;
            private set;
        }

        /// <summary>
        /// 件名として使われる文字列の最大文字線
        /// </summary>
        public int Support_MaximumTitleLength
        {
            get;
            private set;
        }

        /// <summary>
        /// コメントとして使われる文字列の最大文字線
        /// </summary>
        public int Support_MaximumCommentLength
        {
            get;
            private set;
        }

        /// <summary>
        /// アップロードチケットを発行したら、何日後まで受け入れるか
        /// 全受け入れ期限は、発行日からAccept_Days日後のAccept_HHMM時となる
        /// </summary>
        public int Support_Accept_Days
        {
            get;
            private set;
        }

        /// <summary>
        /// アップロードチケットを発行したら、何時(HHMM)まで受け入れるか
        /// 全受け入れ期限は、発行日からAccept_Days日後のAccept_HHMM時となる
        /// </summary>
        public string Support_Accept_HHMM
        {
            get;
            private set;
        }

        /// <summary>
        /// データを保存する場合に使用するS3のアクションアカウントトークン(AWS APIの接続に使用するアクセスキー)
        /// </summary>
        public string Support_S3AccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// データを保存する場合に使用するS3のアクションユーザ認証用パスワード(AWS APIの接続に使用するパスワード)
        /// </summary>
        public string Support_S3SecretAccessKey
        {
            get;
            private set;
        }

        /// <summary>
        /// データを保存するのに使用するS3のシステム名(AWSのリージョン)
        /// </summary>
        public string Support_S3SystemName
        {
            get;
            private set;
        }

        /// <summary>
        /// データの保存に使用するS3のゲートウェイ情報、データの保存先の国(日本システム＝Tokyo)、S3のゲートウェイURL(S3リージョン)を含んでいます
        /// </summary>
        public AWSEndpoint Support_AWSEndpoint
        {
            get;
            private set;
        }

        /// <summary>
        /// 制御情報を格納するのに使用するS3のバケット名(制御情報を一元管理するS3上のパス)
        /// </summary>
        public string Support_S3BucketName_Control
        {
            get;
            private set;
        }

        /// <summary>
        /// 制御データを格納するのに使用するのに使用するS3のバケット名(制御情報を一元管理するS3上のパス)
        /// </summary>
        public string Support_S3BucketName_Data
        {
            get;
            private set;
        }

        /// <summary>
        /// リクエスト時の既定Comment。
        /// %Version% は、AppBridgeのVersionに置換える
        /// </summary>
        private string Default_Support_Request_Init_Comment
        {
            get
            {
                // A new string is built on every read. Lines are joined with Environment.NewLine,
                // so the separator follows the running platform. The text contains %Version%,
                // which doLoadSupportData replaces after the INI or default value has been chosen.
                System.Text.StringBuilder wBuilder = new System.Text.StringBuilder();
                wBuilder.Append("対象サーバのログを収集し、アップロードして下さい。");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("アップロードのコメント欄には解凍パスワードの入力をお願いします。");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("ログの収集方法は、以下のURLをご参照下さい。");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("<<http://www.service.example/download/documents/%Version%_999_App_Bridge_Support.pdf>>");
                return wBuilder.ToString();
            }
        }
        /// <summary>
        /// リクエスト時の既定Comment。
        /// %Version% は、AppBridgeのVersionに置換える
        /// </summary>
        public string Support_Request_Init_Comment
        {
            get;
            private set;
        }

        /// <summary>
        /// リクエストの際、送信先アドレスを送信欄にセットするか
        /// True = 行う (使用しているメールソフトの設定に従い起動され、送信先（通常はtoとなる）として管理者情報がセットされる)
        /// False = 行わない (使用しているメールソフトの設定に従い起動され、送信先には何もセットされない)
        /// </summary>
        public bool Support_Request_Init_SelectTo
        {
            get;
            private set;
        }

        /// <summary>
        /// リクエスト時にPCへ保存されているメールアドレスへのメール送信処理を行うかかどうか
        /// True = 行う (使用しているメールソフトの設定に従い起動され、送信先（通常はtoとなる）として管理者情報がセットされる)
        /// False = 行わない (使用しているメールソフトの設定に従い起動され、送信先には何もセットされない)
        /// </summary>
        public bool Support_Request_Init_AutoCCs
        {
            get;
            private set;
        }

        /// <summary>
        /// リクエスト時にBCCsで指定したメールアドレスへの送信処理を行うメールアドレスリスト
        /// 複数件セットする場合は、カンマで区切る
        /// </summary>
        public string Support_Request_Init_BCCs
        {
            get;
            private set;
        }

        /// <summary>
        /// リクエスト/レスポンスのタイミングで、センター通知を行うか
        /// True = 行う
        /// False = 行わない
        /// </summary>
        public bool Support_Request_User_CenterNotification
        {
            get;
            private set;
        }

        /// <summary>
        /// リクエスト/レスポンスのタイミングで、メッセージ通知を行うか
        /// True = 行う
        /// False = 行わない
        /// </summary>
        public bool Support_Request_User_WebLogin
        {
            get;
            private set;
        }

        /// <summary>
        /// チケット作成時に、エンターキーを押さす確認を行うか
        /// True = 行う
        /// False = 行わない
        /// </summary>
        public bool Support_Request_User_CheckEnter
        {
            get;
            private set;
        }

        /// <summary>
        /// メール送信時の送信元となるメールアドレス
        /// </summary>
        public string Support_EMail_FromAddr
        {
            get;
            private set;
        }

        /// <summary>
        /// メール送信時BCCs
        /// </summary>
        public string Support_EMail_AdminAddr
        {
            get;
            private set;
        }

        /// <summary>
        /// リクエスト通知の件名。%Subject%は件名、%OwnerCD%は対象オーナに置換
        /// </summary>
        public string Support_EMail_Request_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// リクエスト通知の本文。ログインパスワードは含めません。
        /// %Subject%は件名、%OwnerCD%は対象オーナ、%RequestInfo_URL%はユーザ用URL、%RequestComment%はリクエスト時のコメントに置きかわる。
        /// </summary>
        private string Default_Support_EMail_Request_Body
        {
            get
            {
                // The default request body keeps %OwnerCD%, %Subject%, %RequestInfo_URL% and
                // %RequestComment% as literal text. doLoadSupportData stores it without replacing
                // any of them.
                System.Text.StringBuilder wBuilder = new System.Text.StringBuilder();
                wBuilder.Append("アップロードチケットが発行されました。");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("対象オーナ：%OwnerCD%");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("件名：%Subject%");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("以下のリンクからデータをアップロードして下さい。");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("%RequestInfo_URL%");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("【サポートからのコメント】");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("%RequestComment%");
                return wBuilder.ToString();
            }
        }

        /// <summary>
        /// リクエスト通知の本文。ログインパスワードは含めません。
        /// %Subject%は件名、%OwnerCD%は対象オーナ、%RequestInfo_URL%はユーザ用URL、%RequestComment%はリクエスト時のコメントに置きかわる。
        /// </summary>
        public string Support_EMail_Request_Body
        {
            get;
            private set;
        }

        /// <summary>
        /// レスポンス通知の添付。%Subject%は件名、%OwnerCD%は対象オーナに置換
        /// </summary>  
        public string Support_EMail_Response_Subject
        {
            get;
            private set;
        }

        /// <summary>
        /// レスポンス通知本文。ログインパスワードは含めません。
        /// %Subject%は件名、%OwnerCD%は対象オーナ、%RequestInfo_URL%はユーザ用URL、%RequestComment%はリクエスト時のコメントに置きかわる。
        /// %UploadComment%はレスポンスコメントに置きかわる。
        /// </summary>
        private string Default_Support_EMail_Response_Body
        {
            get
            {
                // The default response body is built like the request body. Its placeholders,
                // including %UploadComment%, also stay unreplaced when stored.
                System.Text.StringBuilder wBuilder = new System.Text.StringBuilder();
                wBuilder.Append("アップロードチケットにデータがアップロードされました。");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("対象オーナ：%OwnerCD%");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("件名：%Subject%");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("以下のリンクからデータをダウンロードして下さい。");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("%RequestInfo_URL%");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("【アップロードコメント】");
                wBuilder.Append(System.Environment.NewLine);
                wBuilder.Append("%UploadComment%");
                return wBuilder.ToString();
            }
        }

        /// <summary>
        /// レスポンス通知添付
        /// </summary>
        public string Support_EMail_Response_Body
        {
            get;
            private set;
        }

        /// <summary>
        /// チケットにアクセスするＵＲＬのプリフィックス(先頭)
        /// </summary>
        public string Support_RequestInfo_URL_Prefix
        {
            get;
            private set;
        }


        /// <summary>
        /// サポート機能関連
        /// </summary>
        private void doLoadSupportData()
        {
            // The defaults are 25 MB per upload, 10 requests, 128 characters for a title, 1024
            // characters for a comment and 10 acceptance days.
            this.Support_MaximumUploadSizeMB = m_INIStore[c_Support_MaximumUploadSizeMB].GetIntSingleValue(25);
            this.Support_MaximumRequestCount = m_INIStore[c_Support_MaximumRequestCount].GetIntSingleValue(10);
            this.Support_MaximumTitleLength = m_INIStore[c_Support_MaximumTitleLength].GetIntSingleValue(128);
            this.Support_MaximumCommentLength = m_INIStore[c_Support_MaximumCommentLength].GetIntSingleValue(1024);
            this.Support_Accept_Days = m_INIStore[c_Support_Accept_Days].GetIntSingleValue(10);
            // The acceptance time stays a string and is not validated. GetUploadLimitTime appends
            // it directly to a date text, so its format has to fit the UTCDateTime parser used
            // there.
            this.Support_Accept_HHMM = m_INIStore[c_Support_Accept_HHMM].GetStringSingleValue("0900");
            // The Support credential is split the same way as the DTS and LB4 credentials. The
            // endpoint is resolved from the system name and stored as returned.
            APICredential wAPICredential = new APICredential(m_INIStore[c_Support_S3APICredential].GetStringSingleValue(string.Empty));
            this.Support_S3AccessKey = wAPICredential.AccountID;
            this.Support_S3SecretAccessKey = wAPICredential.AuthToken;
            this.Support_S3SystemName = m_INIStore[c_Support_S3SystemName].GetStringSingleValue(AWSEndpoint.SystemName_Tokyo);
            this.Support_AWSEndpoint = AWSEndpoint.GetAWSEndpoint(this.Support_S3SystemName);
            this.Support_S3BucketName_Control = m_INIStore[c_Support_S3BucketName_Control].GetStringSingleValue(string.Empty);
            this.Support_S3BucketName_Data = m_INIStore[c_Support_S3BucketName_Data].GetStringSingleValue(string.Empty);

            // Only %Version% is replaced, and only in the request comment. The value is taken from
            // Version.VersionFixShortString at load time. The replacement runs on whichever text
            // was chosen, whether the multi-line INI value or the built-in default.
            Dictionary<string, string> wList = new Dictionary<string, string>();
            wList.Add("%Version%", Version.VersionFixShortString);
            this.Support_Request_Init_Comment = ConvertMethod.StringReplaceEx(m_INIStore[c_Support_Request_Init_Comment].GetStringMultiLineValue(this.Default_Support_Request_Init_Comment), wList, true);
            // The request and user switches all default to true.
            this.Support_Request_Init_SelectTo = m_INIStore[c_Support_Request_Init_SelectTo].GetBoolSingleValue(true);
            this.Support_Request_Init_AutoCCs = m_INIStore[c_Support_Request_Init_AutoCCs].GetBoolSingleValue(true);
            this.Support_Request_Init_BCCs = m_INIStore[c_Support_Request_Init_BCCs].GetStringSingleValue("info@service.example");

            this.Support_Request_User_CenterNotification = m_INIStore[c_Support_Request_User_CenterNotification].GetBoolSingleValue(true);
            this.Support_Request_User_WebLogin = m_INIStore[c_Support_Request_User_WebLogin].GetBoolSingleValue(true);
            this.Support_Request_User_CheckEnter = m_INIStore[c_Support_Request_User_CheckEnter].GetBoolSingleValue(true);

            // Sender and admin addresses are read as single strings, and the BCC list stays one
            // comma-separated string without being split.
            this.Support_EMail_FromAddr = m_INIStore[c_Support_EMail_FromAddr].GetStringSingleValue("info@service.example");
            this.Support_EMail_AdminAddr = m_INIStore[c_Support_EMail_AdminAddr].GetStringSingleValue("info@service.example");
            // Both subject templates keep %OwnerCD% and %Subject% as literal text. The bodies are
            // read as multi-line values and fall back to the builders above.
            this.Support_EMail_Request_Subject = m_INIStore[c_Support_EMail_Request_Subject].GetStringSingleValue("App Bridge Support - Upload Request [%OwnerCD%] %Subject%");
            this.Support_EMail_Request_Body = m_INIStore[c_Support_EMail_Request_Body].GetStringMultiLineValue(this.Default_Support_EMail_Request_Body);
            this.Support_EMail_Response_Subject = m_INIStore[c_Support_EMail_Response_Subject].GetStringSingleValue("App Bridge Support - Upload Complete [%OwnerCD%] %Subject%");
            this.Support_EMail_Response_Body = m_INIStore[c_Support_EMail_Response_Body].GetStringMultiLineValue(this.Default_Support_EMail_Response_Body);
            // The URL prefix is stored as given. No slash is added or removed here.
            this.Support_RequestInfo_URL_Prefix = m_INIStore[c_Support_RequestInfo_URL_Prefix].GetStringSingleValue("https://mercury.service.example");
        }

        /// <summary>
        /// 受け入れ期限取得
        /// </summary>
        /// <param name="inRequestTime">アップロードチケットの発行時刻</param>
        /// <returns></returns>
        public UTCDateTime GetUploadLimitTime(UTCDateTime inRequestTime)
        {
            // The request time is moved forward by Support_Accept_Days. The SaveLocalDate text of
            // that moment has Support_Accept_HHMM appended, and the result is parsed back into a
            // UTCDateTime. With the defaults, a request on the 1st yields the date text of the
            // 11th followed by "0900". Only the date part of the shifted time survives, because
            // the HHMM text replaces its time of day.
            return new UTCDateTime(new UTCDateTime(inRequestTime.DateTime.AddDays(this.Support_Accept_Days)).SaveLocalDate + this.Support_Accept_HHMM, true);
        }


        #endregion

    }
}
