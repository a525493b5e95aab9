/*
 * Additional-information entry that selects one node code for a step or for all steps. The code is
 * stored in the Type2 Value and exposed as NodeCD. Decoding validates it through the overridable
 * CheckNodeCD, which by default uses Code_NodeCD. Ordering is by step, then node code, ignoring
 * case.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>付与情報：起動・停止/TAG指定機器選択クラス</summary>
	public class LB4_Additional_SelectNode : LB4_Additional_Base_Type2
	{
		/// <summary>NodeCD</summary>
		public string NodeCD { get { return Value; } protected set { Value = value; } }

		///-----------------------------------------------

		/// <summary>コンストラク</summary>
		public LB4_Additional_SelectNode() { }


		///-----------------------------------------------------------------
		/// <summary>エンコードされた文字列取得</summary> 
		public override string EncodeString
		{
			get
			{
				// Unlike the arguments and environment-variable entries, the node code is appended
				// without EditValue quoting.
				return StepCD + ":" + NodeCD;
			}
		}

		/// <summary>Valueのサニタイズ</summary>
		/// <param name="inValue">Value</param>
		/// <returns>サニタイズ済みValue</returns>
		/// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected override string CheckValue(string inValue)
		{
			string outValue;
			// A node code refused by CheckNodeCD is reported with ReasonCode.NodeCD and the
			// unchecked text.
			if (!CheckNodeCD(inValue, out outValue)) throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.NodeCD, inValue, "Invalid Additional StepSelect NodeCD/" + inValue);

			//-----------------
			return outValue;
			//-----------------
		}


		/// <summary>NodeCDのチェック(Overrideして使う)</summary>
		/// <param name="inNodeCD">NodeCD</param>
		/// <param name="outNodeCD">サニタイズ済みNodeCD</param>
		/// <returns>true:OK</returns>
		protected virtual bool CheckNodeCD(string inNodeCD, out string outNodeCD)
		{
			// Subclasses can override this to apply a different node-code rule. outNodeCD receives
			// the checker's output form.
			if (Code_NodeCD.Check(inNodeCD, out outNodeCD) != Code_NodeCD.CheckResultCode.OK) return false;
			return true;
		}

		
		/// <summary>Key比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>比較結果((-1:x&lt;y、0:x==y、1:x&gt;y))</returns>
		public override int Compare(LB4_Additional_Base inY)
		{
			int b = base.Compare(inY);
			if (b != 0) return b;

			//--- 順序 StepCD→NodeCD ---
			LB4_Additional_SelectNode y = (LB4_Additional_SelectNode)inY;
			// Entries with the same step and node code, differing only in letter case, compare as
			// equal and count as duplicates.
			return string.Compare(this.NodeCD, y.NodeCD, true);
		}


		/// <summary>Value比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>同値true</returns>
		public override bool SameValue(LB4_Additional_Base inY)
		{
			LB4_Additional_SelectNode y = (LB4_Additional_SelectNode)inY;
			// This is case-sensitive, unlike Compare.
			if (this.NodeCD == y.NodeCD) return true;
			return false;
		}
	}
}
