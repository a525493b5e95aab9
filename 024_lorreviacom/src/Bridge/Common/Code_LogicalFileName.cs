using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 論理ファイル名
	/// </summary>
	public class Code_LogicalFileName
	{
		// ここに割り当てられる文字列は、バックアップ等のデータを作る際に、当該文字から取り出すことがあるため、
		// 文字の重複があってはならない。
		// この名前に下記接尾語を足して出力する場面がある
		// ▼接尾語
		// ▲適用(APRY)    _APRY_NNN.dat		NNN：Version
		// ▲メール通知    _MAIL_NNN.dat		NNN：Version
		// ▲モジュール（入力）        _I_NNN.dat		NNN：Version
		// ▲モジュール（出力）        _O_NNN.dat		NNN：Version

		private const string c_Pattern_LogicalFileName = @"^([0-9]|[A-Z]|_|-|\(|\)|\[|\]|{|}|\.){1,64}$";

		/// <summary>
		/// 論理ファイル名のチェック（コード値）
		/// </summary>
		/// <param name="inLogicalFileName">チェックする論理ファイル名をそのまま渡す</param>
		/// <param name="outLogicalFileName">文字を補正して返す</param>
		public static CheckResultCode Check(string inLogicalFileName, out string outLogicalFileName)
		{
			// A file name is required: null and whitespace-only text both give Empty.
			if (null == inLogicalFileName) {
				outLogicalFileName = string.Empty;
				return CheckResultCode.Empty;
			}

			// Case is not changed, so lower-case letters must satisfy the pattern with the flag
			// set to true.
			outLogicalFileName = inLogicalFileName.Trim();

			if (outLogicalFileName.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (outLogicalFileName.Length > 64) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(outLogicalFileName, c_Pattern_LogicalFileName, true)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// エラーコード
		/// </summary>
		public enum CheckResultCode
		{
			/// <summary>
			/// 正常
			/// </summary>
			OK = 0,
			/// <summary>
			/// 未入力
			/// </summary>
			Empty = 100,
			/// <summary>
			/// 桁数超過
			/// </summary>
			Overflow = 200,
			/// <summary>
			/// 書式エラー
			/// </summary>
			FormatError = 300,
		}

		/// <summary>
		/// 説明
		/// </summary>
		public static string Description { get { return ResourceDescription.GetMessage("Description_LogicalFileName"); } }
	}
}
