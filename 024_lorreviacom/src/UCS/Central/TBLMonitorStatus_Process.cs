/*
 * Holds a process-monitor status record on top of the shared monitor-status base. It decodes the
 * base's MonitorKey and MonitorData strings into a display name, a process name and a process
 * count. Both constructors decode right after the base constructor has filled those strings. Each
 * then registers GetMonitorKeyAndData as the callback that packs the fields back into a one-item
 * key and a two-item data string in Base64Extension form.
 */
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_Process : TBLMonitorStatus
    {
        private string m_ProcessName;
        private int m_ProcessCount;

        public string ProcessName
        {
            get { return m_ProcessName; }
            set { m_ProcessName = value; }
        }

        public int ProcessCount
        {
            get { return m_ProcessCount; }
            set { m_ProcessCount = value; }
        }

        public string DisplayProcessName { get; set; }

#region コンストラクタ Public
        public TBLMonitorStatus_Process(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.Process)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        public TBLMonitorStatus_Process(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
#endregion コンストラクタ Public
#region Private Method SetMonitorKeyAndData, GetMonitorKeyAndData
        private void SetMonitorKeyAndData()
        {
            // An empty key gives an empty display name; otherwise the first item of the decoded
            // key is used.
            if (MonitorKey.Length == 0) DisplayProcessName = string.Empty;
            else
            {
                BSTRX bStr = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);
                DisplayProcessName = bStr[0];
            }

            // Empty data resets the count to 0 and the process name to empty, leaving the display
            // name as decoded above.
            if (MonitorData.Length == 0)
            {
                m_ProcessCount = 0;
                m_ProcessName = string.Empty;
                return;
            }

            BSTRX bData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
            // The first data item must be an integer, or int.Parse throws during construction.
            m_ProcessCount = int.Parse(bData[0]);
            // Data that carries only the count falls back to the display name as the process name.
            if (bData.Items.Length < 2)
            {
                m_ProcessName = DisplayProcessName;
                return;
            }
            m_ProcessName = bData[1];

        }

        private void GetMonitorKeyAndData()
        {
            // The key always carries exactly one item and the data exactly two, the order
            // SetMonitorKeyAndData reads them in.
            BSTRX bStr = new BSTRX(1);
            bStr[0] = DisplayProcessName;
            MonitorKey = bStr.Base64Extension;

            BSTRX bData = new BSTRX(2);
            bData[0] = m_ProcessCount.ToString();
            bData[1] = m_ProcessName;
            MonitorData = bData.Base64Extension;
        }
#endregion
#region protected override SortKey
        /// <summary>
        /// Process records take the fixed second sort key 1600 and are ordered among themselves by
        /// the hex form of the display name.
        /// </summary>
        protected override int GetSortKey2() { return 1600; }
        protected override string GetSortKey3() { return ConvertMethod.String2HexString(DisplayProcessName); }
#endregion

    }
}
