/*
 * Picks the HTTP error condition that applies to one monitored endpoint and judges the result
 * against it. GetErrorCondition hands doMatch_Key to ErrorConditionBase, which learns from it
 * whether a condition has no key, matches this endpoint, or does not match. Compare and Duplicate
 * share doCompare_Key, so sorting and duplicate detection rely on the same key.
 * CheckErrorConditionIsGood then checks response time against the chosen condition.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_Http
    {
        public static TBLErrorCondition_Http GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTHttp inMNTHttp)
        {
            return (TBLErrorCondition_Http)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTHttp, doMatch_Key);
        }
        /// <summary>
        /// NoCondition returns Match_NotDefine before the monitor is inspected. Display compares
        /// against ForDisplayEndpoint, and any other type compares against ForUseEndpoint, both
        /// ignoring case.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_Http tmp1 = (TBLErrorCondition_Http)inTBLErrorCondition;
            if (tmp1.ConditionType == TBLErrorCondition_Http.ConditionTypeCode.NoCondition)
            {
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            }

            MNTHttp tmp2 = (MNTHttp)inMNTBase;
            if (tmp1.ConditionType == TBLErrorCondition_Http.ConditionTypeCode.Display)
            {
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
        public static bool Duplicate(TBLErrorCondition[] inTBLErrorConditions, TBLErrorCondition inTBLErrorCondition)
        {
            return ErrorConditionBase.Duplicate(inTBLErrorConditions, inTBLErrorCondition, doCompare_Key);
        }
        /// <summary>
        /// Sorts by condition type value, descending. For example, if X's type value is 1 and Y's
        /// is 2, the result is 1 and Y sorts first. On a tie, endpoints are compared
        /// case-sensitively, unlike the case-insensitive match in doMatch_Key, so two endpoints
        /// differing only in case are not duplicates.
        /// </summary>
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_Http tmp1 = (TBLErrorCondition_Http)inX;
            TBLErrorCondition_Http tmp2 = (TBLErrorCondition_Http)inY;

            int tmpX = (int)tmp1.ConditionType;
            int tmpY = (int)tmp2.ConditionType;

            int tmp = tmpY - tmpX;
            if (tmp != 0) { return tmp; }

            return string.Compare(tmp1.EndpointString, tmp2.EndpointString, false);
        }
        /// <summary>
        /// Good only while the condition's ResponseMilliSeconds is at least the monitor's
        /// MinimumResponseTimeMilliSeconds; equal values pass, and 100 against 150 fails.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_Http inTBLErrorCondition_Http, MNTHttp inMNTHttp)
        {
            // レスポンス値について
            if (inTBLErrorCondition_Http.ResponseMilliSeconds < inMNTHttp.MinimumResponseTimeMilliSeconds) { return false; }
            return true;
        }
    }
}
