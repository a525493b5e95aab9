/*
 * Records one HTTP monitor result for statistics. It is built either from a live MNTHttp or from a
 * stored row, whose packed StatisticsData yields the monitor ID list. AppendMonitor drops results
 * that counted no successes and no failures. AppendSum folds the record into the first sum with
 * the same ForDisplayEndpoint, or inserts a new sum.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsMonitor_Http : TBLStatisticsMonitor
    {
        public MNTHttp MNTHttp { get; private set; }

        public TBLStatisticsMonitor_Http(MNTHttp inMNTHttp)
            : base(StatisticsMonitorTypeCode.Http, inMNTHttp)
        {
            MNTHttp = inMNTHttp;
            ClearMonitorIDList();
        }

        public TBLStatisticsMonitor_Http(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            // Stored data may hold a single item, in which case that item is the ID list;
            // otherwise the ID list sits at position 7. MNTHttp is not set by this constructor.
            BSTRX l_BSTRX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            if (l_BSTRX.Items.Length == 1)
            {
                SetMonitorIDList(l_BSTRX[0]);
            }
            else
            {
                SetMonitorIDList(l_BSTRX[7]);
            }
        }

        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // With both counts zero nothing was measured, so false is returned and the base is
            // never called.
            if (MNTHttp.SuccessCount == 0 && MNTHttp.FailCount == 0) return false;
            else return base.AppendMonitor(inUCSDBTransactionOwner);
        }

        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes)
        {
            // The foreach casts every element to TBLStatisticsSum_Http, so an element of any other
            // type throws InvalidCastException.
            foreach (TBLStatisticsSum_Http l_TBLStatisticsSum_Http in inTBLStatisticsSums)
            {
                // Only the first match absorbs this record and is updated; the return stops the
                // search.
                if (l_TBLStatisticsSum_Http.ForDisplayEndpoint == MNTHttp.ForDisplayEndpoint)
                {
                    l_TBLStatisticsSum_Http.Add(this);
                    l_TBLStatisticsSum_Http.Update(inUCSDBTransactionOwner);
                    return;
                }
            }
            // Reached only when no existing sum matched, so a fresh sum seeded from this record is
            // inserted.
            TBLStatisticsSum_Http l_TBLStatisticsSum_Http0 = new TBLStatisticsSum_Http(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            l_TBLStatisticsSum_Http0.Insert(inUCSDBTransactionOwner);
        }

    }
}
