/*
 * Validates a job log message: Check reports a null or zero-length message as Empty, caps an
 * over-long message instead of rejecting it, and then applies the allowed-character test to
 * whatever text it hands back.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ログメッセージ文字列　チェック
	/// </summary>
	public class Code_JobLogMessage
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
		/// <param name="inLBBLogMessage">チェック対象文字列</param>
		/// <param name="outLBBLogMessage">語尾の半角スペース、タブ等を削除した正規化後の文字列<br />
		/// 未入力の場合はstring.Empty</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inLBBLogMessage, out string outLBBLogMessage)
		{
			if (inLBBLogMessage == null)
			{
				outLBBLogMessage = string.Empty;
				return (CheckResultCode.Empty);										// 入力無し
			}

			// No trim is done, so a whitespace-only message is not Empty and goes on to the length
			// and character checks.
			if (inLBBLogMessage.Length == 0)
			{
				outLBBLogMessage = string.Empty;
				return (CheckResultCode.Empty);										// 入力無し

			}

			//長さ超過はOKとする
			//長さ超過はエラーにしないので、outLBBLogMessageをセットする
			if (CheckMethod.AllowedStringLength(inLBBLogMessage) > 1024)
				outLBBLogMessage = (inLBBLogMessage.Substring(0, 1024) + Environment.NewLine + "*** Message Overflow --- Maximum Message Length(1024) ***");
			else
				outLBBLogMessage = inLBBLogMessage;


			// The character test runs on the possibly shortened text, so the overflow marker line
			// and its line break are checked too; on FormatError the out parameter still holds
			// that text.
			if (CheckMethod.IsAllowedString(outLBBLogMessage) == false)
				return (CheckResultCode.FormatError);								// フォーマットエラー

			return (CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LBBLogMessage")); } }
	}
}
