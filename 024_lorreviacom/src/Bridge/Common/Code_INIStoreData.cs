/*
 * Scans the text of an INI store for its bracketed keywords and reports the first problem found.
 * Check splits the text at Environment.NewLine and skips empty lines and lines starting with '#'.
 * Any other line whose end-trimmed form is wrapped in square brackets is treated as a keyword. The
 * inner text goes through Code_INIStoreKey.Check, and that result is mapped to a KeywordError
 * code. Keywords that pass are collected so that a later repeat is reported as an overlap. On
 * error, outKeyword returns the keyword as normalized by Code_INIStoreKey; on success it is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // INIストアデータチェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_INIStoreData
    {

        /// <summary>
        /// The KeywordError values line up with Code_INIStoreKey's codes, plus 400 for a repeated
        /// keyword.
        /// </summary>
        public enum CheckResultCode //Result code
        {
            OK = 0,
            KeywordError_Empty = 100,
            KeywordError_Overflow = 200,
            KeywordError_FormatError = 300,
            KeywordError_Overlap = 400,
            DataError_Overflow = 900,
        }

        public static CheckResultCode Check(string inINIStoreData, out string outKeyword)
        {

            // Holds every keyword accepted so far; it is used only for the repeat test.
            List<string> keywordList = new List<string>();
            // ReSharper disable once StringSplitTimesToCountSplit
            string[] _lineAry = inINIStoreData.Split(new string[] {Environment.NewLine}, StringSplitOptions.None);
            // Lines that are not bracketed are passed over without any check. Text whose line
            // endings differ from Environment.NewLine is not split, so it is seen as one line.
            foreach (string _lineStr in _lineAry)
            {
                // 空行はスルー
                if (_lineStr.Length == 0)
                    continue;
                // コメント行はスルー
                if (_lineStr.StartsWith("#"))
                    continue;

                // 末尾のスペースは削除
                string _tmpStr = _lineStr.TrimEnd(new char[0]);

                // キーワード行はチェック
                if (_tmpStr.StartsWith("[") && _tmpStr.EndsWith("]"))
                {
                    // 括弧を削除
                    string _keyword = _tmpStr.Substring(1, _tmpStr.Length - 2);
                    // キーワードのチェック
                    var _keywordRet = Code_INIStoreKey.Check(_keyword, out _keyword);
                    // 空チェック
                    if (_keywordRet == Code_INIStoreKey.CheckResultCode.Empty)
                    {
                        // A line "[]" or "[ ]" gives an empty keyword after Code_INIStoreKey trims
                        // it, and ends here.
                        outKeyword = _keyword;
                        return CheckResultCode.KeywordError_Empty;
                    }
                    // 文字数チェック
                    if (_keywordRet == Code_INIStoreKey.CheckResultCode.Overflow)
                    {
                        outKeyword = _keyword;
                        // A keyword of more than 64 characters ends here.
                        return CheckResultCode.KeywordError_Overflow;
                    }
                    // フォーマットチェック
                    if (_keywordRet == Code_INIStoreKey.CheckResultCode.FormatError)
                    {
                        outKeyword = _keyword;
                        // Keywords with characters outside Code_INIStoreKey's pattern end here.
                        return CheckResultCode.KeywordError_FormatError;
                    }

                    // 重複チェック
                    foreach (string _str in keywordList)
                    {
                        // The comparison is exact and case-sensitive on the trimmed keyword, so
                        // "[ABC]" and "[ ABC ]" count as the same. Line order decides which
                        // occurrence is reported.
                        if (_str == _keyword)
                        {
                            outKeyword = _keyword;
                            return CheckResultCode.KeywordError_Overlap;
                        }
                    }

                    // 重複チェック用リストに追加
                    keywordList.Add(_keyword);
                }
            }

            // No keyword error was found; the out value is empty.
            outKeyword = String.Empty;
            return CheckResultCode.OK;
        }

        /// <summary>
        /// Help text for the field, read from resources by key.
        /// </summary>
        public static string Description => ResourceDescription.GetMessage("Description_INIStoreData");
    }
}
