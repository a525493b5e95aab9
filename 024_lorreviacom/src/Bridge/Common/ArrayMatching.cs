/*
 * Walks two arrays in step, like a merge join, using one comparison to decide for each pair
 * whether the current X and Y elements match or which side is behind, and calls the matching
 * delegate. The four short overloads pass null for the delegates they omit. Correct pairing needs
 * both arrays sorted in ascending order by the same comparison.
 */
using System;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// 集合変更管理基底型で使用する配列の突合と判定処理
	/// </summary>
	public class ArrayMatching {

		/// <summary>
		/// 配列の比較に一致した時に呼び出されるデリゲート
		/// </summary>
		/// <typeparam name="T">配列の要素型</typeparam>
		public delegate void Matching_Match<T>(T inObjectX, T inObjectY);
		/// <summary>
		/// 配列Xに存在した時に呼び出されるデリゲート
		/// </summary>
		/// <typeparam name="T">配列の要素型</typeparam>
		public delegate void Matching_OnlyX<T>(T inObjectX);
		/// <summary>
		/// 配列Yに存在した時に呼び出されるデリゲート
		/// </summary>
		/// <typeparam name="T">配列の要素型</typeparam>
		public delegate void Matching_OnlyY<T>(T inObjectY);

		/// <summary>
		/// Outcome of one step; Close means both arrays are used up.
		/// </summary>
		private enum MatchingResult {
			Match,
			OnlyX,
			OnlyY,
			Close,
		}

		/// <summary>
		/// 配列の比較に一致した時に呼び出されるデリゲートのみ使用
		/// </summary>
		public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_Match<T> inMatching_Match) {
			Exec<T>(inObjectXs, inObjectYs, inCompare, null, inMatching_Match, null);
		}

		/// <summary>
		/// 配列Xのみに存在した時と一致した時に呼び出されるデリゲートを使用
		/// </summary>
		public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_Match<T> inMatching_Match) {
			Exec<T>(inObjectXs, inObjectYs, inCompare, inMatching_OnlyX, inMatching_Match, null);
		}

		/// <summary>
		/// 一致した時と配列Yのみに存在した時に呼び出されるデリゲートを使用
		/// </summary>
		public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_Match<T> inMatching_Match, Matching_OnlyY<T> inMatching_OnlyY) {
			Exec<T>(inObjectXs, inObjectYs, inCompare, null, inMatching_Match, inMatching_OnlyY);
		}

		/// <summary>
		/// 配列Xのみ、配列Yのみに存在した時に呼び出されるデリゲートを使用
		/// </summary>
		public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_OnlyY<T> inMatching_OnlyY) {
			Exec<T>(inObjectXs, inObjectYs, inCompare, inMatching_OnlyX, null, inMatching_OnlyY);
		}

		/// <summary>
		/// 配列の突き合わせを行い、アクションデリゲートを呼び出す
		/// </summary>
		public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_Match<T> inMatching_Match, Matching_OnlyY<T> inMatching_OnlyY) {
			// With an integer compare, X=[1,3,5] and Y=[3,4] give OnlyX(1), Match(3,3), OnlyY(4),
			// OnlyX(5), then Close. Each step advances the index of every side it reported, so the
			// loop ends after at most X.Length+Y.Length steps.
			int objectXIndex = 0;
			int objectYIndex = 0;
			// A null delegate only skips the callback; the index still advances, so unreported
			// elements are passed over.
			while (true) {
				MatchingResult result = doCheckMatch(inObjectXs, objectXIndex, inObjectYs, objectYIndex, inCompare);
				if (result == MatchingResult.Close) {
					break;
				} else if (result == MatchingResult.OnlyX) {
					// 一致しない
					if (inMatching_OnlyX != null) inMatching_OnlyX(inObjectXs[objectXIndex]);
					objectXIndex++;
				} else if (result == MatchingResult.OnlyY) {
					// 一致しない
					if (inMatching_OnlyY != null) inMatching_OnlyY(inObjectYs[objectYIndex]);
					objectYIndex++;
				} else {
					// 一致する
					if (inMatching_Match != null) inMatching_Match(inObjectXs[objectXIndex], inObjectYs[objectYIndex]);
					objectXIndex++;
					objectYIndex++;
				}
			}
		}

		// MatchingResult.Closeのとき呼び出し側はループを抜けるようにする
		private static MatchingResult doCheckMatch<T>(T[] inObjectXs, int inObjectXIndex, T[] inObjectYs, int inObjectYIndex, Comparison<T> inCompare) {
			// Once one array is exhausted, every remaining element of the other is reported alone
			// without calling inCompare. A negative comparison means X is smaller, so X is
			// reported alone and only its index moves.
			if (inObjectXs.Length > inObjectXIndex) {
				if (inObjectYs.Length > inObjectYIndex) {
					int result = inCompare(inObjectXs[inObjectXIndex], inObjectYs[inObjectYIndex]);
					if (result == 0) return MatchingResult.Match;
					if (result < 0) return MatchingResult.OnlyX;
					return MatchingResult.OnlyY;
				} else {
					return MatchingResult.OnlyX;
				}
			} else {
				if (inObjectYs.Length > inObjectYIndex) {
					return MatchingResult.OnlyY;
				} else {
					return MatchingResult.Close;
				}
			}
		}
	}
}
