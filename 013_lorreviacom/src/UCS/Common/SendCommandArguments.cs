/*
 * Turns the message command's console arguments into Message, StringType and LevelType. With no
 * arguments the message is read from standard input, and with one argument that argument is the
 * message. Otherwise the options are parsed through EXEArguments, where -m takes priority over -f,
 * and -l is checked last. Invalid input raises ErrorException with a resource message chosen by
 * the C8xx keys. The constructor finally rejects a message that ShrinkMessage reduces to nothing.
 */
using System;
using System.IO;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common {
	/// <summary>
	/// メッセージ送信コマンド用引数クラス
	/// </summary>
	public class SendCommandArguments {
		/// <summary>
		/// メッセージに使用する文字列のタイプ
		/// </summary>
		public enum StringTypeCode {
			/// <summary>文字列（そのまま）</summary>
			plain = 100,
			/// <summary>文字列（Base64エンコード）</summary>
			base64 = 200
		}
		/// <summary>
		/// ファイルのエンコードのタイプ
		/// </summary>
		public enum EncodingTypeCode {
			/// <summary>UTF-8</summary>
			UTF8 = 100,
			/// <summary>OSのデフォルトのエンコード</summary>
			Default = 900
		}
		/// <summary>
		/// メッセージ範囲のタイプ
		/// </summary>
		public enum LevelTypeCode {
			/// <summary>オーナ単位</summary>
			owner = 100,
			/// <summary>ノード単位</summary>
			node = 200
		}

		/// <summary>
		/// Resource keys passed to Exec1.MyResource.GetMessage to build the error text.
		/// </summary>
		private const string c_C800 = "C800";//[-t]はplainかbase64のいずれかで指定してください。
		private const string c_C810 = "C810";//[-m]は必ず指定してください。または、[-f]にファイルを指定してください。
		private const string c_C820 = "C820";//Base64デコードに失敗しました。
		private const string c_C830 = "C830";//[-l]はownerかnodeのいずれかで指定してください。
		private const string c_C840 = "C840";//ファイルが見つかりません。
		private const string c_C850 = "C850";//[-e]はUTF8かdefaultのいずれかで指定してください。
		private const string c_C890 = "C890";//メッセージに改行以外の文字が含まれていません。

		/// <summary>
		/// Option names given to EXEArguments, in the same order as their defaults.
		/// </summary>
		private const string c_FilePath = "-f";
		private const string c_EncodingType = "-e";
		private const string c_Message = "-m";
		private const string c_StringType = "-t";
		private const string c_LevelType = "-l";

		/// <summary>コンソールに指定された引数</summary>
		public string[] Arguments { get; private set; }
		/// <summary>コンソールオブジェクト</summary>
		public ConsoleBase Exec1 { get; private set; }
		/// <summary>メッセージに使用する文字列のタイプ</summary>
		private StringTypeCode m_StringType;
		/// <summary>メッセージに使用する文字列のタイプ</summary>
		public StringTypeCode StringType { get { return this.m_StringType; } }
		/// <summary>メッセージの送信先の指定</summary>
		private LevelTypeCode m_LevelType;
		/// <summary>メッセージの送信先の指定</summary>
		public LevelTypeCode LevelType { get { return this.m_LevelType; } }
		/// <summary>メッセージ</summary>
		public string Message { get; private set; }
		/// <summary>メッセージが記載されたファイルのファイルパス</summary>
		public string FilePath { get; private set; }

		/// <summary>メッセージ送信コマンド用引数クラスのコンストラクタ</summary>
		/// <param name="inArguments">コンソールに指定された引数</param>
		/// <param name="inExec1">コンソールオブジェクト</param>
		public SendCommandArguments(string[] inArguments, ConsoleBase inExec1) {
			Arguments = inArguments;
			Exec1 = inExec1;

			//--------------------
			// 引数の要素数での処理
			//--------------------
			// 引数の処理
			doLoad();

			//--------------------
			// メッセージの中身をチェック
			//--------------------
			if (CommandEnvironments.ShrinkMessage(Message).Length == 0) {
				// Checked after every doLoad path, including standard input and the
				// single-argument form.
				throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArguments.c_C890));
			}
		}

		/// <summary>
		/// The environment check runs before any input is read, so an unusable environment fails
		/// before reading from standard input.
		/// </summary>
		private void doLoad() {
			//--------------------
			// コマンドチェック
			//--------------------
			CommandEnvironments.Check(Exec1.MyResource);

			//--------------------
			// 引数の処理
			//--------------------
			if (Arguments.Length == 0) {
				//--------------------
				// 標準入力からのメッセージ送信
				//--------------------
				Message = Console.In.ReadToEnd();
				// This path and the single-argument path return before the -l parsing and the
				// agent-running check, so neither of them checks that the agent is running.
				m_LevelType = LevelTypeCode.node;
				return;
			}
			// The single argument is the message text as given; for example, "-m" on its own is
			// sent as the message "-m".
			if (Arguments.Length == 1) {
				//--------------------
				// Type2オプション指定形式と互換を取る
				//--------------------
				Message = Arguments[0];
				m_StringType = StringTypeCode.plain;
				m_LevelType = LevelTypeCode.node;
				return;
			}

			//--------------------
			// Type2,Type3オプション指定形式
			//--------------------
			EXEArguments exeArgs = new EXEArguments(new string[] { SendCommandArguments.c_FilePath, SendCommandArguments.c_EncodingType, SendCommandArguments.c_Message, SendCommandArguments.c_StringType, SendCommandArguments.c_LevelType }, new string[] { string.Empty, EncodingTypeCode.UTF8.ToString(), string.Empty, StringTypeCode.plain.ToString(), LevelTypeCode.node.ToString() });

			// Defaults are -e UTF8, -t plain, -l node and empty -f and -m; a non-empty -m wins, so
			// -f is ignored when both are present.
			if (string.IsNullOrEmpty(exeArgs[SendCommandArguments.c_Message])) {
				if (string.IsNullOrEmpty(exeArgs[SendCommandArguments.c_FilePath])) {
					// Neither -m nor -f was supplied.
					throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArguments.c_C810));
				} else {
					doType3(exeArgs);
				}
			} else {
				doType1(exeArgs);
			}

			// Parsed only after the message has been loaded, so a message error is reported before
			// an -l error.
			if (!EnumMethod.TryParse<LevelTypeCode>(exeArgs[SendCommandArguments.c_LevelType], true, out m_LevelType)) {
				throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArguments.c_C830));
			}
			//--------------------
			// 処理を実行するサーバの稼動状況の確認
			//--------------------
			if (this.LevelType == LevelTypeCode.node) {
				// Only node-level sends require the local agent to be running.
				CommandEnvironments.CheckAgentRunning(Exec1.MyResource);
			}
		}

		/// <summary>
		/// -t is validated only on this -m path; on the -f path StringType keeps its default value.
		/// </summary>
		private void doType1(EXEArguments inEXEArguments) {
			// Type2
			if (!EnumMethod.TryParse<StringTypeCode>(inEXEArguments[SendCommandArguments.c_StringType], true, out m_StringType)) {
				throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArguments.c_C800));
			}
			if (m_StringType == StringTypeCode.base64) {
				try {
					// Any decoding failure, whatever its exception type, is reported as C820.
					Message = ConvertMethod.Base64_UTF82String(inEXEArguments[SendCommandArguments.c_Message]);
				}
				catch {
					throw new ErrorException(Exec1.MyResource.GetMessage(SendCommandArguments.c_C820));
				}
			} else {
				Message = inEXEArguments[SendCommandArguments.c_Message];
			}
		}

		private void doType3(EXEArguments inEXEArguments) {
			// Type3
			Message = SendCommandArguments.GetFileMessage(Exec1.MyResource, inEXEArguments);
		}

		/// <summary>
		/// コマンドで指定された引数からファイルの内容を取得する
		/// </summary>
		/// <param name="inResource">メッセージ番号制御クラス</param>
		/// <param name="inEXEArguments">EXEの引数</param>
		/// <returns>ファイルの内容</returns>
		public static string GetFileMessage(ResourceBase inResource, EXEArguments inEXEArguments) {
			// "*in" in any case reads standard input instead of a file, and then -e is neither
			// validated nor applied.
			if (String.Compare(inEXEArguments[SendCommandArguments.c_FilePath], "*in", true) == 0) {
				return Console.In.ReadToEnd();
			}
			#region ファイルパス
			string filepath = inEXEArguments[SendCommandArguments.c_FilePath];
			bool check;
			// Any exception from the existence check is treated as file not found.
			try {
				check = File.Exists(filepath);
			} catch {
				check = false;
			}
			if (!check) {
				throw new ErrorException(inResource.GetMessage(SendCommandArguments.c_C840));
			}
			#endregion
			#region エンコーディングタイプ
			EncodingTypeCode et;
			if (!EnumMethod.TryParse<SendCommandArguments.EncodingTypeCode>(inEXEArguments[SendCommandArguments.c_EncodingType], true, out et)) {
				throw new ErrorException(inResource.GetMessage(SendCommandArguments.c_C850));
			}
			Encoding enc;
			// Any value other than UTF8 that parses selects Encoding.Default, the system's default
			// encoding.
			if (et == EncodingTypeCode.UTF8) {
				enc = Encoding.UTF8;
			} else {
				enc = Encoding.Default;
			}
			#endregion
			// Opened with read, write and delete sharing, so other processes can keep using the
			// file while it is read.
			return lorrevia.com.Bridge.Common.TextReader.ReadToEnd(inEXEArguments[SendCommandArguments.c_FilePath], FileShare.Read | FileShare.Write | FileShare.Delete, enc);
		}
	}
}
