/*
 * Validates the day numbers of a monthly schedule. The string overload parses through the base
 * splitter, rejects empty input, rebuilds the normalised text, then checks for duplicates and for
 * values out of range; the array overload runs the same empty, duplicate and range checks
 * directly. The allowed range depends on the CheckTypeCode passed in.
 */
namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// int配列　チェック
	/// </summary>
	public class Code_LB4DayNumbers : Code_LB4BaseInts
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>入力無し</summary>
			Empty = 100,
			/// <summary>フォーマットエラー</summary>
			FormatError = 200,
			/// <summary>不正な値</summary>
			InvalidValue = 300,
			/// <summary>重複</summary>
			Duplicate = 400,
		}

		/// <summary>
		/// チェック処理の種類
		/// </summary>
		public enum CheckTypeCode
		{
			/// <summary>月次（1日から90日） [D1]指定日</summary>
			Monthly1 = 40,
			/// <summary>月次（①1日～31日 ②第１～第４（[xN]）、Lasｔ（[xL]）の曜日）共通処理の種類 [D2]D3指定日</summary>
			Monthly2 = 50,
		}

		/// <summary>
		/// int配列　チェック
		/// </summary>
		/// <param name="inDayNumbersString">月次スケジューラの日数テーブルの文字列(",") 空白はOK</param>
		/// <param name="inCheckType">チェック処理の種類</param>
		/// <param name="outDayNumbersString">正規化した出力文字列（空白/OK）</param>
		/// <param name="outDayNumbers">月次スケジューラの日数配列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inDayNumbersString, CheckTypeCode inCheckType, out string outDayNumbersString, out int[] outDayNumbers)
		{
			SplitResultCode inResultCode = Code_LB4BaseInts.SplitCSVString(inDayNumbersString, out outDayNumbers);

			// For this checker a missing list is an error, unlike the month and return-code
			// checkers where Empty maps to OK.
			if (inResultCode == SplitResultCode.Empty)
			{
				outDayNumbersString = string.Empty;
				return (Code_LB4DayNumbers.CheckResultCode.Empty);					// 月次スケジューラのとしては入力無しはNG
			}

			if (inResultCode == SplitResultCode.FormatError)
			{
				outDayNumbersString = string.Empty;
				return (Code_LB4DayNumbers.CheckResultCode.FormatError);			// フォーマットエラー
			}

			// The text is rebuilt from the parsed, already sorted array before the duplicate test,
			// so even on Duplicate or InvalidValue the caller gets normalised text; "10,1,31"
			// becomes "1,10,31".
			outDayNumbersString = Code_LB4BaseInts.MergeCSVString(outDayNumbers);

			if (inResultCode == SplitResultCode.Duplicate)
				return (Code_LB4DayNumbers.CheckResultCode.Duplicate);				// 重複

			if (doCheckValues(outDayNumbers, inCheckType) == false)
				return (Code_LB4DayNumbers.CheckResultCode.InvalidValue);			// 不正な値

			return (Code_LB4DayNumbers.CheckResultCode.OK);
		}

		/// <summary>
		/// int配列　チェック
		/// </summary>
		/// <param name="inDayNumbers">月次スケジューラの日数テーブル 空白はNG</param>
		/// <param name="inCheckType">チェック処理の種類</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(int[] inDayNumbers, CheckTypeCode inCheckType)
		{
			if (inDayNumbers.Length == 0)
				return (Code_LB4DayNumbers.CheckResultCode.Empty);					// 月次スケジューラのとしては入力無しはNG

			// CheckDuplicate sorts the caller's array in place, so it is ascending after this
			// call.
			if (Code_LB4BaseInts.CheckDuplicate(inDayNumbers) == false)
				return (Code_LB4DayNumbers.CheckResultCode.Duplicate);				// 重複

			if (doCheckValues(inDayNumbers, inCheckType) == false)
				return (Code_LB4DayNumbers.CheckResultCode.InvalidValue);			// 不正な値

			return (Code_LB4DayNumbers.CheckResultCode.OK);
		}

		/// <summary>
		/// 日数テーブルの値チェック
		/// </summary>
		/// <param name="inDayNumbers">チェック対象配列</param>
		/// <param name="inCheckType">チェック処理の種類</param>
		/// <returns>チェック結果（true:OK / false:NG）</returns>
		private static bool doCheckValues(int[] inDayNumbers, CheckTypeCode inCheckType)
		{
			foreach (int y in inDayNumbers)
			{
				// Zero and negative values are rejected for both check types.
				if (y < 1)
				{
					return (false);
				}

				// 月次（1日から90日） [D1]指定日
				if (inCheckType == CheckTypeCode.Monthly1)
				{
					if (y > 99)
					{
						return (false);
					}
					// With Monthly1 the accepted values are 1 to 31 and 90 to 99; for example 45
					// and 100 are rejected.
					if (y < 90 && y > 31)
					{
						return (false);
					}
				}
				// 月次リピート（31[D31]日、第1～第4（[xN]）、Lasｔ（[xL]）の曜日）共通処理の種類 [D2]D3指定日
				else
				{
					// Any other check type, including Monthly2, accepts only 1 to 31.
					if (y > 31)
					{
						return (false);
					}
				}
			}

			return (true);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4DayNumbers")); } }
	}
}
