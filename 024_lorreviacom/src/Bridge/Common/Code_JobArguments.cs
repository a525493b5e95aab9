/*
 * Validates the argument list used to start a job. Check refuses more than 128 entries, then walks
 * the array in order. It replaces each null entry with an empty string in the caller's array and
 * returns FormatError at the first entry with disallowed or control characters. It sums the
 * character counts of the entries and refuses a total above 1280. Unlike the single-value checks
 * there is no trimming and no out parameter. Description reads the help text from resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // ジョブ起動用引数チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_JobArguments
    {
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// ArrayOverflow and ArgumentOverflow reuse the numbers that other classes give Empty
            /// and Overflow.
            /// </summary>
            OK = 0,
            ArrayOverflow = 100,
            ArgumentOverflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inArguments         ：ジョブ起動用引数リスト
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string[] inArguments)
        {

            //引数の個数をチェック
            //----------
            if (inArguments.Length > 128)
            {
                // Exactly 128 entries are still allowed.
                return CheckResultCode.ArrayOverflow;
            }

            // 引数の文字数 の合計を取得
            //----------
            var allStringLen = 0;

            // 各引数の絶対値のチェック
            //----------
            for (var i = 0; i < inArguments.Length; i++)
            {

                // nullチェック
                if (inArguments[i] == null)
                {
                    // Writes into the array passed in, so the caller sees empty strings where
                    // nulls were, even if Check fails later.
                    inArguments[i] = string.Empty;
                }

                // 文字列の可否チェック
                if (!CheckMethod.IsAllowedString(inArguments[i]))
                {
                    // Returns at the first bad entry; later entries are neither examined nor
                    // converted.
                    return CheckResultCode.FormatError;
                }

                // 制御文字の含有チェック
                if (CheckMethod.Include_ControlChar(inArguments[i]))
                {
                    return CheckResultCode.FormatError;
                }

                // 文字列長の取得
                allStringLen += inArguments[i].Length;
            }


            // 各引数の文字列の合計が、10*128文字以下かどうか確認する
            //----------
            if (allStringLen > 10 * 128)
            {
                // The character checks run first, so a bad entry is reported as FormatError even
                // when the total is too large. The total uses the string Length, not
                // AllowedStringLength: 128 entries of 10 characters give exactly 1280 and pass,
                // and one more character fails.
                return CheckResultCode.ArgumentOverflow;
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
        public static string Description => ResourceDescription.GetMessage("Description_JobArguments");
    }
}
