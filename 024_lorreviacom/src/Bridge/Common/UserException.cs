/*
 * Defines an application exception type and static helpers that turn any exception into multi-line
 * diagnostic text. GetExceptionMessage writes a framed block with the optional thread name, a
 * condensed message, the throwing method and the full ToString output. It then repeats the block
 * for each inner exception. GetExceptionSimpleMessage picks a formatter by exception type for SQL,
 * web, socket, SMTP and aggregate errors, and also recurses into inner exceptions. Formatting
 * failures fall back to the plain Message text, so the helpers do not throw for ordinary exception
 * objects.
 */
using System;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;

namespace lorrevia.com.Bridge.Common {
	/// <summary>異常を表す例外</summary>
	public class UserException : Exception {
		/// <summary>ＢＡＲ</summary>
		private const string c_Bar = "----------------------------------------";

		/// <summary>Ｕｓｅｒ定義の例外クラス</summary>
		/// <param name="inMessage">例外メッセージ</param>
		public UserException(string inMessage)
			: base(inMessage) {
		}

		/// <summary>Ｕｓｅｒ定義の例外クラス</summary>
		/// <param name="inMessage">例外メッセージ</param>
		/// <param name="inException">キャッチした例外</param>
		public UserException(string inMessage, Exception inException)
			: base(inMessage, inException) {
		}

		/// <summary>例外から完全な詳細を出力する</summary>
		/// <param name="inException">例外</param>
		/// <returns>例外の詳細メッセージ</returns>
		static public string GetExceptionMessage(Exception inException) {
			// An empty thread name makes the report omit the thread section.
			return (GetExceptionMessage(inException, string.Empty));
		}
		/// <summary>例外から完全な詳細を出力する</summary>
		/// <param name="inException">例外</param>
		/// <param name="inThreadName">スレッド名</param>
		/// <returns>例外の詳細メッセージ</returns>
		static public string GetExceptionMessage(Exception inException, string inThreadName) {
			// One builder is shared through the whole recursion, so every nested block lands in a
			// single string.
			var wStringBulder = new StringBuilder();
			doGetExceptionMessage(inException, inThreadName, wStringBulder);
			return wStringBulder.ToString();
		}
		/// <summary>例外から完全な詳細を出力する</summary>
		/// <param name="inException">例外</param>
		/// <param name="inThreadName">スレッド名</param>
		/// <param name="inStringBuilder">メッセージ作成用</param>
		static private void doGetExceptionMessage(Exception inException, string inThreadName, StringBuilder inStringBuilder ) {
			// ---------- ---------- ---------- ----------
			// 開始
			inStringBuilder.Append("Exception Start ---------------------------------------->>" + Environment.NewLine);
			
			// ---------- ---------- ---------- ----------
			// スレッド名
			if (inThreadName.Length != 0) inStringBuilder.Append("【Thread Name】" + Environment.NewLine + inThreadName + Environment.NewLine);
			
			// ---------- ---------- ---------- ----------
			// メッセージを分類して出力
			inStringBuilder.Append("【Message】" + Environment.NewLine + GetExceptionSimpleMessage(inException) + Environment.NewLine );
			
			// ---------- ---------- ---------- ----------
			// 発生箇所
			inStringBuilder.Append("【Exception Point】" + Environment.NewLine + UserException.GetExceptionPoint(inException) + Environment.NewLine);
			
			// ---------- ---------- ---------- ----------
			// 詳細ＯＢＪＥＣＴ（原因）
			inStringBuilder.Append("【Description】" + Environment.NewLine + inException.ToString());
			
			// ---------- ---------- ---------- ----------
			// 終了
			inStringBuilder.Append(Environment.NewLine + Environment.NewLine + "Exception Ended <<----------------------------------------" + Environment.NewLine);

			// ---------- ---------- ---------- ----------
			// InnerExceptionが存在した場合、再帰呼出し
			if (inException.InnerException != null) {
				// Each inner exception gets its own full block after a blank line. Its text
				// already appears once inside the outer block, through the condensed message and
				// ToString, so nested details are repeated.
				inStringBuilder.Append(Environment.NewLine);
				doGetExceptionMessage(inException.InnerException, inThreadName, inStringBuilder);
			}
		}

		/// <summary>例外から簡便な内容を出力する</summary>
		/// <param name="inException">例外</param>
		/// <returns>簡略化された例外の詳細メッセージ</returns>
		static public string GetExceptionSimpleMessage(Exception inException ) {
			// AggregateException returns early because its formatter walks every entry of
			// InnerExceptions. The shared InnerException step below is skipped for it.
			try {
				// ---------- ---------- ---------- ----------
                if (inException is AggregateException)
                    return GetAggregateErrorMessage((AggregateException)inException);
                // ---------- ---------- ---------- ----------
                StringBuilder wStringBuilder = new StringBuilder();
                // ---------- ---------- ---------- ----------
                if ( inException is System.Data.SqlClient.SqlException ) 
					wStringBuilder.Append(GetSQLErrorMessage((System.Data.SqlClient.SqlException)inException));
				else if ( inException is System.Net.WebException ) 
					wStringBuilder.Append(GetWebErrorMessage((System.Net.WebException)inException));
				else if ( inException is System.Net.Sockets.SocketException ) 
					wStringBuilder.Append(GetSocketErrorMessage((System.Net.Sockets.SocketException)inException));
				else if ( inException is System.Net.Mail.SmtpException ) 
					wStringBuilder.Append(GetSMTPErrorMessage((System.Net.Mail.SmtpException)inException));
                else {
					// Any type not matched above is reduced to its Message plus a line break.
					wStringBuilder.Append(GetOtherErrorMessage(inException));
				}

				// ---------- ---------- ---------- ----------
				// InnerExceptionが存在した場合、再帰呼出し
				if ( inException.InnerException != null ) {
					// A dashed bar separates each nesting level, so a chain of three exceptions
					// gives three sections divided by two bars.
					wStringBuilder.Append(c_Bar + Environment.NewLine);
					wStringBuilder.Append(GetExceptionSimpleMessage(inException.InnerException));
				}

				// ------------------------------
				// 終了
				return wStringBuilder.ToString();
			} catch {
				// Reached when a formatter itself throws, for example when a protocol error
				// response is not an HttpWebResponse, so callers still receive at least the
				// message.
				return inException.Message;
			}
		}
		/// <summary>SQLの簡便なメッセージ内容を作成</summary>
		/// <param name="inSqlException">SQLの例外</param>
		/// <returns></returns>
		static public string GetSQLErrorMessage(System.Data.SqlClient.SqlException inSqlException) {
			// ------------------------------
			// サーバからのエラーメッセージ
			StringBuilder wStringBuilder = new StringBuilder();
			// 説明
			wStringBuilder.Append("SqlException Occurred." + Environment.NewLine);
			// エラーコード
			wStringBuilder.Append("ErrorCode:");
			// ErrorCode is shown as "0x" followed by the hex digits of its big-endian bytes.
			wStringBuilder.Append(UserException.HRESULT2HexString(inSqlException.ErrorCode));
			wStringBuilder.Append(Environment.NewLine);
			// One block is written per server error, because a single SqlException can carry
			// several SqlError entries.
			foreach (System.Data.SqlClient.SqlError wSqlError in inSqlException.Errors) {
				// 改行
				wStringBuilder.Append(Environment.NewLine);
				wStringBuilder.Append("Class     : " + wSqlError.Class.ToString() + Environment.NewLine);
				wStringBuilder.Append("LineNumber: " + wSqlError.LineNumber.ToString() + Environment.NewLine);
				wStringBuilder.Append("Number    : " + wSqlError.Number.ToString() + Environment.NewLine);
				// The string fields go through GetandCheck, so a null value prints as "(null)".
				wStringBuilder.Append("Procedure : " + GetandCheck(wSqlError.Procedure) + Environment.NewLine);
				wStringBuilder.Append("Server    : " + GetandCheck(wSqlError.Server) + Environment.NewLine);
				wStringBuilder.Append("Source    : " + GetandCheck(wSqlError.Source) + Environment.NewLine);
				wStringBuilder.Append("State     : " + wSqlError.State.ToString() + Environment.NewLine);
				wStringBuilder.Append("Message   : " + GetandCheck(wSqlError.Message) + Environment.NewLine);
			}
			return wStringBuilder.ToString();
		}
		/// <summary>
		/// Returns the string unchanged, or the literal "(null)" for null.
		/// </summary>
		static private string GetandCheck(string inString) {
			if (inString == null) return "(null)";
			return inString;
		}
		/// <summary>Ｗｅｂの簡便なメッセージ内容を作成</summary>
		/// <param name="inWebException">Ｗｅｂの例外</param>
		/// <returns></returns>
		static public string GetWebErrorMessage(System.Net.WebException inWebException) {
			// プロトコルかその他（接続タイムアウト・名前解決・ユーザーキャンセル・SSL例外・リクエスト実行中・、など）か。プロトコル以外の場合は例外メッセージそのまま。
			if (inWebException.Status != System.Net.WebExceptionStatus.ProtocolError) return inWebException.Message;

			// ---------- ---------- ----------
			// プロトコルエラーの場合はページのステータス等を表示
			StringBuilder wStringBuilder = new StringBuilder();
			wStringBuilder.Append("WebException Occurred." + Environment.NewLine);
			// A ProtocolError status means a server response was received; the cast assumes it is
			// an HTTP response.
			System.Net.HttpWebResponse wHttpWebResponse = (System.Net.HttpWebResponse)inWebException.Response;
			wStringBuilder.Append("URL        : " + wHttpWebResponse.ResponseUri.ToString() + Environment.NewLine);
			// Casting to int prints the numeric code, for example 404, instead of the enum name.
			wStringBuilder.Append("Status     : " + ((int)wHttpWebResponse.StatusCode).ToString() + Environment.NewLine);
			wStringBuilder.Append("Description: " + wHttpWebResponse.StatusDescription);
			return wStringBuilder.ToString();
		}
		/// <summary>ＳＯＣＫＥＴの簡便なメッセージ内容を作成</summary>
		/// <param name="inSocketException">ＳＯＣＫＥＴの例外</param>
		/// <returns></returns>
		static public string GetSocketErrorMessage(SocketException inSocketException) {
			StringBuilder wStringBuilder = new StringBuilder();
			wStringBuilder.Append("SocketException Occurred." + Environment.NewLine);
			// Shows both the SocketError enum name and the operating system's numeric code.
			wStringBuilder.Append("Socket Error Code: " + inSocketException.SocketErrorCode.ToString() + Environment.NewLine);
			wStringBuilder.Append("Native Error Code: " + inSocketException.NativeErrorCode.ToString() + Environment.NewLine);
			wStringBuilder.Append("Message          : " + inSocketException.Message + Environment.NewLine);
			return wStringBuilder.ToString();
		}
		/// <summary>ＳＭＴＰの簡便なメッセージ内容を作成</summary>
		/// <param name="inSmtpException">ＳＭＴＰの例外</param>
		/// <returns></returns>
		static public string GetSMTPErrorMessage(SmtpException inSmtpException) {
			StringBuilder wStringBuilder = new StringBuilder();
			wStringBuilder.Append("SmtpException Occurred." + Environment.NewLine);
			// StatusCode prints as its SmtpStatusCode enum name.
			wStringBuilder.Append("Status Code: " + inSmtpException.StatusCode.ToString() + Environment.NewLine);
			wStringBuilder.Append("Message    : " + inSmtpException.Message + Environment.NewLine);
			return wStringBuilder.ToString();
		}
		/// <summary>Ａｇｇｒｅｇａｔｅｄの簡便なメッセージ内容を作成</summary>
		/// <param name="inAggregateException">Ａｇｇｒｅｇａｔｅｄの例外</param>
		/// <returns></returns>
		static public string GetAggregateErrorMessage(AggregateException inAggregateException) {
			var wStringBuilder = new StringBuilder();
			wStringBuilder.Append("AggregateException Occurred." + Environment.NewLine);
			// The counter starts at zero and is incremented before use, so entries are numbered
			// from 001.
			int wCounter = 0;
			foreach (var wException in inAggregateException.InnerExceptions) {
				wCounter += 1;
				// The "000" format pads to three digits, so the twelfth entry prints as "012".
				wStringBuilder.Append("------- Aggregate #"
					+ wCounter.ToString("000") + " ------------"
					+ Environment.NewLine);
				// Each entry goes through GetExceptionSimpleMessage, so nested aggregates and
				// inner exceptions are expanded recursively.
				wStringBuilder.Append(GetExceptionSimpleMessage(wException));
			}
			return wStringBuilder.ToString();
		}
		/// <summary>それ以外の簡便なメッセージ内容を作成</summary>
		/// <param name="inException">それ以外の例外</param>
		/// <returns></returns>
		static public string GetOtherErrorMessage(Exception inException) {
			// Message followed by a line break, so the text matches the line layout of the other
			// formatters.
			StringBuilder wStringBuilder = new StringBuilder();
			wStringBuilder.Append(inException.Message + Environment.NewLine);
			return (wStringBuilder.ToString());
		}
		/// <summary>発生箇所のメッセージを作成</summary>
		/// <param name="inException">例外</param>
		/// <returns>発生箇所</returns>
		static private string GetExceptionPoint(Exception inException) {
			// If TargetSite or its ReflectedType is null, reading their members throws. That
			// exception is caught, and the fixed placeholder text is returned.
			try {
				StringBuilder wStringBuilder = new StringBuilder();
				// The result has the form "Name(Static)/Namespace.Type", and the "(Static)" part
				// appears only for static methods.
				wStringBuilder.Append(inException.TargetSite.Name);
				if (inException.TargetSite.IsStatic) wStringBuilder.Append("(Static)");
				wStringBuilder.Append("/" + inException.TargetSite.ReflectedType.FullName);
				return wStringBuilder.ToString();
			} catch {
				return "--- ExceptionPoint Error ---";
			}
		}
		/// <summary>ＨＲＥＳＵＬＴ値をＢｉｇ－Ｅｎｄａｎ形式の十六進数文字列へ変換する</summary>
		/// <param name="inHResult">Ｗindows　Ａｐｉ　ＨＲＥＳＵＬＴ型</param>
		/// <returns>Ｂｉｇ－Ｅｎｄａｎ形式の十六進数文字列へ変換された文字列</returns>
		static public string HRESULT2HexString(int inHResult) {
			// ------------------------------
			// Ｗindows　Ａｐｉ　ＨＲＥＳＵＬＴ型をバイト配列化してから文字の１６進数表現に変換
			return ("0x" + ConvertMethod.Byte2HexString(ConvertMethod.Int2BigEndianBytes(inHResult)));
		}

	}
}
