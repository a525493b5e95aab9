/*
 * Selects and evaluates virtual-memory error conditions. GetErrorCondition, Compare and Duplicate
 * hand ErrorConditionBase key callbacks that accept every record or treat every pair as equal, so
 * no virtual-memory field affects matching or comparison there. The free-memory thresholds are
 * judged only in CheckErrorConditionIsGood.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_VirtualMemory
    {
        public static TBLErrorCondition_VirtualMemory GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTVirtualMemory inMNTVirtualMemory)
        {
            return (TBLErrorCondition_VirtualMemory)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTVirtualMemory, new ErrorConditionBase.Match_ConditionKey(doMatch_Key));
        }

        private static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            // 監視条件で、設定した条件より利用可能メモリが少ないと異常条件とする
            // ->呼び出し側で判断
            return ErrorConditionBase.Match_ResultCode.Match_Key;
        }

        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, new ErrorConditionBase.Compare_ConditionKey(doCompare_Key));
        }

        /// <summary>
        /// Uses the same always-equal key comparer as Compare.
        /// </summary>
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, new ErrorConditionBase.Compare_ConditionKey(doCompare_Key));
        }

        private static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            // Compare_ConditionKey の場合、何をやっても同一レコードと判断される
            return 0;
        }

        /// <summary>
        /// A threshold set to -1 is disabled; each threshold still set must not exceed its measured
        /// average. Equality counts as good: FreeMinPercent 10 against an average of 10 passes,
        /// against 9 it fails. With both thresholds at -1 the result is always true.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_VirtualMemory inTBLErrorCondition_VirtualMemory, MNTVirtualMemory inMNTVirtualMemory)
        {
            if (inTBLErrorCondition_VirtualMemory.FreeMinBytes != -1)
            {
                if (inTBLErrorCondition_VirtualMemory.FreeMinBytes > inMNTVirtualMemory.FreeSpaceBytes_Average)
                {
                    return false;
                }
            }
            if (inTBLErrorCondition_VirtualMemory.FreeMinPercent != -1)
            {
                if (inTBLErrorCondition_VirtualMemory.FreeMinPercent > inMNTVirtualMemory.FreeSpacePercent_Average)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
