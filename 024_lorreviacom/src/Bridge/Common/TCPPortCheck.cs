/*
 * Tests whether a TCP connection to a host and port opens within a time limit, blocking the caller
 * until it knows. Check starts an asynchronous connect whose callback only sets a
 * ManualResetEvent, waits on that event for TimeoutMilliseconds, then calls EndConnect to learn
 * whether the connect succeeded. Results come back as the boolean return plus ResultMessage and
 * RoundTripTime, which each call resets first.
 */
using System;

using System.Net.Sockets;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 指定されたポートにTCPで接続するTCPClientを生成し、
    /// 接続試験を行います。
    /// </summary>
    /// <remarks>
    /// .NET Frameworkでタイムアウト時間付きのTCP接続テストを、
    /// 同期的に処理できる様にしました。
    /// </remarks>
    public class TCPPortCheck
    {
        /// <summary>
        /// TCPクライアントのタイムアウト監視に使用するシグナル。
        /// </summary>
        private ManualResetEvent m_ManualResetEvent;

        /// <summary>
        /// FQDN or IPv4 assress。    
        /// </summary>
        public string FQDN
        {
            get;
            private set;
        }

        /// <summary>
        /// 対象ポート。
        /// </summary>
        public int PortNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// 試験タイムアウト時間。
        /// 送信タイムアウト時間、受信タイムアウト時間、
        /// TCP Sessionのハンドシェイクのタイムアウト時間。
        /// </summary>
        public int TimeoutMilliseconds
        {
            get;
            private set;
        }

        /// <summary>
        /// 試験結果詳細
        /// </summary>
        public string ResultMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// 試験にかかった時間（ミリ秒、マイナスの場合は未計測）。
        /// </summary>
        public double RoundTripTime
        {
            get;
            private set;
        }

        /// <summary>
        /// TCPポートチェック
        /// </summary>
        /// <param name="inFQDN">試験対象ホスト名、IPアドレスなどのFQDN値。</param>
        /// <param name="inPortNumber">試験対象TCP/ポート値。1〜65,535</param>
        public TCPPortCheck(string inFQDN, int inPortNumber)
            : this(inFQDN, inPortNumber, 30 * 1000)
        {
        }

        /// <summary>
        /// TCPポートチェック。
        /// </summary>
        /// <param name="inFQDN">試験対象ホスト名、IPアドレスなどのFQDN値。</param>
        /// <param name="inPortNumber">試験対象TCP/ポート値。1〜65,535</param>
        /// <param name="inTimeoutMilliseconds">タイムアウト時間（ミリ秒）</param>
        public TCPPortCheck(string inFQDN, int inPortNumber, int inTimeoutMilliseconds)
        {
            // The single timeout value serves as the send timeout, the receive timeout and the
            // wait for the connect. The two-argument constructor passes 30 * 1000 = 30000 ms.
            FQDN = inFQDN;
            PortNumber = inPortNumber;
            TimeoutMilliseconds = inTimeoutMilliseconds;

            ResultMessage = string.Empty;

            // -1 marks the round trip as not measured. It stays -1 unless a connect completes and
            // EndConnect returns.
            RoundTripTime = -1;

            //--- TCPクライアントのタイムアウト監視に使用するシグナルイベント  ---//
            m_ManualResetEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// TCPポートチェック本体。
        /// </summary>
        /// <returns>TCP試験に合格した場合 true</returns>
        public bool Check()
        {
            ResultMessage = string.Empty;

            RoundTripTime = -1;

            try
            {
                //--- Timeout計測開始時刻を記憶 ---//
                UTCDateTime vStartUTCDateTime = UTCDateTime.NowDateTime;

                //--- TCPクライアント作成 ---//
                using (TcpClient vClient = new TcpClient())
                {
                    //--- 送受信タイムアウト値設定 ---//
                    vClient.SendTimeout = TimeoutMilliseconds;
                    vClient.ReceiveTimeout = TimeoutMilliseconds;

                    //--- タイムアウト監視準備 ---//
                    m_ManualResetEvent.Reset();

                    //--- 非同期TCPポート接続要求送信 ---//
                    IAsyncResult vAsyncResult = vClient.BeginConnect(FQDN, PortNumber, new AsyncCallback(doConnectCallBack), vClient);

                    //--- 非同期TCPポート接続確認待ち ---//
                    //--- タイムアウト ---//
                    if (!m_ManualResetEvent.WaitOne(TimeoutMilliseconds))
                    {
                        //--- TCP接続を閉じる ---//
                        vClient.Close();

                        //--- タイムアウトExceptionを発生させる ---//
                        throw new ApplicationException("Timeout");
                    }

                    //--- 非同期TCPポート接続確認待結果受信 ---//
                    vClient.EndConnect(vAsyncResult);

                    //--- Timeout計測終了時刻を計算 ---//
                    RoundTripTime = (UTCDateTime.NowDateTime.DateTime - vStartUTCDateTime.DateTime).TotalMilliseconds;

                    //--- TCPポート接続確認メッセージを更新 ---//
                    ResultMessage = string.Format("TCP Port Connected [{0}:{1}]", FQDN, PortNumber.ToString());

                    //--- 正常にこのメソッドを終了する ---//
                    return true;
                }
            }
            //--- タイムアウト ---//
            catch (ApplicationException)
            {
                // Reached through the ApplicationException thrown after WaitOne times out. Any
                // other ApplicationException raised in the try block also takes this path and
                // reports a timeout.
                ResultMessage = string.Format("TCP Port Connection Timeout [{0}:{1}]", FQDN, PortNumber.ToString());
                return false;
            }
            //--- その他の例外 ---//
            catch (Exception vException)
            {
                // Format slot 0 is the newline, so the message reads "Exception occurred
                // [host:port]" with the exception text on the following line.
                ResultMessage = string.Format("Exception occurred [{1}:{2}]{0}{3}", Environment.NewLine, FQDN, PortNumber.ToString(), vException.Message);
                return false;
            }
        }

        /// <summary>
        /// TCPポート接続完了時の非同期コールバック。
        /// </summary>
        /// <param name="result">非同期処理の結果</param>
        private void doConnectCallBack(IAsyncResult result)
        {
            // Runs whether the connect succeeded or failed, so the signal only means the attempt
            // ended. EndConnect in Check then raises any failure, which the general catch turns
            // into the exception message.
            m_ManualResetEvent.Set();
        }

    } // TCPPortCheck
}
