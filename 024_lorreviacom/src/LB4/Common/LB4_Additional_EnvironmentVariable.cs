/*
 * Additional-information entry that assigns an environment variable key and value to one step or
 * to all steps. Parsing comes from the Type3 base. This class supplies the key and value checks,
 * encoding with the value quoted when needed, ordering by step then key, and a helper that splits
 * a list into step-specific and all-step entries.
 */
using System.Linq;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>付与情報:環境変数クラス</summary>
	public class LB4_Additional_EnvironmentVariable : LB4_Additional_Base_Type3
	{
		/// <summary>コンストラク</summary>
		public LB4_Additional_EnvironmentVariable() { }


		///-----------------------------------------------------
		/// <summary>コンストラク</summary>
		/// <param name="inStepCD">StepCD</param>
		/// <param name="inKey">Key名</param>
		/// <param name="inValue">Value名</param>
		public LB4_Additional_EnvironmentVariable(string inStepCD, string inKey, string inValue)
		{
			// This constructor stores its arguments as given, without CheckStepCD, CheckKey or
			// CheckValue. An empty step therefore stays empty instead of becoming "#ALL", and
			// IsAllStep is false for it.
			this.StepCD = inStepCD;
			this.Key = inKey;
			this.Value = inValue;
		}

		///-----------------------------------------------------
		/// <summary>エンコードされた文字列取得</summary>
		public override string EncodeString
		{
			get
			{
				// Only the value goes through EditValue; step and key are written as they are. For
				// example, step S1, key PATH and value C:\x encode as S1:PATH:"C:\x".
				return StepCD + ":" + Key + ":" + EditValue(Value);
			}
		}


		/// <summary>Keyのサニタイズ</summary>
		/// <param name="inKey">Key</param>
		/// <returns>サニタイズ済みKey</returns>
		/// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected override string CheckKey(string inKey)
		{
			string outKey;
			// The checker's output form is stored, not the raw input. A rejected key is reported
			// as VariableKey with the original text.
			if (Code_LB4Variable_Key.Check(inKey, out outKey) != Code_LB4Variable_Key.CheckResultCode.OK) throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.VariableKey, inKey, "Invalid Additional EnvironmentVariable Key/" + inKey);

			//-----------------
			return outKey;
			//-----------------
		}



		/// <summary>Valueのサニタイズ</summary>
		/// <param name="inValue">Value</param>
		/// <returns>サニタイズ済みValue</returns>
		/// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected override string CheckValue(string inValue)
		{
			string outValue;
			// The value follows the same pattern: the checker's output form is stored, and a
			// rejected value is reported as VariableValue with the original text.
			if (Code_LB4Variable_Value.Check(inValue, out outValue) != Code_LB4Variable_Value.CheckResultCode.OK) throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.VariableValue, inValue, "Invalid Additional EnvironmentVariable Value/" + inValue);

			//-----------------
			return outValue;
			//-----------------
		}



		///-----------------------------------------------------
		/// <summary>Key比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>比較結果((-1:x&lt;y、0:x==y、1:x&gt;y))</returns>
		public override int Compare(LB4_Additional_Base inY)
		{
			int b = base.Compare(inY);
			if (b != 0) return b;

			//--- 順序 StepCD→Key ---
			LB4_Additional_EnvironmentVariable y = (LB4_Additional_EnvironmentVariable)inY;

			// Two entries with the same step and key, ignoring case, compare as 0. LB4_Additionals
			// treats that as a duplicate even when their values differ.
			return string.Compare(this.Key, y.Key, true);
		}

		/// <summary>Value比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>同値true</returns>
		public override bool SameValue(LB4_Additional_Base inY)
		{
			LB4_Additional_EnvironmentVariable y = (LB4_Additional_EnvironmentVariable)inY;
			// Matches key and value exactly and case-sensitively, and ignores the step. It is used
			// to find a step entry that repeats an "#ALL" entry.
			if (this.Key == y.Key && this.Value == y.Value) return true;
			return false;
		}

		///-----------------------------------------------------
		/// <summary>環境変数一覧の抽出</summary>
		/// <param name="inLB4_Additional_EnvironmentVariables">付与情報一覧</param>
		/// <param name="inStepCD">StepCD</param>
		/// <param name="outLB4_Additional_EnvironmentVariables_StepCD">付与情報一覧(StepCD指定)</param>
		/// <param name="outLB4_Additional_EnvironmentVariables_All">付与情報一覧(ALL指定)</param>
		public static void GetStepMembers(LB4_Additional_EnvironmentVariable[] inLB4_Additional_EnvironmentVariables, string inStepCD, out LB4_Additional_EnvironmentVariable[] outLB4_Additional_EnvironmentVariables_StepCD, out LB4_Additional_EnvironmentVariable[] outLB4_Additional_EnvironmentVariables_All)
		{
			List<LB4_Additional_EnvironmentVariable> inStepCDList = new List<LB4_Additional_EnvironmentVariable>();
			List<LB4_Additional_EnvironmentVariable> allList = new List<LB4_Additional_EnvironmentVariable>();
			foreach (LB4_Additional_EnvironmentVariable p in inLB4_Additional_EnvironmentVariables)
			{
				// All-step entries go to the second list regardless of inStepCD. Other entries are
				// kept only when their step matches exactly and case-sensitively; the rest are
				// dropped.
				if (p.IsAllStep)
				{
					allList.Add(p);
				}
				else if (p.StepCD == inStepCD)
				{
					inStepCDList.Add(p);
				}
			}
			outLB4_Additional_EnvironmentVariables_StepCD = inStepCDList.ToArray();
			outLB4_Additional_EnvironmentVariables_All = allList.ToArray();
		}
	}
}
