using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_Custom
    {
        public static TBLErrorCondition_Custom GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTCustomBase inMNTCustomBase)
        {
            return (TBLErrorCondition_Custom)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTCustomBase, doMatch_Key);
        }
        /// <summary>
        /// A condition without a custom watch code applies to every custom record
        /// (Match_NotDefine); named ones must match the record's code, case ignored.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_Custom tmp1 = (TBLErrorCondition_Custom)inTBLErrorCondition;
            if (string.IsNullOrEmpty(tmp1.CustomWatchCD) == true)
            {
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            }

            MNTCustomBase tmp2 = (MNTCustomBase)inMNTBase;
            if (string.Compare(tmp1.CustomWatchCD, tmp2.CustomWatchCD, true) == 0)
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
        /// Conditions without a custom watch code sort after named ones.
        /// </summary>
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_Custom tmp1 = (TBLErrorCondition_Custom)inX;
            TBLErrorCondition_Custom tmp2 = (TBLErrorCondition_Custom)inY;

            if (string.IsNullOrEmpty(tmp1.CustomWatchCD) == true)
            {
                if (string.IsNullOrEmpty(tmp2.CustomWatchCD) == true) { return 0; }
                return 1;
            }
            if (string.IsNullOrEmpty(tmp2.CustomWatchCD) == true) { return -1; }
            return string.Compare(tmp1.CustomWatchCD, tmp2.CustomWatchCD, true);
        }
        /// <summary>
        /// Bad when the conditional rules are on and one of them holds for the record's average,
        /// minimum and maximum; how long it must last (UseLimit, LimitMinutes) is judged where the
        /// records are gathered, not per record.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_Custom inTBLErrorCondition_Custom, MNTCustomBase inMNTCustomBase)
        {
            if (inTBLErrorCondition_Custom.UseConditional == false) { return true; }
            if (inTBLErrorCondition_Custom.CheckCondition(inMNTCustomBase.CustomValue_Average, inMNTCustomBase.CustomValue_Minimum, inMNTCustomBase.CustomValue_Maximum) == true) { return false; }
            return true;
        }
    }
}
