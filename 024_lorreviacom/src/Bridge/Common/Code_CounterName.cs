/*
 * Validates a counter name and returns the trimmed text through the out parameter. Only null is
 * rejected as missing, with the NullString code. Unlike the code checks, an empty or
 * whitespace-only name is not refused at the start; it goes on through the 128 length limit, the
 * allowed-character test and the control-character test. The first failing test decides the
 * result. Both character tests return FormatError, so the code alone does not tell which one
 * failed. Description reads the field's help text from resources.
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
    // カウンタコード名チェックコンポーネント
    //-----------------------------------------------------------------
    public class Code_CounterName
    {
        //=================================================================
        //結果コードの定義
        //----------
        public enum CheckResultCode //結果コード
        {
            OK = 0,
            /// <summary>
            /// Named NullString where the sibling classes say Empty, but it has the same value,
            /// 100.
            /// </summary>
            NullString = 100,
            Overflow = 200,
            FormatError = 300,
        }

        //-----------------------------------------------------------------
        //名 称　：チェック
        //機 能　：文字列の可否チェックを行う
        //引 数　：inCounterName       ：カウンタコード名
        //　　　　：絶対値を返す
        //戻 り 値：チェック結果
        //-----------------------------------------------------------------
        public static CheckResultCode Check(string inCounterName, out string outCounterName)
        {

            // 絶対値セット
            //----------
            // 前後の空白を除去する
            //----------
            if (inCounterName == null)
            {
                // The out value is set before returning, so the caller always receives a non-null
                // string.
                outCounterName = string.Empty;
                return CheckResultCode.NullString;
            }
            else
            {
                // Trimming happens here and nowhere else, so an all-space name becomes an empty
                // string and is not stopped.
                outCounterName = inCounterName.Trim();
            }


            //------------------------------------------------
            // チェック
            //------------------------------------------------

            //許可文字数
            //----------
            if (CheckMethod.AllowedStringLength(outCounterName) > 128)
            {
                // The 128 limit is measured by CheckMethod.AllowedStringLength on the trimmed
                // text.
                return CheckResultCode.Overflow;
            }

            //文字列の可否チェック
            //----------
            if (!CheckMethod.IsAllowedString(outCounterName))
            {
                return CheckResultCode.FormatError;
            }

            //制御文字の含有チェック
            //----------
            if (CheckMethod.Include_ControlChar(outCounterName))
            {
                // Same code as the allowed-character failure above, so the two cases are reported
                // identically.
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
        public static string Description => ResourceDescription.GetMessage("Description_CounterName");
    }
}
