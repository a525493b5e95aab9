/*
 * Validates a table of return codes given as delimited text or as an int array. The text overloads
 * split through the base class with a chosen separator (comma by default), accept an empty table,
 * rebuild the normalised text with the same separator, then reject duplicates and negative values;
 * the array overload applies the same empty, duplicate and negative checks directly.
 */
namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// int配列　チェック
	/// </summary>
	public class Code_LB4ReturnCDs : Code_LB4BaseInts
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>フォーマットエラー</summary>
			FormatError = 200,
			/// <summary>不正な値</summary>
			InvalidValue = 300,
			/// <summary>重複</summary>
			Duplicate = 400,
		}

		/// <summary>
		/// int配列　チェック
		/// </summary>
		/// <param name="inReturnCDsString">リターンコードテーブルの文字列</param>
		/// <param name="outReturnCDsString">正規化した出力文字列</param>
		/// <param name="outReturnCDs">リターンコードテーブルの整数配列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inReturnCDsString, out string outReturnCDsString, out int[] outReturnCDs)
		{
			return (Check(inReturnCDsString, ',', out outReturnCDsString, out outReturnCDs));
		}

		/// <summary>
		/// int配列　チェック
		/// </summary>
		/// <param name="inReturnCDsString">リターンコードテーブルの文字列</param>
		/// <param name="inSeparator">区切り文字</param>
		/// <param name="outReturnCDsString">正規化した出力文字列</param>
		/// <param name="outReturnCDs">リターンコードテーブルの整数配列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inReturnCDsString, char inSeparator, out string outReturnCDsString, out int[] outReturnCDs)
		{
			SplitResultCode inResultCode = Code_LB4BaseInts.SplitCSVString(inReturnCDsString, inSeparator, out outReturnCDs);

			// An empty table is valid here, so null, empty or separator-only text returns OK with
			// empty outputs.
			if (inResultCode == SplitResultCode.Empty)
			{
				outReturnCDsString = string.Empty;
				outReturnCDs = new int[0];
				return (Code_LB4ReturnCDs.CheckResultCode.OK);						// リターンコードテーブルとしては空テーブルはＯＫです
			}

			if (inResultCode == SplitResultCode.FormatError)
			{
				outReturnCDsString = string.Empty;
				return (Code_LB4ReturnCDs.CheckResultCode.FormatError);				// フォーマットエラー
			}

			// The separator passed in is reused when rebuilding, so "3;0" with ';' comes back as
			// "0;3", sorted by the duplicate test that ran inside the split.
			outReturnCDsString = Code_LB4BaseInts.MergeCSVString(outReturnCDs, inSeparator);

			if (inResultCode == SplitResultCode.Duplicate)
				return (Code_LB4ReturnCDs.CheckResultCode.Duplicate);				// 重複

			// Negatives are rejected but zero is allowed, as doCheckValue shows.
			if (doCheckValue(outReturnCDs) == false)
				return (Code_LB4ReturnCDs.CheckResultCode.InvalidValue);			// 不正な値

			return (Code_LB4ReturnCDs.CheckResultCode.OK);
		}

		/// <summary>
		/// int配列　チェック
		/// </summary>
		/// <param name="inReturnCDs">リターンコードテーブルの整数配列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(int[] inReturnCDs)
		{
			if (inReturnCDs.Length == 0)
				return (Code_LB4ReturnCDs.CheckResultCode.OK);						// リターンコードテーブルとしては空テーブルはＯＫです

			// CheckDuplicate sorts the given array in place, so the caller's array ends up
			// ascending; a null array throws at the length test above.
			if (Code_LB4BaseInts.CheckDuplicate(inReturnCDs) == false)
				return (Code_LB4ReturnCDs.CheckResultCode.Duplicate);				// 重複

			if (doCheckValue(inReturnCDs) == false)
				return (Code_LB4ReturnCDs.CheckResultCode.InvalidValue);			// 不正な値

			return (Code_LB4ReturnCDs.CheckResultCode.OK);
		}

		/// <summary>
		/// リターンコード配列の値チェック
		/// </summary>
		/// <param name="inInts">チェック対象配列</param>
		/// <returns>チェック結果（true:OK / false:NG）</returns>
		private static bool doCheckValue(int[] inInts)
		{
			// 不正値チェック（負の値）
			foreach (int inInt in inInts)
				if (inInt < 0)
					return (false);													// 不正値がある

			// Reached only when every value is zero or greater; an empty array also returns true.
			return (true);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4ReturnCDs")); } }
	}
}
