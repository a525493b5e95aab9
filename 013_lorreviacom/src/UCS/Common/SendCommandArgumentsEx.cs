/*
 * Parses the -c, -s, -m and -l options of the notification message command, with defaults of the
 * caller's notification code, an empty subject and message, and node level. It validates them in a
 * fixed order: level first, then notification code through Code_MessageCD_SendxxxEx.Check and an
 * optional mask, then subject, then message, and finally the agent-running check for node level.
 * The first failure throws ErrorException with the matching resource message.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common {
	/// <summary>
	/// 呼出メッセージ送信コマンド用引数クラス
	/// <pre>呼出メッセージ送信コマンドを扱う引数のクラスを表します
	/// 使用形態
	/// -c	通知CD
	/// -s	件名
	/// -m	メッセージ
	/// -l	LevelType</pre>
	/// </summary>
	public class SendCommandArgumentsEx {
		/// <summary>
		/// メッセージ範囲のタイプ
		/// </summary>
		public enum LevelTypeCode {
			/// <summary>オーナ単位</summary>
			owner = 100,
			/// <summary>ノード単位</summary>
			node = 200
		}
		private const string c_C830 = "C830";//[-l]はownerかnodeのいずれかで指定してください。
		private const string c_C890 = "C890";//メッセージに改行以外の文字が含まれていません。

		private const string c_C891 = "C891";//件名に改行以外の文字が含まれていません。
		private const string c_C892 = "C892";//通知CDに不正な文字が含まれています。

		private const string c_NotificationCD = "-c";
		private const string c_Subject = "-s";
		private const string c_Message = "-m";
		private const string c_LevelType = "-l";

		/// <summary>コンソールオブジェクト</summary>
		public ConsoleBase Exec1 { get; private set; }
		/// <summary>通知メッセージ一意識別名（通知CD）</summary>
		public string NotificationCD { get; private set; }
		/// <summary>件名</summary>
		public string Subject { get; private set; }
		/// <summary>メッセージ</summary>
		public string Message { get; private set; }
		/// <summary>メッセージの送信先の指定</summary>
		public SendCommandArgumentsEx.LevelTypeCode LevelType { get; private set; }

		/// <summary>呼出メッセージ送信コマンド用引数クラスのコンストラクタ</summary>
		/// <exception cref="ErrorException">引数の指定が不正なとき。</exception>
		/// <param name="inExec1">コンソールオブジェクト</param>
		/// <param name="inDefaultNotificationCD">通知CDの初期値。空文字の場合は、必ず、-cで指定させます。</param>
		/// <param name="inNotificationCDMask">この文字列から始まる通知CDを使用できるかチェックします。nullまたは空文字の場合は、チェックしません。</param>
		public SendCommandArgumentsEx(ConsoleBase inExec1, string inDefaultNotificationCD, string inNotificationCDMask) {
			Exec1 = inExec1;
			CommandEnvironments.Check(Exec1.MyResource);

			// The caller's default notification code fills -c when the option is absent.
			EXEArguments exeArgs = new EXEArguments(new Dictionary<string, string> {
				{ SendCommandArgumentsEx.c_NotificationCD, inDefaultNotificationCD }
				,{ SendCommandArgumentsEx.c_Subject, string.Empty }
				,{ SendCommandArgumentsEx.c_Message, string.Empty }
				,{ SendCommandArgumentsEx.c_LevelType, LevelTypeCode.node.ToString() }
			});

			//--------------------
			// 送信先種別の設定
			//--------------------
			LevelTypeCode setLevelType;
			if (!lorrevia.com.Bridge.Common.EnumMethod.TryParse<SendCommandArgumentsEx.LevelTypeCode>(exeArgs[SendCommandArgumentsEx.c_LevelType], true, out setLevelType)) {
				throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArgumentsEx.c_C830));
			}
			LevelType = setLevelType;

			//--------------------
			// 通知コードCD
			//--------------------
			string setNotificationCD;
			// Check returns the code to store through its out parameter; any result other than OK
			// is reported as C892.
			if (Code_MessageCD_SendxxxEx.Check(exeArgs[SendCommandArgumentsEx.c_NotificationCD], out setNotificationCD) != Code_MessageCD_SendxxxEx.CheckResultCode.OK) {
				throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArgumentsEx.c_C892));
			}
			NotificationCD = setNotificationCD;
			// A null or empty mask skips this check; a mismatch reuses C892, the same message as
			// an invalid code.
			if (!string.IsNullOrEmpty(inNotificationCDMask)) {
				if (!CheckMethod.RegularExpression(NotificationCD, inNotificationCDMask, true)) {
					throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArgumentsEx.c_C892));
				}
			}

			//--------------------
			// メッセージの設定
			//--------------------
			Subject = exeArgs[SendCommandArgumentsEx.c_Subject];
			// Subject is stored in its shrunk form, whereas Message below is only tested after
			// shrinking and is stored unchanged.
			Subject = CommandEnvironments.ShrinkMessage(Subject);
			if (Subject.Length == 0) {
				throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArgumentsEx.c_C891));
			}

			Message = exeArgs[SendCommandArgumentsEx.c_Message];
			if (CommandEnvironments.ShrinkMessage(Message).Length == 0) {
				throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArgumentsEx.c_C890));
			}

			//--------------------
			// 処理を実行するサーバの稼動状況の確認
			//--------------------
			if (this.LevelType == LevelTypeCode.node) {
				// Owner-level sends skip the agent-running check.
				CommandEnvironments.CheckAgentRunning(Exec1.MyResource);
			}
		}
	}
}
