/*
 * Resolves a host name to its first IPv4 address and retries the failures that the settings mark
 * as retryable. GetIPAddress runs a loop of up to MaximumRetryCount+1 lookups through
 * doTryGetHostAddresses, which turns each Dns.GetHostAddresses outcome into OK, Retry or DNSError.
 * In Flush_Retry mode each retry first goes through doFrush, which looks the name up again and
 * runs ipconfig /flushdns under a WaitMutex. Settings come from the shared INIDNSRecovery
 * instance, and every warning goes through the caller's DNSRecoveryMessageInfo. A stop request
 * returns the host name unchanged, while a hard error or used-up retries throws
 * DNSRecoveryException tagged with a fresh GUID that also appears in the log.
 */
using System;
using System.Net;
using System.Net.Sockets;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
  /// <summary>
  /// DNS障害リカバリです
  /// </summary>
  public class DNSRecovery
  {
    /// <summary>
    /// DNS.GetHostAddressesの結果コードです
    /// </summary>
    private enum TryGetHostAddressesResult : int
    {
      /// <summary>
      /// OK
      /// </summary>
      OK = 100,

      /// <summary>
      /// リトライ
      /// </summary>
      Retry = 200,

      /// <summary>
      /// DNS異常
      /// </summary>
      DNSError = 300,

    }

    /// <summary>
    /// DNSのIP変換(MachineNameToIPAddress)で障害が発生した場合、障害のリカバリを行います
    /// </summary>
    /// <param name="inMessageInfo">メッセージ情報</param>
    /// <param name="inHostName">ホスト名</param>
    /// <returns>IPアドレス</returns>
    public static string GetIPAddress(DNSRecoveryMessageInfo inMessageInfo, string inHostName)
    {
      // Settings are read from the process-wide instance on each call; with NoRecovery the host
      // name itself is returned, so callers get back exactly what they passed in.
      INIDNSRecovery tINIDNSRecovery = INIDNSRecovery.GetInstance();

      //障害リカバリ無は、そのまま帰ります
      if ( tINIDNSRecovery.RecoveryType == INIDNSRecovery.RecoveryTypeCode.NoRecovery )
      {
        return inHostName;
      }

      int tCounter;
      string tIPv4Address;
      TryGetHostAddressesResult tTryGetHostAddressesResult;
      string tMessageValue1;
      string tMessageValue2;
      
      //リトライ
      for ( tCounter = 0; tCounter < tINIDNSRecovery.MaximumRetryCount + 1; tCounter++ )
      {
        // Counter 0 is the first lookup and gets no wait, flush or success warning; counters
        // 1..MaximumRetryCount are retries. With the defaults of 50 and 1000 ms that is 51 lookups
        // and up to 50 sleeps, about 50 seconds before giving up.
        if ( tCounter != 0 )
        {
          //終了要求がきているかチェック
          if ( inMessageInfo.NTServiceBase.StopRequested )
          {
            return inHostName;
          }

          //インターバル
          System.Threading.Thread.Sleep(tINIDNSRecovery.RetryIntervalMilliseconds);

          //Flush
          if ( tINIDNSRecovery.RecoveryType == INIDNSRecovery.RecoveryTypeCode.Flush_Retry )
          {
            // Only OK or DNSError from doFrush ends the call here; Retry falls through to the
            // ordinary lookup below, so after a flush the name is looked up again in the same
            // pass.
            tTryGetHostAddressesResult = doFrush(tINIDNSRecovery, inMessageInfo, inHostName, tCounter, out tIPv4Address);
            if ( tTryGetHostAddressesResult == TryGetHostAddressesResult.OK )
            {
              // This address came from the lookup doFrush makes before flushing, so the counter
              // carries that tag, for example "2(Before DNS Flush)".
              inMessageInfo.WriteLogWarningMessage(1300, inHostName, tIPv4Address, doGetCounterEdit(tCounter, true));
              return tIPv4Address;
            }
            if ( tTryGetHostAddressesResult == TryGetHostAddressesResult.DNSError )
            {
              // The same GUID goes into the log entry and the exception message, so a caught
              // exception can be matched to its log line.
              tMessageValue1 = GUID.GetGUID();
              inMessageInfo.WriteLogWarningMessage(1310, inHostName, doGetCounterEdit(tCounter, true), tMessageValue1);
              throw new DNSRecoveryException("Host Name Resolve Error [" + tMessageValue1 + "]");
            }
          }
        }

        //終了要求がきているかチェック
        if ( inMessageInfo.NTServiceBase.StopRequested )
        {
          // This stop path is also reached on the first pass, since the check above runs only on
          // retries.
          return inHostName;
        }

        //GetHostAddresses
        tTryGetHostAddressesResult = doTryGetHostAddresses(tINIDNSRecovery, inMessageInfo, inHostName, tCounter, false, out tIPv4Address);
        if ( tTryGetHostAddressesResult == TryGetHostAddressesResult.OK )
        {
          // A warning is written only when the address came on a retry; a success on the first try
          // is silent.
          if ( tCounter != 0 )
          {
            inMessageInfo.WriteLogWarningMessage(1300, inHostName, tIPv4Address, doGetCounterEdit(tCounter, false));
          }
          return tIPv4Address;
        }
        if ( tTryGetHostAddressesResult == TryGetHostAddressesResult.DNSError )
        {
          tMessageValue1 = GUID.GetGUID();
          inMessageInfo.WriteLogWarningMessage(1310, inHostName, doGetCounterEdit(tCounter, false), tMessageValue1);
          throw new DNSRecoveryException("Host Name Resolve Error [" + tMessageValue1 + "]");
        }
      }

      // Reached only when every lookup returned Retry; the log shows the configured retry count,
      // e.g. "50", not the number of lookups made (51).
      tMessageValue2 = GUID.GetGUID();
      inMessageInfo.WriteLogWarningMessage(1320, inHostName, tINIDNSRecovery.MaximumRetryCount.ToString("#,##0"), tMessageValue2);
      throw new DNSRecoveryException("Host Name Resolve Error [" + tMessageValue2 + "]");
    }

    /// <summary>
    /// Flushを行います
    /// </summary>
    /// <param name="inINIDNSRecovery">DNS障害リカバリ</param>
    /// <param name="inMessageInfo">メッセージ情報</param>
    /// <param name="inHostName">ホスト名</param>
    /// <param name="inCounter">カウンター</param>
    /// <param name="outIPv4Address">IPv4アドレス</param>
    /// <returns>DNS.GetHostAddressesの結果コード</returns>
    private static TryGetHostAddressesResult doFrush
    (
      INIDNSRecovery inINIDNSRecovery,
      DNSRecoveryMessageInfo inMessageInfo,
      string inHostName,
      int inCounter,
      out string outIPv4Address
    )
    {
      TryGetHostAddressesResult rTryGetHostAddressesResult;
      outIPv4Address = null;

      //1回目のみのとき
      if ( inINIDNSRecovery.Flush1stOnly && inCounter != 1 )
      {
        // With Flush1stOnly set, the flush is tried only on the first retry (counter 1); later
        // retries get Retry at once and go straight to the normal lookup.
        return TryGetHostAddressesResult.Retry;
      }

      // Inside a WaitMutex keyed by this class's full name, the name is looked up once more before
      // flushing; OK or DNSError from that lookup ends here with no flush.
      using ( new WaitMutex(typeof(DNSRecovery).FullName) )
      {
        //GetHostAddresses
        rTryGetHostAddressesResult = doTryGetHostAddresses(inINIDNSRecovery, inMessageInfo, inHostName, inCounter, true, out outIPv4Address);
        if ( rTryGetHostAddressesResult != TryGetHostAddressesResult.Retry ) { return rTryGetHostAddressesResult; }

        //「ipconfig /flushdns」
        System.Diagnostics.Process tProcess = ProcessControl.CreateProcessWithWait("cmd", "/c ipconfig /flushdns");
        // A nonzero exit code counts as a hard DNSError and makes GetIPAddress throw; code 0 logs
        // the flush and returns Retry so the caller looks the name up again.
        if ( tProcess.ExitCode != 0 )
        {
          inMessageInfo.WriteLogWarningMessage(1200, tProcess.ExitCode.ToString(), inHostName);
          return TryGetHostAddressesResult.DNSError;
        }

        inMessageInfo.WriteLogWarningMessage(1210, inHostName);
        return TryGetHostAddressesResult.Retry;
      }
    }

    /// <summary>
    /// DNS.GetHostAddressesを行います
    /// </summary>
    /// <param name="inINIDNSRecovery">DNS障害リカバリ</param>
    /// <param name="inMessageInfo">メッセージ情報</param>
    /// <param name="inHostName">ホスト名</param>
    /// <param name="inCounter">カウンター</param>
    /// <param name="inDNSFlush">DNSFlush後のとき true</param>
    /// <param name="outIPv4Address">IPv4アドレス</param>
    /// <returns>DNS.GetHostAddressesの結果コード</returns>
    private static TryGetHostAddressesResult doTryGetHostAddresses
    (
      INIDNSRecovery inINIDNSRecovery,
      DNSRecoveryMessageInfo inMessageInfo,
      string inHostName,
      int inCounter,
      bool inDNSFlush,
      out string outIPv4Address
    )
    {
      // outIPv4Address stays null for every result except OK.
      outIPv4Address = null;
      try
      {
        // Any exception from the lookup is turned into a result code below and never leaves this
        // method.
        IPAddress[] tIPAddresses = Dns.GetHostAddresses(inHostName);
        outIPv4Address = doGetIPv4(inMessageInfo, inHostName, tIPAddresses);
        // A lookup that succeeds but has no IPv4 entry, such as one with only IPv6 addresses, is
        // retried only when RetryIPv4NotFound is set; otherwise it is a hard error.
        if ( outIPv4Address == null )
        {
          //リトライ
          if ( inINIDNSRecovery.RetryIPv4NotFound )
          {
            inMessageInfo.WriteLogWarningMessage(1100, inHostName, doGetCounterEdit(inCounter, inDNSFlush));
            return TryGetHostAddressesResult.Retry;
          }

          inMessageInfo.WriteLogWarningMessage(1110, inHostName, doGetCounterEdit(inCounter, inDNSFlush));
          return TryGetHostAddressesResult.DNSError;
        }
        return TryGetHostAddressesResult.OK;
      }
      catch ( SocketException tSocketException )
      {
        int tErrorCode = tSocketException.ErrorCode;
        string tValue = tErrorCode.ToString();

        // The socket error code is matched as decimal text against RetryErrorCodePattern; with the
        // default pattern only the four listed codes retry, and any other code, say 10060, becomes
        // DNSError.
        if ( CheckMethod.RegularExpression(tValue, inINIDNSRecovery.RetryErrorCodePattern, true) )
        {
          //リトライ可能エラーコード
          inMessageInfo.WriteLogWarningMessage(1000, tValue, inHostName, doGetCounterEdit(inCounter, inDNSFlush), tSocketException.Message);
          return TryGetHostAddressesResult.Retry;
        }

        inMessageInfo.WriteLogWarningMessage(1010, tValue, inHostName, doGetCounterEdit(inCounter, inDNSFlush), tSocketException.Message);
        return TryGetHostAddressesResult.DNSError;
      }
      catch ( Exception tException )
      {
        // Exceptions other than SocketException are never retried.
        inMessageInfo.WriteLogWarningMessage(1020, inHostName, doGetCounterEdit(inCounter, inDNSFlush), UserException.GetExceptionMessage(tException));
        return TryGetHostAddressesResult.DNSError;
      }
    }

    /// <summary>
    /// IPv4を取得します
    /// </summary>
    /// <param name="inMessageInfo">メッセージ情報</param>
    /// <param name="inHostName">ホスト名</param>
    /// <param name="inIPAddresses">IPアドレス配列</param>
    /// <returns>IPv4</returns>
    private static string doGetIPv4(DNSRecoveryMessageInfo inMessageInfo, string inHostName, IPAddress[] inIPAddresses)
    {
      // Takes the first IPv4 address in the order returned and skips IPv6 entries; an empty array
      // gives null.
      foreach ( IPAddress tIPAddress in inIPAddresses )
      {
        if ( tIPAddress.AddressFamily == AddressFamily.InterNetwork )
        {
          return tIPAddress.ToString();
        }
      }

      return null;
    }
    
    /// <summary>
    /// カウンターのメッセージを編集します
    /// </summary>
    /// <param name="inCounter">カウンター</param>
    /// <param name="inDNSFlush">DNSFlush後のとき true</param>
    /// <returns>カウンターのメッセージ</returns>
    private static string doGetCounterEdit(int inCounter, bool inDNSFlush)
    {
      // The counter is formatted with digit grouping, e.g. 3 gives "3", or "3(Before DNS Flush)"
      // when inDNSFlush is true.
      if ( inDNSFlush )
      {
        return inCounter.ToString("#,##0") + "(Before DNS Flush)";
      }
      return inCounter.ToString("#,##0");
    }
  }
}
