/*
 * Provides static binary search helpers that wrap a Comparison delegate in ObjectComparer and
 * delegate to SearchMethod<T>.BinarySearch. SearchMethod<T>.BinarySearch runs Array.BinarySearch
 * and turns a miss into false, index -1 and the default value. The string variants share one
 * process-wide comparer, case-insensitive by default and replaceable through a property. As with
 * Array.BinarySearch, the array must already be sorted by the same comparison, or the result is
 * not reliable.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// Non-generic entry point, so callers can pass a lambda or use the string shortcuts without
    /// naming the generic SearchMethod type themselves.
    /// </summary>
    public class SearchMethod {
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <typeparam name="ObjectType">検索する要素の型</typeparam>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="inComparison">比較メソッド</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch<ObjectType>(ObjectType[] inArray, ObjectType inTarget, Comparison<ObjectType> inComparison) {
            // ---------- ---------- ---------- ----------
            return SearchMethod<ObjectType>.BinarySearch(inArray, inTarget, new ObjectComparer<ObjectType>(inComparison));
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <typeparam name="ObjectType">検索する要素の型</typeparam>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="inComparison">比較メソッド</param>
        /// <param name="outIndex">発見された値のインデックス</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch<ObjectType>(ObjectType[] inArray, ObjectType inTarget, Comparison<ObjectType> inComparison, out int outIndex) {
            // ---------- ---------- ---------- ----------
            return SearchMethod<ObjectType>.BinarySearch(inArray, inTarget, new ObjectComparer<ObjectType>(inComparison), out outIndex);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <typeparam name="ObjectType">検索する要素の型</typeparam>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="inComparison">比較メソッド</param>
        /// <param name="outString">発見された値</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch<ObjectType>(ObjectType[] inArray, ObjectType inTarget, Comparison<ObjectType> inComparison, out ObjectType outString) {
            // ---------- ---------- ---------- ----------
            return SearchMethod<ObjectType>.BinarySearch(inArray, inTarget, new ObjectComparer<ObjectType>(inComparison), out outString);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <typeparam name="ObjectType">検索する要素の型</typeparam>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="inComparison">比較メソッド</param>
        /// <param name="outIndex">発見された値のインデックス</param>
        /// <param name="outString">発見された値</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch<ObjectType>(ObjectType[] inArray, ObjectType inTarget, Comparison<ObjectType> inComparison, out int outIndex, out ObjectType outString) {
            // ---------- ---------- ---------- ----------
            return SearchMethod<ObjectType>.BinarySearch(inArray, inTarget, new ObjectComparer<ObjectType>(inComparison), out outIndex, out outString);
        }

        // ---------- ---------- ---------- ----------
        static private ObjectComparer<string> s_ObjectComparer_String;
        /// <summary>
        /// All BinarySearch_String overloads read this property. Assigning a different comparer
        /// therefore changes how every later string search in the process compares, including
        /// searches of arrays sorted under the old rule.
        /// </summary>
        static public ObjectComparer<string> ObjectComparer_String {
            get {
                // The default is built lazily and again after null is assigned, so the getter
                // never returns null.
                if (s_ObjectComparer_String == null) {
                    s_ObjectComparer_String = new ObjectComparer<String>(doObjectCpmparer_String);
                }
                // Returns the shared static instance, so the same comparer object is reused across
                // calls.
                return SearchMethod.s_ObjectComparer_String;
            }
            set {
                // Arrays searched after this assignment must be sorted by the new comparer's
                // ordering.
                SearchMethod.s_ObjectComparer_String = value;
            }
        }
        /// <summary>
        /// string.Compare with ignoreCase true ignores letter case and uses the current culture.
        /// For example, searching "BANANA" in the sorted array "apple", "Banana", "cherry" finds
        /// index 1 and returns the stored "Banana".
        /// </summary>
        static private int doObjectCpmparer_String(string inObject1, string inObject2) {
            return string.Compare(inObject1, inObject2, true);
        }

        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch_String(string[] inArray, string inTarget) {
            // ---------- ---------- ---------- ----------
            // デフォルトの比較は、大文字小文字の区別はしない
            return SearchMethod<System.String>.BinarySearch(inArray, inTarget, ObjectComparer_String);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="outIndex">発見された値のインデックス</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch_String(string[] inArray, string inTarget, out int outIndex) {
            // ---------- ---------- ---------- ----------
            return SearchMethod<string>.BinarySearch(inArray, inTarget, ObjectComparer_String, out outIndex);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="outString">発見された値</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch_String(string[] inArray, string inTarget, out string outString) {
            // ---------- ---------- ---------- ----------
            return SearchMethod<string>.BinarySearch(inArray, inTarget, ObjectComparer_String, out outString);
        }
        /// <summary>
        /// 2分検査法に依る検索
        /// </summary>
        /// <param name="inArray">検索する配列</param>
        /// <param name="inTarget">検索する値</param>
        /// <param name="outIndex">発見された値のインデックス</param>
        /// <param name="outString">発見された値</param>
        /// <returns>検索する値が有るか否か</returns>
        static public bool BinarySearch_String(string[] inArray, string inTarget, out int outIndex, out string outString) {
            // ---------- ---------- ---------- ----------
            return SearchMethod<string>.BinarySearch(inArray, inTarget, ObjectComparer_String, out outIndex, out outString);
        }

    }
}
