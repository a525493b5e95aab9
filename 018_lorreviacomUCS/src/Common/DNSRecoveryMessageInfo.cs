/*
 * Carries the service, owner code and sub-module that DNS recovery logs under, and writes each
 * message twice: to the service log through NTServiceBase and, when a log folder is configured, as
 * a CSV line in a daily text file. Message codes are turned into text by one
 * UCSDNSRecoveryResource shared by all instances. Building an instance while recovery is enabled
 * writes the start warning, so each construction adds one log entry.
 */
using System;
using System.Linq;
using System.Text;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Common
{
  /// <summary>
  /// DNS障害リカバリメッセージ情報です
  /// </summary>
  public class DNSRecoveryMessageInfo
  {
    /// <summary>
    /// Used only for its name: ToString gives the level text, e.g. "Warning", which goes into the
    /// second CSV field.
    /// </summary>
    private enum LogLevelCode : int
    {
      Information = 0,
      Warning     = 1,
      Error       = 2,
    }

    private static UCSDNSRecoveryResource s_UCSDNSRecoveryResource;

    /// <summary>
    /// リソースです
    /// </summary>
    public UCSDNSRecoveryResource UCSDNSRecoveryResource
    {
      get
      {
        // Created on first access and kept in a static field, so every instance reads the same
        // resource object.
        if ( s_UCSDNSRecoveryResource == null )
        {
          s_UCSDNSRecoveryResource = new UCSDNSRecoveryResource("UCSDNSRecovery");
        }
        return s_UCSDNSRecoveryResource;
      }
    }

    /// <summary>
    /// NTServiceBase4UCSGrandServiceです
    /// </summary>
    public NTServiceBase4UCSGrandService NTServiceBase { get; private set; }

    /// <summary>
    /// オーナーコード
    /// </summary>
    public string OwnerCD { get; private set; }

    /// <summary>
    /// サブモジュール
    /// </summary>
    public string SubModule { get; private set; }

    /// <summary>
    /// ログフォルダパス
    /// </summary>
    public string LogFolderPath { get; private set; }

    /// <summary>
    /// コンストラクタです
    /// </summary>
    /// <param name="inNTServiceBase">NTServiceBase4UCSGrandService</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inSubModule">サブモジュール</param>
    public DNSRecoveryMessageInfo(NTServiceBase4UCSGrandService inNTServiceBase, string inOwnerCD, string inSubModule)
    {
      this.NTServiceBase = inNTServiceBase;
      this.OwnerCD = inOwnerCD;
      // The sub-module gets a fixed suffix, e.g. "Mail" becomes "Mail/UCSDNSRecovery", in both the
      // service log and the text log.
      this.SubModule = inSubModule + "/UCSDNSRecovery";

      INIDNSRecovery tINIDNSRecovery = INIDNSRecovery.GetInstance();
      this.LogFolderPath = tINIDNSRecovery.LogFolderPath;

      if ( tINIDNSRecovery.RecoveryType != INIDNSRecovery.RecoveryTypeCode.NoRecovery )
      { 
        //「DNS障害リカバリ開始 RecoveryType=[{0}]」
        this.WriteLogWarningMessage(9000, tINIDNSRecovery.RecoveryType.ToString());
      }
    }

    /// <summary>
    /// LogDebugを行います
    /// </summary>
    /// <param name="inMessage">メッセージ</param>
    public void WriteLogDebugMessage(string inMessage)
    {
      // Debug messages go only to the service log; no text log line is written for them.
      this.NTServiceBase.WriteDebugMessage(this.SubModule, this.OwnerCD, inMessage);
    }

    /// <summary>
    /// LogInformationを行います
    /// </summary>
    /// <param name="inMessageCD">メッセージCD</param>
    /// <param name="inMessageValues">メッセージ出力値</param>
    public void WriteLogInformationMessage(int inMessageCD, params string[] inMessageValues)
    {
      this.NTServiceBase.WriteInformationMessage(this.SubModule, this.OwnerCD, this.UCSDNSRecoveryResource, inMessageCD, inMessageValues);
      doWriteTextLog(LogLevelCode.Information, inMessageCD, inMessageValues);
    }

    /// <summary>
    /// LogWarningを行います
    /// </summary>
    /// <param name="inMessageCD">メッセージCD</param>
    /// <param name="inMessageValues">メッセージ出力値</param>
    public void WriteLogWarningMessage(int inMessageCD, params string[] inMessageValues)
    {
      this.NTServiceBase.WriteWarningMessage(this.SubModule, this.OwnerCD, this.UCSDNSRecoveryResource, inMessageCD, inMessageValues);
      doWriteTextLog(LogLevelCode.Warning, inMessageCD, inMessageValues);
    }

    /// <summary>
    /// LogErrorを行います
    /// </summary>
    /// <param name="inMessageCD">メッセージCD</param>
    /// <param name="inMessageValues">メッセージ出力値</param>
    public void WriteLogErrorMessage(int inMessageCD, params string[] inMessageValues)
    {
      this.NTServiceBase.WriteErrorMessage(this.SubModule, this.OwnerCD, this.UCSDNSRecoveryResource, inMessageCD, inMessageValues);
      doWriteTextLog(LogLevelCode.Error, inMessageCD, inMessageValues);
    }

    /// <summary>
    /// テキストログを出力します
    /// </summary>
    /// <param name="inLogLevel">ログレベル</param>
    /// <param name="inMessageCD">メッセージCD</param>
    /// <param name="inMessageValues">メッセージ出力値</param>
    private void doWriteTextLog(LogLevelCode inLogLevel, int inMessageCD, params string[] inMessageValues)
    {
      // An empty LogFolderPath, which is the INI default, turns the text log off.
      if ( string.IsNullOrEmpty(this.LogFolderPath) )
      {
        return;
      }

      UTCDateTime tUTCDateTime = UTCDateTime.NowDateTime;

      //メッセージ
      CSV tCSV = new CSV(6);
      tCSV[0] = tUTCDateTime.SaveLocalDateTime;
      tCSV[1] = inLogLevel.ToString();

      tCSV[2] = this.SubModule;
      tCSV[3] = this.OwnerCD;
      tCSV[4] = inMessageCD.ToString();
      // Line breaks in the formatted message become tabs, so one message stays on one line of the
      // file.
      tCSV[5] = this.UCSDNSRecoveryResource.GetMessage(inMessageCD, inMessageValues).Replace(Environment.NewLine, "\t");


      // There is one file per day, named SaveDate plus ".log". The WaitMutex name includes the
      // file name, so writers to the same day's file share one lock and other days' files use
      // other names.
      string tFileName = tUTCDateTime.SaveDate + ".log";

      using ( new WaitMutex(typeof(DNSRecoveryMessageInfo).FullName + "." + tFileName) )
      {
        // The file is opened in append mode with FileShare.ReadWrite and UTF-8, and closed after
        // each single write.
        using ( TextWriter tTextWriter = new TextWriter(System.IO.Path.Combine(this.LogFolderPath, tFileName), System.IO.FileShare.ReadWrite, System.IO.FileMode.Append, System.Text.Encoding.UTF8) )
        {
          tTextWriter.Write(tCSV.Plain);
        }
      }
    }
  }
}
