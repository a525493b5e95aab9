/*
 * Shared base for checkers of integer lists held as separator-delimited text. SplitCSVString
 * parses the text into an int array and reports Empty, FormatError or Duplicate, MergeCSVString
 * turns an array back into text, and CheckDuplicate detects repeated values. Derived checkers
 * split first, rebuild the normalised text from the parsed array, then apply their own value
 * rules, so their output text comes out in ascending order.
 */
using System;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// int配列の基底クラス
	/// </summary>
	public class Code_LB4BaseInts
	{
		/// <summary>チェック結果コード</summary>
		public enum SplitResultCode
		{
			/// <summary>OK番号</summary>
			OK = 1000,
			/// <summary>入力無し</summary>
			Empty = 2000,
			/// <summary>フォーマットエラー</summary>
			FormatError = 3000,
			/// <summary>重複</summary>
			Duplicate = 5000,
		}

		/// <summary>
		/// int配列の出力文字列を作る
		/// </summary>
		/// <param name="inReturnCDs">int配列</param>
		/// <returns>出力文字列</returns>
		public static string MergeCSVString(int[] inReturnCDs)
		{
			return (MergeCSVString(inReturnCDs, ','));
		}

		/// <summary>
		/// int配列の出力文字列を作る
		/// </summary>
		/// <param name="inReturnCDs">int配列</param>
		/// <param name="inSeparator">区切り文字</param>
		/// <returns>出力文字列</returns>
		public static string MergeCSVString(int[] inReturnCDs, char inSeparator)
		{
			// A null array throws at this length test; an empty one gives an empty string.
			if (inReturnCDs.Length == 0)
				return (string.Empty);												// 要素数ゼロはOKでempty

			if (inReturnCDs.Length == 1)
				return (inReturnCDs[0].ToString());									// 要素が一つ

			StringBuilder inStringBuilder = new StringBuilder(inReturnCDs[0].ToString());

			for (int inI = 1; inI < inReturnCDs.Length; inI++)
			{
				inStringBuilder.Append(inSeparator);
				inStringBuilder.Append(inReturnCDs[inI].ToString());
			}

			return (inStringBuilder.ToString());
		}

		/// <summary>
		/// int配列の分析、フォーマットチェック、検索用WHERE句（or）を作る
		/// </summary>
		/// <param name="inCSVString">分析対象文字列</param>
		/// <param name="outInts">添字0からの配列</param>
		/// <returns>チェック結果コード</returns>
		public static SplitResultCode SplitCSVString(string inCSVString, out int[] outInts)
		{
			return (SplitCSVString(inCSVString, ',', out outInts));
		}

		/// <summary>
		/// int配列の分析、フォーマットチェック、検索用WHERE句（or）を作る
		/// </summary>
		/// <param name="inCSVString">分析対象文字列</param>
		/// <param name="inSeparator">区切り文字</param>
		/// <param name="outInts">添字0からの配列</param>
		/// <returns>チェック結果コード</returns>
		public static SplitResultCode SplitCSVString(string inCSVString, char inSeparator, out int[] outInts)
		{
			if (string.IsNullOrEmpty(inCSVString))
			{
				outInts = new int[0];
				return (SplitResultCode.Empty);										// 入力無しはOKで空配列作成
			}
			// Zero-length entries are dropped, so ",," yields no elements and returns Empty, while
			// "1,,2" yields "1" and "2".
			string[] inStrings = inCSVString.Split(new char[] { inSeparator }, System.StringSplitOptions.RemoveEmptyEntries);

			if (inStrings.Length == 0)
			{
				outInts = new int[0];
				return (SplitResultCode.Empty);										// 要素数ゼロはNGで空配列作成
			}

			outInts = new int[inStrings.Length];

			for (int inI = 0; inI < inStrings.Length; inI++)
			{
				string inK = inStrings[inI].Trim();

				// Whitespace-only entries survive the split but become empty after Trim, so " , "
				// returns FormatError rather than Empty; on this or a parse failure outInts is
				// left partly filled.
				if (string.IsNullOrEmpty(inK))
					return (SplitResultCode.FormatError);

				if (int.TryParse(inK, out outInts[inI]) == false)
					return (SplitResultCode.FormatError);

			}

			// CheckDuplicate sorts outInts in place, so after this call the array is ascending;
			// "5, 2,9" returns OK with {2,5,9}, and "3,3" returns Duplicate.
			if (CheckDuplicate(outInts) == false)
				return (SplitResultCode.Duplicate);

			return (SplitResultCode.OK);
		}

		/// <summary>
		/// 重複チェック
		/// </summary>
		/// <param name="inInts">重複検査する数値配列</param>
		/// <returns>チェック結果（true:OK / false:NG）</returns>
		public static bool CheckDuplicate(int[] inInts)
		{
			if (inInts.Length == 1)
				return (true);												// 一つなので重複はあり得ないのでOK

			// Sorting puts equal values next to each other, so one pass comparing neighbours finds
			// any repeat; the caller's array is reordered as a side effect, and an empty array
			// returns true.
			Array.Sort(inInts, delegate(int inX, int inY)		{ return (inX - inY); });

			for (int inI = 1; inI < inInts.Length; inI++)
			{
				if (inInts[inI - 1] == inInts[inI])
				{
					return (false);											// 重複有
				}
			}

			return (true);														// 重複なし
		}
	}
}
