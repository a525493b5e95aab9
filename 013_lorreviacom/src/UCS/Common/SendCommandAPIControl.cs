/*
 * Runs a caller-supplied REST call through a UCSRestClient that is created lazily from INIRelayENV
 * and retried on failure. A BadRequest exception or an Unauthorized exception is logged and
 * rethrown at once as a SendCommandAPIControl exception. A result status other than OK or
 * BadRequest, or any other exception, disposes the client so the next attempt builds a fresh one.
 * The loop then sleeps and tries again until INISendCommand's retry limit is exceeded. Releasing
 * the object disposes any client still held.
 */
using System;
using System.Net;
using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Relay.Common;

using lorrevia.com.UCS.Rest;

namespace lorrevia.com.UCS.Common {
	/// <summary>
	/// API関係の制御
	/// </summary>
	public class SendCommandAPIControl : DisposeBase {
		/// <summary>UCS Rest クライアント</summary>
		private UCSRestClient m_UCSRestClient;

		/// <summary>コンソールオブジェクト</summary>
		public ConsoleBase Exec1 { get;private set; }
		/// <summary>親サーバ、最上位との中継情報の環境設定ファイルの設定値</summary>
		public INIRelayENV INIRelayENV { get; private set; }

		/// <summary>API関係の制御クラスのコンストラクタ</summary>
		/// <param name="inExec1">コンソールオブジェクト</param>
		/// <param name="inINIRelayENV">親サーバ、最上位との中継情報の環境設定ファイルの設定値</param>
		public SendCommandAPIControl(ConsoleBase inExec1, INIRelayENV inINIRelayENV) {
			// Registering the release first means the client is disposed whenever this object is
			// disposed.
			AddRelease(new ReleaseMethod(doRelease));

			Exec1 = inExec1;
			INIRelayENV = inINIRelayENV;
			// Settings are validated at construction, so a bad relay configuration fails before
			// any API call.
			INIRelayENV.CheckSetting2Throw();
			m_UCSRestClient = null;
		}

		private void doCreateUCSRestClient() {
			m_UCSRestClient = INIRelayENV.GetUCSRestClient();
			m_UCSRestClient.BadRequest2Throw = true;
		}

		private void doDisposeUCSRestClient() {
			if (m_UCSRestClient != null) {
				m_UCSRestClient.Dispose();
				m_UCSRestClient = null;
			}
		}

		private void doRelease() {
			doDisposeUCSRestClient();
		}

		/// <summary>
		/// APIを呼び出し、軽い時間誤差発生時はリトライする
		/// </summary>
		/// <exception cref="SendCommandAPIControlException">一時的な例外の再試行回数をオーバした場合</exception>
		/// <exception cref="SendCommandAPIControlBadRequest"> API BadRequest 例外時</exception>
		/// <exception cref="SendCommandAPIControlException"> APIリトライ処理 失敗</exception>
		/// <param name="inCallAPI">APIを呼び出すデリゲート</param>
		/// <returns>ステータスコード,処理結果リスト</returns>
		public UCSResultInfo CallAPI_RetryControl(CallAPI inCallAPI) {
			// Counted before each attempt. With API_MaximumRetry 3, attempts 1 to 3 fail and
			// retry, and the fourth failure gives 4 > 3 and throws, so there are four attempts in
			// all.
			long retryCount = 0;
			UCSResultInfo apiResult;
			while (true) {
				retryCount++;
				try {
					if (this.m_UCSRestClient == null) {
						doCreateUCSRestClient();
					}
					apiResult = inCallAPI(this.m_UCSRestClient);
					// A BadRequest status is returned to the caller as a normal result; every
					// other non-OK status is thrown and handled by the general catch as retryable.
					if (apiResult.HttpStatus != HttpStatusCode.OK && apiResult.HttpStatus != HttpStatusCode.BadRequest) {
						throw apiResult.BRGRestException;
					}
					break;
				}
				catch (UCSBadRequestException e) {
					// Exceptions thrown from these two handlers are not caught by the general
					// handler below, so they leave the loop without a retry.
					Exec1.WriteErrorMessage(5000, e.UCSResultInfo.BadRequest_ErrorCD.ToString(), e.UCSResultInfo.BadRequest_Description, e.Message);
					throw new SendCommandAPIControlBadRequest("API BadRequest" + Environment.NewLine + "[" + e.UCSResultInfo.BadRequest_ErrorCD.ToString() + "]" + e.UCSResultInfo.BadRequest_Description);
				}catch (UCSUnauthorizedException e) {
					Exec1.WriteErrorMessage(5300, UserException.GetExceptionMessage(e));
					throw new SendCommandAPIControlException("API Unauthorized Exception");
				}
				catch (Exception e) {
					// Dropping the client forces the next iteration to create a new one through
					// doCreateUCSRestClient.
					doDisposeUCSRestClient();
					if (retryCount > INISendCommand.INIInstance.API_MaximumRetry) {
						Exec1.WriteErrorMessage(5200, UserException.GetExceptionMessage(e));
						throw new SendCommandAPIControlException("API Occurred Exception (RetryOver)" + Environment.NewLine + e.Message);
					}
					Exec1.WriteWarningMessage(5100, UserException.GetExceptionMessage(e));
					// Waits API_RetryIntervalMilliseconds before the next attempt.
					System.Threading.Thread.Sleep(INISendCommand.INIInstance.API_RetryIntervalMilliseconds);
				}
			}
			return apiResult;
		}

		/// <summary>送信先のリストを取得する(リトライ機能付き)のデリゲート</summary>
		/// <param name="inUCSRestClient">UCS Rest クライアント</param>
		/// <returns>ステータスコード,処理結果リスト</returns>
		public delegate UCSResultInfo CallAPI(UCSRestClient inUCSRestClient);
	}

	/// <summary>
	/// 送信先のリストを取得する(リトライ機能付き)例外
	/// </summary>
	public class SendCommandAPIControlException : UserException {
		/// <summary>送信先のリストを取得する(リトライ機能付き)例外のコンストラクタ</summary>
		/// <param name="inMessage">エラーメッセージ</param>
		public SendCommandAPIControlException(string inMessage) : base(inMessage) { }
	}
	/// <summary>
	/// 送信先のリストを取得する(リトライ機能付き)例外のサブクラス(ワーニングレベル区分：警告)
	/// </summary>
	public class SendCommandAPIControlBadRequest : SendCommandAPIControlException {
		/// <summary>送信先のリストを取得する(リトライ機能付き)例外のコンストラクタ</summary>
		/// <param name="inMessage">エラーメッセージ</param>
		public SendCommandAPIControlBadRequest(string inMessage) : base(inMessage) { }
	}
}
