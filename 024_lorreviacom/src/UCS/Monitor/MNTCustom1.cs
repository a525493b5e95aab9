/*
 * Defines a custom monitoring record that is MNTCustomBase plus one graph type setting. Each
 * constructor forwards the shared values with record type Custom1 and 16 extra items, then sets
 * GraphType. The sixteenth item, at BaseItemCount + 15, holds that setting. Reading from a BSTRX
 * and SetItem both let the base handle positions +0 to +14 first and then deal with that one extra
 * item, so the base layout stays the same as in Custom0.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// The inherited AppendMonitor merges the values but not GraphType, so a merged record keeps
    /// the graph type of the record that was appended to.
    /// </summary>
    public class MNTCustom1 : MNTCustomBase
    {
        /// <summary>
        /// Stored in the record as its integer value, so these explicit numbers must stay stable
        /// for saved records to read back correctly.
        /// </summary>
        public enum GraphTypeCode
        {
            Plain = 100,
            Rate = 200,
        }
        /// <summary>
        /// Public and settable after construction; SetItem writes whatever value it holds at that
        /// moment.
        /// </summary>
        public GraphTypeCode GraphType { get; set; }
        // ---------------
        public MNTCustom1(WatcherTypeCode inWatcherType, UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
            string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, double inCustomValue_Total, float inCustomValue_Minimum, float inCustomValue_Maximum,
            GraphTypeCode inGraphType)
            : base(MonitorRecTypeCode.Custom1, inWatcherType, null, null, null,
                  16/*追加項目数*/,
                  inOccurredTime, inWatchStartTime, inCustomOrderName, inCustomKeyString, inCustomValueString,
                  inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5,
                  inCustomStatus, inCustomWatchCD, inCustomValue_Total, inCustomValue_Minimum, inCustomValue_Maximum)
        { this.GraphType = inGraphType; }
        // ------------------------
        public MNTCustom1(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID,
            UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
            string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, double inCustomValue_Total, float inCustomValue_Minimum, float inCustomValue_Maximum,
            GraphTypeCode inGraphType)
            : base(MonitorRecTypeCode.Custom1, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
                  16/*追加項目数*/,
                  inOccurredTime, inWatchStartTime, inCustomOrderName, inCustomKeyString, inCustomValueString,
                  inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5,
                  inCustomStatus, inCustomWatchCD, inCustomValue_Total, inCustomValue_Minimum, inCustomValue_Maximum)
        { this.GraphType = inGraphType; }
        // ------------------------
        public MNTCustom1(WatcherTypeCode inWatcherType, UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
            string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, float inCustomValue_Average, float inCustomValue_Minimum, float inCustomValue_Maximum,
            GraphTypeCode inGraphType)
            : base(MonitorRecTypeCode.Custom1, inWatcherType, null, null, null,
                  16/*追加項目数*/,
                  inOccurredTime, inWatchStartTime, inCustomOrderName, inCustomKeyString, inCustomValueString,
                  inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5,
                  inCustomStatus, inCustomWatchCD, inCustomValue_Average, inCustomValue_Minimum, inCustomValue_Maximum)
        { this.GraphType = inGraphType; }
        // ------------------------
        public MNTCustom1(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID,
            UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
            string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, float inCustomValue_Average, float inCustomValue_Minimum, float inCustomValue_Maximum,
            GraphTypeCode inGraphType)
            : base(MonitorRecTypeCode.Custom1, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
                  16/*追加項目数*/,
                  inOccurredTime, inWatchStartTime, inCustomOrderName, inCustomKeyString, inCustomValueString,
                  inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5,
                  inCustomStatus, inCustomWatchCD, inCustomValue_Average, inCustomValue_Minimum, inCustomValue_Maximum)
        { this.GraphType = inGraphType; }
        // ------------------------
        /// <summary>
        /// ファイルからのデータ移行用
        /// </summary>
        /// <param name="inBSTRX"></param>
        public MNTCustom1(BSTRX inBSTRX) : base(inBSTRX)
        { this.GraphType = (GraphTypeCode)int.Parse(this.BSTRX[BaseItemCount + 15]); }
        // -------------------
        public override void SetItem()
        {
            // The base writes positions +0 to +14 first, and the graph type then goes to +15, the
            // slot reserved by the 16-item count. It is read back from the same slot with
            // int.Parse, which throws on non-numeric text, while any other integer is cast without
            // a range check.
            base.SetItem();
            // Written as the enum's integer, so Rate is stored as 200.
            this.BSTRX[BaseItemCount + 15] = ((int)this.GraphType).ToString();
        }
    }
}
