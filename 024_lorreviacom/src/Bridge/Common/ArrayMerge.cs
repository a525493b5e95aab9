using System;
using System.Linq;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 配列をマージします。
    /// </summary>
    /// <typeparam name="MergeT">マージする配列の型。</typeparam>
    public class ArrayMerge<MergeT> :DisposeBase
    {
        /// <summary>
        /// 配列一致判断用デリゲートです。
        /// </summary>
        public delegate T Merge_Match<T>(T inObjectX, T inObjectY);
        /// <summary>
        /// 配列Xのみ存在 用デリゲートです。
        /// </summary>
        public delegate T Merge_OnlyX<T>(T inObjectX);
        /// <summary>
        /// 配列Yのみ存在 用デリゲートです。
        /// </summary>
        public delegate T Merge_OnlyY<T>(T inObjectY);

        /// <summary>
        /// 配列一致比較用 関数デリゲート。
        /// </summary>
        private Comparison<MergeT> m_Compare;
        /// <summary>
        /// 配列一致判断用 関数デリゲート。
        /// </summary>
        private Merge_Match<MergeT> m_Match;
        /// <summary>
        /// 配列Xのみ存在 用 関数デリゲート。
        /// </summary>
        private Merge_OnlyX<MergeT> m_OnlyX;
        /// <summary>
        /// 配列Yのみ存在 用 関数デリゲート。
        /// </summary>
        private Merge_OnlyY<MergeT> m_OnlyY;

        /// <summary>
        /// マージ結果オブジェクトリスト。
        /// </summary>
        private List<MergeT> m_ObjectList;
        
        /// <summary>
        /// 配列マージを初期化します。
        /// </summary>
        /// <param name="inCompare">比較用デリゲートを渡します。</param>
        public ArrayMerge(Comparison<MergeT> inCompare)
        {
            //--- 関数デリゲート保存 ---//
            m_Compare = inCompare;
            //--- デフォルト関数デリゲート作成 ---//
            m_Match = new Merge_Match<MergeT>(doMergeMatch);
            // Default handlers pass elements through unchanged, so a merge with only a comparison
            // keeps every element of X and Y, taking the X side on a match.
            m_OnlyX = new Merge_OnlyX<MergeT>(doMergeOnlyX);
            m_OnlyY = new Merge_OnlyY<MergeT>(doMergeOnlyY);
        }

        /// <summary>
        /// 配列マージを初期化します。
        /// </summary>
        /// <param name="inCompare">配列一致比較用デリゲートを渡します。</param>
        /// <param name="inMatch">配列一致判断用デリゲートを渡すと、既定の処理から変更できます。</param>
        public ArrayMerge(Comparison<MergeT> inCompare, Merge_Match<MergeT> inMatch)
        {
            //--- 関数デリゲート保存 ---//
            m_Compare = inCompare;
            // Only the match handler is replaced here; elements found on one side only still pass
            // through unchanged.
            m_Match = inMatch;
            m_OnlyX = new Merge_OnlyX<MergeT>(doMergeOnlyX);
            m_OnlyY = new Merge_OnlyY<MergeT>(doMergeOnlyY);
        }
        
        /// <summary>
        /// 配列マージを初期化します。
        /// </summary>
        /// <param name="inCompare">配列一致比較用デリゲートを渡します。</param>
        /// <param name="inOnlyX">配列Xのみ存在 用デリゲートを渡すと、既定の処理から変更できます。</param>
        /// <param name="inMatch">配列一致判断用デリゲートを渡すと、既定の処理から変更できます。</param>
        /// <param name="inOnlyY">配列Yのみ存在 用デリゲートを渡すと、既定の処理から変更できます。</param>
        public ArrayMerge(Comparison<MergeT> inCompare, Merge_OnlyX<MergeT> inOnlyX, Merge_Match<MergeT> inMatch, Merge_OnlyY<MergeT> inOnlyY)
        {
            //--- 関数デリゲート保存 ---//
            m_Compare = inCompare;
            // No default is substituted in this overload, so a null handler throws
            // NullReferenceException once a matching element of that kind is met.
            m_Match = inMatch;
            m_OnlyX = inOnlyX;
            m_OnlyY = inOnlyY;
        }

        /// <summary>
        /// 配列マージを実行します。
        /// </summary>
        /// <param name="inObjectXs">配列Xを渡します。</param>
        /// <param name="inObjectYs">配列Yを渡します。</param>
        /// <returns>マージ結果の配列。</returns>
        public MergeT[] Exec(MergeT[] inObjectXs, MergeT[] inObjectYs)
        {
            //--- マージ結果オブジェクトリスト インスタンス作成 ---//
            m_ObjectList = new List<MergeT>();

            //--- 配列マッチング ---//
            ArrayMatching.Exec<MergeT>(inObjectXs, inObjectYs, m_Compare, new ArrayMatching.Matching_OnlyX<MergeT>(doExecOnlyX), new ArrayMatching.Matching_Match<MergeT>(doExecMatch), new ArrayMatching.Matching_OnlyY<MergeT>(doExecOnlyY));

            //--- 配列＝＞リスト展開 ---//
            return m_ObjectList.ToArray();
        }

        /// <summary>
        /// 既定 配列一致 処理。
        /// </summary>
        /// <param name="inObjectX">配列X側に存在する配列オブジェクト。</param>
        /// <param name="inObjectY">配列Y側に存在する配列オブジェクト。</param>
        /// <returns>引数１を返します。</returns>
        private MergeT doMergeMatch(MergeT inObjectX, MergeT inObjectY)
        {
            // On a match the X element wins and the Y element is dropped, so X should hold the
            // preferred copy when both sides compare equal.
            return inObjectX;
        }

        /// <summary>
        /// 既定 配列Xのみ存在 処理。
        /// </summary>
        /// <param name="inObjectX">配列X側に存在する配列オブジェクト。</param>
        /// <returns>引数をそのまま返します。</returns>
        private MergeT doMergeOnlyX(MergeT inObjectX)
        {
            // A handler that returns null drops the element from the result, because the doExec
            // callbacks skip null returns.
            return inObjectX;
        }

        /// <summary>
        /// 既定 配列Yのみ存在 処理。
        /// </summary>
        /// <param name="inObjectY">配列Y側に存在する配列オブジェクト。</param>
        /// <returns>引数をそのまま返します。</returns>
        private MergeT doMergeOnlyY(MergeT inObjectY)
        {
            // Same pass-through rule as the X side; a null element from Y is also dropped.
            return inObjectY;
        }

        /// <summary>
        /// マージ配列処理 <see cref="ArrayMatching.Exec"/> 配列一致 処理。
        /// </summary>
        /// <param name="inObjectX">配列X側に存在する配列オブジェクト。</param>
        /// <param name="inObjectY">配列Y側に存在する配列オブジェクト。</param>
        private void doExecMatch(MergeT inObjectX, MergeT inObjectY)
        {
            //--- デリゲート 関数呼出 ---//
            MergeT vObject = m_Match.Invoke(inObjectX, inObjectY);
            //--- 配列要素 チェック ---//
            //--- 配列要素 null ---//
            if (vObject == null) return;
            //--- 配列要素 結果オブジェクトリストに配列要素 追加 ---//
            m_ObjectList.Add(vObject);
        }

        /// <summary>
        /// マージ配列処理 <see cref="ArrayMatching.Exec"/> 配列Xのみ存在 処理。
        /// </summary>
        /// <param name="inObjectX">配列X側に存在する配列オブジェクト。</param>
        private void doExecOnlyX(MergeT inObjectX)
        {
            //--- デリゲート 関数呼出 ---//
            MergeT vObject = m_OnlyX.Invoke(inObjectX);
            //--- 配列要素 チェック ---//
            //--- 配列要素 null ---//
            if (vObject == null) return;
            //--- 配列要素 結果オブジェクトリストに配列要素 追加 ---//
            m_ObjectList.Add(vObject);
        }

        /// <summary>
        /// マージ配列処理 <see cref="ArrayMatching.Exec"/> 配列Yのみ存在 処理。
        /// </summary>
        /// <param name="inObjectY">配列Y側に存在する配列オブジェクト</param>
        private void doExecOnlyY(MergeT inObjectY)
        {
            //--- デリゲート 関数呼出 ---//
            MergeT vObject = m_OnlyY.Invoke(inObjectY);
            //--- 配列要素 チェック ---//
            //--- 配列要素 null ---//
            if (vObject == null) return;
            //--- 配列要素 結果オブジェクトリストに配列要素 追加 ---//
            m_ObjectList.Add(vObject);
        }

    }
}
