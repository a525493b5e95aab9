/*
 * Validates and normalizes a cloud code, and derives a cloud ID from it. Check trims the input,
 * lowercases it and returns the result through the out parameter. It then runs its tests in a
 * fixed order and returns at the first failure: empty, length over 16, then the pattern. The
 * pattern needs a lowercase letter followed by 1 to 15 digits, lowercase letters or underscores.
 * GetID runs Check first and hashes only an OK value, so inputs that differ only in case or
 * surrounding spaces give the same ID. Description reads the field's help text from resources by
 * key.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
// ReSharper disable once CheckNamespace
using System.Management;
using System.Runtime.Remoting;
using System.ServiceProcess;
using System.Security.Principal;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    //-----------------------------------------------------------------
    // クラウドコードチェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_CloudCD
    {
        //-----------------------------------------------------------------
        // パターンの定義
        //-----------------------------------------------------------------
        private const string c_Pattern_CloudCD = "^[a-z]([0-9]|[a-z]|_){1,15}$";			// クラウドコード

        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            /// <summary>
            /// Result codes in the order Check tests them; the other check classes use the same
            /// numbers.
            /// </summary>
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inCloudCD           ：クラウドコード
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inCloudCD, out string outCloudCD)
        {
            // 絶対値セット
            //----------
            if (inCloudCD == null)
            {
                // A null input still sets the out value to an empty string, so callers never get
                // null back.
                outCloudCD = string.Empty;
                return CheckResultCode.Empty;
            }

            // 絶対値セット
            //----------
            // 前後の空白を除去し、さらに小文字に変換する
            //----------
            outCloudCD = inCloudCD.Trim().ToLower();

            // 空文字入力チェック
            //----------
            if (outCloudCD.Length == 0)
            {
                // Whitespace-only input also ends here, because trimming runs before this test.
                return CheckResultCode.Empty;
            }

            // 許可文字数範囲チェック
            //----------
            if (CheckMethod.AllowedStringLength(outCloudCD) > 16)
            {
                // Length is tested before the pattern, so a 17-character code with bad characters
                // reports Overflow rather than FormatError.
                return CheckResultCode.Overflow;
            }

            // 書式チェック
            //----------
            if (!CheckMethod.RegularExpression(outCloudCD, c_Pattern_CloudCD, true))
            {
                // The pattern needs at least two characters, so a single letter such as "a" fails
                // here even though it passed the earlier tests.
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
        public static string Description => ResourceDescription.GetMessage("Description_CloudCD");

        //-----------------------------------------------------------------
        //名 称　：CloudIDの取得
        //機 能　：クラウドコードからCloudIDを生成する
        //引 数　：CloudCD
        //戻 り 値：クラウドID
        //-----------------------------------------------------------------
        public static string GetID(string inCloudCD)
        {

            // クラウドコード取得
            //----------
            // 記述内容チェック
            //----------
            if (Check(inCloudCD, out var normalizedCloudCD) != CheckResultCode.OK)
            {
                // GetID accepts only OK. Empty, Overflow and FormatError all end in this
                // exception, which carries the raw, un-normalized input.
                throw new UserException("Invalid CloudCD by GetCloudID : " + inCloudCD);
            }

            // MD5ハッシュ作成
            //----------
            var hashByteArray = ConvertMethod.GetMD5_UTF8(normalizedCloudCD);

            // クラウドIDに変換
            //----------
            return ConvertMethod.Byte2HexString(hashByteArray);
        }

    }
}
