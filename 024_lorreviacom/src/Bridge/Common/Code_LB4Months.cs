/*
 * Validates a list of month numbers given as comma-separated text or as an int array. Both
 * overloads treat an empty list as OK, then reject repeated values and any value outside 1 to 12;
 * the string overload also rejects text that does not parse and returns the list re-joined in
 * ascending order.
 */
namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// int配列　チェック
	/// </summary>
	public class Code_LB4Months : Code_LB4BaseInts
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
		/// <param name="inMonthsString">月テーブルの文字列(",") 空白/OK</param>
		/// <param name="outMonthsString">正規化した出力文字列（空白/OK）</param>
		/// <param name="outMonths">月テーブルの整数配列（空白/OK）</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inMonthsString, out string outMonthsString, out int[] outMonths)
		{
			SplitResultCode inResultCode = Code_LB4Months.SplitCSVString(inMonthsString, out outMonths);

			// Empty covers null, an empty string and text made only of separators such as ",,";
			// all return OK with empty output, and outMonths is then a zero-length array.
			if (inResultCode == SplitResultCode.Empty)
			{
				outMonthsString = string.Empty;
				return (Code_LB4Months.CheckResultCode.OK);							// 入力無しはOK
			}

			if (inResultCode == SplitResultCode.FormatError)
			{
				outMonthsString = string.Empty;
				return (Code_LB4Months.CheckResultCode.FormatError);				// フォーマットエラー
			}

			// Rebuilt from the array that the duplicate test has already sorted, so "12, 3" comes
			// back as "3,12".
			outMonthsString = Code_LB4BaseInts.MergeCSVString(outMonths);

			if (inResultCode == SplitResultCode.Duplicate)
				return (Code_LB4Months.CheckResultCode.Duplicate);					// 重複

			if (doCheckValues(outMonths) == false)
				return (Code_LB4Months.CheckResultCode.InvalidValue);				// 不正な値

			return (Code_LB4Months.CheckResultCode.OK);
		}

		/// <summary>
		/// int配列　チェック
		/// </summary>
		/// <param name="inMonths">月テーブル配列 空白はOK</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(int[] inMonths)
		{
			if (inMonths.Length == 0)
				return (Code_LB4Months.CheckResultCode.OK);							// 入力無しはOK

			// A null array throws at the length test above; a non-empty one is sorted in place by
			// this call.
			if (Code_LB4BaseInts.CheckDuplicate(inMonths) == false)
				return (Code_LB4Months.CheckResultCode.Duplicate);					// 重複

			if (doCheckValues(inMonths) == false)
				return (Code_LB4Months.CheckResultCode.InvalidValue);				// 不正な値

			return (Code_LB4Months.CheckResultCode.OK);
		}

		/// <summary>
		/// 月の値チェック
		/// </summary>
		/// <param name="inMonths">チェック対象配列</param>
		/// <returns>チェック結果（true:OK / false:NG）</returns>
		private static bool doCheckValues(int[] inMonths)
		{
			foreach (int y in inMonths)
			{
				if (y < 1)
				{
					return (false);
				}

				if (y > 12)
				{
					return (false);
				}
			}

			return (true);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4Months")); } }
	}
}
