using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_Ping
    {
        public static TBLErrorCondition_Ping GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTPing inMNTPing)
        {
            return (TBLErrorCondition_Ping)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTPing, doMatch_Key);
        }
        /// <summary>
        /// A NoCondition rule yields Match_NotDefine so it can serve as the fallback when no
        /// endpoint-keyed rule matches.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_Ping tmp1 = (TBLErrorCondition_Ping)inTBLErrorCondition;
            if (tmp1.ConditionType == TBLErrorCondition_Ping.ConditionTypeCode.NoCondition)
            {
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            }

            MNTPing tmp2 = (MNTPing)inMNTBase;
            if (tmp1.ConditionType == TBLErrorCondition_Ping.ConditionTypeCode.Display)
            {
                // Display and in-use endpoints are both compared ignoring case.
                if (string.Compare(tmp2.ForDisplayEndpoint, tmp1.EndpointString, true) == 0)
                {
                    return ErrorConditionBase.Match_ResultCode.Match_Key;
                }
            }
            else
            {
                if (string.Compare(tmp2.ForUseEndpoint, tmp1.EndpointString, true) == 0)
                {
                    return ErrorConditionBase.Match_ResultCode.Match_Key;
                }
            }
            return ErrorConditionBase.Match_ResultCode.Unmatch;
        }



        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        /// <summary>
        /// Duplicate detection reuses the ordering key, so endpoints differing only in case are not
        /// duplicates.
        /// </summary>
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, doCompare_Key);
        }
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_Ping tmp1 = (TBLErrorCondition_Ping)inX;
            TBLErrorCondition_Ping tmp2 = (TBLErrorCondition_Ping)inY;

            int tmpX = (int)tmp1.ConditionType;
            int tmpY = (int)tmp2.ConditionType;

            // Reversed subtraction puts higher ConditionType values first; ties use a
            // case-sensitive endpoint comparison.
            int tmp = tmpY - tmpX;
            if (tmp != 0) { return tmp; }

            return string.Compare(tmp1.EndpointString, tmp2.EndpointString, false);
        }
        /// <summary>
        /// Healthy means the configured response limit is not below the minimum observed time;
        /// limit 200 with minimum 250 fails.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_Ping inTBLErrorCondition_Ping, MNTPing inMNTPing)
        {
            // レスポンス値について
            if (inTBLErrorCondition_Ping.ResponseMilliSeconds < inMNTPing.MinimumResponseTimeMilliSeconds) { return false; }
            return true;
        }
    }
}
