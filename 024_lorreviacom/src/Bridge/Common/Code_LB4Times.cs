/*
 * Validates calendar run times written as four-character HHMM tokens. HH is 00–47 or HX, and MM is
 * a multiple of 5 or one of M5, MA, MF and MH. The string overload splits the CSV text, rebuilds a
 * normalised string and checks each token's format. It then expands every token into concrete
 * times, folds hours 24–47 onto 00–23, and rejects any time that appears twice. The array overload
 * runs the same checks on an already-split array, but it does not fold the hours.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// カレンダー使用時刻情報
	/// </summary>
	public class Code_LB4Times : Code_LB4BaseStrings
	{
		/// <summary>
		/// HX in the hour position stands for every hour from 00 to 23.
		/// </summary>
		private const string c_HX = "HX";
		/// <summary>
		/// M5, MA, MF and MH in the minute position expand to every 5, 10, 15 and 30 minutes.
		/// </summary>
		private const string c_M5 = "M5";
		private const string c_MA = "MA";
		private const string c_MF = "MF";
		private const string c_MH = "MH";

		/// <summary>
		/// カレンダー時刻のチェック
		/// </summary>
		/// <param name="inTimesString">チェックする、カレンダー時刻の文字列</param>
		/// <param name="outTimesString">内容補正した、カレンダー時刻の文字列</param>
		/// <param name="outTimes">内容補正した、カレンダー時刻の配列</param>
		public static CheckResultCode Check(string inTimesString, out string outTimesString, out string[] outTimes)
		{
			// The text is upper-cased before splitting so that lowercase keywords like "hx" or
			// "m5" match the constants.
			SplitResultCode ret1 = SplitCSVString(inTimesString.ToUpper(), out outTimes);
			if (SplitResultCode.Empty == ret1) {
				outTimesString = string.Empty;
				outTimes = new string[0];
				return CheckResultCode.Empty;
			}

			// On a format error only the string output is cleared; outTimes keeps whatever the
			// split produced.
			if (SplitResultCode.FormatError == ret1) {
				outTimesString = string.Empty;
				return CheckResultCode.FormatError;
			}

			// 文字列を作り直す
			outTimesString = MergeCSVString(outTimes);

			// A duplicate found by the split is reported only after the string is rebuilt, so the
			// caller still receives the normalised text.
			if (SplitResultCode.Duplicate == ret1) return CheckResultCode.Duplicate;

			// 値をチェック
			if (!doCheckValue(outTimes)) return CheckResultCode.FormatError;

			// 末端まで分解して、重複があるかチェックする
			string[] works = ExpandTimes(outTimes);

			// 日跨ぎ考慮するため、24時以降を差し替え
			for (int ii = 0; ii < works.Length; ii++) {
				// Expanded entries are always numeric, so parsing the first two digits is sound;
				// for example "2530" gives 25.
				int pdd = int.Parse(works[ii].Substring(0, 2));
				if (pdd > 23) {
					pdd -= 24;
					// 25 minus 24 is 1, so "2530" becomes "0130".
					works[ii] = pdd.ToString("00") + works[ii].Substring(2, 2);
				}
			}

			// After folding, "0130" and "2530" in one list count as the same time and yield
			// Duplicate.
			if (!CheckDuplicate(works)) return CheckResultCode.Duplicate;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// カレンダー時刻のチェック
		/// </summary>
		/// <param name="inTimes">チェックする、カレンダー時刻の配列</param>
		public static CheckResultCode Check(string[] inTimes)
		{
			// 空配列OK
			if (0 == inTimes.Length) return CheckResultCode.OK;

			// 重複チェック
			if (!CheckDuplicate(inTimes)) return CheckResultCode.Duplicate;

			// 値をチェック
			if (!doCheckValue(inTimes)) return CheckResultCode.FormatError;

			// 末端まで分解して、重複があるかチェックする
			if (!CheckDuplicate(ExpandTimes(inTimes))) return CheckResultCode.Duplicate;

			// Unlike the string overload, hours 24–47 are not folded here, so "0000" and "2400"
			// can both pass.
			return CheckResultCode.OK;
		}

		/// <summary>
		/// カレンダー時刻の配列のチェック
		/// </summary>
		/// <param name="inTimes">チェックする時刻配列</param>
		private static bool doCheckValue(string[] inTimes)
		{
			// 各要素をチェック
			foreach (string time in inTimes) {
				if (!doCheckTimeString(time)) return false;
			}

			return true;
		}

		/// <summary>
		/// カレンダー時刻の書式をチェック
		/// </summary>
		/// <param name="inTimeString">チェックする時刻文字列</param>
		private static bool doCheckTimeString(string inTimeString)
		{
			// 4桁以外はNG
			string timeStr = inTimeString;
			// Tokens longer or shorter than four characters, such as "930" or "09300", fail here.
			if (4 != timeStr.Length) return false;

			// 時
			string HH = timeStr.Substring(0, 2);
			// Any hour value above 47 is rejected; HX skips the numeric test.
			if (HH != c_HX) {
				if (!CheckMethod.IsSuji(HH)) return false;				// 数字チェック
				if (int.Parse(HH) > 47) return false;					// 47より大きかったらアウト
			}

			// 分
			string MM = timeStr.Substring(2, 2);
			if (MM != c_M5 && MM != c_MA && MM != c_MF && MM != c_MH) {
				if (!CheckMethod.IsSuji(MM)) return false;				// 数字チェック
				int mm = int.Parse(MM);
				if (mm > 59) return false;								// 59より大きかったらアウト
				int mod5 = mm / 5;
				// Example: "0007" gives 7/5 = 1, and 1×5 = 5, which is not 7, so the token is
				// rejected.
				if (mm != (mod5 * 5)) return false;						// 5で割り切れなかったらアウト
			}

			// エラーがなかったので、OKとする
			return true;
		}

		/// <summary>
		/// 時刻配列内のワード展開
		/// </summary>
		public static string[] ExpandTimes(string[] inTimes)
		{
			// 展開したものが収まるリスト
			List<string> ret = new List<string>();

			// 時刻文字を見てゆく
			foreach (string time in inTimes) {
				// The tokens are assumed to be validated four-character strings; a shorter one
				// would make Substring throw.
				string HH = time.Substring(0, 2);
				string MM = time.Substring(2, 2);

				// Example: "HXMH" becomes 24 hours × 2 entries, which is 48 times.
				if (HH == c_HX) {
					// 0時~23時
					for (int ii = 0; ii < 24; ii++)
						doAddTimeString(ret, ii.ToString("00"), MM);
				} else {
					// 1時間専用
					doAddTimeString(ret, HH, MM);
				}
			}

			string[] works = ret.ToArray();
			// Every entry is four digits, so the sorted string order is also time order.
			Array.Sort(works, string.Compare);
			return works;
		}

		/// <summary>
		/// 時と分から、分に表現し得るものを配列に追加する
		/// </summary>
		/// <param name="inTimeStringList">追跡中の配列</param>
		/// <param name="inHH">時</param>
		/// <param name="inMM">分</param>
		private static void doAddTimeString(List<string> inTimeStringList, string inHH, string inMM)
		{
			// この関数は、「00」～「23」と、「00」～「55」を受け取れる。
			// 「HX」「MA」などは、それぞれ展開し、ここで受け取る
			if (inMM == c_M5) {
				inTimeStringList.Add(inHH + "00");
				inTimeStringList.Add(inHH + "05");
				inTimeStringList.Add(inHH + "10");
				inTimeStringList.Add(inHH + "15");
				inTimeStringList.Add(inHH + "20");
				inTimeStringList.Add(inHH + "25");
				inTimeStringList.Add(inHH + "30");
				inTimeStringList.Add(inHH + "35");
				inTimeStringList.Add(inHH + "40");
				inTimeStringList.Add(inHH + "45");
				inTimeStringList.Add(inHH + "50");
				inTimeStringList.Add(inHH + "55");
			} else if (inMM == c_MA) {
				inTimeStringList.Add(inHH + "00");
				inTimeStringList.Add(inHH + "10");
				inTimeStringList.Add(inHH + "20");
				inTimeStringList.Add(inHH + "30");
				inTimeStringList.Add(inHH + "40");
				inTimeStringList.Add(inHH + "50");
			} else if (inMM == c_MF) {
				inTimeStringList.Add(inHH + "00");
				inTimeStringList.Add(inHH + "15");
				inTimeStringList.Add(inHH + "30");
				inTimeStringList.Add(inHH + "45");
			} else if (inMM == c_MH) {
				inTimeStringList.Add(inHH + "00");
				inTimeStringList.Add(inHH + "30");
			} else {
				// 00～55
				inTimeStringList.Add(inHH + inMM);
			}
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
			/// 書式エラー
			/// </summary>
			FormatError = 200,
			/// <summary>
			/// データ重複
			/// </summary>
			Duplicate = 400,
		}
	}
}
