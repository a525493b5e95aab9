/*
 * Accumulates Custom1 monitor results into one statistics sum. The five keys and the key string
 * come from the first monitor and never change. Watch time and custom-value total are summed,
 * minimum and maximum are tracked, and the order name and graph type follow the latest monitor
 * added. The state is saved as a 12-item BSTRX string in StatisticsData, and the reader
 * constructor reads it back in the same order. The Jxx overrides supply the sort and lookup keys,
 * several of them hex-encoded.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsSum_Custom1 : TBLStatisticsSum
    {
        public string CustomKey1 { get; private set; }

        public string CustomKey2 { get; private set; }

        public string CustomKey3 { get; private set; }

        public string CustomKey4 { get; private set; }

        public string CustomKey5 { get; private set; }

        public string CustomOrderName { get; private set; }

        public string CustomKeyString { get; private set; }

        public GraphTypeCode GraphType { get; private set; }

        public double WatchTimeMilliSeconds { get; private set; }

        public float MinimumCustomValue { get; private set; }

        public float MaximumCustomValue { get; private set; }

        public double TotalCustomValue { get; private set; }
        
        /// <summary>
        /// Divides the total by the summed watch time, not by a count. For example, a total of 500
        /// over 2000 ms gives 0.25. Zero watch time returns 0 instead of dividing.
        /// </summary>
        public float AverageCustomValue
        {
            get 
            {
                if (WatchTimeMilliSeconds == 0) return 0;
                return (float)(TotalCustomValue / WatchTimeMilliSeconds);
            }
        }

        public TBLStatisticsSum_Custom1(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_Custom1 inTBLStatisticsMonitor_Custom1, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_Custom1, inStatisticsTimeZoneMinutes)
        {
            CustomKey1 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey1;
            CustomKey2 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey2;
            CustomKey3 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey3;
            CustomKey4 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey4;
            CustomKey5 = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKey5;
            CustomOrderName = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomOrderName;
            CustomKeyString = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomKeyString;
            // Later calls to Add overwrite this value with the newest monitor's graph type.
            GraphType = doGetGraphType(inTBLStatisticsMonitor_Custom1.MNTCustom1);
            WatchTimeMilliSeconds = inTBLStatisticsMonitor_Custom1.MNTCustom1.WatchMilliSeconds;
            MinimumCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Minimum;
            MaximumCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Maximum;
            TotalCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Total;
        }

        private GraphTypeCode doGetGraphType(MNTCustom1 inMNTCustom1)
        {
            // Only Rate maps to Rate; every other monitor graph type becomes Plain.
            if (inMNTCustom1.GraphType == MNTCustom1.GraphTypeCode.Rate) return GraphTypeCode.Rate;
            else return GraphTypeCode.Plain;
        }

        /// <summary>
        /// The keys and key string are left alone, so the caller must only pass monitors belonging
        /// to this sum. For example, a stored minimum of 3 and a monitor minimum of 1 leave 1,
        /// while totals and watch times add.
        /// </summary>
        public void Add(TBLStatisticsMonitor_Custom1 inTBLStatisticsMonitor_Custom1)
        {
            CustomOrderName = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomOrderName;
            GraphType = doGetGraphType(inTBLStatisticsMonitor_Custom1.MNTCustom1);
            WatchTimeMilliSeconds += inTBLStatisticsMonitor_Custom1.MNTCustom1.WatchMilliSeconds;
            if (MinimumCustomValue > inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Minimum) MinimumCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Minimum;
            if (MaximumCustomValue < inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Maximum) MaximumCustomValue = inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Maximum;
            TotalCustomValue += inTBLStatisticsMonitor_Custom1.MNTCustom1.CustomValue_Total;
        }

        public TBLStatisticsSum_Custom1(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // The items are read in the order GetStatisticsData writes them, and the parses throw
            // on a malformed item. Parse and ToString both use the current culture, so the writer
            // and the reader must agree on it.
            BSTRX l_BSTRX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            CustomKey1 = l_BSTRX[0];
            CustomKey2 = l_BSTRX[1];
            CustomKey3 = l_BSTRX[2];
            CustomKey4 = l_BSTRX[3];
            CustomKey5 = l_BSTRX[4];
            CustomOrderName = l_BSTRX[5];
            CustomKeyString = l_BSTRX[6];
            // The graph type is stored as its integer value.
            GraphType = (GraphTypeCode)(int.Parse(l_BSTRX[7]));
            WatchTimeMilliSeconds = double.Parse(l_BSTRX[8]);
            MinimumCustomValue = float.Parse(l_BSTRX[9]);
            MaximumCustomValue = float.Parse(l_BSTRX[10]);
            TotalCustomValue = double.Parse(l_BSTRX[11]);
        }

        protected override void GetStatisticsData()
        {
            // Twelve positions; changing this layout means changing the reader constructor to
            // match.
            BSTRX l_BSTRX = new BSTRX(12);
            l_BSTRX[0] = CustomKey1;
            l_BSTRX[1] = CustomKey2;
            l_BSTRX[2] = CustomKey3;
            l_BSTRX[3] = CustomKey4;
            l_BSTRX[4] = CustomKey5;
            l_BSTRX[5] = CustomOrderName;
            l_BSTRX[6] = CustomKeyString;
            l_BSTRX[7] = ((int)GraphType).ToString();
            l_BSTRX[8] = WatchTimeMilliSeconds.ToString();
            l_BSTRX[9] = MinimumCustomValue.ToString();
            l_BSTRX[10] = MaximumCustomValue.ToString();
            l_BSTRX[11] = TotalCustomValue.ToString();
            StatisticsData = l_BSTRX.Base64Extension;
        }

        public override int GetJxx401()
        {
            // Returns the same SortKey2 as TBLMonitorStatus_Custom, so custom sums sort together
            // with custom statuses.
            return TBLMonitorStatus_Custom.SortKey2;
        }

        public override string GetJxx402()
        {
            // Hex-encodes the order name; DecodeJxx402 reverses this.
            return ConvertMethod.String2HexString(CustomOrderName);
        }

        public static string DecodeJxx402(string inHexString)
        {
            return ConvertMethod.HexString2String(inHexString);
        }

        public override string GetJxx403()
        {
            // The first three keys form this key, built by TBLMonitorStatus_Custom.
            return TBLMonitorStatus_Custom.GetJxx403(CustomKey1, CustomKey2, CustomKey3);
        }

        public override string GetJxx404()
        {
            return ConvertMethod.String2HexString(CustomKeyString);
        }

        public override string GetJxx405()
        {
            // Keys 4 and 5 form this key.
            return TBLMonitorStatus_Custom.GetJxx405(CustomKey4, CustomKey5);
        }

        /// <summary>
        /// Recovers CustomKeyString from the hex produced by GetJxx404.
        /// </summary>
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outCustomKeyString)
        {
            outCustomKeyString = ConvertMethod.HexString2String(inJxx404);
        }

    }
}
