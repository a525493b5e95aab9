/*
 * Additional-information entry that selects one tag for a step or for all steps. The tag is stored
 * in the Type2 Value and exposed as Tag. Decoding validates it through the overridable CheckTag,
 * which by default uses Code_LB4Tag. Ordering is by step, then tag, ignoring case.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>付与情報：起動・停止/TAG指定Tag選択クラス</summary>
	public class LB4_Additional_SelectTag : LB4_Additional_Base_Type2
	{
		/// <summary>Tag</summary>
		public string Tag { get { return Value; } protected set { Value = value; } }

		///-----------------------------------------------

		/// <summary>コンストラク</summary>
		public LB4_Additional_SelectTag() { }


		///-----------------------------------------------------------------
		/// <summary>エンコードされた文字列取得</summary> 
		public override string EncodeString
		{
			get
			{
				// The tag is appended without EditValue quoting, the same as the node code in the
				// node-selection entry.
				return StepCD + ":" + Tag;
			}
		}

		/// <summary>Valueのサニタイズ</summary>
		/// <param name="inValue">Value</param>
		/// <returns>サニタイズ済みValue</returns>
		/// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected override string CheckValue(string inValue)
		{
			string outValue;
			// A tag refused by CheckTag is reported with ReasonCode.Tag and the unchecked text.
			if (!CheckTag(inValue, out outValue)) throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Tag, inValue, "Invalid Tag/" + inValue);

			//-----------------
			return outValue;
			//-----------------
		}


		/// <summary>Tagのチェック</summary>
		/// <param name="inTag">Tag文字列</param>
		/// <param name="outTag">サニタイズ済みTag</param>
		/// <returns>true:OK</returns>
		protected virtual bool CheckTag(string inTag, out string outTag)
		{
			// Subclasses can override this for a different tag rule. outTag receives the checker's
			// output form, which is what gets stored.
			if (Code_LB4Tag.Check(inTag, out outTag) != Code_LB4Tag.CheckResultCode.OK) return false;
			return true;
		}

		
		/// <summary>Key比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>比較結果((-1:x&lt;y、0:x==y、1:x&gt;y))</returns>
		public override int Compare(LB4_Additional_Base inY)
		{
			int b = base.Compare(inY);
			if (b != 0) return b;

			//--- 順序 StepCD→Tag ---
			LB4_Additional_SelectTag y = (LB4_Additional_SelectTag)inY;
			// Entries with the same step and tag, differing only in letter case, compare as 0 and
			// count as duplicates.
			return string.Compare(this.Tag, y.Tag, true);
		}


		/// <summary>Value比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>同値true</returns>
		public override bool SameValue(LB4_Additional_Base inY)
		{
			LB4_Additional_SelectTag y = (LB4_Additional_SelectTag)inY;
			// This is case-sensitive and ignores the step; it is used to match a step entry
			// against "#ALL" entries.
			if (this.Tag == y.Tag) return true;
			return false;
		}
	}
}
