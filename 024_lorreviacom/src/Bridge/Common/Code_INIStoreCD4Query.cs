/*
 * Validates an INI store code given as a search condition, where leaving the field blank is
 * allowed. Null, empty and whitespace-only input return OK with an empty out string. Any other
 * value is trimmed and upper-cased. It is then checked against a 40-character limit by
 * AllowedStringLength and the same pattern as Code_INIStoreCD, returning at the first failure.
 * Description reads its own help text key from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using lorrevia.com.Bridge.Common;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // INIストアコード（検索用）チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_INIStoreCD4Query
    {
        //-----------------------------------------------------------------
        // パターンの定義
        //-----------------------------------------------------------------
        private const string c_Pattern_INIStoreCD = "^([0-9]|[A-Z]|_|-|:){1,40}$";				// INIストアコード
        
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// There is no Empty code, because blank input is accepted.
            /// </summary>
            OK = 0,
            Overflow = 200,
            FormatError = 300,
        }
        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inINIStoreCD        ：INIストアコード
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inINIStoreCD, out string outINIStoreCD)
        {
            
            // 空白の場合、スルーする
            //----------
            if (inINIStoreCD == null)
            {
                outINIStoreCD = string.Empty;
                // Null is read as no condition and passes.
                return CheckResultCode.OK;
            }

            // 前後の空白を除去し、さらに大文字に変換する
            //----------
            outINIStoreCD = inINIStoreCD.Trim().ToUpper();

            // 空白の場合、スルーする
            //----------
            if (outINIStoreCD.Length == 0)
            {
                // Blank input passes as well, leaving the out value empty.
                return CheckResultCode.OK;
            }

            // 許可文字数のオーバーチェック
            //----------
            if (CheckMethod.AllowedStringLength(outINIStoreCD) > 40)
            {
                // Over 40 characters gives Overflow before the pattern is tried.
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            //----------
            if (!CheckMethod.RegularExpression(outINIStoreCD, c_Pattern_INIStoreCD, true))
            {
                // Characters outside the pattern's set of digits, letters, underscores, hyphens
                // and colons end here.
                return CheckResultCode.FormatError;
            }

            //正常
            return CheckResultCode.OK;

        }

        //-----------------------------------------------------------------
        //名 称　：説明文取得
        //機 能　：項目の説明文を返す
        //引 数　：なし
        //戻 り 値：説明文
        //-----------------------------------------------------------------
        public static string Description => ResourceDescription.GetMessage("Description_INIStoreCD4Query");
    }
}
