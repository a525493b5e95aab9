/*
 * Walks two arrays side by side, like a merge, and reports each element through optional callbacks
 * as matched in both, present only in the first array, or present only in the second. The
 * six-argument Exec keeps one index per array and asks doCheckMatch how the pair at those indices
 * relates. The other overloads pass null for the callbacks they do not take. Both arrays must
 * already be sorted in the order inCompare defines, otherwise equal elements that are out of step
 * are reported as unpaired.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ２つのオブジェクト配列を比較一致確認できるクラス
    /// </summary>
    public class ArrayMatching
    {
        /// <summary>
        /// Callback types: Match receives one element from each array, and the two Only callbacks
        /// receive a single unpaired element.
        /// </summary>
        public delegate void Matching_Match<T>(T inObjectX, T inObjectY);
        public delegate void Matching_OnlyX<T>(T inObjectX);
        public delegate void Matching_OnlyY<T>(T inObjectY);
        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_Match<T> inMatching_Match)
        {
            Exec(inObjectXs, inObjectYs, inCompare, null, inMatching_Match, null);
        }
        /// <param name="inObjectXs">比較対象１</param>
        /// <param name="inObjectYs">比較対象２</param>
        /// <param name="inCompare">一致判定メソッド</param>
        /// <param name="inMatching_Match">一致した場合の処理</param>
        /// <param name="inMatching_OnlyX">比較対象１にしかなかった場合の処理</param>
        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_Match<T> inMatching_Match)
        {
            Exec(inObjectXs, inObjectYs, inCompare, inMatching_OnlyX, inMatching_Match, null);
        }
        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_Match<T> inMatching_Match, Matching_OnlyY<T> inMatching_OnlyY)
        {
            Exec(inObjectXs, inObjectYs, inCompare, null, inMatching_Match, inMatching_OnlyY);
        }
        /// <param name="inObjectXs">比較対象１</param>
        /// <param name="inObjectYs">比較対象２</param>
        /// <param name="inCompare">一致判定メソッド</param>
        /// <param name="inMatching_OnlyX">比較対象１にしかなかった場合の処理</param>
        /// <param name="inMatching_OnlyY">比較対象２にしかなかった場合の処理</param>
        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_OnlyY<T> inMatching_OnlyY)
        {
            Exec(inObjectXs, inObjectYs, inCompare, inMatching_OnlyX, null, inMatching_OnlyY);
        }
        /// <param name="inObjectXs">比較対象１</param>
        /// <param name="inObjectYs">比較対象２</param>
        /// <param name="inCompare">一致判定メソッド</param>
        /// <param name="inMatching_OnlyX">比較対象１にしかなかった場合の処理</param>
        /// <param name="inMatching_Match">一致した場合の処理</param>
        /// <param name="inMatching_OnlyY">比較対象２にしかなかった場合の処理</param>
        public static void Exec<T>(T[] inObjectXs, T[] inObjectYs, Comparison<T> inCompare, Matching_OnlyX<T> inMatching_OnlyX, Matching_Match<T> inMatching_Match, Matching_OnlyY<T> inMatching_OnlyY)
        {
            //順序は保障済み
            int l_XIndex = 0;
            int l_YIndex = 0;
            // Each pass advances at least one index, so the loop ends after at most the combined
            // length of both arrays, when doCheckMatch reports Close. Example with X = [1,3,5], Y
            // = [3,4] and numeric comparison: 1 is reported only in X, 3 as a match, 4 only in Y,
            // and then 5 only in X once Y is used up.
            while (true)
            {
                MatchingResult l_Result = doCheckMatch(inObjectXs, l_XIndex, inObjectYs, l_YIndex, inCompare);
                if (l_Result == MatchingResult.Close)
                {
                    break;
                }
                else if (l_Result == MatchingResult.OnlyX)
                {
                    // A null callback only skips the report; the index still advances.
                    if (inMatching_OnlyX != null)
                    {
                        inMatching_OnlyX(inObjectXs[l_XIndex]);
                    }
                    l_XIndex++;
                }
                else if (l_Result == MatchingResult.OnlyY)
                {
                    if (inMatching_OnlyY != null)
                    {
                        inMatching_OnlyY(inObjectYs[l_YIndex]);
                    }
                    l_YIndex++;
                }
                else//Match
                {
                    if (inMatching_Match != null)
                    {
                        inMatching_Match(inObjectXs[l_XIndex], inObjectYs[l_YIndex]);
                    }
                    l_XIndex++;
                    l_YIndex++;
                }
            }
        }
        /// <summary>
        /// Decides the next step from the two current indices. A negative comparison means the X
        /// element sorts first and has no partner in Y, a positive one means the reverse, and zero
        /// means a match. Once one array is used up, every remaining element of the other is
        /// reported alone, and Close comes only when both arrays are used up.
        /// </summary>
        private static MatchingResult doCheckMatch<T>(T[] inObjectXs, int inObjectXIndex, T[] inObjectYs, int inObjectYIndex, Comparison<T> inCompare)
        {
            if (inObjectXs.Length > inObjectXIndex)
            {
                if (inObjectYs.Length > inObjectYIndex)
                {
                    int l_Compare = inCompare(inObjectXs[inObjectXIndex], inObjectYs[inObjectYIndex]);
                    if (l_Compare == 0)
                    {
                        return MatchingResult.Match;
                    }
                    else if (l_Compare < 0)
                    {
                        return MatchingResult.OnlyX;
                    }
                    else
                    {
                        return MatchingResult.OnlyY;
                    }
                }
                else
                {
                    return MatchingResult.OnlyX;
                }
            }
            else
            {
                if (inObjectYs.Length > inObjectYIndex)
                {
                    return MatchingResult.OnlyY;
                }
                else
                {
                    return MatchingResult.Close;
                }
            }
        }
        /// <summary>
        /// Private result of doCheckMatch, with one value for each branch of the walk.
        /// </summary>
        private enum MatchingResult
        {
            Match = 0,
            OnlyX = 1,
            OnlyY = 2,
            Close = 3,
        }
    }
}
