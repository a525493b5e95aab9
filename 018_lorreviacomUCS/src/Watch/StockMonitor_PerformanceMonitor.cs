/*
 * Performance-monitor variant of StockMonitorBase: write intervals come from the
 * INIPerformanceMonitorWatch instance, the instance name is built from a record's five custom
 * keys, and a record's status comes from the first error condition found for it in the node table
 * and then the owner table, with no match meaning good.
 */
using System.Text;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Customize;

namespace lorrevia.com.UCS.Watch
{
    public class StockMonitor_PerformanceMonitor : StockMonitorBase
    {
        INIPerformanceMonitorWatch m_INIPerformanceMonitorWatch;

        public StockMonitor_PerformanceMonitor(WTCBase inWTCBase, MNTBase_WithStatus inMNTBase)
            : base(inWTCBase, inMNTBase)
        {
            // Assigned after the base constructor has already called GetInstanceName and
            // SetWatcherStatus; neither uses this field, and the interval properties that do are
            // read only later, from StockAndWrite.
            m_INIPerformanceMonitorWatch = INIPerformanceMonitorWatch.GetInstance();
        }

        public override int WriteMonitorIntervalSeconds
        {
            get
            {
                return m_INIPerformanceMonitorWatch.WriteMonitorIntervalSeconds;
            }
        }
        public override int WriteMonitorIntervalSeconds_Short
        {
            get
            {
                return m_INIPerformanceMonitorWatch.WriteMonitorIntervalSeconds_Short;
            }
        }

        public override int WriteMonitorShortIntervalOutputNumber
        {
            get
            {
                return m_INIPerformanceMonitorWatch.WriteMonitorShortIntervalOutputNumber;
            }
        }

        public override string GetInstanceName(MNTBase_WithStatus inMNTBase)
        {
            StringBuilder aStringBuilder = new StringBuilder();
            // The cast throws InvalidCastException for a record that is not an MNTCustomBase.
            // Example: an MNTCustom0 with keys a to e gives "Custom0[a][b][c][d][e]"; every other
            // custom record type is labelled Custom1.
            MNTCustomBase aMNTBase = (MNTCustomBase)inMNTBase;
            if (inMNTBase is MNTCustom0)
            {
                aStringBuilder.Append("Custom0");
            }
            else
            {
                aStringBuilder.Append("Custom1");
            }
            aStringBuilder.Append("[" + aMNTBase.CustomKey1 + "]");
            aStringBuilder.Append("[" + aMNTBase.CustomKey2 + "]");
            aStringBuilder.Append("[" + aMNTBase.CustomKey3 + "]");
            aStringBuilder.Append("[" + aMNTBase.CustomKey4 + "]");
            aStringBuilder.Append("[" + aMNTBase.CustomKey5 + "]");
            return aStringBuilder.ToString();
        }

        public override void SetWatcherStatus(MNTBase_WithStatus inMNTBase)
        {
            MNTCustomBase aMNTBase = (MNTCustomBase)inMNTBase;
            TBLErrorCondition_Custom aEC = doGetTBLErrorCondition_Custom(aMNTBase);
            if (aEC == null)
            {
                aMNTBase.WatcherStatusIsGood = true;
                return;
            }
            // With a matching condition, the status is whatever CheckErrorConditionIsGood returns
            // for this record.
            aMNTBase.WatcherStatusIsGood = ErrorCondition_Custom.CheckErrorConditionIsGood(aEC, aMNTBase);
        }


        private TBLErrorCondition_Custom doGetTBLErrorCondition_Custom(
            MNTCustomBase inMNTCustomBase)
        {
            TBLErrorCondition_Custom aTBLErrorCondition_Custom;
            // The node table is searched first, so its condition takes precedence over an
            // owner-table condition for the same record and time.
            aTBLErrorCondition_Custom = ErrorCondition_Custom.GetErrorCondition(INIDefineUp.TBLErrorConditions_Node_Custom,
                inMNTCustomBase.OccurredTime, inMNTCustomBase);
            if (aTBLErrorCondition_Custom != null)
            {
                return aTBLErrorCondition_Custom;
            }

            aTBLErrorCondition_Custom = ErrorCondition_Custom.GetErrorCondition(INIDefineUp.TBLErrorConditions_Owner_Custom,
                inMNTCustomBase.OccurredTime, inMNTCustomBase);
            if (aTBLErrorCondition_Custom != null)
            {
                return aTBLErrorCondition_Custom;
            }
            
            return null;
        }
    }
}
