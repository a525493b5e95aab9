using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Rules shared by the error-condition classes (ErrorCondition_XXX): picking the condition
    /// that applies to a monitor record, ordering conditions and finding duplicates. The key of a
    /// condition (drive, CPU, endpoint...) is judged by the delegate each class passes.
    /// </summary>
    public class ErrorConditionBase
    {
        /// <summary>
        /// How a condition's key relates to a monitor record
        /// </summary>
        public enum Match_ResultCode
        {
            /// <summary>
            /// The condition names this record's key
            /// </summary>
            Match_Key,
            /// <summary>
            /// The condition names no key: it applies when no condition names the key
            /// </summary>
            Match_NotDefine,
            /// <summary>
            /// The condition is for another key
            /// </summary>
            Unmatch,
        }

        /// <summary>
        /// Judges the key of a condition against a monitor record.
        /// </summary>
        public delegate Match_ResultCode Match_ConditionKey(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase);
        /// <summary>
        /// Orders two conditions by their keys.
        /// </summary>
        public delegate int Compare_ConditionKey(TBLErrorCondition inX, TBLErrorCondition inY);
        /// <summary>
        /// Orders two exceptions by their keys.
        /// </summary>
        public delegate int Compare_ExceptKey(TBLErrorExcept inX, TBLErrorExcept inY);
        /// <summary>
        /// True when a condition names a key.
        /// </summary>
        public delegate bool KeyFound(TBLErrorCondition inTBLErrorCondition);

        /// <summary>
        /// The condition that applies to a record at the given time: among the enabled conditions
        /// whose service period holds the time (both ends included), the first that names the
        /// record's key, else the first that names no key, else null. The array is expected to be
        /// sorted with the class's Compare.
        /// </summary>
        public static TBLErrorCondition GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTBase inMNTBase, Match_ConditionKey inMatch_ConditionKey)
        {
            TBLErrorCondition l_NotDefine = null;
            foreach (TBLErrorCondition l_TBLErrorCondition in inTBLErrorConditions)
            {
                if (l_TBLErrorCondition.IsEnable == false) { continue; }
                if (l_TBLErrorCondition.ServiceStartTime.DateTime > inNow.DateTime) { continue; }
                if (l_TBLErrorCondition.ServiceEndTime.DateTime < inNow.DateTime) { continue; }

                Match_ResultCode l_Result = inMatch_ConditionKey(l_TBLErrorCondition, inMNTBase);
                if (l_Result == Match_ResultCode.Match_Key)
                {
                    return l_TBLErrorCondition;
                }
                if (l_Result == Match_ResultCode.Match_NotDefine && l_NotDefine == null)
                {
                    l_NotDefine = l_TBLErrorCondition;
                }
            }
            return l_NotDefine;
        }

        /// <summary>
        /// Order of conditions: level (node, tag, owner), node ID, key, start of the service
        /// period.
        /// </summary>
        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY, Compare_ConditionKey inCompare_ConditionKey)
        {
            int l_Result = (int)inX.ErrorConditionLevel - (int)inY.ErrorConditionLevel;
            if (l_Result != 0) { return l_Result; }

            l_Result = string.Compare(inX.NodeID, inY.NodeID, false);
            if (l_Result != 0) { return l_Result; }

            l_Result = inCompare_ConditionKey(inX, inY);
            if (l_Result != 0) { return l_Result; }

            return inX.ServiceStartTime.DateTime.CompareTo(inY.ServiceStartTime.DateTime);
        }

        /// <summary>
        /// Order of exceptions: level (node, owner), node ID, key, start of the service period.
        /// </summary>
        public static int Compare(TBLErrorExcept inX, TBLErrorExcept inY, Compare_ExceptKey inCompare_ExceptKey)
        {
            int l_Result = (int)inX.ErrorConditionLevel - (int)inY.ErrorConditionLevel;
            if (l_Result != 0) { return l_Result; }

            l_Result = string.Compare(inX.NodeID, inY.NodeID, false);
            if (l_Result != 0) { return l_Result; }

            l_Result = inCompare_ExceptKey(inX, inY);
            if (l_Result != 0) { return l_Result; }

            return inX.ServiceStartTime.DateTime.CompareTo(inY.ServiceStartTime.DateTime);
        }

        /// <summary>
        /// True when another condition of the list (other ID) has the same level, node, tags and
        /// key, and its service period overlaps the given one.
        /// </summary>
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition, Compare_ConditionKey inCompare_ConditionKey)
        {
            foreach (TBLErrorCondition l_TBLErrorCondition in inTBLErrorConditions)
            {
                if (l_TBLErrorCondition.ErrorConditionID == inTBLErrorCondition.ErrorConditionID) { continue; }
                if (l_TBLErrorCondition.ErrorConditionLevel != inTBLErrorCondition.ErrorConditionLevel) { continue; }
                if (string.Compare(l_TBLErrorCondition.NodeID, inTBLErrorCondition.NodeID, false) != 0) { continue; }
                if (l_TBLErrorCondition.SelectTag_CSVString != inTBLErrorCondition.SelectTag_CSVString) { continue; }
                if (inCompare_ConditionKey(l_TBLErrorCondition, inTBLErrorCondition) != 0) { continue; }
                if (l_TBLErrorCondition.ServiceEndTime.DateTime < inTBLErrorCondition.ServiceStartTime.DateTime) { continue; }
                if (l_TBLErrorCondition.ServiceStartTime.DateTime > inTBLErrorCondition.ServiceEndTime.DateTime) { continue; }
                return true;
            }
            return false;
        }
    }
}
