/*
 * Runs tag validation through JsonCheckCommon.CheckUserTags, with Node_Tag_MaximumCount from
 * INISystemValues as the limit, and returns result codes instead of exceptions. The CSV and array
 * overloads map JsonCheckException reasons the same way and hand back the checked tags through
 * outTags.
 */
using lorrevia.com.LB4.Json;

namespace lorrevia.com.UCS.Central
{
    public class CentralCommon
    {
        public enum CheckTagResultCode { OK = 100, TagError = 200, Deplicate = 300, MaximumError = 400 }

        /// <summary>
        /// For callers that need only the verdict; the checked tags are discarded.
        /// </summary>
        public static CheckTagResultCode CheckTags(string inCSVString)
        {
            string[] outTags;
            return CheckTags(inCSVString, out outTags);
            }
        
        public static CheckTagResultCode CheckTags(string inCSVString, out string[] outTags)
        {
            try
            {
                outTags = JsonCheckCommon.CheckUserTags(inCSVString, INISystemValues.INIInstance.Node_Tag_MaximumCount);
                return CheckTagResultCode.OK;
            }
            catch (JsonCheckException e)
            {
                // ItemOverflow gives MaximumError, Duplicate gives Deplicate, and any other
                // reason, such as General or VariableKey, gives TagError. On every failure outTags
                // is an empty array, not null.
                if (e.Reason == JsonCheckException.ReasonCode.ItemOverflow)
                {
                    outTags = new string[0];
                    return CheckTagResultCode.MaximumError;
                }
                if (e.Reason == JsonCheckException.ReasonCode.Duplicate)
                {
                    outTags = new string[0];
                    return CheckTagResultCode.Deplicate;
                }
                else
                {
                    outTags = new string[0];
                    return CheckTagResultCode.TagError;
                }
            }
            catch{
                // Any exception that is not a JsonCheckException propagates unchanged, with its
                // stack trace intact.
                throw;
            }
        }

        public static CheckTagResultCode CheckTags(string[] inTags, out string[] outTags)
        {
            try
            {
                // Same reason mapping as the CSV overload; only the input form passed to
                // CheckUserTags differs.
                outTags = JsonCheckCommon.CheckUserTags(inTags, INISystemValues.INIInstance.Node_Tag_MaximumCount);
                return CheckTagResultCode.OK;
            }
            catch (JsonCheckException e)
            {
                if (e.Reason == JsonCheckException.ReasonCode.ItemOverflow)
                {
                    outTags = new string[0];
                    return CheckTagResultCode.MaximumError;
                }
                if (e.Reason == JsonCheckException.ReasonCode.Duplicate)
                {
                    outTags = new string[0];
                    return CheckTagResultCode.Deplicate;
                }
                else
                {
                    outTags = new string[0];
                    return CheckTagResultCode.TagError;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
