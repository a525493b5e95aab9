using System;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// モジュールパス文字列　チェック
	/// </summary>
	public class Code_LB4ModulePath_Windows
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>入力無し</summary>
			Empty = 100,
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
				return (Code_LB4ModulePath_Windows.CheckResultCode.Empty);						// 入力無し

			FileInfo inFileInfo;

			if (FileControl.CheckFilePath(outLB4ModulePath, false, out inFileInfo) != CheckPathResultCode.OK)
				return (Code_LB4ModulePath_Windows.CheckResultCode.FormatError);				// 不正なファイルパスならＮＧ

			string inParentPath = Path.GetDirectoryName(outLB4ModulePath);

			// A bare file name has no directory part, so it is accepted and keeps its trimmed form
			// rather than a full path.
			if (string.IsNullOrEmpty(inParentPath))
				return (CheckResultCode.OK);													// 親ディレクトリ無しならＯＫ

			// A path with a directory must begin with a drive letter and ':'. "C:\x\a.exe" passes;
			// a UNC path or "\x\a.exe" fails.
			if (inParentPath.Length < 2)
				return (Code_LB4ModulePath_Windows.CheckResultCode.FormatError);				// ドライブレターチェック
			if (inParentPath.Substring(1, 1) != ":")
				return (Code_LB4ModulePath_Windows.CheckResultCode.FormatError);				// ドライブレターチェック

			// The output becomes the full path only when the drive check passes; every earlier
			// return keeps the trimmed input.
			outLB4ModulePath = inFileInfo.FullName;

			return (Code_LB4ModulePath_Windows.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4ModulePath_Windows")); } }
	}
}
