/*
 * Writes bridge log records into a per-module folder, one file per UTC day, and mirrors them to
 * the event log depending on level. The many WriteLogXxxMessage overloads only choose the record
 * type, the log level (mostly through GetLogLevel), the resource, and the sub module and owner
 * defaults. They all funnel into the eight-argument WriteLog. That method filters with
 * LogWriteCheck against BRGEnvironments.LogWriteLevel, builds the message from the resource, and
 * creates a BRGLogRecord. It appends the record under a WaitMutex with retries, writing a header
 * first to an empty file, then asks doCheckWriteEventLog whether and how to write an event log
 * entry. Failures in either write are caught and reported to the event log under the BRGLogCommon
 * source.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ブリッジログライターを提供します。
    /// </summary>
    public class BRGLogWriter
    {
        #region フィールド
        /// <summary>ブリッジログファイルの拡張子</summary>
        private const String c_BridgeLogExtension = ".BRGlog";
        /// <summary>ブリッジ環境情報</summary>
        private BRGEnvironments m_BRGEnvironments;
        /// <summary>ブリッジリソース</summary>
        private Resource.BRGResource m_BRGResource;
        /// <summary>リソース</summary>
        private ResourceBase m_Resource;
        /// <summary>イベントログ書き込み有り無し</summary>
        private Boolean m_UseWriteEventLog = true;
        /// <summary>イベントログにサブモジュールを表示しない。(ステートレスの画面はそもそも設定しない)</summary>
        private Boolean m_OmitSubModuleInEventLog = false;
        /// <summary>システムコード</summary>
        private String m_SystemCD = String.Empty;
        /// <summary>モジュール名</summary>
        private String m_ModuleName = String.Empty;
        /// <summary>サブモジュール</summary>
        private String m_DefaultSubModule = String.Empty;
        /// <summary>発生所属コード</summary>
        private String m_DefaultOwnerCD = String.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// ブリッジログファイルの拡張子を取得します。
        /// </summary>
        public static String BridgeLogExtension
        {
            get { return c_BridgeLogExtension; }
        }

        /// <summary>
        /// 最初に作成したブリッジログライターを取得します。
        /// </summary>
        public static BRGLogWriter FirstBRGLogWriter { get; private set; }

        /// <summary>
        /// 現在のブリッジログライターを取得します。
        /// </summary>
        public static BRGLogWriter CurrentBRGLogWriter { get; private set; }
        
        /// <summary>
        /// ブリッジ環境情報を再読み込みします。
        /// </summary>
        public void RefreshBRGEnvironments()
        {
            // Clearing the cache makes the next BRGEnvironments read build a fresh instance from
            // m_SystemCD.
            m_BRGEnvironments = null;
        }

        /// <summary>
        /// ブリッジ環境情報を取得します。
        /// </summary>
        public BRGEnvironments BRGEnvironments
        {
            get
            {
                // The instance is created lazily on first use and again after
                // RefreshBRGEnvironments. LogFolderPath reads it on every write.
                if (m_BRGEnvironments == null)
                {
                    m_BRGEnvironments = new BRGEnvironments(m_SystemCD);
                }
                return m_BRGEnvironments;
            }
        }

        /// <summary>
        /// ブリッジリソースを取得します。
        /// </summary>
        public Resource.BRGResource BRGResource
        {
            get
            {
                // This is created on first use with the "BRGLogCommon" key. It supplies the debug
                // message and messages 9997, 9998 and 9999, which report failures while writing.
                if (m_BRGResource == null)
                {
                    m_BRGResource = new lorrevia.com.Bridge.Common.Resource.BRGResource("BRGLogCommon");
                }
                return m_BRGResource;
            }
        }

        /// <summary>
        /// リソースを取得します。
        /// </summary>
        public ResourceBase Resource
        {
            get { return m_Resource; }
        }

        /// <summary>
        /// イベントログへの書き込みの有無を取得・設定します。
        /// </summary>
        public Boolean UseWriteEventLog
        {
            get
            {
                return m_UseWriteEventLog;
            }
            set
            {
                m_UseWriteEventLog = value;
            }
        }
        /// <summary>
        /// This is the threshold that doCheckWriteEventLog compares against. The constructor sets
        /// it to High, which lets only High-level entries reach the event log.
        /// </summary>
        public LogLevelCode UseWriteEventLogLebel { get; set; }

        /// <summary>
        /// イベントログにサブモジュールを表示しないステートレスの画面はそもそも設定しない。
        /// </summary>
        public Boolean OmitSubModuleInEventLog
        {
            // doGetEventlogMessage reads this flag. When it is true, the Sub Module line is left
            // out of event log text, while the log file record still keeps the sub module.
            get
            {
                return m_OmitSubModuleInEventLog;
            }
            set
            {
                m_OmitSubModuleInEventLog = value;
            }
        }
        /// <summary>
        /// システムコードを取得します。
        /// </summary>
        public String SystemCD
        {
            get { return m_SystemCD; }
        }

        /// <summary>
        /// モジュール名を取得・設定します。
        /// </summary>
        public String ModuleName
        {
            get { return m_ModuleName; }
            // Changing this redirects later writes to another sub folder. It also changes the
            // event log source and the module name in new file headers.
            set { m_ModuleName = value; }
        }

        /// <summary>
        /// デフォルトサブモジュールを取得・設定します。
        /// </summary>
        public String DefaultSubModule
        {
            get { return m_DefaultSubModule; }
            // This value is used by overloads that take no sub module, and also when WriteLog
            // receives a null or empty sub module.
            set { m_DefaultSubModule = value; }
        }

        /// <summary>
        /// デフォルト発生所属コードを取得・設定します。
        /// </summary>
        public String DefaultOwnerCD
        {
            get { return m_DefaultOwnerCD; }
            // This value is used by overloads that take no owner code, and also when WriteLog
            // receives a null or empty owner code.
            set { m_DefaultOwnerCD = value; }
        }

        /// <summary>
        /// ログフォルダーのパスを取得します。
        /// フォルダが存在しない場合は作成します。
        /// </summary>
        private String LogFolderPath
        {
            get
            {
                // The folder is the environment log folder plus the module name, for example
                // "C:\Logs" and "ModA" giving "C:\Logs\ModA". It is checked, and created if
                // missing, each time this property is read.
                String folderPath = Path.Combine(this.BRGEnvironments.LogFolderPath, m_ModuleName);
                //ログフォルダの存在チェック、存在しない場合はログフォルダを作る。
                CreateFolder(folderPath);
                return folderPath;
            }
        }
        /// <summary>
        /// ファルダを作成します。
        /// </summary>
        /// <param name="inFolderPath">ファルダパス</param>
        private void CreateFolder(String inFolderPath)
        {
            DirectoryInfo di = new DirectoryInfo(inFolderPath);
            // DirectoryInfo.Create also creates any missing parent folders. The Exists check skips
            // the call when the folder is already there.
            if (!di.Exists) di.Create();
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// ブリッジログライターの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="inSystemCD">システムコード</param>
        /// <param name="inResource">リソース</param>
        public BRGLogWriter(String inSystemCD, ResourceBase inResource)
            : this(inSystemCD, inResource, inResource.ResourceName, String.Empty, String.Empty)
        {
        }

        /// <summary>
        /// ブリッジログライターの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="inSystemCD">システムコード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inModuleName">モジュール名</param>
        public BRGLogWriter(String inSystemCD, ResourceBase inResource, String inModuleName)
            : this(inSystemCD, inResource, inModuleName, String.Empty, String.Empty)
        {
        }

        /// <summary>
        /// ブリッジログライターの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="inSystemCD">システムコード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inModuleName">モジュール名</param>
        /// <param name="inDefaultSubModule">サブモジュール</param>
        /// <param name="inDefaultOwnerCD">発生所属コード</param>
        public BRGLogWriter(String inSystemCD, ResourceBase inResource, String inModuleName, String inDefaultSubModule, String inDefaultOwnerCD)
        {
            // The default High threshold limits event log output to High-level entries until the
            // caller lowers it.
            UseWriteEventLogLebel = LogLevelCode.High;
            m_Resource = inResource;
            m_SystemCD = inSystemCD;
            m_ModuleName = inModuleName;
            m_DefaultSubModule = inDefaultSubModule;
            m_DefaultOwnerCD = inDefaultOwnerCD;

            // FirstBRGLogWriter is set only by the first writer constructed and then stays.
            // CurrentBRGLogWriter is replaced by every new writer.
            if (FirstBRGLogWriter == null) FirstBRGLogWriter = this;
            CurrentBRGLogWriter = this;
        }
        #endregion


        /// <summary>
        /// 結果をDEBUGレベルでログに記録します。
        /// </summary>
        /// <param name="inMessage">デバッグメッセージ</param>
        public void WriteLogDebugMessage(String inMessage)
        {
            // WriteLog replaces the empty sub module with DefaultSubModule anyway, so this gives
            // the same sub module as the other default overloads.
            WriteLogDebugMessage(String.Empty, m_DefaultOwnerCD, inMessage);
        }

        /// <summary>
        /// 結果をDEBUGレベルでログに記録します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inMessage">デバッグメッセージ</param>
        public void WriteLogDebugMessage(String inSubModule, String inOwnerCD, String inMessage)
        {
            // The text comes from BRGResource message 0 with the debug text as its only argument.
            // GetLogLevel maps Debug to Low, so these entries are written only when LogWriteLevel
            // is above Middle.
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Debug), LogRecTypeCode.Debug, BRGResource, 0, inMessage);
        }

        /// <summary>
        /// 結果をLowレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogLowMessage(Int32 inMessageCD, params String[] inMessageValues)
        {
            // The Low overloads fix the level at Low even though the type is Information, for
            // which GetLogLevel would give Middle. Such entries are filtered out under the
            // NoNeeds, Minimum and Middle settings. They reach the event log only when
            // UseWriteEventLogLebel is Low or EveryTime.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, LogLevelCode.Low, LogRecTypeCode.Information, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をLowレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogLowMessage(String inSubModule, String inOwnerCD, Int32 inMessageCD, params String[] inMessageValues)
        {
            // This works like the default overload, but the caller's sub module and owner code are
            // used, falling back to the defaults when null or empty.
            WriteLog(inSubModule, inOwnerCD, LogLevelCode.Low, LogRecTypeCode.Information, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をLowレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogLowMessage(ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            // The given resource replaces the writer's own resource, both for building the message
            // text and for the resource names stored in the record.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, LogLevelCode.Low, LogRecTypeCode.Information, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をLowレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogLowMessage(String inSubModule, String inOwnerCD, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, LogLevelCode.Low, LogRecTypeCode.Information, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をInformationレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogInformationMessage(Int32 inMessageCD, params String[] inMessageValues)
        {
            // Information maps to Middle. It is written under the Middle setting and any setting
            // above it. It reaches the event log unless UseWriteEventLogLebel is High, which is
            // the default.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Information), LogRecTypeCode.Information, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をInformationレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogInformationMessage(String inSubModule, String inOwnerCD, Int32 inMessageCD, params String[] inMessageValues)
        {
            // This is the same Middle-level path, with the caller's sub module and owner code.
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Information), LogRecTypeCode.Information, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をInformationレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogInformationMessage(ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            // This is the same Middle-level path, with the message looked up in the given
            // resource.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Information), LogRecTypeCode.Information, inResource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 結果をInformationレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogInformationMessage(String inSubModule, String inOwnerCD, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Information), LogRecTypeCode.Information, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をWarningレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogWarningMessage(Int32 inMessageCD, params String[] inMessageValues)
        {
            // Warning also maps to Middle, so it is filtered the same way as Information. When it
            // reaches the event log, it becomes a warning entry.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Warning), LogRecTypeCode.Warning, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をWarningレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogWarningMessage(String inSubModule, String inOwnerCD, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Warning), LogRecTypeCode.Warning, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をWarningレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogWarningMessage(ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Warning), LogRecTypeCode.Warning, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をWarningレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogWarningMessage(String inSubModule, String inOwnerCD, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Warning), LogRecTypeCode.Warning, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をErrorレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogErrorMessage(Int32 inMessageCD, params String[] inMessageValues)
        {
            // Error maps to High. It is written under every LogWriteLevel except NoNeeds, and it
            // goes to the event log as an error entry whenever m_UseWriteEventLog is true.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をErrorレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogErrorMessage(Boolean inUseWriteEventLog, Int32 inMessageCD, params String[] inMessageValues)
        {
            // The Boolean argument replaces m_UseWriteEventLog for this call only and leaves the
            // property unchanged.
            WriteLog(inUseWriteEventLog, m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をErrorレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogErrorMessage(String inSubModule, String inOwnerCD, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, m_Resource, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 結果をErrorレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogErrorMessage(Boolean inUseWriteEventLog, String inSubModule, String inOwnerCD, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をErrorレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogErrorMessage(ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をErrorレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogErrorMessage(Boolean inUseWriteEventLog, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をErrorレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogErrorMessage(String inSubModule, String inOwnerCD, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をErrorレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogErrorMessage(Boolean inUseWriteEventLog, String inSubModule, String inOwnerCD, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Error), LogRecTypeCode.Error, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をCriticalレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogCriticalMessage(Int32 inMessageCD, params String[] inMessageValues)
        {
            // Critical maps to High. The High branch in WriteLog therefore records it in the event
            // log as an error entry, not as a separate critical type.
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をCriticalレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogCriticalMessage(Boolean inUseWriteEventLog, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をCriticalレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogCriticalMessage(String inSubModule, String inOwnerCD, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をCriticalレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogCriticalMessage(Boolean inUseWriteEventLog, String inSubModule, String inOwnerCD, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, m_Resource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をCriticalレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogCriticalMessage(ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をCriticalレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogCriticalMessage(Boolean inUseWriteEventLog, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, m_DefaultSubModule, m_DefaultOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をCriticalレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogCriticalMessage(String inSubModule, String inOwnerCD, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果をCriticalレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLogCriticalMessage(Boolean inUseWriteEventLog, String inSubModule, String inOwnerCD, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            WriteLog(inUseWriteEventLog, inSubModule, inOwnerCD, GetLogLevel(LogRecTypeCode.Critical), LogRecTypeCode.Critical, inResource, inMessageCD, inMessageValues);
        }



        /// <summary>
        /// 結果を指定したレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLog(String inSubModule, String inOwnerCD, LogLevelCode inLogLevel, LogRecTypeCode inLogRecType, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            // This overload takes its event log switch from the UseWriteEventLog property.
            WriteLog(m_UseWriteEventLog, inSubModule, inOwnerCD, inLogLevel, inLogRecType, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 結果を指定したレベルでログに記録し、イベントログを出力します。
        /// </summary>
        /// <param name="inSubModule">サブモジュール</param>
        /// <param name="inOwnerCD">発生所属コード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">引数</param>
        public void WriteLog(Boolean inUseWriteEventLog, String inSubModule, String inOwnerCD, LogLevelCode inLogLevel, LogRecTypeCode inLogRecType, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            // An entry that fails the level check produces no file output and no event log output,
            // and its message is never built.
            if (!LogWriteCheck(inLogLevel)) return;

            // The message is formatted once here. The record keeps both this text and the
            // arguments, so Refresh can rebuild it later.
            String message = inResource.GetMessage(inMessageCD, inMessageValues);
            String subModule = inSubModule;
            // A null or empty sub module or owner code falls back to the writer's defaults before
            // the record is built.
            if (String.IsNullOrEmpty(subModule)) subModule = m_DefaultSubModule;
            String ownerCD = inOwnerCD;
            if (String.IsNullOrEmpty(ownerCD)) ownerCD = m_DefaultOwnerCD;

            BRGLogRecord record = new BRGLogRecord(subModule, ownerCD, inLogRecType, inResource, inMessageCD, message, inMessageValues);

            // The file name comes from the record's UTC date, so each module folder gets one file
            // per UTC day, named "UTC", then the saved date, then ".BRGlog".
            String fileName = "UTC" + record.TimeStamp.SaveDate + BridgeLogExtension;
            String filePath = Path.Combine(LogFolderPath, fileName);
            // The WaitMutex key contains the file name, and it is held for the whole retry loop.
            // Writes with the same key therefore wait while another writer retries.
            using (WaitMutex mutex = new WaitMutex("lorrevia.com.Bridge.Commonn.BRGLogWriter.WriteLog." + fileName))
            {
                Int32 retry = 0;
                while (true)
                {
                    try
                    {
                        using (TextWriter writer = new TextWriter(filePath, FileShare.Read, FileMode.Append, Encoding.UTF8))
                        {
                            // A zero length means the daily file is new or empty. The header with
                            // system code, module name and record time is written once, before the
                            // first record.
                            if (writer.Length == 0)
                            {
                                writer.Write(new BRGLogHeader(m_SystemCD, m_ModuleName, record.TimeStamp).EncodeString);
                            }
                            writer.Write(record.EncodeString);
                        }
                        break;
                    }
                    catch (Exception ex)
                    {
                        // At most LogWriteRetryCount retries follow the first attempt, with the
                        // configured pause between them. Only the first failure logs warning 9997.
                        // With a count of 3 there are four attempts. If all four fail, error 9999
                        // is logged and the record is not written to the file.
                        if (retry < INIBRGLogSetting.INIInstance.LogWriteRetryCount)
                        {
                            if (retry == 0) doWriteWarningEventLog("BRGLogCommon", 9997, BRGResource.GetMessage(9997, doGetExceptionMessage(ex, subModule, ownerCD, inLogLevel, inLogRecType, inResource, inMessageCD, inMessageValues)));
                            retry++;
                            Thread.Sleep(INIBRGLogSetting.INIInstance.LogWriteRetryIntervalMilliseconds);
                            continue;
                        }
                        doWriteErrorEventLog("BRGLogCommon", 9999, BRGResource.GetMessage(9999, doGetExceptionMessage(ex, subModule, ownerCD, inLogLevel, inLogRecType, inResource, inMessageCD, inMessageValues)));
                        break;
                    }
                }
            }

            // The event log step runs whether or not the file write succeeded.
            if (doCheckWriteEventLog(inUseWriteEventLog, inLogLevel))
            {
                try
                {
                    // Any High-level entry becomes an error entry. Below High, the Error type also
                    // becomes an error entry, Information becomes an information entry, and every
                    // other type becomes a warning. The module name is used as the source and the
                    // message code as the event id.
                    if(inLogLevel == LogLevelCode.High)
                    {
                        doWriteErrorEventLog(m_ModuleName, inMessageCD, doGetEventlogMessage(subModule, ownerCD, message));
                    }
                    else if (inLogRecType == LogRecTypeCode.Error)
                    {
                        doWriteErrorEventLog(m_ModuleName, inMessageCD, doGetEventlogMessage(subModule, ownerCD, message));
                    }
                    else if(inLogRecType == LogRecTypeCode.Information)
                    {
                        doWriteInformationEventLog(m_ModuleName, inMessageCD, doGetEventlogMessage(subModule, ownerCD, message));
                    }
                    else
                    {
                        doWriteWarningEventLog(m_ModuleName, inMessageCD, doGetEventlogMessage(subModule, ownerCD, message));
                    }
                   
                }
                catch (Exception ex)
                {
                    // A failure here is reported as 9998 through a fresh error entry under the
                    // BRGLogCommon source.
                    doWriteErrorEventLog("BRGLogCommon", 9998, BRGResource.GetMessage(9998, doGetExceptionMessage(ex, subModule, ownerCD, inLogLevel, inLogRecType, inResource, inMessageCD, inMessageValues)));
                }
            }
        }

        /// <summary>
        /// The checks run in order. The switch off means no event log entry. A High level always
        /// goes through. A High threshold then blocks everything else. An EveryTime or Low
        /// threshold admits everything. Otherwise, only Middle-level entries pass. For example, a
        /// Middle threshold with a Low entry returns false.
        /// </summary>
        private Boolean doCheckWriteEventLog(Boolean inUseWriteEventLog, LogLevelCode inLogLevel)
        {
            if (!inUseWriteEventLog) return false;
            if (inLogLevel == LogLevelCode.High) return true;
            if (UseWriteEventLogLebel == LogLevelCode.High) return false;
            if (UseWriteEventLogLebel == LogLevelCode.EveryTime) return true;
            if (UseWriteEventLogLebel == LogLevelCode.Low) return true;
            if (inLogLevel == LogLevelCode.Middle) return true;
            return false;
        }

        /// <summary>
        /// The diagnostic block lists the writer's module name and the call's inputs, one labelled
        /// line each, with null and empty values shown as markers. The message arguments are joined
        /// as CSV. A blank line follows, then the exception text from
        /// UserException.GetExceptionMessage.
        /// </summary>
        private String doGetExceptionMessage(Exception inException, String inSubModule, String inOwnerCD, LogLevelCode inLogLevel, LogRecTypeCode inLogRecType, ResourceBase inResource, Int32 inMessageCD, params String[] inMessageValues)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("ModuleName    : " + doGetStringObject(m_ModuleName) + Environment.NewLine);
            builder.Append("SubModuleName : " + doGetStringObject(inSubModule) + Environment.NewLine);
            builder.Append("OwnerCD       : " + doGetStringObject(inOwnerCD) + Environment.NewLine);
            builder.Append("LogLevel      : " + doGetStringObject(inLogLevel.ToString()) + Environment.NewLine);
            builder.Append("LogRecType    : " + inLogRecType.ToString() + Environment.NewLine);
            builder.Append("ResourceName  : " + doGetStringObject(inResource.ResourceName) + Environment.NewLine);
            builder.Append("MessageCD     : " + inMessageCD.ToString() + Environment.NewLine);
            CSV values = new CSV(inMessageValues.Length);
            for (Int32 i = 0; i < inMessageValues.Length; i++) values[i] = doGetStringObject(inMessageValues[i]);
            builder.Append("SubModuleName : " + values.Plain + Environment.NewLine);
            builder.Append(Environment.NewLine);

            builder.Append(UserException.GetExceptionMessage(inException));
            return builder.ToString();
        }

        /// <summary>
        /// Null and empty get different markers, so the diagnostic text shows which one was passed.
        /// </summary>
        private String doGetStringObject(String inString)
        {
            if (String.IsNullOrEmpty(inString))
            {
                return (inString == null) ? "<null>" : "<empty>";
            }
            return inString;
        }

        private String doGetEventlogMessage(String inSubModule, String inOwnerCD, String inMessage)
        {
            String subModule;
            if (OmitSubModuleInEventLog)
                subModule = String.Empty;
            else
                subModule = inSubModule;
            // When OmitSubModuleInEventLog is set, the empty sub module makes GetEventlogMessage
            // drop the Sub Module line.
            return GetEventlogMessage(subModule, inOwnerCD, inMessage);
        }
        
        public static String GetEventlogMessage(String inSubModule, String inOwnerCD, String inMessage)
        {
            // With both values empty, the message is returned unchanged. With sub module "S" and
            // an empty owner, the result is "Sub Module:S", a newline, a blank line, then the
            // message.
            if (inSubModule.Length == 0 && inOwnerCD.Length == 0) return inMessage;
            StringBuilder builder = new StringBuilder();
            if (inSubModule.Length != 0) builder.Append("Sub Module:" + inSubModule + Environment.NewLine);
            if (inOwnerCD.Length != 0) builder.Append("Owner CD:" + inOwnerCD + Environment.NewLine);
            builder.Append(Environment.NewLine + inMessage);
            return builder.ToString();
        }

        private void doWriteInformationEventLog(String inSource, Int32 inMessageCD, String inMessage)
        {
            // Each entry opens and disposes its own EventLogWriter for the given source. This
            // method is shared by normal entries and by failure reports.
            using (EventLogWriter eventLogWriter = new EventLogWriter(inSource))
            {
                eventLogWriter.WriteInformationMessage(inMessageCD, inMessage);
            }
        }

        private void doWriteWarningEventLog(String inSource, Int32 inMessageCD, String inMessage)
        {
            using (EventLogWriter eventLogWriter = new EventLogWriter(inSource))
            {
                eventLogWriter.WriteWarningMessage(inMessageCD, inMessage);
            }
        }

        private void doWriteErrorEventLog(String inSource, Int32 inMessageCD, String inMessage)
        {
            using (EventLogWriter eventLogWriter = new EventLogWriter(inSource))
            {
                eventLogWriter.WriteErrorMessage(inMessageCD, inMessage);
            }
        }

        /// <summary>
        /// レコード種別から対応するログレベルを取得します。
        /// </summary>
        /// <param name="inLogRecType">レコード種別</param>
        /// <returns>ログレベル</returns>
        public static LogLevelCode GetLogLevel(LogRecTypeCode inLogRecType)
        {
            // Debug and Unknown map to Low. Error, Critical and FailureAudit map to High. Every
            // other type, such as Information, Warning or Verbose, maps to Middle.
            if(inLogRecType == LogRecTypeCode.Debug)
            {
                return LogLevelCode.Low;
            }
            else if (inLogRecType == LogRecTypeCode.Unknown)
            {
                return LogLevelCode.Low;
            }
            else if (inLogRecType == LogRecTypeCode.Error)
            {
                return LogLevelCode.High;
            }
            else if (inLogRecType == LogRecTypeCode.Critical)
            {
                return LogLevelCode.High;
            }
            else if (inLogRecType == LogRecTypeCode.FailureAudit)
            {
                return LogLevelCode.High;
            }
            return LogLevelCode.Middle;
        }

        /// <summary>
        /// 指定したログレベルが書き込み対象であるかを確認します。
        /// </summary>
        /// <param name="inLogLevel">ログレベル</param>
        /// <returns>書き込み対象である場合にtrue、書き込み対象でない場合にfalse</returns>
        public static Boolean LogWriteCheck(LogLevelCode inLogLevel)
        {
            // An EveryTime level is always written. Under NoNeeds, nothing else is written.
            // Minimum allows High only, and Middle allows High and Middle. Any other setting lets
            // every level through, including Low.
            if (inLogLevel == LogLevelCode.EveryTime) return true;

            if (BRGEnvironments.LogWriteLevel == BRGEnvironments.LogWriteLevelCode.NoNeeds) return false;

            if (BRGEnvironments.LogWriteLevel == BRGEnvironments.LogWriteLevelCode.Minimum)
            {
                if (inLogLevel == LogLevelCode.High) return true;
                return false;
            }

            if (BRGEnvironments.LogWriteLevel == BRGEnvironments.LogWriteLevelCode.Middle)
            {
                if (inLogLevel == LogLevelCode.High) return true;
                if (inLogLevel == LogLevelCode.Middle) return true;
                return false;
            }

            return true;
        }

    }
}
