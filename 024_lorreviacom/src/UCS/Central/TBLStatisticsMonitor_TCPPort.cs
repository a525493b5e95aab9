/*
 * Records one TCP port monitor result for statistics. It is built either from a live MNTTCPPort or
 * from a stored row, whose packed StatisticsData gives the monitor ID list at position 0.
 * AppendMonitor skips results with no successes and no failures. AppendSum adds the record to the
 * first sum with the same ForDisplayEndpoint, or inserts a new sum.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsMonitor_TCPPort : TBLStatisticsMonitor
    {
        public MNTTCPPort MNTTCPPort { get; private set; }

        public TBLStatisticsMonitor_TCPPort(MNTTCPPort inMNTTCPPort)
            : base(StatisticsMonitorTypeCode.TCPPort, inMNTTCPPort)
        {
            MNTTCPPort = inMNTTCPPort;
            ClearMonitorIDList();
        }

        public TBLStatisticsMonitor_TCPPort(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            // Unlike the HTTP variant, the ID list is always item 0. MNTTCPPort is not set on this
            // path.
            BSTRX l_BSTRX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            SetMonitorIDList(l_BSTRX[0]);
        }

        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Zero successes and zero failures mean nothing to record, so the base append is
            // skipped and false is returned.
            if (MNTTCPPort.SuccessCount == 0 && MNTTCPPort.FailCount == 0) return false;
            else return base.AppendMonitor(inUCSDBTransactionOwner);
        }

        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes)
        {
            // Each element is cast to TBLStatisticsSum_TCPPort; any other element type throws
            // InvalidCastException.
            foreach (TBLStatisticsSum_TCPPort l_TBLStatisticsSum_TCPPort in inTBLStatisticsSums)
            {
                // The first sum with a matching endpoint takes this record, is updated, and ends
                // the method.
                if (l_TBLStatisticsSum_TCPPort.ForDisplayEndpoint == MNTTCPPort.ForDisplayEndpoint)
                {
                    l_TBLStatisticsSum_TCPPort.Add(this);
                    l_TBLStatisticsSum_TCPPort.Update(inUCSDBTransactionOwner);
                    return;
                }
            }
            // No sum matched, so a new one built from this record is inserted.
            TBLStatisticsSum_TCPPort l_TBLStatisticsSum_TCPPort0 = new TBLStatisticsSum_TCPPort(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            l_TBLStatisticsSum_TCPPort0.Insert(inUCSDBTransactionOwner);
        }

    }
}
