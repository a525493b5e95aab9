/*
 * Validates a department domain code given as a search condition, where the field may be left
 * blank. Check returns OK with an empty out string for null, empty or whitespace-only input.
 * Otherwise it trims and upper-cases the value and returns at the first failure: a 32-character
 * limit, then the same leading-letter pattern as Code_DepartmentCD. The enum has no Empty member,
 * because blank input is never an error here. Description reads its own help text key from
 * resources.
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
    // 部署ドメインコード（検索用）チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_DepartmentCD4Query
    {
        //-----------------------------------------------------------------
        // パターンの定義
        //-----------------------------------------------------------------
        private const string c_Pattern_DepartmentCD = "^[A-Z]([-_0-9A-Z])*$";				// 部署ドメインコード
        
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// Overflow and FormatError keep the values used by Code_DepartmentCD.
            /// </summary>
            OK = 0,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inDepartmentCD      ：部署ドメインコード
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inDepartmentCD, out string outDepartmentCD)
        {

            // 空白の場合、スルーする
            //----------
            if (inDepartmentCD == null)
            {
                outDepartmentCD = string.Empty;
                // Null means no condition was given, which is accepted.
                return CheckResultCode.OK;
            }

            // 前後の空白を除去し、さらに大文字に変換する
            //----------
            outDepartmentCD = inDepartmentCD.Trim().ToUpper();

            // 空白の場合、スルーする
            //----------
            if (outDepartmentCD.Length == 0)
            {
                // Blank input is accepted too; the out value is the trimmed empty string.
                return CheckResultCode.OK;
            }

            // 許可文字数のオーバーチェック
            //----------
            if (outDepartmentCD.Length > 32)
            {
                // The plain Length is compared, so 33 or more characters give Overflow before the
                // pattern runs.
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            //----------
            if (!CheckMethod.RegularExpression(outDepartmentCD, c_Pattern_DepartmentCD, true))
            {
                // A value that does not start with a letter, or that contains a space in the
                // middle, ends here.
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
        public static string Description => ResourceDescription.GetMessage("Description_DepartmentCD4Query");
    }
}
