/*
 * Gives the TCP port monitor type typed fields over the base record's packed MonitorKey and
 * MonitorData strings. After the base constructor runs, SetMonitorKeyAndData unpacks the key (the
 * display endpoint) and the data. The data holds a TCPPortInfo encoding, the success and failure
 * counts, and the minimum, maximum and average response times in milliseconds.
 * GetMonitorKeyAndData, registered through SetCallBack, packs the same values back at the same
 * positions. Sorting uses the fixed value 3200 and the hex form of the display endpoint.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// TCPポート死活監視機能のビサネモニターを提供するTBLMonitorStatusクラスです。
    /// </summary>
    public class TBLMonitorStatus_TCPPort : TBLMonitorStatus
    {
        /// <summary>
        /// Backing fields for the properties below; SetMonitorKeyAndData assigns them directly.
        /// </summary>
        private string m_ForDisplayEndpoint;
        private int m_SuccessCount;
        private int m_FailureCount;
        private long m_MinimumResponseTimeMilliSeconds;
        private long m_MaximumResponseTimeMilliSeconds;
        private long m_AverageResponseTimeMilliSeconds;

        #region パブリックプロパティ

        /// <summary>
        /// コンテントID部分のTCP接続先の情報を取得または設定します。
        /// </summary>
        public string ForDisplayEndpoint
        {
            get => m_ForDisplayEndpoint;
            set => m_ForDisplayEndpoint = value;
        }

        /// <summary>
        /// 監視対象のTCP接続先の情報を取得します。
        /// </summary>
        public TCPPortInfo TCPPortInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// 監視で成功した回数を取得または設定します。
        /// </summary>
        public int SuccessCount
        {
            get => m_SuccessCount;
            set => m_SuccessCount = value;
        }

        /// <summary>
        /// 監視で失敗した回数を取得または設定します。
        /// </summary>
        public int FailCount
        {
            get => m_FailureCount;
            set => m_FailureCount = value;
        }

        /// <summary>
        /// 監視で取得した応答時間の値の中で、最小値を取得します。
        /// </summary>
        public long MinimumResponseTimeMilliSeconds
        {
            get => m_MinimumResponseTimeMilliSeconds;
            set => m_MinimumResponseTimeMilliSeconds = value;
        }

        /// <summary>
        /// 監視で取得した応答時間の値の中で、最大値を取得します。
        /// </summary>
        public long MaximumResponseTimeMilliSeconds
        {
            get => m_MaximumResponseTimeMilliSeconds;
            set => m_MaximumResponseTimeMilliSeconds = value;
        }

        /// <summary>
        /// 監視で取得した応答時間の値の中で、平均値を取得します。
        /// </summary>
        public long AverageResponseTimeMilliSeconds
        {
            get => m_AverageResponseTimeMilliSeconds;
            set => m_AverageResponseTimeMilliSeconds = value;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ノードID、インスタンスIDを指定して、新しい TBLMonitorStatus_TCPPort クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inNodeInstanceID">インスタンスID</param>
        public TBLMonitorStatus_TCPPort(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.TCPPort)
        {
            // Unpacking must follow the base constructor, which sets MonitorKey and MonitorData;
            // the packing method is then registered with the base.
            SetMonitorKeyAndData();
            SetCallBack(GetMonitorKeyAndData);
        }

        /// <summary>
        /// SqlDataReaderクラスを指定して、新しい TBLMonitorStatus_TCPPort クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader クラス</param>
        public TBLMonitorStatus_TCPPort(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();
            SetCallBack(GetMonitorKeyAndData);
        }

        #endregion

        #region メソッド

        private void SetMonitorKeyAndData()
        {
            // Only MonitorKey is checked. An empty key resets every field, including those taken
            // from the data, without reading MonitorData. A non-empty key requires MonitorData to
            // carry all six items.
            if (MonitorKey.Length == 0)
            {
                m_ForDisplayEndpoint = string.Empty;
                TCPPortInfo = new TCPPortInfo();
                m_SuccessCount = 0;
                m_FailureCount = 0;
                m_MinimumResponseTimeMilliSeconds = 0;
                m_MaximumResponseTimeMilliSeconds = 0;
                m_AverageResponseTimeMilliSeconds = 0;
            }
            else
            {
                // The key holds a single item, the display endpoint.
                BSTRX bs = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);
                m_ForDisplayEndpoint = bs[0];

                BSTRX bs2 = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                // Item 0 is the string GetMonitorKeyAndData writes from TCPPortInfo.EncodeString.
                TCPPortInfo = new TCPPortInfo(bs2[0]);
                // Counts and times are parsed with int.Parse and long.Parse, so a missing or
                // non-numeric item throws and stops construction.
                m_SuccessCount = int.Parse(bs2[1]);
                m_FailureCount = int.Parse(bs2[2]);
                m_MinimumResponseTimeMilliSeconds = long.Parse(bs2[3]);
                m_MaximumResponseTimeMilliSeconds = long.Parse(bs2[4]);
                m_AverageResponseTimeMilliSeconds = long.Parse(bs2[5]);
            }
        }

        /// <summary>
        /// The key carries one item and the data six, in the order SetMonitorKeyAndData reads them;
        /// a position changed here must be changed there too.
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX bs = new BSTRX(1);
            bs[0] = m_ForDisplayEndpoint;
            MonitorKey = bs.Base64Extension;

            BSTRX bs2 = new BSTRX(6);
            // TCPPortInfo is set by both branches of SetMonitorKeyAndData, which both constructors
            // call, so it is never null here unless it was replaced afterwards.
            bs2[0] = TCPPortInfo.EncodeString;
            bs2[1] = m_SuccessCount.ToString();
            bs2[2] = m_FailureCount.ToString();
            bs2[3] = m_MinimumResponseTimeMilliSeconds.ToString();
            bs2[4] = m_MaximumResponseTimeMilliSeconds.ToString();
            bs2[5] = m_AverageResponseTimeMilliSeconds.ToString();
            MonitorData = bs2.Base64Extension;
        }

        /// <summary>
        /// TBLMonitorStatus.SortKey2の値を取得します。
        /// </summary>
        /// <returns>TBLMonitorStatus.SortKey2の値</returns>
        protected override int GetSortKey2()
        {
            // Returns the fixed value 3200 that places TCP port entries in the sort order.
            return SortKey2;
        }

        /// <summary>
        /// TBLMonitorStatus_TCPPort.SortKey2の値を取得します。
        /// </summary>
        public static int SortKey2 => 3200;

        /// <summary>
        /// TBLMonitorStatus.SortKey3の値を取得します。
        /// </summary>
        /// <returns>TBLMonitorStatus.SortKey3の値</returns>
        protected override string GetSortKey3()
        {
            // TCP port entries with equal earlier sort keys are ordered by the hex form of the
            // display endpoint.
            return ConvertMethod.String2HexString(ForDisplayEndpoint);
        }

        #endregion
    }
}
