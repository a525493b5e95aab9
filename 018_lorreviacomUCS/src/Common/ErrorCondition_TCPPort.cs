/*
 * Selects and evaluates TCP port error conditions. A condition can key on the display endpoint,
 * the port number or the FQDN, or it can have no key. GetErrorCondition gives doMatch_Key to
 * ErrorConditionBase. Compare and Duplicate use doCompare_Key, which first ranks by condition type
 * through doGetConditionTypeInt and then compares the key value in the way that type needs.
 * CheckErrorConditionIsGood tests response time the same way as the HTTP and ping conditions.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_TCPPort
    {
        public static TBLErrorCondition_TCPPort GetErrorCondition(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTTCPPort inMNTTCPPort)
        {
            return (TBLErrorCondition_TCPPort)ErrorConditionBase.GetErrorCondition(inTBLErrorConditions, inNow, inMNTTCPPort, doMatch_Key);
        }
        /// <summary>
        /// Display and FQDN compare text ignoring case, and FQDN reads from TCPPortInfo. Any other
        /// type is treated as a port number: an EndpointString that does not parse as an int never
        /// matches.
        /// </summary>
        static ErrorConditionBase.Match_ResultCode doMatch_Key(TBLErrorCondition inTBLErrorCondition, MNTBase inMNTBase)
        {
            TBLErrorCondition_TCPPort tmp1 = (TBLErrorCondition_TCPPort)inTBLErrorCondition;
            if (tmp1.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode.NoCondition)
            {
                return ErrorConditionBase.Match_ResultCode.Match_NotDefine;
            }

            MNTTCPPort tmp2 = (MNTTCPPort)inMNTBase;
            if (tmp1.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode.Display)
            {
                if (string.Compare(tmp2.ForDisplayEndpoint, tmp1.EndpointString, true) == 0)
                {
                    return ErrorConditionBase.Match_ResultCode.Match_Key;
                }
            }
            else if (tmp1.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode.FQDN)
            {
                if (string.Compare(tmp2.TCPPortInfo.FQDN, tmp1.EndpointString, true) == 0)
                {
                    return ErrorConditionBase.Match_ResultCode.Match_Key;
                }
            }
            else
            {
                int tmp3;
                if (int.TryParse(tmp1.EndpointString, out tmp3))
                {
                    if (tmp2.TCPPortInfo.PortNumber == tmp3)
                    {
                        return ErrorConditionBase.Match_ResultCode.Match_Key;
                    }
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
        /// Ranks by type weight in ascending order: Display, then PortNumber, then FQDN, then
        /// NoCondition. Within one type, NoCondition entries are equal, port numbers compare as
        /// numbers, and other types compare text ignoring case.
        /// </summary>
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            TBLErrorCondition_TCPPort tmp1 = (TBLErrorCondition_TCPPort)inX;
            TBLErrorCondition_TCPPort tmp2 = (TBLErrorCondition_TCPPort)inY;


            int tmp3 = doGetConditionTypeInt(tmp1.ConditionType);
            int tmp4 = doGetConditionTypeInt(tmp2.ConditionType);

            int tmp = tmp3 - tmp4;
            if (tmp != 0) { return tmp; }

            // ConditionTypeはなし
            if (tmp1.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode.NoCondition) { return 0; }
            // ポート番号は
            if (tmp1.ConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode.PortNumber)
            {
                // A port that does not parse becomes int.MaxValue, so it sorts after valid
                // numbers. For example, "443" against "80" gives 363 and 80 sorts first, while
                // "80" against "abc" is negative and "80" sorts first.
                int tmpX;
                if (int.TryParse(tmp1.EndpointString, out tmpX) == false)
                {
                    tmpX = int.MaxValue;
                }
                int tmpY;
                if (int.TryParse(tmp2.EndpointString, out tmpY) == false)
                {
                    tmpY = int.MaxValue;
                }


                return tmpX - tmpY;
            }

            return string.Compare(tmp1.EndpointString, tmp2.EndpointString, true);
        }
        /// <summary>
        /// Only the relative order of the weights matters. Any type not listed here, including
        /// NoCondition, gets 400 and sorts last.
        /// </summary>
        static int doGetConditionTypeInt(TBLErrorCondition_TCPPort.ConditionTypeCode inConditionType)
        {
            // 表示用エンドポイントで見つけるもの
            if (inConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode.Display)
            {
                return 100;
            }
            // ポート番号に数字で見つける主
            if (inConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode.PortNumber)
            {
                return 200;
            }
            // FQDNに文字列の一致で見つける主
            if (inConditionType == TBLErrorCondition_TCPPort.ConditionTypeCode.FQDN)
            {
                return 300;
            }
            // 条件なしの場合
            return 400;
        }

        /// <summary>
        /// Fails only when ResponseMilliSeconds is below the monitor's
        /// MinimumResponseTimeMilliSeconds; equal values pass.
        /// </summary>
        public static bool CheckErrorConditionIsGood(TBLErrorCondition_TCPPort inTBLErrorCondition_TCPPort, MNTTCPPort inMNTTCPPort)
        {
            // レスポンス値について
            if (inTBLErrorCondition_TCPPort.ResponseMilliSeconds < inMNTTCPPort.MinimumResponseTimeMilliSeconds) { return false; }
            return true;
        }
    }
}
