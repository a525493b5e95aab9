/*
 * Validates owner codes against a manual pattern, an automatic pattern or either one. A valid code
 * is turned into an ID by hex-encoding the MD5 hash of its UTF-8 text, and the IDs of the
 * configured system owner codes are built lazily. Every check funnels through doCheckOwnerCD,
 * which trims, upper-cases, caps the length at 16 and reports which pattern in its list matched
 * first.
 */
using System;

using lorrevia.com.Bridge.Common.Resource;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// オーナコードのドメイン
	/// </summary>
	public class Code_OwnerCD {
		// 引受者コードの手動登録パターン
		private const string c_Pattern_OwnerCD_Manual = "^[A-Z]([0-9]|[A-Z]|_){1,15}$";

		// 引受者コードの自動登録パターン
		private const string c_Pattern_OwnerCD_Auto = "^[A-Z]@([0-9]){6,6}$";

		// システム用引受者ID
		private static string[] s_SystemOwnerIDs;

		/// <summary>
		/// 引受者コードの手動登録チェック
		/// </summary>
		public static CheckResultCode Check_Manual(string inOwnerCD, out string outOwnerCD) {
			// 有効な値をオーナコードのパターンで登録していなければチェックエラー
			int ownerCDPa;
			// The manual form is a letter followed by 1 to 15 digits, letters or underscores, for
			// example "ABC_1", which makes 2 to 16 characters in total.
			return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual }, inOwnerCD, out outOwnerCD, out ownerCDPa);
		}

		// インデックスは一致したOwnerCDのパターン
		private static CheckResultCode doCheckOwnerCD(string[] inOwnerCDPattens, string inOwnerCD, out string outOwnerCD, out int outIndex) {
			// outIndex stays 0 on every failure, so callers must read it only after OK.
			outIndex = 0;		// Dummy
			outOwnerCD = string.Empty;

			// 無指定のチェック
			if (inOwnerCD == null) {
				return CheckResultCode.Empty;
			} else {
				// オーナコードは、大文字とする
				outOwnerCD = inOwnerCD.Trim().ToUpper();
				// Upper-casing here means "abc" is checked and returned as "ABC"; the length cap
				// of 16 is applied before any pattern.
				if (outOwnerCD.Length == 0) return CheckResultCode.Empty;
			}
			// 長さチェック
			if (CheckMethod.AllowedStringLength(outOwnerCD) > 16) return CheckResultCode.Overflow;

			bool pattenResult = false;
			// Patterns are tried in list order and the first match wins. Check_All lists manual
			// first, so index 0 means manual and 1 means automatic.
			for (int ii = 0; ii < inOwnerCDPattens.Length; ii++) {
				// 形式(入力文字種、違反文字、制御文字)のチェック
				if (CheckMethod.RegularExpression(outOwnerCD, inOwnerCDPattens[ii], true)) {
					outIndex = ii;
					pattenResult = true;
					break;
				}
			}
			if (!pattenResult) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 引受者コードの手動登録ドメイン記述
		/// </summary>
		public static string Description_Manual {
			get {
				return ResourceDescription.GetMessage("Description_OwnerCD_ManualPattern");
			}
		}

		/// <summary>
		/// 引受者コードの自動登録チェック
		/// </summary>
		public static CheckResultCode Check_Auto(string inOwnerCD, out string outOwnerCD) {
			// 有効な値をオーナコードのパターンで登録していなければチェックエラー
			int ownerCDPa;
			// The automatic form is a letter, an at sign and exactly six digits, for example
			// "A@123456", which is 8 characters.
			return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Auto }, inOwnerCD, out outOwnerCD, out ownerCDPa);
		}

		/// <summary>
		/// 引受者コードの自動登録ドメイン記述
		/// </summary>
		public static string Description_Auto {
			get {
				return ResourceDescription.GetMessage("Description_OwnerCD_AutoPattern");
			}
		}

		/// <summary>
		/// 引受者コードの登録チェック
		/// </summary>
		public static CheckResultCode Check_All(string inOwnerCD, out string outOwnerCD) {
			int ownerCDPa;
			return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual, c_Pattern_OwnerCD_Auto }, inOwnerCD, out outOwnerCD, out ownerCDPa);
		}

		/// <summary>
		/// 引受者コードの登録チェックと種別を返す
		/// </summary>
		public static CheckResultCode Check_All(string inOwnerCD, out string outOwnerCD, out OwnerCDTypeCode outOwnerCDType) {
			int ownerCDPa;
			CheckResultCode result =  doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual, c_Pattern_OwnerCD_Auto }, inOwnerCD, out outOwnerCD, out ownerCDPa);
			if (result == CheckResultCode.OK) {
				// The two patterns cannot both match, since only the automatic one allows '@', so
				// the index alone decides the type; any failure reports Unknown.
				if (ownerCDPa == 0) {
					outOwnerCDType = OwnerCDTypeCode.Manual;
					return result;
				} else {
					outOwnerCDType = OwnerCDTypeCode.Auto;
					return result;
				}
			} else {
				outOwnerCDType = OwnerCDTypeCode.Unknown;
				return result;
			}
		}

		/// <summary>
		/// 引受者コードの登録ドメイン記述
		/// </summary>
		public static string Description_All {
			get {
				return ResourceDescription.GetMessage("Description_OwnerCD_AllPattern");
			}
		}

		/// <summary>
		/// 引受者IDの取得
		/// </summary>
		public static string GetID(string inOwnerCD) {
			string outOwnerCD;
			// Because Check_All normalizes, " abc " and "ABC" produce the same ID; an invalid code
			// throws UserException instead of returning a result code.
			if (CheckResultCode.OK != Check_All(inOwnerCD, out outOwnerCD)) {
				throw new UserException("Invalid OwnerCD by GetOwnerID : " + inOwnerCD);
			}
			return ConvertMethod.Byte2HexString(ConvertMethod.GetMD5_UTF8(outOwnerCD));
		}

		/// <summary>
		/// システム用引受者ID 応答電文で使用される
		/// </summary>
		public static string[] SystemOwnerIDs {
			get {
				if (s_SystemOwnerIDs == null) {
					// The field is tested again inside the WaitMutex scope so that a list stored
					// while this caller waited is not rebuilt.
					using (new WaitMutex("lorrevia.com.Bridge.Common.Code_OwnerCD.SystemIDs")) {
						if (s_SystemOwnerIDs == null) s_SystemOwnerIDs = doGetOwnerIDs(BRGEnvironments.SystemOwnerCDs);
					}
				}
				return s_SystemOwnerIDs;
			}
		}

		// オーナコードをIDに変換するメソッド
		private static string[] doGetOwnerIDs(string[] inOwmerCDs) {
			string[] result = new string[inOwmerCDs.Length];
			for (int ii = 0; ii < inOwmerCDs.Length; ii++) {
				// BRGEnvironments.ini内のOwner引受者CDが不正な場合はExceptionにして開発まで引き上げる
				string outOwnerCD;
				// One invalid configured code throws before the list is stored, so every later
				// read of SystemOwnerIDs retries and throws again.
				if (Check_All(inOwmerCDs[ii], out outOwnerCD) != CheckResultCode.OK) {
					throw new UserException("Invalid OwnerCD in BRGEnvironments.ini " + inOwmerCDs[ii]);
				}
				result[ii] = GetID(outOwnerCD);
			}
			return result;
		}

		/// <summary>
		/// システムオーナIDならTrue
		/// </summary>
		public static bool Check_SystemOwnerID(string inOwnerID) {
			// Compares against the hashed IDs with exact string equality, so the ID must be in the
			// same form that GetID produces.
			foreach (string id in SystemOwnerIDs) {
				if (inOwnerID == id) return true;
			}
			return false;
		}

		/// <summary>
		/// システムオーナCDならTrue
		/// </summary>
		public static bool Check_SystemOwnerCD(string inOwnerCD) {
			// Unlike the ID check, this compares the raw input with the configured codes exactly,
			// without trimming or upper-casing.
			foreach (string cd in BRGEnvironments.SystemOwnerCDs) {
				if (inOwnerCD == cd) return true;
			}
			return false;
		}

		/// <summary>
		/// オーナコードドメインのチェック結果
		/// </summary>
		public enum CheckResultCode {
			/// <summary>チェックOK</summary>
			OK,
			/// <summary>無指定</summary>
			Empty = 100,
			/// <summary>過長</summary>
			Overflow = 200,
			/// <summary>書式エラー</summary>
			FormatError = 300,
		}

		/// <summary>
		/// 引受者CD ManualとAutoのタイプ 引受者一覧検索で使用
		/// </summary>
		public enum OwnerCDTypeCode {
			/// <summary>Manual</summary>
			Manual = 100,
			/// <summary>Auto</summary>
			Auto = 200,
			/// <summary>Unknown</summary>
			Unknown = 900,
		}
	}
}
