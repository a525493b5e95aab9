/*
 * Selects and evaluates process error conditions keyed by process name. GetErrorCondition gives
 * doMatch_Key to ErrorConditionBase, which uses it to tell named conditions from keyless ones.
 * Compare and Duplicate share doCompare_Key, so ordering and duplicate checks use the same name
 * key. CheckErrorConditionIsGood tests the running process count against optional bounds.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_Process
    {
        public static TBLErrorCondition_Process GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTProcess inMNTProcess)
        {
            return (TBLErrorCondition_Process)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTProcess, doMatch_Key);
        }
        /// <summary>
        /// A null or empty ProcessName marks a keyless condition (Match_NotDefine). Otherwise the
        /// name must equal DisplayProcessName exactly, including case.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_Process tmp1 = (TBLErrorCondition_Process)inTBLErrorCondition;
            if (string.IsNullOrEmpty(tmp1.ProcessName) == true)
            {
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            }

            MNTProcess tmp2 = (MNTProcess)inMNTBase;
            if (string.Compare(tmp1.ProcessName, tmp2.DisplayProcessName, false) == 0)
            {
                return ErrorConditionBase.Match_ResultCode.Match_Key;
            }
            return ErrorConditionBase.Match_ResultCode.Unmatch;
        }



        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, doCompare_Key);
        }
        /// <summary>
        /// Empty or null names sort after named ones, and two empty names compare equal. Named
        /// entries compare case-sensitively, matching the case-sensitive test in doMatch_Key.
        /// </summary>
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_Process tmp1 = (TBLErrorCondition_Process)inX;
            TBLErrorCondition_Process tmp2 = (TBLErrorCondition_Process)inY;

            if (string.IsNullOrEmpty(tmp1.ProcessName) == true)
            {
                if (string.IsNullOrEmpty(tmp2.ProcessName) == true) { return 0; }
                return 1;
            }
            if (string.IsNullOrEmpty(tmp2.ProcessName) == true) { return -1; }
            return string.Compare(tmp1.ProcessName, tmp2.ProcessName, false);
        }
        /// <summary>
        /// -1 turns off either bound, and both bounds are inclusive. For example, with min 2 and
        /// max 5, a count of 5 passes while 6 or 1 fails.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_Process inTBLErrorCondition_Process, MNTProcess inMNTProcess)
        {
            // 起動しているプロセス数の最小値について
            if (inTBLErrorCondition_Process.ProcessMinCount != -1 && inMNTProcess.ProcessCount < inTBLErrorCondition_Process.ProcessMinCount) { return false; }
            // 起動しているプロセス数の最大値について
            if (inTBLErrorCondition_Process.ProcessMaxCount != -1 && inMNTProcess.ProcessCount > inTBLErrorCondition_Process.ProcessMaxCount) { return false; }
            return true;
        }
    }
}
