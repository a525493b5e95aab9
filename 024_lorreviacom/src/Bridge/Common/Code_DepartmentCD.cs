/*
 * Validates a department domain code. Check trims and upper-cases the input and returns it through
 * the out parameter. It returns at the first failure: null or empty, more than 32 characters, then
 * the pattern. The pattern needs a leading letter followed by any number of hyphens, underscores,
 * digits or letters, and has no length bound, so the character count test is the only limit.
 * Code_DepartmentCD4Query applies the same pattern and limit but lets empty input through.
 * Description reads the help text from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // 部署ドメインコードチェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_DepartmentCD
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
            /// Success is 0; the failure codes follow the order of the tests.
            /// </summary>
            OK = 0,
            Empty = 100,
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

            // 絶対値セット
            //----------
            if (inDepartmentCD == null)
            {
                outDepartmentCD = string.Empty;
                // Null gives Empty and an empty out string.
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            // 前後の空白を除去し、さらに大文字に変換する
            //----------
            outDepartmentCD = inDepartmentCD.Trim().ToUpper();

            // 空文字入力チェック
            //----------
            if (outDepartmentCD.Length == 0)
            {
                // Blank input ends here after trimming.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (outDepartmentCD.Length > 32)
            {
                // Uses the string's Length directly, not CheckMethod.AllowedStringLength; 33
                // characters or more give Overflow.
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            //----------
            if (!CheckMethod.RegularExpression(outDepartmentCD, c_Pattern_DepartmentCD, true))
            {
                // " sales-01 " is normalized to "SALES-01" before this test. Values such as
                // "1SALES" or "-A" end here, because the pattern needs a letter first.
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
        public static string Description => ResourceDescription.GetMessage("Description_DepartmentCD");
    }
}
