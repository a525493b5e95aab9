using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Linuxのモジュールパス文字列　チェック
	/// </summary>
	public class Code_LB4ModulePath_Linux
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
		/// 文字列チェック
		/// </summary>
		/// <param name="inLB4ModulePath">チェック対象文字列</param>
		/// <param name="outLB4ModulePath">語尾の半角スペース、タブ等を削除した正規化後の文字列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inLB4ModulePath, out string outLB4ModulePath)
		{
			// Trim runs before the empty test; a null path is treated as empty.
			outLB4ModulePath = (inLB4ModulePath ?? string.Empty).Trim();

			if (string.IsNullOrEmpty(inLB4ModulePath))
				return (Code_LB4ModulePath_Linux.CheckResultCode.Empty);					// 入力無し

			// The limit is 1023 UTF-8 bytes for the whole path and 255 bytes for each segment
			// between slashes.
			if (ConvertMethod.String2UTF8Byte(outLB4ModulePath).Length > 1023)
				return (Code_LB4ModulePath_Linux.CheckResultCode.Overflow);					// 長さ超過

			string[] lbwCDs = outLB4ModulePath.Split(new char[] { '/' });

			foreach (string lbwCD in lbwCDs)
				if (ConvertMethod.String2UTF8Byte(lbwCD).Length > 255)
					return (Code_LB4ModulePath_Linux.CheckResultCode.FormatError);

			// The test for a leading '/' uses the untrimmed input, so " /bin/x" fails even though
			// the trimmed path starts with '/'.
			if (inLB4ModulePath.StartsWith("/") == false)
				return (Code_LB4ModulePath_Linux.CheckResultCode.FormatError);				// Linuxのモジュールパスは'/'で始まること

			return (Code_LB4ModulePath_Linux.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4ModulePath_Linux")); } }

	}
}
