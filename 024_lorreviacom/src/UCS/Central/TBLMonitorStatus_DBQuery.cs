/*
 * Holds one database-query monitor status row. Its key has two items, a database name and a query
 * code; its data is a response time in milliseconds plus display forms of both names. Constructors
 * let the base fill MonitorKey and MonitorData, unpack them through SetMonitorKeyAndData, then
 * register GetMonitorKeyAndData, which writes the same layout back. The display names drive the
 * third sort key, while GetJxx405 encodes the raw key names instead.
 */
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_DBQuery : TBLMonitorStatus
    {
        private string m_DBName;
        private string m_QueryCD;
        private long m_ResponseTimeMilliSeconds;

        // ver.015100
        private string m_DBNameForDisplay;
        private string m_QueryCDForDisplay;

        public string DBName
        {
            get
            {
                return m_DBName;
            }
            set
            {
                m_DBName = value;
            }
        }
        public string QueryCD
        {
            get
            {
                return m_QueryCD;
            }
            set
            {
                m_QueryCD = value;
            }
        }
        public long ResponseTimeMilliSeconds
        {
            get
            {
                return m_ResponseTimeMilliSeconds;
            }
            set
            {
                m_ResponseTimeMilliSeconds = value;
            }
        }

        // ver.015100
        public string DBNameForDisplay
        {
            get
            {
                return m_DBNameForDisplay;
            }
            set
            {
                m_DBNameForDisplay = value;
            }
        }
        public string QueryCDForDisplay
        {
            get
            {
                return m_QueryCDForDisplay;
            }
            set
            {
                m_QueryCDForDisplay = value;
            }
        }


        public TBLMonitorStatus_DBQuery(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.DBQuery)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_DBQuery(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        /// <summary>
        /// An empty key gives empty names. Empty data gives a response time of -1 and copies the
        /// key names into the display names. Data with only one item also falls back to the key
        /// names; with more items, items 1 and 2 are the display database name and query code.
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            if (MonitorKey.Length == 0)
            {
                m_DBName = string.Empty;
                m_QueryCD = string.Empty;
            }
            else
            {
                BSTRX sBsKey = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);

                m_DBName = sBsKey[0];
                m_QueryCD = sBsKey[1];
            }

            if (MonitorData.Length == 0)
            {
                m_ResponseTimeMilliSeconds = -1;

                // ver.015100
                m_DBNameForDisplay = m_DBName;
                m_QueryCDForDisplay = m_QueryCD;
            }
            else
            {
                BSTRX sBsData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);

                // A response time that is not a whole number makes long.Parse throw.
                m_ResponseTimeMilliSeconds = long.Parse(sBsData[0]);

                // ver.015100
                if (sBsData.Items.Length > 1)
                {
                    m_DBNameForDisplay = sBsData[1];
                    m_QueryCDForDisplay = sBsData[2];
                }
                else
                {
                    // for old data
                    m_DBNameForDisplay = m_DBName;
                    m_QueryCDForDisplay = m_QueryCD;
                }
            }
        }

        /// <summary>
        /// Always writes three data items, so a row saved here is read back through the branch that
        /// takes the display names from data.
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX sBsKey = new BSTRX(2);

            sBsKey[0] = m_DBName;
            sBsKey[1] = m_QueryCD;

            MonitorKey = sBsKey.Base64Extension;

            BSTRX sBsData = new BSTRX(3);

            sBsData[0] = m_ResponseTimeMilliSeconds.ToString();

            // ver.015100
            sBsData[1] = m_DBNameForDisplay;
            sBsData[2] = m_QueryCDForDisplay;

            MonitorData = sBsData.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return SortKey2;
        }
        /// <summary>
        /// GetSortKey2 returns this same value, 2100.
        /// </summary>
        public static int SortKey2
        {
            get
            {
                return 2100;
            }
        }
        /// <summary>
        /// Sorting uses the display names and GetJxx405 the key names; both go through GetKeyHex.
        /// </summary>
        protected override string GetSortKey3()
        {
            return GetKeyHex(DBNameForDisplay, QueryCDForDisplay);
        }

        public override string GetJxx405()
        {
            return GetKeyHex(DBName, QueryCD);
        }

        /// <summary>
        /// Both names go through the base's Keys2HexString in the order database name, then query
        /// code.
        /// </summary>
        public static string GetKeyHex(string inDBName, string inQueryCD)
        {
            return Keys2HexString(new string[] { inDBName, inQueryCD });
        }
    }
}
