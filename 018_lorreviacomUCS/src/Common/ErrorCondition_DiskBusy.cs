using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_DiskBusy
    {
        public static TBLErrorCondition_DiskBusy GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTDiskBusy inMNTDiskBusy)
        {
            return (TBLErrorCondition_DiskBusy)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTDiskBusy, doMatch_Key);
        }
        /// <summary>
        /// A condition without a DriveName applies to every drive (Match_NotDefine); named ones must match
        /// the record's DriveName, case ignored.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_DiskBusy tmp1 = (TBLErrorCondition_DiskBusy)inTBLErrorCondition;
            if (string.IsNullOrEmpty(tmp1.DriveName) == true)
            {
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            }

            MNTDiskBusy tmp2 = (MNTDiskBusy)inMNTBase;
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
            return string.IsNullOrEmpty(((TBLErrorCondition_DiskBusy)inTBLErrorCondition).DriveName) == false;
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
        /// Conditions without a DriveName sort after named ones.
        /// </summary>
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_DiskBusy tmp1 = (TBLErrorCondition_DiskBusy)inX;
            TBLErrorCondition_DiskBusy tmp2 = (TBLErrorCondition_DiskBusy)inY;

            if (string.IsNullOrEmpty(tmp1.DriveName) == true)
            {
                if (string.IsNullOrEmpty(tmp2.DriveName) == true) { return 0; }
                return 1;
            }
            if (string.IsNullOrEmpty(tmp2.DriveName) == true) { return -1; }
            return string.Compare(tmp1.DriveName, tmp2.DriveName, true);
        }
        /// <summary>
        /// Bad when the average busy rate of the record is above BusyMaxPercent, e.g. 91 against
        /// 90; how long the load must last (LimitMinutes) is judged where the records are
        /// gathered, not per record.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_DiskBusy inTBLErrorCondition_DiskBusy, MNTDiskBusy inMNTDiskBusy)
        {
            if (inMNTDiskBusy.BusyPercent_Average > inTBLErrorCondition_DiskBusy.BusyMaxPercent) { return false; }
            return true;
        }
    }
}
