/*
 * Loads the bridge log settings from the BRGLogSetting.ini file once per process and shares them
 * through INIInstance. The first access builds the instance inside a WaitMutex block, with a
 * second null check. Later calls return the cached object, so edits to the file after that point
 * are not picked up. BRGLogHeader takes its write formats from here, and BRGLogReader takes its
 * page size.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ブリッジログの設定
    /// </summary>
    public class INIBRGLogSetting
    {
        #region == 定数 ==

        /// <summary>
        /// Name of the WaitMutex used while the shared instance is created.
        /// </summary>
        private const string c_WaitMutexString = "lorrevia.com.AWS.Common.INIBRGLogSetting";
        public const string c_FileName = "BRGLogSetting.ini";

        private const string c_BRGLogHeadFormat = "BRGLogHeadFormat";
        private const string c_BRGLogRecordFormat = "BRGLogRecordFormat";
        private const string c_EventLogHeadFormat = "EventLogHeadFormat";
        private const string c_EventLogRecordFormat = "EventLogRecordFormat";
        private const string c_PageRecordCount = "PageRecordCount";
        private const string c_LogWriteRetryCount = "LogWriteRetryCount";
        private const string c_LogWriteRetryIntervalMilliseconds = "LogWriteRetryIntervalMilliseconds";

        #endregion

        #region == クラス内変数 ==

        private static INIBRGLogSetting s_INIBRGLogSetting;

        #endregion

        #region == プロパティ ==
        /// <summary>
        /// ブリッジログ自身のInstance
        /// </summary>
        public static INIBRGLogSetting INIInstance
        {
            get
            {
                // The outer check skips the mutex once the instance exists. The inner check stops
                // a caller that waited on the mutex from building a second instance.
                if ( s_INIBRGLogSetting == null )
                {
                    using ( new WaitMutex ( c_WaitMutexString ) )
                    {
                        if ( s_INIBRGLogSetting == null ) s_INIBRGLogSetting = new INIBRGLogSetting ();
                    }
                }
                return s_INIBRGLogSetting;
            }
        }
        /// <summary>
        /// ブリッジログのヘッダー記入フォーマット
        /// </summary>
        public BridgeLogFormatCode BRGLogHeadFormat { get; private set; }
        /// <summary>
        /// ブリッジログレコードの記入フォーマット
        /// </summary>
        public BridgeLogFormatCode BRGLogRecordFormat { get; private set; }
        /// <summary>
        /// イベントログのヘッダー記入フォーマット
        /// </summary>
        public BridgeLogFormatCode EventLogHeadFormat { get; private set; }
        /// <summary>
        /// イベントログレコードの記入フォーマット
        /// </summary>
        public BridgeLogFormatCode EventLogRecordFormat { get; private set; }
        /// <summary>
        /// ページのレコード数
        /// </summary>
        public int PageRecordCount { get; private set; }
        /// <summary>
        /// ログ記録失敗リトライ回数
        /// </summary>
        public int LogWriteRetryCount { get; private set; }
        /// <summary>
        /// ログ記録失敗リトライインターバル
        /// </summary>
        public int LogWriteRetryIntervalMilliseconds { get; private set; }

        #endregion

        #region == コンストラクタ ==

        /// <summary>
        /// Private, so INIInstance is the only way to obtain the settings.
        /// </summary>
        private INIBRGLogSetting ()
        {
            // The file is read from the INI folder of the bridge system code.
            INIFile wINIFile = new INIFile ( new BRGEnvironments ( BRGEnvironments.BridgeSystemCD ).INIFileFolderPath, c_FileName, false, false );
            // Each key falls back to a default when the file gives no value: 200 for the four
            // formats, 2500 records per page, 3 retries and 500 ms between retries.
            BRGLogHeadFormat = ( BridgeLogFormatCode ) wINIFile[c_BRGLogHeadFormat].GetIntSingleValue ( 200 );
            BRGLogRecordFormat = ( BridgeLogFormatCode ) wINIFile[c_BRGLogRecordFormat].GetIntSingleValue ( 200 );
            EventLogHeadFormat = ( BridgeLogFormatCode ) wINIFile[c_EventLogHeadFormat].GetIntSingleValue ( 200 );
            EventLogRecordFormat = ( BridgeLogFormatCode ) wINIFile[c_EventLogRecordFormat].GetIntSingleValue ( 200 );
            // BRGLogReader uses this as the divisor in its page arithmetic.
            PageRecordCount = wINIFile[c_PageRecordCount].GetIntSingleValue ( 2500 );
            LogWriteRetryCount = wINIFile[c_LogWriteRetryCount].GetIntSingleValue ( 3 );
            LogWriteRetryIntervalMilliseconds = wINIFile[c_LogWriteRetryIntervalMilliseconds].GetIntSingleValue ( 500 );
        }
        #endregion
    }
}
