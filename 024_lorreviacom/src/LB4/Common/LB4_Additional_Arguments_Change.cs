/*
 * Represents one argument override: a key/value pair bound to a single step code or to all steps.
 * Keys and values are normalized through their Code_ checkers, which throw
 * LB4_Additional_DecodeException on bad input. EncodeString writes the entry back as
 * "StepCD:key:value". GetStepMembers folds an array of entries into the effective key/value map
 * for one step.
 */
using lorrevia.com.Bridge.Common;

using System.Collections.Generic;

namespace lorrevia.com.LB4.Common
{
    public class LB4_Additional_Arguments_Change : LB4_Additional_Base_Type3
    {
        public LB4_Additional_Arguments_Change() : base()
        {
        }

        #region 追加処理

        public override string EncodeString
        {
            get
            {
                // Key and Value each pass through EditValue before being joined with colons.
                return StepCD + ":" + EditValue(Key) + ":" + EditValue(Value);
            }
        }

        /// <summary>
        /// Key のチェック
        /// </summary>
        /// <param name="inKey"></param>
        /// <returns></returns>
        protected override string CheckKey(string inKey)
        {
            string aKey;
            // On success, the checker's normalized key is returned, not the raw input.
            if (Code_LB4Arguments_ChangeKey.Check(inKey, out aKey) != Code_LB4Arguments_ChangeKey.CheckResultCode.OK)
            {
                throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Arguments_ChangeKey, inKey, "Invalid Arguments Change Key/" + inKey);
            }

            return aKey;
        }

        /// <summary>
        /// Value のチェック
        /// </summary>
        /// <param name="inValue"></param>
        /// <returns></returns>
        protected override string CheckValue(string inValue)
        {
            string aValue;
            if (Code_LB4Arguments_ChangeValue.Check(inValue, out aValue) != Code_LB4Arguments_ChangeValue.CheckResultCode.OK)
            {
                throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Arguments_ChangeValue, inValue, "Invalid Arguments Change Value/" + inValue);
            }

            return aValue;
        }

        public override int Compare(LB4_Additional_Base inY)
        {
            // The base ordering wins, and only ties fall through to the key comparison. The cast
            // throws InvalidCastException if inY is a different Additional type.
            var aBaseCompare = base.Compare(inY);
            if (aBaseCompare != 0) return aBaseCompare;

            var aArguments_Change = (LB4_Additional_Arguments_Change)inY;

            // Longer keys sort first. If this key is "ab" and the other is "abc", the result is 3
            // - 2 = 1, so this entry sorts after. Equal lengths fall back to a case-sensitive
            // string.Compare.
            var aKeyLengthCompare = aArguments_Change.Key.Length - Key.Length;
            if (aKeyLengthCompare != 0) return aKeyLengthCompare;

            return string.Compare(Key, aArguments_Change.Key, false);
        }

        public override bool SameValue(LB4_Additional_Base inY)
        {
            // Only Key and Value are compared; StepCD and the all-step flag are ignored.
            var aArguments_Change = (LB4_Additional_Arguments_Change)inY;

            if (Key == aArguments_Change.Key
                && Value == aArguments_Change.Value)
            {
                return true;
            }

            return false;
        }

        public static Dictionary<string, string> GetStepMembers(LB4_Additional_Arguments_Change[] inLB4_Additional_Arguments_Changes
            , string inStepCD)
        {
            var aDictionary = new Dictionary<string, string>();

            foreach (var aArguments_Change in inLB4_Additional_Arguments_Changes)
            {
                // Entries bound to another step are skipped, while all-step entries always apply.
                if (!aArguments_Change.IsAllStep && aArguments_Change.StepCD != inStepCD) continue;

                // A later entry with the same key replaces an earlier one, so array order decides
                // which value wins. An empty array gives an empty dictionary.
                if (aDictionary.ContainsKey(aArguments_Change.Key)) aDictionary[aArguments_Change.Key] = aArguments_Change.Value;
                else aDictionary.Add(aArguments_Change.Key, aArguments_Change.Value);
            }

            return aDictionary;

        }
        #endregion 追加処理
    }
}
