/*
 * Holds one service monitor status row. The service name is its key; its data is the display name
 * and a status code. The nested enum gives the status codes, which are stored in data as their
 * integer values. Constructors unpack the base's MonitorKey and MonitorData, then register
 * GetMonitorKeyAndData to write the fields back. Rows sort under a fixed second key of 1500 and
 * then by the hex form of the display name, not the service name.
 */
using System.Linq;
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_NTService : TBLMonitorStatus
    {
        private string m_ServiceName;
        private string m_ServiceDisplayName;
        private MonitorServiceStatusTypeCode m_MonitorServiceStatusType;

        /// <summary>
        /// Codes are stored in MonitorData as integers, so changing a number makes saved rows read
        /// back as a different status.
        /// </summary>
        public enum MonitorServiceStatusTypeCode
        {
            // from Utilities.NTservice
            /// <summary>
            /// The service is running.
            /// </summary>
            Running = 10,
            /// <summary>
            /// The service has stopped.
            /// </summary>
            Stopped = 20,
            /// <summary>
            /// The service is paused.
            /// </summary>
            Paused = 30,

            /// <summary>
            /// The service is starting.
            /// </summary>
            StartPending = 110,
            /// <summary>
            /// The service is continuing.
            /// </summary>
            ContinuePending = 120,
            /// <summary>
            /// The service is stopping.
            /// </summary>
            StopPending = 210,
            /// <summary>
            /// The service is pausing.
            /// </summary>
            PausePending = 310,
            /// <summary>
            /// The status of the service is unknown.
            /// </summary>
            // ver.010700
            UnknownStatus = 899,

            // ver.017000
            Unknown = 900,
        }


        public string ServiceName
        {
            get
            {
                return m_ServiceName;
            }
            set
            {
                m_ServiceName = value;
            }
        }
        public string ServiceDisplayName
        {
            get
            {
                return m_ServiceDisplayName;
            }
            set
            {
                m_ServiceDisplayName = value;
            }
        }
        public MonitorServiceStatusTypeCode MonitorServiceStatusType
        {
            get
            {
                return m_MonitorServiceStatusType;
            }
            set
            {
                m_MonitorServiceStatusType = value;
            }
        }


        public TBLMonitorStatus_NTService(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.NTService)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_NTService(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        /// <summary>
        /// Empty data gives an empty display name and Unknown (900). Otherwise item 1 is parsed as
        /// an int and cast to the enum; a number with no named member, such as 50, is kept as it is
        /// rather than rejected.
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            if (MonitorKey.Length == 0)
                m_ServiceName = string.Empty;
            else
            {
                BSTRX sBsKey = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);

                m_ServiceName = sBsKey[0];
            }

            if (MonitorData.Length == 0)
            {
                m_ServiceDisplayName = string.Empty;
                m_MonitorServiceStatusType = MonitorServiceStatusTypeCode.Unknown;
            }
            else
            {
                BSTRX sBsData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);

                m_ServiceDisplayName = sBsData[0];
                m_MonitorServiceStatusType = (MonitorServiceStatusTypeCode)int.Parse(sBsData[1]);
            }
        }

        /// <summary>
        /// The status is written as its integer, for example Paused as "30", which is the form the
        /// int.Parse in SetMonitorKeyAndData expects.
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX sBsKey = new BSTRX(1);

            sBsKey[0] = m_ServiceName;

            MonitorKey = sBsKey.Base64Extension;

            BSTRX sBsData = new BSTRX(2);

            sBsData[0] = m_ServiceDisplayName;
            sBsData[1] = ((int)m_MonitorServiceStatusType).ToString();

            MonitorData = sBsData.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return 1500;
        }
        /// <summary>
        /// Uses the display name, so two services with the same display name share this sort key.
        /// </summary>
        protected override string GetSortKey3()
        {
            return ConvertMethod.String2HexString(ServiceDisplayName);
        }
    }
}
