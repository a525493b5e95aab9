/*
 * Reads and writes lists of removal-file entries kept in UCSConditionRemoveFile.ini, one keyword
 * per system code ending in "_RemoveFiles". No values are cached in fields: GetINIRemoveFiles
 * builds INIRemoveFile objects from the keyword's current parameters each time it is called.
 * SaveINIRemoveFiles and RemoveINIRemoveFiles each take a WaitMutex on one fixed name around their
 * refresh, edit and save steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// システム特権ファイル自動削除となる条件のINIファイル操作クラス
    /// </summary>
    public class INIConditionRemoveFile
    {
        public const string c_FileName = "UCSConditionRemoveFile.ini";

        private static INIFile s_INIFile = null;
        /// <summary>
        /// 管理クラス
        /// </summary>
        public static INIFile INIFile { get { return s_INIFile; } }

        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static INIConditionRemoveFile()
        {
            Reload();
        }

        /// <summary>
        /// INIファイルから再初期化
        /// </summary>
        public static void Reload()
        {
            // Refresh runs right after construction. This class refreshes the INIFile only here,
            // in Refresh and in the two write methods, so GetINIRemoveFiles sees the file as of
            // the latest of those calls.
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);
            s_INIFile.Refresh();
        }

        /// <summary>
        /// INIファイルから再読み込み
        /// </summary>
        public static void Refresh()
        {
            s_INIFile.Refresh();
        }
        /// <summary>
        /// 除去ファイル一覧を返します
        /// </summary>
        /// <param name="inKeyword"></param>
        /// <returns></returns>
        public static INIRemoveFile[] GetINIRemoveFiles(string inKeyword)
        {
            List<INIRemoveFile> returnValue = new List<INIRemoveFile>();
            // This creates one INIRemoveFile per parameter line, in Params order; a keyword with
            // no parameters yields an empty array.
            foreach (string value in s_INIFile[inKeyword].Params)
                returnValue.Add(new INIRemoveFile(value));
            return returnValue.ToArray();
        }

        /// <summary>
        /// 除去ファイルのキーワード
        /// </summary>
        /// <returns></returns>
        public static string GetRemoveFilesKeyword(string inSystemCD)
        {
            // For example, system code "abc" gives "ABC_RemoveFiles". ToUpper uses the current
            // culture, and a null code throws NullReferenceException.
            return inSystemCD.ToUpper() + "_RemoveFiles";
        }

        /// <summary>
        /// 除去ファイルのキーワード
        /// </summary>
        /// <param name="inKeyword"></param>
        /// <returns></returns>
        public static bool CheckRemoveFilesKeyword(string inKeyword)
        {
            // This suffix test is case-sensitive, so a keyword ending in "_removefiles" returns
            // false.
            return inKeyword.EndsWith("_RemoveFiles");
        }

        /// <summary>
        /// 除去ファイルの一覧を保存する
        /// </summary>
        /// <param name="inKeyword"></param>
        /// <param name="inINIRemoveFiles"></param>
        public static void SaveINIRemoveFiles(string inKeyword, INIRemoveFile[] inINIRemoveFiles)
        {
            using (WaitMutex wm = new WaitMutex(GetLockString()))
            {
                // Refreshing inside the lock, before the keyword is replaced, brings s_INIFile up
                // to date with what was saved by other writers.
                s_INIFile.Refresh();
                List<string> valueList = new List<string>();
                foreach (INIRemoveFile value in inINIRemoveFiles)
                    valueList.Add(value.CSVString);
                // This replaces the keyword's whole parameter list, one CSVString line per entry.
                s_INIFile[inKeyword].ParamList = valueList;
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }
        }

        private static string GetLockString()
        {
            return "lorrevia.com.UCS.Common.INIConditionRemoveFiles";
        }

        /// <summary>
        /// Keywordを削除します
        /// </summary>
        /// <param name="inKeyword"></param>
        public static void RemoveINIRemoveFiles(string inKeyword)
        {
            using (WaitMutex wm = new WaitMutex(GetLockString()))
            {
                s_INIFile.Refresh();
                s_INIFile.RemoveKeyword(inKeyword);
                s_INIFile.Save(UCSEnvironments.SystemCD);
            }
        }
    }
}
