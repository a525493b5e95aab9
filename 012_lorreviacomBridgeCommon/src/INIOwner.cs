/*
 * Loads, caches and saves the owner filter settings in BRGOwner.ini, and uses them to decide
 * whether an owner ID should be handled. All state is static: the static constructor loads the
 * file once, and Reload or Refresh replace the cached values. Each setting keeps its value plus an
 * "updated" flag that the setters raise, and Save writes back only the flagged keys before
 * clearing the flags. The owner code lists are kept sorted, and their owner ID arrays are built
 * lazily and cached until the codes change, so TargetOwnerID can binary-search them.
 */
using System;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// BRGOwner.ini ファイルを読み書きする
    /// </summary>
    public class INIOwner
    {
        /// <summary>
        /// INIファイル名
        /// </summary>
        private const string c_INIFileName = "BRGOwner.ini";

        /// <summary>
        /// INIファイルのオブジェクト
        /// </summary>
        static INIFile s_INIFile;


        /// <summary>
        /// 「有効」キー
        /// </summary>
        private const string c_Enable = "Enable";

        /// <summary>
        /// 「有効」
        /// </summary>
        static bool s_Enable;

        /// <summary>
        ///  「有効」が書き換えられたか？
        /// </summary>
        static bool s_UpdatedEnable;


        /// <summary>
        /// 「対象OwnerCD」キー
        /// </summary>
        private const string c_SelectOwnerCDs = "SelectOwnerCDs";

        /// <summary>
        /// 「対象OwnerCD」
        /// </summary>
        static string[] s_SelectOwnerCDs;

        /// <summary>
        ///  「対象OwnerCD」が書き換えられたか？
        /// </summary>
        static bool s_UpdatedSelectOwnerCDs;

        /// <summary>
        /// 「対象OwnerCD」に対応するOwnerIDの配列
        /// </summary>
        static string[] s_SelectOwnerIDs;


        /// <summary>
        /// 「除外OwnerCD」キー
        /// </summary>
        private const string c_FilterOwnerCDs = "FilterOwnerCDs";

        /// <summary>
        /// 「除外OwnerCD」
        /// </summary>
        static string[] s_FilterOwnerCDs;

        /// <summary>
        ///  「除外OwnerCD」が書き換えられたか？
        /// </summary>
        static bool s_UpdatedFilterOwnerCDs;

        /// <summary>
        /// 「除外OwnerCD」に対応するOwnerIDの配列
        /// </summary>
        static string[] s_FilterOwnerIDs;


        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static INIOwner()
        {
            // Reload runs doLoad, which clears every update flag, so the Save below writes no key
            // values itself and only calls INIFile.Save to create the file.
            Reload();

            if (!s_INIFile.INIAttribute.Exists)
            {
                //INIファイルが存在しない場合は保存する
                Save();
            }
        }

        /// <summary>
        /// INIファイルを再読込する
        /// </summary>
        public static void Reload()
        {
            // A new INIFile object replaces the old one on each call, and doLoad then overwrites
            // the values and clears the flags, so unsaved setter changes are dropped.
            s_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_INIFileName, false, false);

            doLoad();
        }

        /// <summary>
        /// INIファイルを確認し、更新された場合は再読込する
        /// </summary>
        public static void Refresh()
        {
            // Values are re-read only when INIFile.Refresh returns true; otherwise the cached
            // settings and ID arrays stay as they are.
            if (!s_INIFile.Refresh())
            {
                return;
            }

            doLoad();
        }

        /// <summary>
        /// 読み込み処理
        /// </summary>
        private static void doLoad()
        {
            // Passes false as the argument to GetBoolSingleValue.
            s_Enable = s_INIFile[c_Enable].GetBoolSingleValue(false);

            // The codes are sorted as soon as they are read, so the setter comparison and the
            // later binary search both work on ascending arrays.
            s_SelectOwnerCDs = SortString(s_INIFile[c_SelectOwnerCDs].ParamList);

            // Setting the ID cache to null makes the SelectOwnerIDs getter rebuild it from the
            // newly read codes on its next use.
            s_SelectOwnerIDs = null;

            s_FilterOwnerCDs = SortString(s_INIFile[c_FilterOwnerCDs].ParamList);

            s_FilterOwnerIDs = null;

            doClear();
        }


        /// <summary>
        /// 各更新フラグを falseクリアしておく
        /// </summary>
        private static void doClear()
        {
            s_UpdatedEnable = false;

            s_UpdatedSelectOwnerCDs = false;

            s_UpdatedFilterOwnerCDs = false;
        }


        /// <summary>
        /// 文字列型の配列をソートする
        /// </summary>
        /// <param name="inStrings">文字列型の配列</param>
        /// <returns>ソートされた配列（昇順の配列）</returns>
        private static string[] SortString(string[] inStrings)
        {
            // Copies the array into a List, which is then sorted, so the caller's array keeps its
            // order. A null array makes the List constructor throw ArgumentNullException, so the
            // setters need a non-null value.
            return SortString(new List<string>(inStrings));
        }

        /// <summary>
        /// 文字列型のリストをソートする
        /// </summary>
        /// <param name="inStringList">文字列型のリスト</param>
        /// <returns>ソートされた配列（昇順の配列）</returns>
        private static string[] SortString(List<string> inStringList)
        {
            // String.Compare(string, string) orders strings by the current culture, not by ordinal
            // value.
            inStringList.Sort(System.String.Compare);

            return inStringList.ToArray();
        }


        /// <summary>
        /// INIファイルに保存する
        /// </summary>
        public static void Save()
        {
            // Only keys whose setter actually changed the value are written, so keys nobody
            // touched keep their text in the file.
            if (s_UpdatedEnable)
            {
                s_INIFile[c_Enable].SetBoolSingleValue(s_Enable);
            }

            if (s_UpdatedSelectOwnerCDs)
            {
                // The stored array is already sorted, so the file receives the codes in ascending
                // order.
                s_INIFile[c_SelectOwnerCDs].Params = s_SelectOwnerCDs;
            }

            if (s_UpdatedFilterOwnerCDs)
            {
                s_INIFile[c_FilterOwnerCDs].Params = s_FilterOwnerCDs;
            }


            // The flags are cleared only after this call returns; if it throws, they stay set and
            // a later Save writes the same keys again.
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);


            //保存したのでフラグをクリアしておく
            doClear();
        }

        /// <summary>
        /// 設定値：有効
        /// </summary>
        public static bool Enable
        {
            get
            {
                return s_Enable;
            }
            set
            {
                s_Enable = value;

                // The flag is set on every assignment, even one that keeps the same value, unlike
                // the list setters, which skip unchanged input.
                s_UpdatedEnable = true;
            }
        }

        /// <summary>
        /// 設定値：対象OwnerCD
        /// </summary>
        public static string[] SelectOwnerCDs
        {
            get
            {
                return s_SelectOwnerCDs;
            }
            set
            {
                // Sorting first means the same codes given in a different order, for example
                // {"B","A"} against the stored {"A","B"}, can compare as equal and cause no
                // update.
                string[] neoSelectOwnerCDs = SortString(value);

                if (CheckMethod.CompareStrings(s_SelectOwnerCDs, neoSelectOwnerCDs))
                {
                    //書き換わらない場合は何もしない
                    return;
                }

                s_SelectOwnerCDs = neoSelectOwnerCDs;

                s_UpdatedSelectOwnerCDs = true;

                // Clearing the cached IDs makes the next SelectOwnerIDs read convert the new
                // codes.
                s_SelectOwnerIDs = null;
            }
        }

        /// <summary>
        /// OwnerCD→OwnerID 変換後の設定値：対象OwnerID
        /// </summary>
        public static string[] SelectOwnerIDs
        {
            get
            {
                if (s_SelectOwnerIDs == null)
                {
                    // An empty code list is cached as an empty, non-null array, so the null check
                    // above does not repeat the work, and callers can read Length 0 as "no
                    // restriction".
                    if (s_SelectOwnerCDs.Length == 0)
                    {
                        //要素が０の場合はそのまま返す処理をsetterに入れると、s_SelectOwnerIDs == null かを判定
                        //しなければならないのでここで制御する
                        s_SelectOwnerIDs = new string[0];
                    }
                    else
                    {
                        List<string> idList = new List<string>();

                        // Each code is converted in turn, and duplicates are kept. The resulting
                        // IDs need not follow the order of the codes, so they are sorted again
                        // below.
                        foreach (string ownerCD in s_SelectOwnerCDs)
                        {
                            //OwnerIDは0以下を示す場合もあるのでnullでは判定できない。よって、そのままAddメソッドを実行
                            idList.Add(Common.Code_OwnerCD.GetID(ownerCD));
                        }

                        // The IDs are sorted so that doCheckSelectOwnerID can binary-search them.
                        s_SelectOwnerIDs = SortString(idList);
                    }
                }

                return s_SelectOwnerIDs;
            }
        }

        /// <summary>
        /// 設定値：除外OwnerCD
        /// </summary>
        public static string[] FilterOwnerCDs
        {
            get
            {
                return s_FilterOwnerCDs;
            }
            set
            {
                // Works the same way as the SelectOwnerCDs setter: the value is sorted and
                // compared, and only a real change sets the flag and clears the cached filter IDs.
                string[] neoFilterOwnerCDs = SortString(value);

                if (CheckMethod.CompareStrings(s_FilterOwnerCDs, neoFilterOwnerCDs))
                {
                    //書き換わらない場合は何もしない
                    return;
                }

                s_FilterOwnerCDs = neoFilterOwnerCDs;

                s_UpdatedFilterOwnerCDs = true;

                s_FilterOwnerIDs = null;
            }
        }


        /// <summary>
        /// OwnerCD→OwnerID 変換後の設定値：除外OwnerID
        /// </summary>
        public static string[] FilterOwnerIDs
        {
            get
            {
                if (s_FilterOwnerIDs == null)
                {
                    // As with the target list, an empty code list becomes a cached empty array
                    // rather than staying null.
                    if (s_FilterOwnerCDs.Length == 0)
                    {
                        //要素が０の場合はそのまま返す処理をsetterに入れると、s_FilterOwnerIDs == null かを判定
                        //しなければならないのでここで制御する
                        s_FilterOwnerIDs = new string[0];
                    }
                    else
                    {
                        List<string> idList = new List<string>();

                        foreach (string ownerCD in s_FilterOwnerCDs)
                        {
                            //OwnerIDは0以下を示す場合もあるのでnullでは判定できない。よって、そのままAddメソッドを実行
                            idList.Add(Common.Code_OwnerCD.GetID(ownerCD));
                        }

                        // The IDs are sorted here so that doCheckFilterOwnerID can binary-search
                        // them.
                        s_FilterOwnerIDs = SortString(idList);
                    }
                }

                return s_FilterOwnerIDs;
            }
        }


        /// <summary>
        /// 対象オーナーIDであるかを返す（判定対象に含まれるか）
        /// </summary>
        /// <param name="inTargetOwnerID">判定対象のオーナーID</param>
        /// <returns>Bool 対象オーナーIDである</returns>
        public static bool TargetOwnerID(string inTargetOwnerID)
        {
            //機能OFFの場合は常にtrue
            if (!Enable)
            {
                // With the feature off, the ID lists are never read, so no code to ID conversion
                // happens.
                return true;
            }

            //対象OwnerIDに設定されているか
            if (!doCheckSelectOwnerID(inTargetOwnerID))
            {
                // An ID missing from a non-empty target list is rejected before the exclusion list
                // is checked.
                return false;
            }

            //除外OwnerIDが設定されていない？ （０件か）
            if (FilterOwnerIDs.Length == 0)
            {
                // An empty exclusion list accepts the ID without running a search. For example,
                // with no target IDs and exclusion IDs {"5"}, the ID "5" returns false at the next
                // check, while "7" reaches the final true.
                return true;
            }

            //除外OwnerIDに設定されているか
            if (doCheckFilterOwnerID(inTargetOwnerID))
            {
                return false;
            }


            return true;
        }


        /// <summary>
        /// 対象オーナーID判定処理
        /// </summary>
        /// <param name="inTargetOwnerID">判定対象のオーナーID</param>
        /// <returns>Bool 対象オーナーIDである</returns>
        private static bool doCheckSelectOwnerID(string inTargetOwnerID)
        {
            //対象OwnerIDが設置されていない場合は、常に対象となる
            if (SelectOwnerIDs.Length == 0)
            {
                // An empty target list means that every owner ID counts as a target.
                return true;
            }

            //対象OwnerIDに設定されているか
            return SearchMethod.BinarySearch_String(SelectOwnerIDs, inTargetOwnerID);
        }

        /// <summary>
        /// 除外オーナーID判定処理
        /// </summary>
        /// <param name="inTargetOwnerID">判定対象のオーナーID</param>
        /// <returns>Bool 除外オーナーIDである</returns>
        private static bool doCheckFilterOwnerID(string inTargetOwnerID)
        {
            //除外OwnerIDに設定されているか
            return SearchMethod.BinarySearch_String(FilterOwnerIDs, inTargetOwnerID);
        }
    }
}
