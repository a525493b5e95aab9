/*
 * Validates a job code typed into a search form: Check trims and upper-cases the input, treats a
 * missing or blank value as acceptable, then rejects it when the measured length exceeds 32 or the
 * text fails the allowed pattern, and returns the normalised code through its out parameter.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ジョブＩＤのクエリチェック
	/// </summary>
	public class Code_JobCD4Query
	{
		/// <summary>許可パターンJ（空値）</summary>
		private const string c_Pattern_JobCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>長さ超過</summary>
			Overflow = 200,
			/// <summary>フォーマットエラー</summary>
			FormatError = 300,
		}

		/// <summary>
		/// 文字列チェック
		/// </summary>
		/// <param name="inJobCD">チェック対象文字列</param>
		/// <param name="outJobCD">語尾の半角スペース、タブ等を削除した正規化後の文字列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inJobCD, out string outJobCD)
		{
			if (inJobCD == null)
			{
				outJobCD = string.Empty;
				return (Code_JobCD4Query.CheckResultCode.OK);
			}

			// Upper-casing before the pattern test lets lower-case input pass; for example " ab_1
			// " becomes "AB_1" and returns OK.
			outJobCD = inJobCD.Trim().ToUpper();

			if (outJobCD.Length == 0)
				return (Code_JobCD4Query.CheckResultCode.OK);						// 入力無しは良い

			if (CheckMethod.AllowedStringLength(outJobCD) > 32)
				return (Code_JobCD4Query.CheckResultCode.Overflow);					// 文字数超過

			// The pattern needs a leading capital letter followed by up to 31 digits, capital
			// letters or underscores, so "1ABC" fails here.
			if (CheckMethod.RegularExpression(outJobCD, Code_JobCD4Query.c_Pattern_JobCD, true) == false)
				return (Code_JobCD4Query.CheckResultCode.FormatError);				// フォーマットエラー

			return (Code_JobCD4Query.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_JobCD4Query")); } }
	}
}
