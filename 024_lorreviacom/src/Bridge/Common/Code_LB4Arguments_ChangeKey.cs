/*
 * Validates an argument key string: Check reports null or empty as Empty, then applies a length
 * limit of 128, the allowed-character test and a control-character test in turn, stopping at the
 * first failure.
 */
namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 引数キー文字列　チェック
	/// </summary>
	public class Code_LB4Arguments_ChangeKey
	{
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
		/// 引数キー文字列　チェック
		/// </summary>
		/// <param name="inLB4Arguments_ChangeKey">チェック対象文字列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inLB4Arguments_ChangeKey, out string outLB4Arguments_ChangeKey)
		{
			// Unlike the trimming checkers, the key is passed through as given, so a key of only
			// spaces is not Empty and is judged by the later tests.
			if (string.IsNullOrEmpty(inLB4Arguments_ChangeKey))
			{
				outLB4Arguments_ChangeKey = string.Empty;
				return (Code_LB4Arguments_ChangeKey.CheckResultCode.Empty);					// 入力無し
			}

			// The out value is the untouched input, set before the checks so it is available on
			// every non-empty result.
			outLB4Arguments_ChangeKey = inLB4Arguments_ChangeKey;

			if (CheckMethod.AllowedStringLength(outLB4Arguments_ChangeKey) > 128)
				return (Code_LB4Arguments_ChangeKey.CheckResultCode.Overflow);				// 文字数超過

			if (CheckMethod.IsAllowedString(outLB4Arguments_ChangeKey) == false)
				return (Code_LB4Arguments_ChangeKey.CheckResultCode.FormatError);			// フォーマットエラー

			if (CheckMethod.Include_ControlChar(outLB4Arguments_ChangeKey))
				return (Code_LB4Arguments_ChangeKey.CheckResultCode.FormatError);			// フォーマットエラー

			return (Code_LB4Arguments_ChangeKey.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4Arguments_ChangeKey")); } }
	}
}
