#pragma warning disable IDE0060

using lorrevia.com.Bridge.Common;

using System;
using System.Text;

using INILB4 = lorrevia.com.LB4.Common.INILB4Check;

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// All members are static, and the class holds no state.
    /// </summary>
    public class JsonCheckCommon
    {
        #region TargetTags, TargetNodeCDs

        /// <summary>
        /// TargetTags から複数行文字列を取得（CSV形式）
        /// </summary>
        /// <param name="inTargetTags"></param>
        /// <returns></returns>
        public static string GetTargetTags_CSVString(string[] inTargetTags)
        {
            #region method body

            return doGetCSVString(inTargetTags);

            #endregion method body
        }

        /// <summary>
        /// 文字列配列からCSV形式文字列を取得
        /// </summary>
        /// <param name="inStrings"></param>
        /// <returns></returns>
        private static string doGetCSVString(string[] inStrings)
        {
            // Joins with commas and no escaping: {"a","b","c"} gives "a,b,c", and an empty array
            // gives "". A null array throws.
            if (inStrings.Length == 0) return string.Empty;
            if (inStrings.Length == 1) return inStrings[0];

            var aStringBuilder = new StringBuilder(inStrings[0]);
            for (int i = 1; i < inStrings.Length; i++)
            {
                aStringBuilder.Append(",");
                aStringBuilder.Append(inStrings[i]);
            }

            return aStringBuilder.ToString();
        }

        /// <summary>
        /// TargetTags(CSV形式文字列) の妥当性チェック
        /// </summary>
        /// <param name="inCSVString"></param>
        /// <returns></returns>
        public static string[] CheckTargetTags(string inCSVString)
        {
            // RemoveEmptyEntries drops gaps, so "t1,,t2," yields {"t1","t2"}. An empty string
            // yields an empty array, which passes every check. Spaces are not trimmed.
            var aTargetTags = inCSVString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            CheckTargetTags(aTargetTags);
            // The returned array is the same one that was checked, so it holds the normalized
            // values in sorted order.
            return aTargetTags;
        }

        /// <summary>
        /// TargetTags の妥当性チェック
        /// </summary>
        /// <param name="inTargetTags"></param>
        public static void CheckTargetTags(string[] inTargetTags)
        {
            #region method body

            // The count is checked before any element, so an oversized list fails with
            // ItemOverflow even if its entries are also invalid.
            if (inTargetTags.Length > INILB4.INIInstance.LB4_TagCountInStep) throw new JsonCheckException(JsonCheckException.ReasonCode.ItemOverflow, INILB4.INIInstance.LB4_TagCountInStep.ToString(), @"TargetTags Maximum Error");

            for (int i = 0; i < inTargetTags.Length; i++)
            {
                // Passing the array slot as the out argument replaces each element in place with
                // the checker's normalized form.
                if (Code_LB4Tag.Check(inTargetTags[i], out inTargetTags[i]) != Code_LB4Tag.CheckResultCode.OK) throw new JsonCheckException(JsonCheckException.ReasonCode.General, inTargetTags[i], @"Invalid TargetTags");
            }

            // 重複は平文で比較
            Array.Sort(inTargetTags, string.Compare);
            // After sorting, equal values sit next to each other, so one pass over neighbours
            // finds any duplicate. For example, {"b","a","b"} sorts to {"a","b","b"}, and the pair
            // at indexes 1 and 2 throws Duplicate. The caller's array is left sorted.
            for (int i = 1; i < inTargetTags.Length; i++)
            {
                if (string.Compare(inTargetTags[i - 1], inTargetTags[i]) == 0)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate, @"Duplicate TargetTags");
                }
            }

            #endregion method body
        }

        /// <summary>
        /// NodeCDs から複数行文字列を取得
        /// </summary>
        /// <param name="inNodeCDs"></param>
        /// <returns></returns>
        public static string GetTargetNodeCDs_CSVString(string[] inNodeCDs)
        {
            #region method body

            return doGetCSVString(inNodeCDs);

            #endregion method body
        }

        /// <summary>
        /// TargetNodeCDs(CSV形式文字列) の妥当性チェック
        /// </summary>
        /// <param name="inCSVString"></param>
        /// <returns></returns>
        public static string[] CheckTargetNodeCDs(string inCSVString)
        {
            var aTargetNodeCDs = inCSVString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            CheckTargetNodeCDs(aTargetNodeCDs);
            return aTargetNodeCDs;
        }

        /// <summary>
        /// TargetNodeCDs の妥当性チェック
        /// </summary>
        /// <param name="inTargetNodeCDs"></param>
        public static void CheckTargetNodeCDs(string[] inTargetNodeCDs)
        {
            #region method body

            // Uses the same steps as the tag check, with LB4_NodeCountInStep as the limit and
            // Code_NodeCD as the per-element checker.
            if (inTargetNodeCDs.Length > INILB4.INIInstance.LB4_NodeCountInStep)
            {
                throw new JsonCheckException(JsonCheckException.ReasonCode.ItemOverflow, INILB4.INIInstance.LB4_NodeCountInStep.ToString(), @"TargetNodeCDs Maximum Error");
            }

            for (int i = 0; i < inTargetNodeCDs.Length; i++)
            {
                // Each slot is overwritten in place with the normalized node code.
                if (Code_NodeCD.Check(inTargetNodeCDs[i], out inTargetNodeCDs[i]) != Code_NodeCD.CheckResultCode.OK)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.General, inTargetNodeCDs[i], @"Invalid TargetNodeCDs");
                }
            }

            // 重複は平文で比較
            Array.Sort(inTargetNodeCDs, string.Compare);
            for (int i = 1; i < inTargetNodeCDs.Length; i++)
            {
                if (string.Compare(inTargetNodeCDs[i - 1], inTargetNodeCDs[i]) == 0)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate, @"Duplicate TargetNodeCDs");
                }
            }

            #endregion method body
        }

        #endregion TargetTags, TargetNodeCDs


        #region UserTags

        /// <summary>
        /// UserTags から複数行文字列を取得
        /// </summary>
        /// <param name="inUserTags"></param>
        /// <returns></returns>
        public static string GetUserTags_CSVString(string[] inUserTags)
        {
            #region method body

            return doGetCSVString(inUserTags);

            #endregion method body
        }

        /// <summary>
        /// UserTags(CSV形式文字列) の妥当性チェック
        /// </summary>
        /// <param name="inCSVString"></param>
        /// <returns></returns>
        public static string[] CheckUserTags(string inCSVString)
        {
            // Both single-argument overloads use LB4_UserTagCount as the limit. The two-argument
            // forms let a caller pass its own maximum.
            return CheckUserTags(inCSVString, INILB4.INIInstance.LB4_UserTagCount);
        }

        public static string[] CheckUserTags(string inCSVString, int inMaxmumTagCount)
        {
            var aTags = inCSVString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return CheckUserTags(aTags, inMaxmumTagCount);
        }

        /// <summary>
        /// UserTags の妥当性チェック
        /// </summary>
        /// <param name="inUserTags"></param>
        public static string[] CheckUserTags(string[] inUserTags)
        {
            return CheckUserTags(inUserTags, INILB4.INIInstance.LB4_UserTagCount);
        }

        public static string[] CheckUserTags(string[] inUserTags, int inMaxmumTagCount)
        {
            #region method body

            if (inUserTags.Length > inMaxmumTagCount) throw new JsonCheckException(JsonCheckException.ReasonCode.ItemOverflow, inMaxmumTagCount.ToString(), @"Tags Maximum Error");

            // Unlike the other checks, normalized values go into a new array, so the caller's
            // input is not modified and the error message reports the original entry.
            var aTags = new string[inUserTags.Length];

            for (int i = 0; i < inUserTags.Length; i++)
            {
                if (Code_LB4Tag4User.Check(inUserTags[i], out aTags[i]) != Code_LB4Tag4User.CheckResultCode.OK) throw new JsonCheckException(JsonCheckException.ReasonCode.General, inUserTags[i], "Invalid Tags");
            }

            // 重複は暗号化文字列で比較
            Array.Sort(aTags, string.Compare);
            for (int i = 1; i < aTags.Length; i++)
            {
                if (string.Compare(aTags[i - 1], aTags[i]) == 0)
                {
                    throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate, @"Duplicate Tags");
                }
            }

            // Returns the normalized values in sorted order, not in input order.
            return aTags;

            #endregion method body
        }

        #endregion UserTags

    }
}
