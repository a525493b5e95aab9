/*
 * Validates and shortens a free-text remarks field. Check treats the field as optional: null,
 * empty and whitespace-only input all return OK with an empty out string. Other text is trimmed
 * and has its line breaks unified by ConvertMethod.CleanupString_MultiLine. It fails only when
 * AllowedStringLength is over 1000. No character or control-character test is applied.
 * ShrinkComments prepares text the same way, then shortens it with an ellipsis marker and the same
 * 1000 limit. Description reads the help text from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Globalization;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // 備考チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_DTSComments
    {
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// Check returns OK for missing text, so Empty is not the result for null or blank
            /// input here.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inComments          ：備考
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inComments, out string outComments)
        {

            // 絶対値セット
            //----------
            if (inComments == null)
            {
                outComments = string.Empty;
                // Unlike the code checks, a missing remark is valid and yields OK.
                return CheckResultCode.OK;
            }

            // 絶対値セット
            //----------
            outComments = inComments.Trim();

            // 空文字入力チェック
            //----------
            if ((outComments.Length == 0))
            {
                // Blank remarks are also valid; the out value is the trimmed empty string.
                return CheckResultCode.OK;
            }

            // 改行コードを統一化
            //----------
            outComments = ConvertMethod.CleanupString_MultiLine(outComments);

            // 文字列長の取得
            //----------
            var si = new StringInfo(outComments);

            // 許可文字数範囲チェック
            //----------
            // 許可文字数が、1000文字を超えていないか確認
            if (CheckMethod.AllowedStringLength(outComments) > 1000)
            {
                // Length is taken after line breaks are unified, so the count is for the cleaned
                // text, which is also what the out parameter returns.
                return CheckResultCode.Overflow;
            }

            //正常
            return CheckResultCode.OK;

        }

        //-----------------------------------------------------------------
        //名 称　：備考を縮小化
        //機 能　：備考を許可文字数に収まるよう縮小する
        //引 数　：inComments          ：備考
        //戻 り 値：縮小後の備考
        //-----------------------------------------------------------------
        public static string ShrinkComments(string inComments)
        {

            // Null passes through unchanged as null, unlike Check, which turns it into an empty
            // string.
            if (inComments == null)
                return null;

            // 絶対値セット
            //----------
            var outComments = inComments.Trim();

            // 空文字入力チェック
            //----------
            if (outComments.Length == 0)
            {
                // Whitespace-only text becomes an empty string.
                return string.Empty;
            }

            // 改行コードを統一化
            //----------
            outComments = ConvertMethod.CleanupString_MultiLine(outComments);

            // Newlines are unified before shortening, so the cut works on the same cleaned text
            // that Check measures. The "…" marker is passed along with the 1000 limit.
            var temp = ConvertMethod.ShrinkTextUseStringLength(outComments, "…", 1000);
            return temp;
        }

        //-----------------------------------------------------------------
        //名 称　：説明文取得
        //機 能　：項目の説明文を返す
        //引 数　：なし
        //戻 り 値：説明文
        //-----------------------------------------------------------------
        public static string Description => ResourceDescription.GetMessage("Description_DTSComments");
    }
}
