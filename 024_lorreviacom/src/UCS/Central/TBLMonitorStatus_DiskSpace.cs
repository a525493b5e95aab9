/*
 * Holds one disk-space monitor status row. A drive name is its key; its data is the volume label,
 * the capacity in bytes and the free space in bytes. Constructors unpack the base's MonitorKey and
 * MonitorData after the base constructor has set them, then register GetMonitorKeyAndData to write
 * the fields back. The hex-encoded drive name is the third sort key.
 */
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_DiskSpace : TBLMonitorStatus
    {
        private string m_DriveName;
        private string m_VolumeLabel;
        private long m_CapacityBytes;
        private long m_FreeSpaceBytes;

        public string DriveName
        {
            get
            {
                return m_DriveName;
            }
            set
            {
                m_DriveName = value;
            }
        }
        public string VolumeLabel
        {
            get
            {
                return m_VolumeLabel;
            }
            set
            {
                m_VolumeLabel = value;
            }
        }
        public long CapacityBytes
        {
            get
            {
                return m_CapacityBytes;
            }
            set
            {
                m_CapacityBytes = value;
            }
        }
        public long FreeSpaceBytes
        {
            get
            {
                return m_FreeSpaceBytes;
            }
            set
            {
                m_FreeSpaceBytes = value;
            }
        }


        public TBLMonitorStatus_DiskSpace(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.DiskSpace)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_DiskSpace(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        /// <summary>
        /// With empty data the label is empty and both byte counts are -1. The counts are stored as
        /// parsed, with no masking of negatives, and a data item that is not a whole number makes
        /// long.Parse throw.
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            if (MonitorKey.Length == 0)
                m_DriveName = string.Empty;
            else
            {
                BSTRX sBsKey = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);

                m_DriveName = sBsKey[0];
            }

            if (MonitorData.Length == 0)
            {
                m_VolumeLabel = string.Empty;
                m_CapacityBytes = -1;
                m_FreeSpaceBytes = -1;
            }
            else
            {
                BSTRX sBsData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);

                m_VolumeLabel = sBsData[0];
                m_CapacityBytes = long.Parse(sBsData[1]);
                m_FreeSpaceBytes = long.Parse(sBsData[2]);
            }
        }

        /// <summary>
        /// Writes the data items as label, capacity and free space, the same order
        /// SetMonitorKeyAndData reads; -1 counts are written as "-1".
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX sBsKey = new BSTRX(1);

            sBsKey[0] = m_DriveName;

            MonitorKey = sBsKey.Base64Extension;

            BSTRX sBsData = new BSTRX(3);

            sBsData[0] = m_VolumeLabel;
            sBsData[1] = m_CapacityBytes.ToString();
            sBsData[2] = m_FreeSpaceBytes.ToString();

            MonitorData = sBsData.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return SortKey2;
        }
        /// <summary>
        /// GetSortKey2 returns this same value, 1400.
        /// </summary>
        public static int SortKey2
        {
            get
            {
                return 1400;
            }
        }
        protected override string GetSortKey3()
        {
            return GetKeyHex(DriveName);
        }
        public static string GetKeyHex(string inDriveName)
        {
            return ConvertMethod.String2HexString(inDriveName);
        }
    }
}
