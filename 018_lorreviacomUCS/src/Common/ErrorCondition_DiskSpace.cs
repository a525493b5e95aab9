/*
 * Supplies the drive-name parts that ErrorConditionBase needs for disk-space conditions: a match
 * callback for choosing the condition that applies to an MNTDiskSpace record, and a key comparer
 * for sorting and duplicate checks. GetErrorCondition, Compare, Compare_Desc and Duplicate only
 * pass these callbacks to the base class and cast the result. CheckErrorConditionIsGood then tests
 * the record's averaged free space against the chosen condition.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_DiskSpace
    {
        public static TBLErrorCondition_DiskSpace GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTDiskSpace inMNTDiskSpace)
        {
            // If the base returns null, the cast passes it on as null; any other entry must be a
            // TBLErrorCondition_DiskSpace or the cast throws.
            return (TBLErrorCondition_DiskSpace)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTDiskSpace, doMatch_Key);
        }
        /// <summary>
        /// A condition without a DriveName applies to every drive (Match_NotDefine); named ones must match
        /// the record's DriveName, case ignored.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_DiskSpace tmp1 = (TBLErrorCondition_DiskSpace)inTBLErrorCondition;
            if (string.IsNullOrEmpty(tmp1.DriveName) == true)
            {
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            }

            MNTDiskSpace tmp2 = (MNTDiskSpace)inMNTBase;
            // The third argument makes the comparison ignore case, so a condition for "c:" matches
            // a record for "C:".
            if (string.Compare(tmp1.DriveName, tmp2.DriveName, true) == 0)
            {
                return ErrorConditionBase.Match_ResultCode.Match_Key;
            }
            return ErrorConditionBase.Match_ResultCode.Unmatch;
        }

        /// <summary>
        /// True when the condition names a drive.
        /// </summary>
        public static bool KeyFound(TBLErrorCondition inTBLErrorCondition)
        {
            return string.IsNullOrEmpty(((TBLErrorCondition_DiskSpace)inTBLErrorCondition).DriveName) == false;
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
            // Only the argument order changes, so doCompare_Key's key order is reversed as well.
            return ErrorConditionBase.Compare(inY, inX, doCompare_Key);
        }
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            // doCompare_Key supplies the drive-name part of the comparison, so two conditions with
            // empty DriveName count as the same key.
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, doCompare_Key);
        }
        /// <summary>
        /// Conditions without a DriveName sort after named ones.
        /// </summary>
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_DiskSpace tmp1 = (TBLErrorCondition_DiskSpace)inX;
            TBLErrorCondition_DiskSpace tmp2 = (TBLErrorCondition_DiskSpace)inY;

            if (string.IsNullOrEmpty(tmp1.DriveName) == true)
            {
                if (string.IsNullOrEmpty(tmp2.DriveName) == true) { return 0; }
                // For example, an empty name against "D:" returns 1, so the empty one goes last.
                return 1;
            }
            if (string.IsNullOrEmpty(tmp2.DriveName) == true) { return -1; }
            return string.Compare(tmp1.DriveName, tmp2.DriveName, true);
        }
        /// <summary>
        /// -1 turns a limit off; e.g. FreeMinPercent 10 against an average of 8 is bad, 10
        /// against 10 stays good.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_DiskSpace inTBLErrorCondition_DiskSpace, MNTDiskSpace inMNTDiskSpace)
        {
            // The two limits are checked separately and either one failing makes the record bad;
            // for example, FreeMinBytes 1000000 against an average of 900000 is bad.
            if (inTBLErrorCondition_DiskSpace.FreeMinBytes != -1 && inTBLErrorCondition_DiskSpace.FreeMinBytes > inMNTDiskSpace.FreeSpaceBytes_Average) { return false; }
            if (inTBLErrorCondition_DiskSpace.FreeMinPercent != -1 && inTBLErrorCondition_DiskSpace.FreeMinPercent > inMNTDiskSpace.FreeSpacePercent_Average) { return false; }
            return true;
        }
    }
}
