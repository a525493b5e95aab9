/*
 * Validates a key for the job's shared store: Check trims the input, reports null or blank as
 * Empty, then rejects a key whose measured length exceeds 64 or that does not match the allowed
 * pattern, returning the trimmed key through its out parameter.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 文字列 ジョブ内共有オブジェクトのキー項目　チェック
	/// 説明）
	/// ジョブではジョブ内で情報をやり取りする目的で内部の情報を半角英数字、_、-、:で和64byte（ASCII文字範囲）以内の名称でキーと値をセットして共有するさせる仕組みを提供しています。
	/// 
	/// 共有された値はジョブ内に並列で起動する自身のLBWを含めた子ジョブから参照/更新することが可能で、共有された値を参照/更新することで子ジョブ間の情報伝達が行えます。
	/// </summary>
	public class Code_JobStoreKey
	{
		/// <summary>許可パターン</summary>
		private const string c_Pattern_JobStoreKey = "^([0-9]|[A-Z]|_|-|:){1,64}$";

		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>入力無し</summary>
			Empty = 100,
			/// <summary>長さ超過</summary>
			Overflow = 200,
			/// <summary>フォーマットエラー</summary>
			FormatError = 300,
		}

		/// <summary>
		/// 文字列チェック
		/// </summary>
		/// <param name="inJobStoreKey">チェック対象文字列</param>
		/// <param name="outJobStoreKey">語尾の半角スペース、タブ等を削除した正規化後の文字列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inJobStoreKey, out string outJobStoreKey)
		{
			if (inJobStoreKey == null)
			{
				outJobStoreKey = string.Empty;
				return (CheckResultCode.Empty);					// 入力無し
			}

			// Only trimming is done, with no case change, so lower-case letters reach the pattern
			// test unchanged.
			outJobStoreKey = inJobStoreKey.Trim();

			if (outJobStoreKey.Length == 0)
				return (CheckResultCode.Empty);					// 入力無し

			if (CheckMethod.AllowedStringLength(outJobStoreKey) > 64)
				return (CheckResultCode.Overflow);				// 文字数超過

			// The pattern allows one to 64 digits, capital letters, underscores, hyphens or
			// colons, so "JOB-1:A" is OK while "job-1" is FormatError.
			if (CheckMethod.RegularExpression(outJobStoreKey, Code_JobStoreKey.c_Pattern_JobStoreKey, true) == false)
				return (CheckResultCode.FormatError);			// フォーマットエラー

			return (CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_JobStoreKey")); } }
	}
}
