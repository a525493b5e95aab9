/*
 * Groups one DailyCount per kind of counter for a single year and month, all created together in
 * the constructor. Each of the seventeen properties has a private setter and is assigned only
 * there, so the set of counters is fixed once built, and another month needs a new DailyCounts.
 * The object only holds the counters; the counting itself is left to DailyCount.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 日次カウンターを集めた管理コレクションクラス
    /// </summary>
    public class DailyCounts
    {

        /// <summary>
        /// 初期化してそれぞれのカウンターを作成します
        /// </summary>
        /// <param name="inYYYY">対象年</param>
        /// <param name="inMM">対象月</param>
        public DailyCounts( int inYYYY , int inMM )
        {

            // それぞれのカウンターを初期化
            Resource = new DailyCount( inYYYY , inMM , CounterTypeCode.Resource );
            // Every counter gets the same inYYYY and inMM and differs only in its CounterTypeCode,
            // so the pairing of property and code on these lines is what ties each property to its
            // kind of count.
            Process_Service = new DailyCount( inYYYY , inMM, CounterTypeCode.Process_Service );
            Log = new DailyCount( inYYYY , inMM , CounterTypeCode.Log );
            SendCommand = new DailyCount( inYYYY , inMM , CounterTypeCode.SendCommand );
            // Custom0 and Custom1 are created like the rest, each with its own code, whether or
            // not anything records into them.
            Custom0 = new DailyCount( inYYYY , inMM , CounterTypeCode.Custom0 );
            Custom1 = new DailyCount( inYYYY , inMM , CounterTypeCode.Custom1 );
            EndpointWatch = new DailyCount( inYYYY , inMM , CounterTypeCode.EndpointWatch );
            APIWatch = new DailyCount( inYYYY , inMM , CounterTypeCode.APIWatch );
            // Nothing checks that a property receives its matching code, so swapping two codes
            // here would record one kind of count under the other's property.
            Notification = new DailyCount( inYYYY , inMM , CounterTypeCode.Notification );
            SendMail = new DailyCount( inYYYY , inMM , CounterTypeCode.SendMail );
            WebHook = new DailyCount( inYYYY , inMM , CounterTypeCode.WebHook );
            // Phone reports are split by where the call is charged, Japan or elsewhere, while the
            // three CallPhone_Request counters below separate automatic, manual and number-check
            // requests.
            CallPhone_Japan = new DailyCount( inYYYY , inMM , CounterTypeCode.CallPhone_Japan );
            CallPhone_Other = new DailyCount( inYYYY , inMM , CounterTypeCode.CallPhone_Other );
            CallPhone_Request_Automatic = new DailyCount( inYYYY , inMM , CounterTypeCode.CallPhone_Request_Automatic );
            CallPhone_Request_Manual = new DailyCount( inYYYY , inMM , CounterTypeCode.CallPhone_Request_Manual );
            CallPhone_Request_NumberCheck = new DailyCount( inYYYY , inMM , CounterTypeCode.CallPhone_Request_NumberCheck );
            // AccessAPI is the last of the seventeen; a new counter needs both a property and a
            // line here, or its property stays null.
            AccessAPI = new DailyCount( inYYYY , inMM , CounterTypeCode.AccessAPI );

        }

        /// <summary>
        /// 月間合計資源
        /// </summary>
        public DailyCount Resource { get; private set; }
        /// <summary>
        /// 月間合計Process/Service数
        /// </summary>
        public DailyCount Process_Service { get; private set; }
        /// <summary>
        /// 月間合計ログ量
        /// </summary>
        public DailyCount Log { get; private set; }
        /// <summary>
        /// 月間合計送信コマンド数
        /// </summary>
        public DailyCount SendCommand { get; private set; }
        /// <summary>
        /// カスタム用0番
        /// </summary>
        public DailyCount Custom0 { get; private set; }
        /// <summary>
        /// カスタム用1番
        /// </summary>
        public DailyCount Custom1 { get; private set; }
        /// <summary>
        /// エンドポイント監視 起動総数
        /// </summary>
        public DailyCount EndpointWatch { get; private set; }
        /// <summary>
        /// サービス監視 起動総数
        /// </summary>
        public DailyCount APIWatch { get; private set; }
        /// <summary>
        /// 自動アクション 通知送信総数
        /// </summary>
        public DailyCount Notification { get; private set; }
        /// <summary>
        /// 自動アクション通知送信 SendMail総数
        /// </summary>
        public DailyCount SendMail { get; private set; }
        /// <summary>
        /// 自動アクション通知送信 WebHook総数
        /// </summary>
        public DailyCount WebHook { get; private set; }

        /// <summary>
        /// 音声通報サービス（日本国内着信課金）の通報総数
        /// </summary>
        public DailyCount CallPhone_Japan { get; private set; }
        /// <summary>
        /// 音声通報サービス（海外着信課金）の通報総数
        /// </summary>
        public DailyCount CallPhone_Other { get; private set; }
        /// <summary>
        /// 音声通報サービス 通報処理総数
        /// </summary>
        public DailyCount CallPhone_Request_Automatic { get; private set; }
        /// <summary>
        /// 音声通報サービス 緊急通報処理
        /// </summary>
        public DailyCount CallPhone_Request_Manual { get; private set; }
        /// <summary>
        /// 音声通報サービス 電話番号確認処理
        /// </summary>
        public DailyCount CallPhone_Request_NumberCheck { get; private set; }

        /// <summary>
        /// API呼び出し総数
        /// </summary>
        public DailyCount AccessAPI { get; private set; }


    }
}
