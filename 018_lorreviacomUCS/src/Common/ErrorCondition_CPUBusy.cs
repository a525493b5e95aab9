using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_CPUBusy
    {
        public static TBLErrorCondition_CPUBusy GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTCPUBusy inMNTCPUBusy)
        {
            return (TBLErrorCondition_CPUBusy)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTCPUBusy, doMatch_Key);
        }
        /// <summary>
        /// A condition without a CPUName applies to every CPU (Match_NotDefine); named ones must match
        /// the record's CPUName, case ignored.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_CPUBusy tmp1 = (TBLErrorCondition_CPUBusy)inTBLErrorCondition;
            if (string.IsNullOrEmpty(tmp1.CPUName) == true)
            {
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            }

            MNTCPUBusy tmp2 = (MNTCPUBusy)inMNTBase;
            if (string.Compare(tmp1.CPUName, tmp2.CPUName, true) == 0)
            {
                return ErrorConditionBase.Match_ResultCode.Match_Key;
            }
            return ErrorConditionBase.Match_ResultCode.Unmatch;
        }

        /// <summary>
        /// True when the condition names a CPU.
        /// </summary>
        public static bool KeyFound(TBLErrorCondition inTBLErrorCondition)
        {
            return string.IsNullOrEmpty(((TBLErrorCondition_CPUBusy)inTBLErrorCondition).CPUName) == false;
        }

        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        /// <summary>
        /// Reverse order of Compare (sent to agents before version 1.19).
        /// </summary>
        public static int Compare_Desc(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inY, inX, doCompare_Key);
        }
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, doCompare_Key);
        }
        /// <summary>
        /// Conditions without a CPUName sort after named ones.
        /// </summary>
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_CPUBusy tmp1 = (TBLErrorCondition_CPUBusy)inX;
            TBLErrorCondition_CPUBusy tmp2 = (TBLErrorCondition_CPUBusy)inY;

            if (string.IsNullOrEmpty(tmp1.CPUName) == true)
            {
                if (string.IsNullOrEmpty(tmp2.CPUName) == true) { return 0; }
                return 1;
            }
            if (string.IsNullOrEmpty(tmp2.CPUName) == true) { return -1; }
            return string.Compare(tmp1.CPUName, tmp2.CPUName, true);
        }
        /// <summary>
        /// Bad when the average busy rate of the record is above BusyMaxPercent, e.g. 91 against
        /// 90; how long the load must last (LimitMinutes) is judged where the records are
        /// gathered, not per record.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_CPUBusy inTBLErrorCondition_CPUBusy, MNTCPUBusy inMNTCPUBusy)
        {
            if (inMNTCPUBusy.BusyPercent_Average > inTBLErrorCondition_CPUBusy.BusyMaxPercent) { return false; }
            return true;
        }
    }
}
