/*
 * Holds one database-space monitor status row. The database name is its key; its data is the
 * maximum, allocated and used byte counts plus a display name. Byte counts pass through
 * forOverflow when set, parsed or read, so negative values come out as unsigned 32-bit numbers.
 * Used and free space in KB and in percent are derived from the byte properties, not stored.
 * Constructors unpack the base's MonitorKey and MonitorData and register GetMonitorKeyAndData to
 * pack them back.
 */
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_DBSpace : TBLMonitorStatus
    {
        private string m_DBName;
        private long m_MaximumBytes;
        private long m_AllocateBytes;
        private long m_UsedBytes;

        // ver.015100
        private string m_DBNameForDisplay;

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

        /// <summary>
        /// A negative value keeps only its low 32 bits: -1 becomes 4294967295 and -2 becomes
        /// 4294967294. Zero and positive values pass through unchanged.
        /// </summary>
        private long forOverflow(long inLong)
        {
            if (inLong < 0)
                return inLong & 0x00000000FFFFFFFF;
            return inLong;
        }

        public long MaximumBytes
        {
            get
            {
                return forOverflow(m_MaximumBytes);
            }
            set
            {
                m_MaximumBytes = forOverflow(value);
            }
        }
        /// <summary>
        /// Converted through FileControl.GetFileUnitSize with the KB unit and cast to long; the
        /// other KB properties work the same way.
        /// </summary>
        public long MaximumKB
        {
            get
            {
                return (long)FileControl.GetFileUnitSize(MaximumBytes, FileControl.SizeUnit.KB);
            }
        }
        public long AllocateBytes
        {
            get
            {
                return forOverflow(m_AllocateBytes);
            }
            set
            {
                m_AllocateBytes = forOverflow(value);
            }
        }
        public long AllocateKB
        {
            get
            {
                return (long)FileControl.GetFileUnitSize(AllocateBytes, FileControl.SizeUnit.KB);
            }
        }
        public long UsedBytes
        {
            get
            {
                return forOverflow(m_UsedBytes);
            }
            set
            {
                m_UsedBytes = forOverflow(value);
            }
        }
        public long UsedKB
        {
            get
            {
                return (long)FileControl.GetFileUnitSize(UsedBytes, FileControl.SizeUnit.KB);
            }
        }
        public double UsedPercent
        {
            get
            {
                // Used bytes above the maximum are capped at 100 percent. The percentage keeps
                // its fraction, so 150 used of 400 maximum gives 37.5. A maximum of zero with
                // zero used gives 0.
                if (MaximumBytes < UsedBytes)
                    return 100;
                return MaximumBytes == 0 ? 0 : (UsedBytes * 100.0 / MaximumBytes);
            }
        }
        public long FreeSpaceBytes
        {
            get
            {
                // Free space never goes negative: used above maximum gives 0, otherwise a maximum
                // of 400 with 150 used gives 250.
                if (MaximumBytes < UsedBytes)
                    return 0;
                return MaximumBytes - UsedBytes;
            }
        }
        public long FreeSpaceKB
        {
            get
            {
                return (long)FileControl.GetFileUnitSize(FreeSpaceBytes, FileControl.SizeUnit.KB);
            }
        }
        public double FreeSpacePercent
        {
            get
            {
                // Used bytes above the maximum give 0 percent free; the result keeps its
                // fraction in the same way as UsedPercent.
                if (MaximumBytes < UsedBytes)
                    return 0;
                // With a maximum of 400 and 150 used this gives 250 * 100.0 / 400 = 62.5.
                return MaximumBytes == 0 ? 0 : (FreeSpaceBytes * 100.0 / MaximumBytes);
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


        public TBLMonitorStatus_DBSpace(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.DBSpace)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_DBSpace(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        private void SetMonitorKeyAndData()
        {
            if (MonitorKey.Length == 0)
                m_DBName = string.Empty;
            else
            {
                BSTRX sBsKey = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);

                m_DBName = sBsKey[0];

            }

            // The -1 defaults are stored without forOverflow, but every byte getter masks them, so
            // MaximumBytes then reads 4294967295.
            if (MonitorData.Length == 0)
            {
                m_MaximumBytes = -1;
                m_AllocateBytes = -1;
                m_UsedBytes = -1;

                // ver.015100
                m_DBNameForDisplay = m_DBName;
            }
            else
            {
                // Items 0 to 2 are the maximum, allocated and used bytes, each masked as parsed.
                // Item 3, when present, is the display name; otherwise the key name is reused.
                BSTRX sBsData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);

                m_MaximumBytes = forOverflow(long.Parse(sBsData[0]));
                m_AllocateBytes = forOverflow(long.Parse(sBsData[1]));
                m_UsedBytes = forOverflow(long.Parse(sBsData[2]));

                // ver.015100
                if (sBsData.Items.Length > 3)
                    m_DBNameForDisplay = sBsData[3];
                else
                    // for old data
                    m_DBNameForDisplay = m_DBName;
            }
        }

        private void GetMonitorKeyAndData()
        {
            BSTRX sBsKey = new BSTRX(1);

            sBsKey[0] = m_DBName;

            MonitorKey = sBsKey.Base64Extension;

            BSTRX sBsData = new BSTRX(4);

            // Reads through the properties, so a negative count is written in its masked form; a
            // row unpacked from empty data is saved with 4294967295 in each byte item.
            sBsData[0] = MaximumBytes.ToString();
            sBsData[1] = AllocateBytes.ToString();
            sBsData[2] = UsedBytes.ToString();

            // ver.015100
            sBsData[3] = DBNameForDisplay;

            MonitorData = sBsData.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return SortKey2;
        }
        public static int SortKey2
        {
            get
            {
                return 2000;
            }
        }
        protected override string GetSortKey3()
        {
            // Sorting uses the display name, while GetJxx405 below uses the key name.
            return ConvertMethod.String2HexString(DBNameForDisplay);
        }

        public override string GetJxx405()
        {
            return ConvertMethod.String2HexString(DBName);
        }
    }
}
