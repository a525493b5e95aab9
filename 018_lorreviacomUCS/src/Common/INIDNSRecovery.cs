/*
 * Loads the DNS recovery settings from UCSDNSRecovery.ini in the INI folder once, on the first
 * GetInstance call, and shares that one instance across the process. Each key falls back to a
 * default when absent: no recovery, the listed retryable socket codes, no retry when IPv4 is
 * missing, a flush on the first retry only, 50 retries, 1000 ms between tries and no text log
 * folder. A configured log folder that fails its path check makes the load throw.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
  /// <summary>
  /// DNS障害リカバリ
  /// </summary>
  public class INIDNSRecovery
  {
    //DNS障害リカバリ
    private static INIDNSRecovery s_INIDNSRecovery;

    private const string c_FileName                     = "UCSDNSRecovery.ini";

    private const string c_RecoveryType                 = "RecoveryType";

    private const string c_RetryErrorCodePattern        = "RetryErrorCodePattern";

    private const string c_RetryIPv4NotFound            = "RetryIPv4NotFound";

    private const string c_Flush1stOnly                 = "Flush1stOnly";

    private const string c_MaximumRetryCount            = "MaximumRetryCount";

    private const string c_RetryIntervalMilliseconds    = "RetryIntervalMilliseconds";

    private const string c_LogFolderPath                = "LogFolderPath";

    /// <summary>
    /// DNS障害リカバリのリカバリ種類コードです
    /// </summary>
    public enum RecoveryTypeCode : int
    {
      /// <summary>
      /// 障害リカバリ無
      /// </summary>
      NoRecovery = 100,

      /// <summary>
      /// リトライ
      /// </summary>
      Retry = 200,

      /// <summary>
      /// フラッシュ リトライ
      /// </summary>
      Flush_Retry = 300,
    }

    /// <summary>
    /// インスタンスを取得します
    /// </summary>
    /// <returns>INIDNSRecovery</returns>
    public static INIDNSRecovery GetInstance()
    {
      // If doLoad throws, the field stays null, so the next call reads the file again.
      if ( s_INIDNSRecovery == null )
      {
        s_INIDNSRecovery = new INIDNSRecovery();
      }
      return s_INIDNSRecovery;
    }

    /// <summary>
    /// リカバリ種類
    /// </summary>
    public RecoveryTypeCode RecoveryType { get; private set; }

    /// <summary>
    /// リトライ可能なエラーコードの正規表現です
    /// </summary>
    public string RetryErrorCodePattern { get; private set; }

    /// <summary>
    /// IPv4Addressが見つからなくてもリトライする
    /// </summary>
    public bool RetryIPv4NotFound { get; private set; }

    /// <summary>
    /// 失敗時の初回のみipconfig /flushdnsを実行する
    /// </summary>
    public bool Flush1stOnly { get; private set; }

    /// <summary>
    /// 失敗時のリトライ回数
    /// </summary>
    public int MaximumRetryCount { get; private set; }

    /// <summary>
    /// リトライ時のインターバル（ミリ秒）
    /// </summary>
    public int RetryIntervalMilliseconds { get; private set; }

    /// <summary>
    /// ログフォルダパス
    /// </summary>
    public string LogFolderPath { get; private set; }

    /// <summary>
    /// コンストラクタです
    /// </summary>
    private INIDNSRecovery()
    {
      doLoad();
    }

    /// <summary>
    /// ロードします
    /// </summary>
    private void doLoad()
    {
      INIFile tINIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

      // The integer is cast without a range check. Only 100 turns recovery off and only 300 adds
      // flushing, so any other value, e.g. 250, behaves as plain Retry.
      this.RecoveryType = (RecoveryTypeCode)tINIFile[c_RecoveryType].GetIntSingleValue((int)RecoveryTypeCode.NoRecovery);
      this.RetryErrorCodePattern = tINIFile[c_RetryErrorCodePattern].GetStringSingleValue("^(11001|11002|11003|11004)$");
      this.RetryIPv4NotFound = tINIFile[c_RetryIPv4NotFound].GetBoolSingleValue(false);
      this.Flush1stOnly = tINIFile[c_Flush1stOnly].GetBoolSingleValue(true);
      // This counts retries after the first lookup, so 50 means up to 51 lookups and 0 means a
      // single lookup; a negative value makes GetIPAddress throw without any lookup.
      this.MaximumRetryCount = tINIFile[c_MaximumRetryCount].GetIntSingleValue(50);
      this.RetryIntervalMilliseconds = tINIFile[c_RetryIntervalMilliseconds].GetIntSingleValue(1000);
      this.LogFolderPath = tINIFile[c_LogFolderPath].GetStringSingleValue(string.Empty);

      // The path is checked only when it is set; an empty value is allowed and turns the text log
      // off.
      if ( !string.IsNullOrEmpty(LogFolderPath) )
      {
        CheckPathResultCode tCheckPathResultCode = FileControl.CheckFolderPath(LogFolderPath);
        if ( tCheckPathResultCode != CheckPathResultCode.OK )
        {
          throw new UserException("UCSDNSRecovery.ini LogFolderPath Error " + tCheckPathResultCode.ToString());
        }
      }
    }
  }
}
