/*
 * Additional-information entry that holds one argument string for a step. The Type2 base parses it
 * from "StepCD:Value" text. CheckValue rejects empty input and anything Code_LB4Arguments.Check
 * does not accept, and stores the checker's output form. EncodeString rebuilds the text and quotes
 * the value when EditValue requires it.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>付与情報：LB4Command（機器起動・停止指示）引数クラス</summary>
	public class LB4_Additional_Arguments : LB4_Additional_Base_Type2
	{
		/// <summary>引数</summary>
		public string Arguments { get { return Value; } }

		///-----------------------------------------------

		/// <summary>コンストラクタ</summary>
		public LB4_Additional_Arguments() { }


		///-----------------------------------------------

		/// <summary>Valueのサニタイズ</summary>
		/// <param name="inValue">Value</param>
		/// <returns>サニタイズ済みValue</returns>
		/// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected override string CheckValue(string inValue)
		{
			if (string.IsNullOrEmpty(inValue)) throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Empty, "Additional Arguments Empty/" + inValue);
		
			string outValue;
			// When this is called from SetEncodeString, Value already holds the unchecked joined
			// text. So this.Arguments, reported as the error value, equals inValue here.
			if (Code_LB4Arguments.Check(inValue, out outValue) != Code_LB4Arguments.CheckResultCode.OK) throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Arguments, this.Arguments, "Invalid Additional Arguments/" + inValue);

			//-----------------
			return outValue;
			//-----------------
		}


		///-----------------------------------------------------------------
		/// <summary>エンコードされた文字列取得</summary>
		public override string EncodeString
		{
			get
			{
				return StepCD + ":" + EditValue(Arguments);
			}
		}

		/// <summary>Value比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>同値true</returns>
		public override bool SameValue(LB4_Additional_Base inY)
		{
			// Compares only the argument text, case-sensitively; the step is compared separately
			// through Compare.
			if (this.Arguments != ((LB4_Additional_Arguments)inY).Arguments) return false;
			return true;
		}
	}
}
