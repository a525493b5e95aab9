/*
 * Common base for additional-information entries that attach a value to one step code, or to every
 * step through "#ALL". It normalizes step codes and quotes values for the colon-separated
 * encoding. It also declares the abstract encode, decode and value-comparison members that
 * LB4_Additionals relies on. Compare orders entries by step code, ignoring case, and subclasses
 * extend it with their own key.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>付与情報基底クラス</summary>
	public abstract class LB4_Additional_Base
	{
		/// <summary>全STEP指定StepCD</summary>
		private const string c_StepCD_All = "#ALL";

		///------------------------------------------------

		/// <summary>全STEP指定StepCD</summary>
		public static string StepCD_All { get { return c_StepCD_All; } }

		/// <summary>#ALLフラグ</summary>
		public bool IsAllStep
		{
			get 
			{
				// This is an exact, case-sensitive match. CheckStepCD stores the canonical "#ALL"
				// spelling, so entries decoded through SetEncodeString match here.
				if (this.StepCD == c_StepCD_All) return true;
				return false;
			}
		}
		
		/// <summary>ステップCD </summary>
		public string StepCD { get; set; }

        //-----------------------------------------------------------------------------

        /// <summary>コンストラク</summary>
        public LB4_Additional_Base() { }

        //-----------------------------------------------------------------------------

        /// <summary>StepCDのサニタイズ</summary>
        /// <param name="inStepCD">StepCD</param>
        /// <returns>サニタイズ済みStepCD</returns>
        /// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected string CheckStepCD(string inStepCD)
		{
			// An empty or null step code means all steps. "#ALL" in any letter case is normalized,
			// so "#All" returns "#ALL".
			if (string.IsNullOrEmpty(inStepCD)) return c_StepCD_All;
			if (string.Compare(inStepCD, c_StepCD_All, true) == 0) return c_StepCD_All;

			string outStepCD;
			// Any other code must pass Code_LB4StepCD.Check, and the checker's output form is what
			// gets stored.
			if (Code_LB4StepCD.Check(inStepCD, out outStepCD) != Code_LB4StepCD.CheckResultCode.OK) throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.StepCD, inStepCD, "Invalid Additional StepCD/" + inStepCD);

			//-----------------
			return outStepCD;
			//-----------------
		}

		/// <summary>付与情報をCSVで構築時のquotedづけ</summary>
		/// <param name="inString">文字列編集</param>
		/// <returns>編集済み文字列</returns>
		protected string EditValue(string inString)
		{
			// Values that need no quoting are returned unchanged; for example, abc stays abc.
			if (!doCheckQuot(inString)) return inString;

			//--- "→""へ置換 ---
			string result = "\"" + inString.Replace("\"", "\"\"") + "\"";

			// Example: a:"b" contains ':', so its inner quotes are doubled and the whole value is
			// wrapped, giving "a:""b""", as in RFC 4180 CSV.
			return result;
		}

		/// <summary>付与情報をCSVで構築時のquotedづけが必要かのチェック</summary>
		/// <param name="inString">文字列編集</param>
		/// <returns>true:quotedづけが必要</returns>
		private bool doCheckQuot(string inString)
		{
			// Quoting is needed for a leading or trailing space, a leading double quote, or any
			// colon, because the colon is the field separator. An empty string is never quoted.
			if (inString.Length == 0) return false;
			if (inString.StartsWith(" ")) return true;
			if (inString.StartsWith("\"")) return true;
			if (inString.EndsWith(" ")) return true;
			if (inString.IndexOf(":") >= 0) return true;
			return false;
		}


		///------------------------------------------------
		/// <summary>エンコードされた文字列取得</summary>
		public abstract string EncodeString { get; }

		/// <summary>エンコードされた文字列を設定</summary>
		/// <param name="inString">エンコードされた文字列</param>
		internal abstract void SetEncodeString(string inString);

		/// <summary>Value比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>同値true</returns>
		public abstract bool SameValue(LB4_Additional_Base inY);



		
		/// <summary>Key比較</summary>
		/// <param name="inY">Compare対象</param>
		/// <returns>比較結果((-1:x&lt;y、0:x==y、1:x&gt;y))</returns>
		public virtual int Compare(LB4_Additional_Base inY)
		{
			//--- 順序 StepCD ---
			return string.Compare(this.StepCD, inY.StepCD, true);
		}
	}
}
