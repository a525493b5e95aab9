/*
 * Selects and evaluates physical memory error conditions through ErrorConditionBase. Because
 * memory conditions have no key, every condition counts as a key match and all keys compare equal.
 * CheckErrorConditionIsGood compares the average free bytes and average free percent with optional
 * minimums.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_PhysicalMemory
    {
        public static TBLErrorCondition_PhysicalMemory GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTPhysicalMemory inMNTPhysicalMemory)
        {
            return (TBLErrorCondition_PhysicalMemory)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTPhysicalMemory, doMatch_Key);
        }
        /// <summary>
        /// Memory conditions have no key, so no condition is excluded at the key stage.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            return ErrorConditionBase.Match_ResultCode.Match_Key;
        }



        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, doCompare_Key);
        }
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return 0;
        }
        /// <summary>
        /// A threshold of -1 turns that check off. Otherwise the check fails when the minimum
        /// exceeds the average; for example, FreeMinBytes 500 against an average of 400 returns
        /// false, while an average of 500 passes.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_PhysicalMemory inTBLErrorCondition_PhysicalMemory, MNTPhysicalMemory inMNTPhysicalMemory)
        {
            // 利用可能メモリサイズのバイト値について
            if (inTBLErrorCondition_PhysicalMemory.FreeMinBytes != -1 && inTBLErrorCondition_PhysicalMemory.FreeMinBytes > inMNTPhysicalMemory.FreeSpaceBytes_Average) { return false; }
            // 空き容量のパーセンテージについて
            if (inTBLErrorCondition_PhysicalMemory.FreeMinPercent != -1 && inTBLErrorCondition_PhysicalMemory.FreeMinPercent > inMNTPhysicalMemory.FreeSpacePercent_Average) { return false; }
            return true;
        }
    }
}
