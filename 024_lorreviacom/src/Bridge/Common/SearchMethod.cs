using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// Binary search helpers built on Array.BinarySearch; the array must already be sorted by the
    /// same comparison, or results are undefined.
    /// </summary>
    public class SearchMethod<ObjectType> {
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="inObjectComparer">比較に使用する</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, ObjectComparer<ObjectType> inObjectComparer ) {
            int wIndex;
            ObjectType wObject;
            return BinarySearch(inArray, inTarget, inObjectComparer, out wIndex, out wObject);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="inObjectCompare">比較に使用する</param>
        /// <param name="outIndex">発見された値のインデックス</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, ObjectComparer<ObjectType> inObjectCompare, out int outIndex) {
            ObjectType wString;
            return BinarySearch(inArray, inTarget, inObjectCompare, out outIndex, out wString);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="inObjectCompare">比較に使用する</param>
        /// <param name="outObject">発見された値</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, ObjectComparer<ObjectType> inObjectCompare, out ObjectType outObject) {
            int wIndex;
            return BinarySearch(inArray, inTarget, inObjectCompare, out wIndex, out outObject);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="inObjectCompare">比較に使用する</param>
        /// <param name="outIndex">発見された値のインデックス</param>
        /// <param name="outObject">発見された値</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, ObjectComparer<ObjectType> inObjectCompare, out int outIndex, out ObjectType outObject) {
            // ---------- ---------- ---------- ----------
            outIndex = Array.BinarySearch(inArray, inTarget, inObjectCompare);

            // ---------- ---------- ---------- ----------
            // 検索を終える
            if (outIndex < 0) {
                // 負で終了 (値は見つからなかった)
                outIndex = -1;
                outObject = default(ObjectType);
                return false;
            }
            // 正で終了(値が見つかった)
            outObject = inArray[outIndex];
            return true;
        }

        /// <summary>
        /// Settable, so the comparison used by the instance methods can be replaced after
        /// construction.
        /// </summary>
        public ObjectComparer<ObjectType> ObjectComparer { get; set; }

        /// <summary>
        /// 比較方法は、インスタンス作成時に指定する
        /// </summary>
        /// <param name="inComparison">比較メソッド</param>
        public SearchMethod(Comparison<ObjectType> inComparison) {
            ObjectComparer = new ObjectComparer<ObjectType>(inComparison);
        }

        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <returns>検索する値が有るか否か</returns>
        public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget) {
            return BinarySearch(inArray, inTarget, ObjectComparer);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="outIndex">発見された値のインデックス</param>
        /// <returns>検索する値が有るか否か</returns>
        public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, out int outIndex) {
            return BinarySearch(inArray, inTarget, ObjectComparer, out outIndex);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="outObject">発見された値</param>
        /// <returns>検索する値が有るか否か</returns>
        public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, out ObjectType outObject ) {
            return BinarySearch(inArray, inTarget, ObjectComparer, out outObject);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="outIndex">発見された値のインデックス</param>
        /// <param name="outObject">発見された値</param>
        /// <returns>検索する値が有るか否か</returns>
        public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, out int outIndex, out ObjectType outObject) {
            return BinarySearch(inArray, inTarget, ObjectComparer, out outIndex, out outObject);
        }

    }

    /// <summary>
    /// 比較メソッドをデリゲートで設定するクラス
    /// </summary>
    /// <typeparam name="ObjectType">比較する値の型</typeparam>
    public class ObjectComparer<ObjectType> : System.Collections.Generic.IComparer<ObjectType> {
        private Comparison<ObjectType> m_Comparison;
        public ObjectComparer(Comparison<ObjectType> inComparison) {
            m_Comparison = inComparison;
        }

        /// <summary>
        /// 比較する
        /// </summary>
        /// <param name="inObject1">比較する値１</param>
        /// <param name="inObject2">比較する値２</param>
        /// <returns>比較の結果</returns>
        public int Compare(ObjectType inObject1, ObjectType inObject2) {
            // The delegate given at construction must be non-null and consistent with the array's
            // sort order.
            return m_Comparison(inObject1, inObject2);
        }

    }
}
