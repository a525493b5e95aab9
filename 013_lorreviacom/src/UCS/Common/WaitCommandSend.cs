/*
 * Holds a WaitMutex named per send command while the object lives and enforces that command's call
 * limit. CheckCallTimes chooses the limit from INISendCommand by command name. It treats -1 as
 * unlimited and otherwise compares the limit with the recorded call times in
 * INISendCommandHistory, which is loaded on first access. Save writes the history only if it was
 * loaded.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common {
	/// <summary>
	/// 送信系コマンドの単独排他クラス
	/// </summary>
	public class WaitCommandSend : DisposeBase {
		private WaitMutex m_WaitMutex;
		private INISendCommandHistory m_INISendCommandHistory;

		/// <summary>コマンド名</summary>
		public CommandNameCode CommandName { get; private set; }
		/// <summary>送信コマンドの環境設定（逐次で必要）</summary>
		public INISendCommandHistory INISendCommandHistory {
			get {
				if (m_INISendCommandHistory == null) {
					m_INISendCommandHistory = new INISendCommandHistory(CommandName);
				}
				return m_INISendCommandHistory;
			}
		}
		/// <summary>最大同時実行数</summary>
		public int MaximumCount { get; private set; }

		/// <summary>送信系コマンドの単独排他クラスのコンストラクタ</summary>
		/// <param name="inCommandName">コマンド名</param>
		public WaitCommandSend(CommandNameCode inCommandName) {
			AddRelease(new ReleaseMethod(doRelease));
			CommandName = inCommandName;
			// The command name is appended, so different send commands use different mutexes.
			m_WaitMutex = new WaitMutex("lorrevia.com.UCS.Common.WaitCommandSend." + CommandName.ToString());
			m_INISendCommandHistory = null;
			MaximumCount = -1;
		}

		/// <summary>最大サービス呼び出し回数を超えるかチェックする</summary>
		/// <returns>true：実行可能、false：実行不可能（最大サービス呼び出し回数を超える）</returns>
		public bool CheckCallTimes() {
			// Any command name not matched here, including SendCustom1, uses
			// SendCustom1MaximumCount.
			if (CommandName == CommandNameCode.ChangeNotification) {
				MaximumCount = INISendCommand.INIInstance.ChangeNotificationMaximumCount;
			} else if (CommandName == CommandNameCode.SendInfo) {
				MaximumCount = INISendCommand.INIInstance.SendInfoMaximumCount;
			} else if (CommandName == CommandNameCode.SendWarning) {
				MaximumCount = INISendCommand.INIInstance.SendWarningMaximumCount;
			} else if (CommandName == CommandNameCode.SendError) {
				MaximumCount = INISendCommand.INIInstance.SendErrorMaximumCount;
			} else if (CommandName == CommandNameCode.SendCustom0) {
				MaximumCount = INISendCommand.INIInstance.SendCustom0MaximumCount;
			} else {
				MaximumCount = INISendCommand.INIInstance.SendCustom1MaximumCount;
			}
			// Returns before the history is touched, so an unlimited command never loads it.
			if (MaximumCount == -1) {
				return true;
			}

			// For example, a limit of 5 with 5 recorded calls gives false, and 4 gives true; a
			// limit of 0 always gives false.
			if (INISendCommandHistory.CallTimes.Length >= MaximumCount) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary> 送信コマンドの環境設定（履歴情報）を保存する </summary>
		public void Save() {
			// History that was never loaded is not saved.
			if (m_INISendCommandHistory == null) {
				return;
			}
			INISendCommandHistory.Save();
		}

		private void doRelease() {
			if (m_WaitMutex == null) {
				return;
			}
			m_WaitMutex.Dispose();
		}
	}
}
