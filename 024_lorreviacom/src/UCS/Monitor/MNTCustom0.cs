/*
 * Defines a custom monitoring record that adds no fields or logic of its own. Each constructor
 * forwards to MNTCustomBase with record type Custom0 and 15 extra items, and all reading, writing,
 * merging and message text come from that base. The owner ID, owner code and node ID are either
 * passed through or set to null.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Its 15 extra items are exactly the positions +0 to +14 that MNTCustomBase reads and writes,
    /// so nothing is stored beyond them; the BSTRX constructor only defers to the base.
    /// </summary>
    public class MNTCustom0 : MNTCustomBase
    {
        /// <summary>
        /// The constructors come in pairs that differ only in the type of the first value argument.
        /// A double there is taken as a total of value times milliseconds and is stored directly. A
        /// float is taken as an average and multiplied by the window length in the base. Under C#
        /// overload resolution, a float argument and even an integer literal bind to the average
        /// overload, so an already summed total has to be passed as a double, such as 750000.0.
        /// </summary>
        public MNTCustom0(WatcherTypeCode inWatcherType, UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
             string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, double inCustomValue_Total, float inCustomValue_Minimum, float inCustomValue_Maximum)
            : base(MonitorRecTypeCode.Custom0, inWatcherType, null, null, null,
                  15/*追加項目数*/,
                  inOccurredTime, inWatchStartTime, inCustomOrderName, inCustomKeyString, inCustomValueString,
                  inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5,
                  inCustomStatus, inCustomWatchCD, inCustomValue_Total, inCustomValue_Minimum, inCustomValue_Maximum)
        {
        }
        // ------------------------
        public MNTCustom0(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID,
            UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
            string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, double inCustomValue_Total, float inCustomValue_Minimum, float inCustomValue_Maximum)
            : base(MonitorRecTypeCode.Custom0, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
                  15/*追加項目数*/,
                  inOccurredTime, inWatchStartTime, inCustomOrderName, inCustomKeyString, inCustomValueString,
                  inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5,
                  inCustomStatus, inCustomWatchCD, inCustomValue_Total, inCustomValue_Minimum, inCustomValue_Maximum)
        {
        }
        // ------------------------
        public MNTCustom0(WatcherTypeCode inWatcherType, UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
             string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, float inCustomValue_Average, float inCustomValue_Minimum, float inCustomValue_Maximum)
            : base(MonitorRecTypeCode.Custom0, inWatcherType, null, null, null,
                  15/*追加項目数*/,
                  inOccurredTime, inWatchStartTime, inCustomOrderName, inCustomKeyString, inCustomValueString,
                  inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5,
                  inCustomStatus, inCustomWatchCD, inCustomValue_Average, inCustomValue_Minimum, inCustomValue_Maximum)
        {
        }
        // ------------------------
        public MNTCustom0(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID,
            UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
            string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, float inCustomValue_Average, float inCustomValue_Minimum, float inCustomValue_Maximum)
            : base(MonitorRecTypeCode.Custom0, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
                  15/*追加項目数*/,
                  inOccurredTime, inWatchStartTime, inCustomOrderName, inCustomKeyString, inCustomValueString,
                  inCustomKey1, inCustomKey2, inCustomKey3, inCustomKey4, inCustomKey5,
                  inCustomStatus, inCustomWatchCD, inCustomValue_Average, inCustomValue_Minimum, inCustomValue_Maximum)
        {
        }
        // ------------------------
        /// <summary>
        /// ファイルからのデータ移行用
        /// </summary>
        /// <param name="inBSTRX"></param>
        public MNTCustom0(BSTRX inBSTRX) : base(inBSTRX)
        {
        }
    }
}
