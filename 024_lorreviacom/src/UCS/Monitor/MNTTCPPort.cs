/*
 * Records the outcome of a TCP port check: a display endpoint, a TCPPortInfo describing host, port
 * type and number, success and failure counts, minimum, maximum and average response times, and a
 * connection message. The live constructor sets these directly, while the BSTRX constructor reads
 * eight items after BaseItemCount, decoding TCPPortInfo from a single encoded item. SetItem writes
 * the same eight items back in the same order, using TCPPortInfo.EncodeString, so the two must
 * stay aligned. Message code A depends on whether any attempt succeeded, and GetAlterStrings
 * exposes every value as a formatted placeholder.
 */
namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// TCP Port監視ログを操作するクラス
    /// </summary>
    public class MNTTCPPort : MNTBase
    {
        private string m_ForDisplayEndpoint;
        public string ForDisplayEndpoint { get { return m_ForDisplayEndpoint; } }
        /// <summary>
        /// The setter is private, but CleanupData still replaces the FQDN inside this object.
        /// </summary>
        public TCPPortInfo TCPPortInfo { get; private set; }
        private int m_SuccessCount;
        public int SuccessCount { get { return m_SuccessCount; } }
        private int m_FailureCount;
        /// <summary>
        /// Exposes the stored failure count under the shorter name.
        /// </summary>
        public int FailCount { get { return m_FailureCount; } }
        private long m_MinimumResponseTimeMilliSeconds;
        public long MinimumResponseTimeMilliSeconds { get { return m_MinimumResponseTimeMilliSeconds; } }
        private long m_MaximumResponseTimeMilliSeconds;
        public long MaximumResponseTimeMilliSeconds { get { return m_MaximumResponseTimeMilliSeconds; } }
        private long m_AverageResponseTimeMilliSeconds;
        public long AverageResponseTimeMilliSeconds { get { return m_AverageResponseTimeMilliSeconds; } }
        /// <summary>
        /// Recovers the sum of successful response times from the stored integer average; for
        /// example, an average of 120 ms over 5 successes gives 600. Any remainder lost when the
        /// average was computed is not recovered.
        /// </summary>
        public long TotalAverageResponseTimeMilliSeconds { get { return this.AverageResponseTimeMilliSeconds * this.SuccessCount; } }
        private string m_Message;
        public string Message { get { return m_Message; } }

        /// <summary>
        /// TCP Port監視ログを作成する
        /// </summary>
        public MNTTCPPort(WatcherTypeCode inWatcherType,
                            string inOwnerID, string inOwnerCD, string inNodeID,
                            string inForDisplayEndpoint, TCPPortInfo inTCPPortInfo,
                            int inSuccessCount, int inFailCount,
                            long inMinimumResponseTimeMilliSeconds, long inMaximumResponseTimeMilliSeconds,
                            long inAverageResponseTimeMilliSeconds,
                            string inMessage)
            : base(MonitorRecTypeCode.TCPPort, inWatcherType, NewestVersionBaseItemCount + 8, inOwnerID, inOwnerCD, inNodeID, null)
        {
            m_ForDisplayEndpoint = inForDisplayEndpoint;
            this.TCPPortInfo = inTCPPortInfo;
            m_SuccessCount = inSuccessCount;
            m_FailureCount = inFailCount;
            m_MinimumResponseTimeMilliSeconds = inMinimumResponseTimeMilliSeconds;
            m_MaximumResponseTimeMilliSeconds = inMaximumResponseTimeMilliSeconds;
            m_AverageResponseTimeMilliSeconds = inAverageResponseTimeMilliSeconds;
            m_Message = inMessage;
        }

        /// <summary>
        /// 文字列から変換した文字列バッファから監視ログを作成する
        /// </summary>
        public MNTTCPPort(lorrevia.com.Bridge.Common.BSTRX inBSTRX)
            : base(inBSTRX)
        {
            m_ForDisplayEndpoint = this.BSTRX[BaseItemCount];
            // TCPPortInfo is rebuilt from the encoded item that SetItem produced with
            // EncodeString.
            this.TCPPortInfo = new TCPPortInfo(this.BSTRX[BaseItemCount + 1]);
            // The counts and times must parse as integers, and int.Parse and long.Parse throw
            // FormatException otherwise.
            m_SuccessCount = int.Parse(this.BSTRX[BaseItemCount + 2]);
            m_FailureCount = int.Parse(this.BSTRX[BaseItemCount + 3]);
            m_MinimumResponseTimeMilliSeconds = long.Parse(this.BSTRX[BaseItemCount + 4]);
            m_MaximumResponseTimeMilliSeconds = long.Parse(this.BSTRX[BaseItemCount + 5]);
            m_AverageResponseTimeMilliSeconds = long.Parse(this.BSTRX[BaseItemCount + 6]);
            m_Message = this.BSTRX[BaseItemCount + 7];
        }

        public override void SetItem()
        {
            this.BSTRX[BaseItemCount] = m_ForDisplayEndpoint;
            // The port info is written in its encoded form so that the reading constructor can
            // decode it.
            this.BSTRX[BaseItemCount + 1] = this.TCPPortInfo.EncodeString;
            this.BSTRX[BaseItemCount + 2] = m_SuccessCount.ToString();
            this.BSTRX[BaseItemCount + 3] = m_FailureCount.ToString();
            this.BSTRX[BaseItemCount + 4] = m_MinimumResponseTimeMilliSeconds.ToString();
            this.BSTRX[BaseItemCount + 5] = m_MaximumResponseTimeMilliSeconds.ToString();
            this.BSTRX[BaseItemCount + 6] = m_AverageResponseTimeMilliSeconds.ToString();
            this.BSTRX[BaseItemCount + 7] = m_Message;
        }
        /// <summary>
        /// With no successful attempts "0010-030-A" is chosen, otherwise "0010-031-A"; for example,
        /// 0 successes and 3 failures selects the first.
        /// </summary>
        public override string MessageCD_A { get { return (this.SuccessCount == 0 ? "0010-030-A" : "0010-031-A"); } }
        public override string MessageCD_B { get { return "0010-030-B"; } }
        public override string MessageCD_C { get { return "0010-030-C"; } }
        public override string MessageCD_D { get { return "0010-030-D"; } }
        public override lorrevia.com.UCS.Common.AlterString[] GetAlterStrings()
        {
            // Counts and times are formatted with culture group separators, the port type uses its
            // enum name, and the endpoint and message are inserted as stored.
            return new lorrevia.com.UCS.Common.AlterString[]
                {
                    new lorrevia.com.UCS.Common.AlterString("%ForDisplayEndpoint%", this.ForDisplayEndpoint),
                    new lorrevia.com.UCS.Common.AlterString("%FQDN%", this.TCPPortInfo.FQDN),
                    new lorrevia.com.UCS.Common.AlterString("%PortType%", this.TCPPortInfo.PortType.ToString()),
                    new lorrevia.com.UCS.Common.AlterString("%PortNumber%", this.TCPPortInfo.PortNumber.ToString()),
                    new lorrevia.com.UCS.Common.AlterString("%ConnectMessage%", this.Message),
                    new lorrevia.com.UCS.Common.AlterString("%SuccessCount%", this.SuccessCount.ToString("#,##0")),
                    new lorrevia.com.UCS.Common.AlterString("%FailCount%", this.FailCount.ToString("#,##0")),
                    new lorrevia.com.UCS.Common.AlterString("%MinimumResponseTime%", this.MinimumResponseTimeMilliSeconds.ToString("#,##0")),
                    new lorrevia.com.UCS.Common.AlterString("%AverageResponseTime%", this.AverageResponseTimeMilliSeconds.ToString("#,##0")),
                    new lorrevia.com.UCS.Common.AlterString("%MaximumResponseTime%", this.MaximumResponseTimeMilliSeconds.ToString("#,##0"))
                };
        }
        public override void CleanupData()
        {
            // The base cleanup runs first; the endpoint and the host name use the single-line
            // cleanup, and the message uses the multi-line one.
            base.CleanupData();
            m_ForDisplayEndpoint = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_ForDisplayEndpoint);
            TCPPortInfo.FQDN = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(TCPPortInfo.FQDN);
            m_Message = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString_MultiLine(m_Message);
        }
    }
}
