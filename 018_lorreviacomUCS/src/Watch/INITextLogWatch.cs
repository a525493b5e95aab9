/*
 * Reads and writes two settings kept in UCSTextLogWatch.ini in the INISystem folder: a maximum
 * parallel count and a folder path match version. The static constructor opens the file and calls
 * Load, so both values are filled before any property is first read. Each setter raises its own
 * update flag only when the value really changes. Save writes back just the flagged settings,
 * saves the file and clears the flags, so a setting that was never changed is not rewritten.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch {
	#region INITextLogWatch 情報クラス

	/// <summary>
	/// INITextLogWatch 情報クラス
	/// </summary>
	public class INITextLogWatch {

		#region ファイル情報

		/// <summary> ファイル名固定部分 </summary>
		public const string c_FileName = "UCSTextLogWatch.ini";

		#region INIFile ファイル情報

		/// <summary> INIファイル </summary>
		private static Bridge.Common.INIFile s_INIFile;

		/// <summary>
		/// INIファイル
		/// </summary>
		public static Bridge.Common.INIFile INIFile {
			get {
				return s_INIFile;
			}
		}

		#endregion

		#endregion

		#region MaxThreadCount 最大実行並列数

		/// <summary> 最大実行並列数の定義名 </summary>
		private const string c_MaxThreadCount = "MaxThreadCount";

		/// <summary> 最大実行並列数 </summary>
		private static int s_MaxThreadCount;

		/// <summary> 最大実行並列数を更新されたフラグ </summary>
		private static bool s_UpdatedMaxThreadCount;

		/// <summary>
		/// 最大実行並列数
		/// </summary>
		public static int MaxThreadCount {
			get {
				return s_MaxThreadCount;
			}
			set {
				// Assigning the value already held leaves the flag as it was, so Save does not
				// rewrite this key.
				if (s_MaxThreadCount != value) {
					s_MaxThreadCount = value;
					s_UpdatedMaxThreadCount = true;
				}
			}
		}

		#endregion

		#region FolderPathMatchVersion フォルダーパタンマッチバージョン

		/// <summary> フォルダーパスワイルドカードマッチングバージョンの定義名 </summary>
		private const string c_FolderPathMatchVersion = "FolderPathMatchVersion";

		/// <summary> フォルダーパタンマッチバージョン </summary>
		private static FolderPathMatchVersionCode s_FolderPathMatchVersion;

		/// <summary> フォルダーパタンマッチバージョンを更新されたフラグ </summary>
		private static bool s_UpdatedFolderPathMatchVersion;

		/// <summary>
		/// フォルダーパタンマッチバージョン
		/// </summary>
		public static FolderPathMatchVersionCode FolderPathMatchVersion {
			get {
				return s_FolderPathMatchVersion;
			}
			set {
				// The same rule as MaxThreadCount: only a real change marks the version for Save.
				if (s_FolderPathMatchVersion != value) {
					s_FolderPathMatchVersion = value;
					s_UpdatedFolderPathMatchVersion = true;
				}
			}
		}

		#endregion





		#region 静的初期化メソッド

		/// <summary>
		/// 静的初期化メソッド
		/// </summary>
		static INITextLogWatch() {
			// INIファイル読込と設定
			s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);


			// 値のロード
			Load();
		}

		#endregion

		#region Loadメソッド

		/// <summary>
		/// Loadメソッド
		/// </summary>
		static void Load() {

			// 最大実行並列数を取得する
			s_MaxThreadCount = s_INIFile[c_MaxThreadCount].GetIntSingleValue(5);

			// フォルダーパタンマッチバージョンを取得する
			string strFolderPathMatchVersion = s_INIFile[c_FolderPathMatchVersion].GetStringSingleValue("010700");

			// 010700 の場合
			if (strFolderPathMatchVersion == "010700") {
				s_FolderPathMatchVersion = FolderPathMatchVersionCode.v010700;
			}
			// 010600 の場合
			else if (strFolderPathMatchVersion == "010600") {
				s_FolderPathMatchVersion = FolderPathMatchVersionCode.v010600;
			}
			// 010500 の場合
			else if (strFolderPathMatchVersion == "010500") {
				s_FolderPathMatchVersion = FolderPathMatchVersionCode.v010500;
			}
			else {
				// Any other string, including one that differs only in case or padding, aborts
				// Load with a UserException; because Load runs from the static constructor, the
				// first use of the class then fails with a TypeInitializationException that wraps
				// it.
				throw new UserException("UCSTextLogWatch.ini FolderPathMatchVersion Invalid Value:" + strFolderPathMatchVersion);
			}

			// 更新フラグをクリアする
			doClearUpdate();
		}

		#endregion

		#region 内部メソッド

		#region 更新フラグを消去する

		/// <summary>
		/// 更新フラグを消去する
		/// </summary>
		private static void doClearUpdate() {
			// Called at the end of both Load and Save, so the flags only reflect setter changes
			// made since the last read or write.
			s_UpdatedMaxThreadCount = false;
			s_UpdatedFolderPathMatchVersion = false;
		}
		#endregion
		#endregion

		#region Save

		/// <summary>
		/// Save
		/// </summary>
		public static void Save() {
			// 更新された場合
			if (s_UpdatedMaxThreadCount) {
				s_INIFile[c_MaxThreadCount].SetIntSingleValue(s_MaxThreadCount);
			}
			// 更新された場合
			if (s_UpdatedFolderPathMatchVersion) {
				// Turns the enum back into the same strings Load accepts; any value other than
				// v010700 or v010600 is written as 010500.
				if (s_FolderPathMatchVersion == FolderPathMatchVersionCode.v010700) {
					s_INIFile[c_FolderPathMatchVersion].SetStringSingleValue("010700");
				}
				else if (s_FolderPathMatchVersion == FolderPathMatchVersionCode.v010600) {
					s_INIFile[c_FolderPathMatchVersion].SetStringSingleValue("010600");
				}
				else {
					s_INIFile[c_FolderPathMatchVersion].SetStringSingleValue("010500");
				}
			}
			// The file is saved with UCSEnvironments.SystemCD even when neither flag is set.
			s_INIFile.Save(UCSEnvironments.SystemCD);


			// 更新フラグをクリアする
			doClearUpdate();
		}

		#endregion


	}
	#endregion

}
