/*
 * Builds display strings for file sizes and transfer speeds, deletes expired Bridge log files,
 * creates sub folders on demand, converts between comma-separated text and string arrays, and maps
 * AppBridge service names. Every member is static and none keeps state between calls.
 * RemoveBridgeFile walks the log folder two levels deep, first matching the system folder name and
 * then the module mask. It reuses one configured FolderCleaner for each module folder it accepts.
 * String2Items and Items2String share a format in which an item containing a comma is wrapped in
 * brackets, and a backslash escapes the next character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common {
	/// <summary>
	/// 共通機能クラス
	/// </summary>
	public class Func_Common {

		#region 値の調整

		/// <summary>
		/// ファイルサイズを文字列化して返します。
		/// </summary>
		/// <param name="inFileSize">対象ファイルサイズ</param>
		/// <returns>ファイルサイズ文字列(例: Data Size : 5 MB (5,242,880 Bytes))</returns>
		public static string GetFileSizeString(long inFileSize) {
			// The result is the fixed prefix followed by whatever
			// FileControl.EditFileSizeExtension produces for the byte count, as in the example in
			// the summary.
			StringBuilder tmpStr = new StringBuilder();
			tmpStr.Append("Data Size : ");
			tmpStr.Append(FileControl.EditFileSizeExtension(inFileSize));
			return tmpStr.ToString();
		}
		/// <summary>
		/// 転送速度を文字列化して返します。
		/// </summary>
		/// <param name="inDataLength">転送データ量（Byte単位）</param>
		/// <param name="inStartTime">転送開始日時</param>
		/// <returns>転送速度文字列</returns>
		public static string GetMbpsString(long inDataLength, UTCDateTime inStartTime) {
			// Elapsed time is the current UTCDateTime minus the start, both taken through their
			// DateTime values, so the caller must pass the moment the transfer began.
			TimeSpan intTimer = UTCDateTime.NowDateTime.DateTime - inStartTime.DateTime;

			StringBuilder tmpStr = new StringBuilder();
			tmpStr.Append("Size  : ");
			tmpStr.Append(FileControl.EditFileSizeExtension(inDataLength));
			tmpStr.Append(Environment.NewLine);
			tmpStr.Append("Time  : ");

			double tmpSec = intTimer.TotalSeconds;
			// Under one second only the time marker is written and no speed line, which keeps the
			// division below away from zero or near-zero seconds.
			if (tmpSec < 1) {
				tmpStr.Append(" <1sec");
			} else {
				// The "G" format is TimeSpan's general long form, days:hours:minutes:seconds with
				// seven fraction digits, for example 0:00:00:05.0000000.
				tmpStr.Append(intTimer.ToString("G"));
				tmpStr.Append(Environment.NewLine);
				// Bytes are multiplied by 8 to get bits and divided by seconds, then truncated;
				// for example, 10,000,000 bytes over 2.0 s gives 40,000,000 bps.
				long tmpbps = (long)(inDataLength * 8 / tmpSec);//Byte->bit
				// FileControl picks a unit for the bit rate and scales the rate into that unit, so
				// the prefix follows the size of the rate itself.
				FileControl.SizeUnit tmpUnit = FileControl.GetFileUnit(tmpbps);
				double tmpSpeed = FileControl.GetFileUnitSize(tmpbps, tmpUnit);
				string tmpUnitStr = tmpUnit.ToString();
				// The unit's enum name is cut down to a prefix for "bps": a one-character name
				// becomes empty, and a longer name loses its last character, so a two-letter name
				// XY becomes X.
				if (tmpUnitStr.Length == 1) {
					tmpUnitStr = String.Empty;
				} else {
					tmpUnitStr = tmpUnitStr.Substring(0, tmpUnitStr.Length - 1);
				}
				// "#,##0.0" keeps one decimal with thousands separators; 1234.56 is shown as
				// "1,234.6".
				tmpStr.Append(string.Format("Speed : {0} {1}bps",
					tmpSpeed.ToString("#,##0.0"), tmpUnitStr));
			}
			return tmpStr.ToString();
		}

		/// <summary>
		/// Bridgeログファイルを削除します。
		/// </summary>
		/// <param name="inCancelCheck">キャンセル要求を検知するデリゲート</param>
		/// <param name="inFileKeepLimitDays">保持期間（日数）</param>
		/// <param name="inSystemFolderName">システム名フォルダ名</param>
		/// <param name="inModuleFolderMask">モジュールID名マスク</param>
		public static void RemoveBridgeFile(FolderCleanerCancelCheckDelegate inCancelCheck, int inFileKeepLimitDays, string inSystemFolderName, string inModuleFolderMask) {
			//log
			DirectoryInfo tmpDirTarget = new DirectoryInfo(BRGEnvironments.GetLogFolderPath());
			// Without a log folder there is nothing to clean, so the method returns quietly.
			if (!tmpDirTarget.Exists) return;

			FolderCleaner tmpFolderCleaner = new FolderCleaner();
			tmpFolderCleaner.SetFileControlCancelCheck(inCancelCheck);
			// Only files named UTC plus exactly eight digits plus ".brglog" are candidates; the
			// case-insensitive flag also accepts "utc…" and ".BRGLOG".
			tmpFolderCleaner.RegularExpression = "^UTC[0-9]{8,8}\\.brglog$";
			tmpFolderCleaner.RegularExpressionIgnoreCase = true;
			tmpFolderCleaner.WatchSubFolder = false;
			tmpFolderCleaner.RemoveSubFolder = false;
			// The keep period is negated into a negative TimeSpan for BorderSpan; for example, 7
			// days becomes -7.00:00:00.
			tmpFolderCleaner.BorderSpan = new TimeSpan(inFileKeepLimitDays * -1, 0, 0, 0);//[Day]に直す
			//*システム名
			foreach (DirectoryInfo tmpDirPramSys in tmpDirTarget.GetDirectories()) {
				// Cancellation is polled before each folder. A cancel returns at once without an
				// error, leaving later folders untouched.
				if (inCancelCheck()) return;
				// The system folder must equal inSystemFolderName apart from case; other folders
				// at this level are skipped.
				if (String.Compare(tmpDirPramSys.Name, inSystemFolderName, true) != 0) continue;
				//*モジュールID
				foreach (DirectoryInfo tmpDirPramMod in tmpDirPramSys.GetDirectories()) {
					if (inCancelCheck()) return;
					// The module mask is used as a case-insensitive regular expression, so one
					// call can clean several module folders under the matched system folder.
					if (!CheckMethod.RegularExpression(tmpDirPramMod.Name, inModuleFolderMask, true)) continue;
					//cleanup
					tmpFolderCleaner.Cleanup(tmpDirPramMod.FullName);
				}
			}
		}
		#endregion

		#region フォルダ
		/// <summary>
		/// SubFolderInfoを取得し、無ければ作成して返します。
		/// </summary>
		/// <param name="inFolderInfo">親フォルダ</param>
		/// <param name="inSubFolderName">対象サブフォルダ名</param>
		/// <returns>SubFolderInfoインスタンス</returns>
		public static DirectoryInfo GetSubFolderInfo(DirectoryInfo inFolderInfo, string inSubFolderName) {
			// The sub folder is created when missing, so callers always get an existing folder
			// back; an existing folder is returned unchanged.
			DirectoryInfo tmpDir = new DirectoryInfo(Path.Combine(inFolderInfo.FullName, inSubFolderName));
			if (!tmpDir.Exists) tmpDir.Create();
			return tmpDir;
		}
		#endregion

		#region (カンマ文字列) <---> 単体文字列nの配列
		/// <summary>
		/// カンマ区切りの文字列要素配列化
		/// </summary>
		/// <param name="inString">カンマ区切りで複数設定された入力文字列配列</param>
		/// <returns>分解した文字列の配列</returns>
		public static String[] String2Items(string inString) {
			// Null or empty input gives an empty array rather than one empty item.
			if (String.IsNullOrEmpty(inString)) return new String[0];
			List<String> tmpList = new List<string>();
			StringBuilder tmpStr = new StringBuilder();
			bool tmpFirst = true;
			bool tmpSingle = false;
			bool tmpSingleEscape = false;
			// The scan below works on the result of ConvertMethod.UTF8_Yen2Backslash, not on the
			// raw input, so the backslash checks apply to the converted text.
			string inStr = ConvertMethod.UTF8_Yen2Backslash(inString);
			for (int i = 0; i < inStr.Length; i++) {
				char strC = inStr[i];
				// Only the first character of an item can open bracket mode; a '[' in any later
				// position is kept as an ordinary character.
				if (tmpFirst) {
					tmpFirst = false;
					if (strC == '[') {
						tmpSingle = true;
					} else {
						tmpSingle = false;
						tmpStr.Append(strC);
					}
					tmpSingleEscape = false;
				} else if (tmpSingle) {
					// Inside brackets a backslash makes the next character literal, so "[a\]b]"
					// yields the item "a]b".
					if(tmpSingleEscape) {
						tmpStr.Append(strC);
						tmpSingleEscape = false;
					} else if (strC == ']') {
						// A closing bracket only leaves bracket mode. Characters after it, up to
						// the next comma, are appended as plain text, so "[a]b" yields "ab".
						tmpSingle = false;
					} else if (strC == '\\') {
						tmpSingleEscape = true;
					} else {
						tmpStr.Append(strC);
					}
				} else if (strC == ',') {//Add
					// Commas split items only outside bracket mode; for example, "a,[b,c],d"
					// yields "a", "b,c" and "d".
					tmpList.Add(tmpStr.ToString());
					tmpStr = new StringBuilder();
					tmpFirst = true;
					tmpSingle = false;
					tmpSingleEscape = false;
				} else {
					tmpStr.Append(strC);
				}
			}
			//Add Last
			tmpList.Add(tmpStr.ToString());
			// The last item is always added, so a trailing comma produces a final empty item: "a,"
			// yields "a" and "".
			return tmpList.ToArray();
		}

		/// <summary>
		/// 文字列最要素配列を、カンマ区切りの文字列に変換
		/// </summary>
		/// <param name="inItems">文字列要素の配列</param>
		/// <returns>カンマ区切りの文字列</returns>
		public static string Items2String(string[] inItems) {
			StringBuilder tmpStr = new StringBuilder();
			bool tmpFirst = true;
			// Items are joined with commas; an empty array gives an empty string.
			foreach (string item in inItems) {
				if (!tmpFirst) tmpStr.Append(",");
				tmpFirst = false;
				// Only items containing a comma are bracketed, with '[', ']' and '\' escaped
				// inside; for example, {"a","b,c"} becomes "a,[b,c]", which String2Items splits
				// back into the same two items.
				if (item.IndexOf(',') >= 0) {//コンマ（,）が入っているものは[]でくくる
					tmpStr.Append('[');
					foreach(char c in item) {
						if (c == '[') {
							tmpStr.Append(@"\[");
						} else if (c == ']') {
							tmpStr.Append(@"\]");
						} else if (c == '\\') {
							tmpStr.Append(@"\\");
						} else {
							tmpStr.Append(c);
						}
					}
					tmpStr.Append(']');
				} else {//コンマが入っていないものはそのまま
					tmpStr.Append(item);
				}
			}
			return tmpStr.ToString();
		}
		#endregion

		/// <summary>
		/// Agent側制御上、AppBridgeサービスとの整合性の都合でサービス名を調整します。
		/// </summary>
		/// <param name="inServiceName">対象サービス名</param>
		/// <returns>調整後のサービス名</returns>
		public static string AlterAppBridgeServiceName(string inServiceName) {
			// The three names are matched without regard to case and replaced by the matching
			// BRGEnvironments_Service name. Any other value is returned as passed, and this
			// includes null, because the comparison with null is non-zero.
			if (String.Compare("ab/monitor", inServiceName, true) == 0) {
				return BRGEnvironments_Service.UCSLeadingSRV;
			} else if (String.Compare("ab/upload", inServiceName, true) == 0) {
				return BRGEnvironments_Service.DTSUploadSRV;
			} else if (String.Compare("ab/download", inServiceName, true) == 0) {
				return BRGEnvironments_Service.DTSDownloadSRV;
			}
			return inServiceName;
		}
	}
}
