/*
 * Static validation helpers for ports, regular-expression matching, wildcard patterns, numeric and
 * character-class text, encoding round trips, mail addresses, check digits, control and symbol
 * characters, and URL or host-name resolution. The port checks' string overloads parse with
 * int.TryParse and then defer to the int overload. Several checks build on others: IsMailAddr uses
 * IsAllowedString, IsSingleByteString_UTF8 and Include_ControlChar, and the letter and digit
 * checks go through RegularExpression. RegularExpression and GetMatchStrings_RegularExpression
 * first pass the pattern through doAdjustRegular, which can decide that no matching is needed.
 * CheckURL parses with System.Uri and hands the host to CheckFQDN, which resolves it and filters
 * each IPv4 address against BRGEnvironments settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Net.Mail;
using System.Globalization;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// チェック系のメソッドを集めたクラス
    /// </summary>
    public class CheckMethod
    {
        /// <summary>
        /// Numeric values equal those of the same-named CheckURLResult members, and CheckURL's cast
        /// between the two enums depends on that.
        /// </summary>
        public enum CheckFQDNResult
        {
            OK = 100,
            HostNotFound = 200,
            IPTypeError = 300,
        }

        /// <summary>
        /// AllIP, PublicIPOnly and PrivateIPOnly share their values with CheckURLTypeCode, so
        /// CheckURL can cast its type code directly.
        /// </summary>
        public enum CheckFQDNTypeCode
        {
            AllIP = 200,
            PublicIPOnly = 300,
            PrivateIPOnly = 400,
            // Names the endpoint watch (017 EndpointBase) uses for the same checks
            LocalAndOutside = AllIP,
            /// <summary>
            /// Because these are aliases, they compare equal to AllIP and PublicIPOnly, and
            /// ToString on such a value may print either name.
            /// </summary>
            OutsideOnly = PublicIPOnly,
        }

        public enum CheckURLResult
        {
            OK = 100,
            HostNotFound = 200,
            IPTypeError = 300,
            URLFormatError = 400,
        }

        public enum CheckURLTypeCode
        {
            AllIP = 200,
            PublicIPOnly = 300,
            PrivateIPOnly = 400,
            /// <summary>
            /// Has no CheckFQDNTypeCode counterpart. CheckURL returns OK for it before any cast.
            /// </summary>
            FQDNNoCheck = 500,
        }

        /// <summary>
        /// Selects whether ConvertMethod.UTF8_Yen2Backslash is applied to the pattern or to the
        /// subject text before matching.
        /// </summary>
        public enum YenMarkConvertCode
        {
            Convert = 100,
            NoConvert = 200,
        }

        /// <summary>
        /// Reports the bitness of the operating system, not of the process: a 32-bit process on a
        /// 64-bit OS still gets 64.
        /// </summary>
        public static int CPUSize
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    return 64;
                }
                else
                {
                    return 32;
                }
            }
        }

        /// <summary>
        /// Well Known Portかどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=Well Known Port;FALSE=Well Known Portではない</returns>
        public static bool IsWellKnownPort(string inData)
        {
            int tPort;

            // The parsed port is discarded, and only the range result is returned.
            return IsWellKnownPort(inData, out tPort);
        }

        /// <summary>
        /// Well Known Portかどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <param name="outPort">ポート番号</param>
        /// <returns>TRUE=Well Known Port;FALSE=Well Known Portではない</returns>
        public static bool IsWellKnownPort(string inData, out int outPort)
        {
            // int.TryParse with default settings accepts surrounding whitespace and a leading
            // sign, so " 80" parses as 80. outPort is 0 when parsing fails.
            if (!int.TryParse(inData, out outPort))
            {
                //Int32として解釈できない文字列
                return false;
            }

            //Well Known Portチェック
            return CheckMethod.IsWellKnownPort(outPort);
        }

        /// <summary>
        /// Well Known Portかどうかチェック
        /// </summary>
        /// <param name="inPort">チェック対象のポート番号</param>
        /// <returns>TRUE=Well Known Port;FALSE=Well Known Portではない</returns>
        public static bool IsWellKnownPort(int inPort)
        {
            //負数
            if (inPort < 0)
            {
                return false;
            }

            //1024以上
            if (1023 < inPort)
            {
                // The accepted range is 0 to 1023 inclusive: 0 and 1023 return true, while -1 and
                // 1024 return false.
                return false;
            }

            //0以上、1023以下
            return true;
        }

        /// <summary>
        /// 登録済みポートかどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=登録済みポート;FALSE=登録済みポートではない</returns>
        public static bool IsRegisterdPort(string inData)
        {
            int tPort;

            return IsRegisterdPort(inData, out tPort);
        }

        /// <summary>
        /// 登録済みポートかどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <param name="outPort">ポート番号</param>
        /// <returns>TRUE=登録済みポート;FALSE=登録済みポートではない</returns>
        public static bool IsRegisterdPort(string inData, out int outPort)
        {
            if (!int.TryParse(inData, out outPort))
            {
                //Int32として解釈できない文字列
                return false;
            }

            return CheckMethod.IsRegisterdPort(outPort);
        }

        /// <summary>
        /// 登録済みポートかどうかチェック
        /// </summary>
        /// <param name="inPort">チェック対象のポート番号</param>
        /// <returns>TRUE=登録済みポート;FALSE=登録済みポートではない</returns>
        public static bool IsRegisterdPort(int inPort)
        {
            //1023以下
            if (inPort < 1024)
            {
                return false;
            }

            //49152以上
            if (49151 < inPort)
            {
                // The accepted range is 1024 to 49151 inclusive. Values of 49152 and above, and
                // everything below 1024, return false.
                return false;
            }

            //1024以上、49151以下
            return true;
        }

        /// <summary>
        /// サーバー起動可能なTCP/ポートかどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=Well Known Portもしくは登録済みポート;FALSE=それ以外</returns>
        public static bool IsServerPort(string inData)
        {
            int tPort;

            return IsServerPort(inData, out tPort);
        }

        /// <summary>
        /// サーバー起動可能なTCP/ポートかどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <param name="outPort">ポート番号</param>
        /// <returns>TRUE=Well Known Portもしくは登録済みポート;FALSE=それ以外</returns>
        public static bool IsServerPort(string inData, out int outPort)
        {
            if (!int.TryParse(inData, out outPort))
            {
                //Int32として解釈できない文字列
                return false;
            }

            //Well Known Portもしくは登録済みポートと「なる」かチェック
            return CheckMethod.IsServerPort(outPort);
        }

        /// <summary>
        /// サーバー起動可能なTCP/ポートかどうかチェック
        /// </summary>
        /// <param name="inPort">チェック対象のポート番号</param>
        /// <returns>TRUE=Well Known Portもしくは登録済みポート;FALSE=それ以外</returns>
        public static bool IsServerPort(int inPort)
        {
            //Well Known PortもしくはRegisterdPort
            if (CheckMethod.IsWellKnownPort(inPort))
            {
                //OK
                return true;
            }
            else if (CheckMethod.IsRegisterdPort(inPort))
            {
                //OK
                return true;
            }
            else
            {
                // The two ranges together cover 0 through 49151 without a gap. So this is reached
                // only for negatives and for values from 49152 upward, including numbers beyond
                // 65535.
                return false;
            }
        }

        /// <summary>
        /// 正規表現チェック（通常チェック）
        /// </summary>
        /// <param name="inString">対象の文字列</param>
        /// <param name="inRegular">正規表現</param>
        /// <returns>TRUE=一致する、FALSE=一致しない</returns>
        public static bool RegularExpression(string inString, string inRegular)
        {
            // Case-sensitive and without slimming. Only the pattern goes through the yen
            // conversion, as set in the four-argument overload.
            return RegularExpression(inString, inRegular, false, false);
        }

        /// <summary>
        /// 正規表現チェック（大文字小文字区別しない）
        /// </summary>
        /// <param name="inString">対象の文字列</param>
        /// <param name="inRegular">正規表現</param>
        /// <param name="inIgnoreCase">大文字小文字区別FLAG（TRUE=区別しない、FALSE=区別する）</param>
        /// <returns>TRUE=一致する、FALSE=一致しない</returns>
        public static bool RegularExpression(string inString, string inRegular, bool inIgnoreCase)
        {
            return RegularExpression(inString, inRegular, inIgnoreCase, false);
        }

        /// <summary>
        /// The subject text is left as given, while the pattern is converted with
        /// ConvertMethod.UTF8_Yen2Backslash.
        /// </summary>
        public static bool RegularExpression(string inString, string inRegular, bool inIgnoreCase, bool inSlimText)
        {
            //対象の文字列の読み替えは行わない
            return RegularExpression(inString, YenMarkConvertCode.NoConvert, inRegular, YenMarkConvertCode.Convert, inIgnoreCase, inSlimText);
        }

        /// <summary>
        /// 正規表現チェック（バックスラッシュ等を読み替えるかどうか）
        /// </summary>
        /// <param name="inString">対象の文字列</param>
        /// <param name="inStringConvert">対象の文字列のバックスラッシュ等を読み替えるかどうか</param>
        /// <param name="inRegular">正規表現</param>
        /// <param name="inRegularConvert">正規表現のバックスラッシュ等を読み替えるかどうか</param>
        /// <param name="inIgnoreCase">大文字小文字区別FLAG（TRUE=区別しない、FALSE=区別する）</param>
        /// <returns>TRUE=一致する、FALSE=一致しない</returns>
        public static bool RegularExpression(string inString, YenMarkConvertCode inStringConvert, string inRegular, YenMarkConvertCode inRegularConvert, bool inIgnoreCase, bool inSlimText)
        {
            // A null result means the pattern puts no constraint on the text, so a match is
            // reported without running any regex. This covers a null pattern, "^.*$", and the
            // empty pattern that GetWildCard2Regular produces for "*.*".
            string tRegular = doAdjustRegular(inRegular);
            if (tRegular == null)
            {
                return true;
            }

            string tString;
            if (inSlimText)
            {
                // Slimming removes spaces and line breaks first, so the pattern is tested against
                // the compacted text rather than the original.
                tString = GetSlimText4RegularExpression(inString);
            }
            else
            {
                tString = inString;
            }

            RegexOptions tRegexOption;
            if (inIgnoreCase)
            {
                //大文字小文字区別しない
                tRegexOption = RegexOptions.IgnoreCase;
            }
            else
            {
                //大文字小文字区別する
                tRegexOption = RegexOptions.None;
            }

            //コード変更
            if (inRegularConvert == YenMarkConvertCode.Convert)
            {
                // Conversion happens after the trivial-pattern check, so a pattern that becomes
                // trivial only after conversion is still run as a regex.
                tRegular = ConvertMethod.UTF8_Yen2Backslash(tRegular);
            }
            if (inStringConvert == YenMarkConvertCode.Convert)
            {
                tString = ConvertMethod.UTF8_Yen2Backslash(tString);
            }

            //チェック
            try
            {
                // Regex.IsMatch finds a match anywhere unless the pattern is anchored. Any
                // exception, for example from an invalid pattern or a null subject, becomes false
                // instead of propagating.
                return Regex.IsMatch(tString, tRegular, tRegexOption);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Strips a leading "^.*" and a trailing ".*$". Example: "^.*abc.*$" becomes "abc".
        /// "^.*.*$" shrinks to an empty string, which counts as no constraint and returns null.
        /// </summary>
        private static string doAdjustRegular(string inRegular)
        {
            if (inRegular == null)
            {
                return null;
            }

            string tRegular = inRegular;

            //全文字OKの場合は、並び検査なし
            if (tRegular.StartsWith("^.*$"))
            {
                return null;
            }

            //先頭が任意の場合は、最初のデータから判定
            if (tRegular.StartsWith("^.*"))
            {
                // Removing the leading "^.*" also removes the start anchor, so the rest of the
                // pattern is searched anywhere in the text.
                tRegular = tRegular.Substring(3);
            }

            //最終が任意の場合は、最終のデータの後で判定
            if (tRegular.EndsWith(".*$"))
            {
                tRegular = tRegular.Substring(0, tRegular.Length - 3);
            }

            //正規表現が空っぽになった場合は、並び検査なし
            if (tRegular.Length == 0)
            {
                return null;
            }

            return tRegular;
        }

        /// <summary>
        /// Uses the same pattern trimming and slimming as RegularExpression, but without yen
        /// conversion. A trivial pattern yields an empty array here instead of a match, and any
        /// error also gives an empty array.
        /// </summary>
        public static string[] GetMatchStrings_RegularExpression(string inString, string inRegular, bool inIgnoreCase, bool inSlimText)
        {
            string tRegular = doAdjustRegular(inRegular);
            if (tRegular == null)
            {
                return new string[0];
            }

            string tString;
            if (inSlimText)
            {
                tString = GetSlimText4RegularExpression(inString);
            }
            else
            {
                tString = inString;
            }

            RegexOptions tRegexOption;
            if (inIgnoreCase)
            {
                //大文字小文字区別しない
                tRegexOption = RegexOptions.IgnoreCase;
            }
            else
            {
                //大文字小文字区別する
                tRegexOption = RegexOptions.None;
            }

            //チェック
            try
            {
                MatchCollection tMatchCollection = Regex.Matches(tString, tRegular, tRegexOption);

                if (tMatchCollection.Count == 0)
                {
                    return new string[0];
                }

                List<string> tMatchStrings = new List<string>();

                foreach (Match tMatch in tMatchCollection)
                {
                    // Collects the text of each match in the order Regex.Matches finds them.
                    tMatchStrings.Add(tString.Substring(tMatch.Index, tMatch.Length));
                }

                return tMatchStrings.ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Worked example: "\r\n a b \n" becomes "\t a b \t" after the line-break replacements,
        /// "\tab\t" after removing spaces, and "ab" after trimming the edge tabs. Tabs inside the
        /// text are kept, so "a\r\nb" yields "a\tb".
        /// </summary>
        public static string GetSlimText4RegularExpression(string inString)
        {
            string tString = inString;

            //タブに変換する（正規表現では使わない文字列なので安全）
            tString = tString.Replace("\r\n", "\t");
            // CRLF and LFCR pairs are replaced before lone CR and LF, so each pair becomes one tab
            // instead of two.
            tString = tString.Replace("\n\r", "\t");
            tString = tString.Replace("\r", "\t");
            tString = tString.Replace("\n", "\t");

            //半角スペース削除
            tString = tString.Replace(" ", string.Empty);

            //全角スペース削除
            tString = tString.Replace("　", string.Empty);

            //先頭のTAB以外の位置を探す
            int tStartInt = -1;
            // Only tabs are trimmed at the edges, since spaces are already gone and line breaks
            // are now tabs.
            for (int i = 0; i < tString.Length; i++)
            {
                if (tString[i] != '\t')
                {
                    tStartInt = i;
                    break;
                }
            }

            //TAB以外の文字列が無かった場合
            if (tStartInt == -1)
            {
                // Empty input, or text made only of tabs, spaces and line breaks, slims to an
                // empty string.
                return string.Empty;
            }

            //最終位置を探す
            int tEndInt = -1;
            for (int i = tString.Length - 1; -1 < i; i--)
            {
                if (tString[i] != '\t')
                {
                    tEndInt = i;
                    break;
                }
            }

            //前後にTABが無かった場合
            if (tStartInt == 0 && tEndInt == tString.Length - 1)
            {
                // With no edge tabs to trim, the string is returned without a Substring copy.
                return tString;
            }

            //文字列の長さを求める
            int tLength = tEndInt - tStartInt + 1;

            //文字列取り出し
            tString = tString.Substring(tStartInt, tLength);

            return tString;
        }

        /// <summary>
        /// Examples: "*.*" gives an empty pattern, which RegularExpression treats as matching
        /// anything. "abc*.*" gives "^abc", a prefix match. "data.*" gives "(^data\.|^data$)",
        /// which matches "data" alone or followed by a dot. "a?c.txt" gives "^a.c\.txt$".
        /// </summary>
        public static string GetWildCard2Regular(string inWildCard)
        {
            //全件
            if (inWildCard == "*.*")
            {
                return string.Empty;
            }
            else if (inWildCard.EndsWith("*.*"))
            {
                // Only the text before the trailing "*.*" is kept, and the pattern is left
                // unanchored at the end.
                return "^" + doWildCard_Escape_Replace(inWildCard.Substring(0, inWildCard.Length - 3));
            }
            else if (inWildCard.EndsWith(".*"))
            {
                string tString = doWildCard_Escape_Replace(inWildCard.Substring(0, inWildCard.Length - 2));
                // Both alternatives are anchored at the start. The second is also anchored at the
                // end, so the bare name with no extension matches.
                return "(^" + tString + "\\.|^" + tString + "$)";
            }
            else
            {
                return "^" + doWildCard_Escape_Replace(inWildCard) + "$";
            }
        }

        private static string doWildCard_Escape_Replace(string inWildCard)
        {
            // Regex.Escape escapes every metacharacter, including * and ?. The two escaped
            // wildcards are then turned back into .* (any run) and . (one character).
            return Regex.Escape(inWildCard).Replace("\\*", ".*").Replace("\\?", ".");
        }

        /// <summary>
        /// Int型になるかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=Int型になる、FALSE=Int型にならない</returns>
        public static bool IsInt(string inData)
        {
            int tOut;
            // int.TryParse uses the current culture and the default number style, so a leading
            // sign and surrounding whitespace are allowed.
            return int.TryParse(inData, out tOut);
        }

        /// <summary>
        /// UInt型になるかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=UInt型になる、FALSE=UInt型にならない</returns>
        public static bool IsUInt(string inData)
        {
            uint tOut;
            return uint.TryParse(inData, out tOut);
        }

        /// <summary>
        /// Long型になるかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=Long型になる、FALSE=Long型にならない</returns>
        public static bool IsLong(string inData)
        {
            long tOut;
            return long.TryParse(inData, out tOut);
        }

        /// <summary>
        /// ULong型になるかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=ULong型になる、FALSE=ULong型にならない</returns>
        public static bool IsULong(string inData)
        {
            ulong tOut;
            return ulong.TryParse(inData, out tOut);
        }

        /// <summary>
        /// 数字で構成されているかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=OK、FALSE=NG</returns>
        public static bool IsSuji(string inData)
        {
            // The * lets an empty string pass, and [0-9] covers ASCII digits only. The same holds
            // for the letter checks below.
            return CheckMethod.RegularExpression(inData, "^[0-9]*$");
        }

        /// <summary>
        /// 英字で構成されているかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=OK、FALSE=NG</returns>
        public static bool IsEiji(string inData)
        {
            return CheckMethod.RegularExpression(inData, "^[A-Za-z]*$");
        }

        /// <summary>
        /// 大文字英字で構成されているかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=OK、FALSE=NG</returns>
        public static bool IsEijiLarge(string inData)
        {
            return CheckMethod.RegularExpression(inData, "^[A-Z]*$");
        }

        /// <summary>
        /// 小文字英字で構成されているかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=OK、FALSE=NG</returns>
        public static bool IsEijiSmall(string inData)
        {
            return CheckMethod.RegularExpression(inData, "^[a-z]*$");
        }

        /// <summary>
        /// 英数字で構成されているかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=OK、FALSE=NG</returns>
        public static bool IsEijiSuji(string inData)
        {
            return CheckMethod.RegularExpression(inData, "^[0-9A-Za-z]*$");
        }

        /// <summary>
        /// JIS(ISO-2022-JP)の文字列として妥当かどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=妥当である、FALSE=妥当ではない</returns>
        public static bool IsJIS(string inData)
        {
            //生文字列でのチェック
            if (!CheckMethod.IsAllowedString(inData))
            {
                return false;
            }

            // True only when encoding to bytes with TextEncode.JIS and decoding back reproduces
            // the input exactly. Any character the round trip alters makes the check fail.
            byte[] tBytes = TextEncode.JIS.GetBytes(inData);

            string tToStringIn = TextEncode.JIS.GetString(tBytes);

            if (inData == tToStringIn)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// JIS(ISO-2022-JP)の1バイト文字の文字列である
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=1バイト文字の文字列である、FALSE=1バイト文字の文字列ではない</returns>
        public static bool IsSingleByteString_JIS(string inData)
        {
            //JIS(ISO-2022-JP)の文字列かどうかで
            if (!CheckMethod.IsJIS(inData))
            {
                return false;
            }

            //バイト数チェック
            int tByteCount = TextEncode.JIS.GetByteCount(inData);
            // Equal byte and character counts mean one byte per character. For example, "ABC" is 3
            // characters and must encode to 3 bytes.
            if (inData.Length == tByteCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// UTF-8の1バイト文字の文字列である
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=1バイト文字の文字列である、FALSE=1バイト文字の文字列ではない</returns>
        public static bool IsSingleByteString_UTF8(string inData)
        {
            //バイト数チェック
            int tByteCount = System.Text.Encoding.UTF8.GetByteCount(inData);
            // Only U+0000 to U+007F encode to one UTF-8 byte each, and every other character adds
            // bytes. So the counts match only for all-ASCII text, and an empty string passes.
            if (inData.Length == tByteCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shift-JISの文字列として妥当かどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=妥当である、FALSE=妥当ではない</returns>
        public static bool IsShift_JIS(string inData)
        {
            //生文字列でのチェック
            if (!CheckMethod.IsAllowedString(inData))
            {
                return false;
            }

            // Uses the same round-trip test as IsJIS, with Shift_JIS instead.
            byte[] tBytes = TextEncode.Shift_JIS.GetBytes(inData);

            string tToStringIn = TextEncode.Shift_JIS.GetString(tBytes);

            if (inData == tToStringIn)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shift-JISの１バイト文字の文字列である
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=１バイト文字の文字列である、FALSE=１バイト文字の文字列ではない</returns>
        public static bool IsSingleByteString_Shift_JIS(string inData)
        {
            //Shift-JISの文字列かどうかチェック
            if (!CheckMethod.IsShift_JIS(inData))
            {
                return false;
            }

            //バイト数チェック
            int tByteCount = TextEncode.Shift_JIS.GetByteCount(inData);
            if (inData.Length == tByteCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// ASCII文字列として妥当かどうかチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=妥当である、FALSE=妥当ではない</returns>
        public static bool IsASCII(string inData)
        {
            //生文字列でのチェック
            if (!CheckMethod.IsAllowedString(inData))
            {
                return false;
            }

            // Encoding.ASCII replaces characters outside 0x00–0x7F with '?'. For example, "é"
            // decodes back as "?" and the comparison fails.
            byte[] tBytes = System.Text.Encoding.ASCII.GetBytes(inData);
            string tToStringIn = System.Text.Encoding.ASCII.GetString(tBytes);

            if (inData == tToStringIn)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 16進数の文字列（0-9A-Fの組合せ）でチェック（大文字小文字区別する）
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <returns>TRUE=OK、FALSE=NG</returns>
        public static bool IsHexString(string inData)
        {
            return IsHexString(inData, false);
        }

        /// <summary>
        /// 16進数の文字列（0-9A-Fの組合せ）でチェック
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <param name="inIgnoreCase">大文字小文字区別FLAG（TRUE=区別しない、FALSE=区別する）</param>
        /// <returns>TRUE=OK、FALSE=NG</returns>
        public static bool IsHexString(string inData, bool inIgnoreCase)
        {
            //文字列長が奇数だったらチェックしない
            if (inData.Length % 2 != 0)
            {
                // Odd lengths are rejected before matching. The regex's + then rejects an empty
                // string, and lowercase hex digits pass only when inIgnoreCase is true.
                return false;
            }

            return CheckMethod.RegularExpression(inData, "^[A-F0-9]+$", inIgnoreCase);
        }

        /// <summary>
        /// メールアドレスかどうかチェック
        /// </summary>
        /// <param name="inData">対象文字列</param>
        /// <returns>TRUE=メールアドレス、FALSE=メールアドレスではない</returns>
        public static bool IsMailAddr(string inData)
        {
            // Checks run in this order: text elements, ASCII-only bytes, control characters, the
            // split around '@', the forbidden characters, the length limit, and finally a
            // MailAddress parse.
            if (!CheckMethod.IsAllowedString(inData))
            {
                return false;
            }

            if (!CheckMethod.IsSingleByteString_UTF8(inData))
            {
                return false;
            }

            if (CheckMethod.Include_ControlChar(inData))
            {
                return false;
            }

            // Split must give exactly two parts, so "a@@b" (three parts) and "ab" (one part) fail.
            string[] tData = inData.Split('@');
            if (tData.Length != 2)
            {
                return false;
            }

            foreach (string s in tData)
            {
                // Applied to both the local part and the domain, so ".a@b" and "a@b." fail.
                if (s.StartsWith("."))
                {
                    return false;
                }
                if (s.EndsWith("."))
                {
                    return false;
                }

                // Each character of BRGEnvironments.EMailAddrErrorChars is searched for in each
                // part.
                string tErrorChars = BRGEnvironments.EMailAddrErrorChars;
                for (int i = 0; i < tErrorChars.Length; i++)
                {
                    char tErrorChar = tErrorChars[i];
                    if (s.IndexOf(tErrorChar) > -1)
                    {
                        return false;
                    }
                }
            }

            if (inData.Length > BRGEnvironments.EMailAddrMaxLength)
            {
                return false;
            }

            try
            {
                // The MailAddress instance is not used. Constructing it only serves as a parse
                // check, and any exception from it means rejection.
                MailAddress tAddress = new MailAddress(inData);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// メールアドレス群から、複数メールアドレスの文字列を作る
        /// </summary>
        /// <param name="inMailAddrs">メールアドレスの配列</param>
        /// <returns>"１件目;２件目;３件目"形式の文字列</returns>
        public static string CombineMailAddr(string[] inMailAddrs)
        {
            // Empty entries are skipped so no doubled separators appear: ["a", "", "b"] gives
            // "a;b".
            bool tFirst = true;
            StringBuilder tBuilder = new StringBuilder();

            foreach (string tMailAddr in inMailAddrs)
            {
                if (tMailAddr.Length != 0)
                {
                    if (tFirst)
                    {
                        tFirst = false;
                    }
                    else
                    {
                        tBuilder.Append(";");
                    }
                    tBuilder.Append(tMailAddr);
                }
            }

            return tBuilder.ToString();
        }

        /// <summary>
        /// ";"区切りのメールアドレス文字列を分解して、メールアドレスの配列にする
        /// </summary>
        /// <param name="inMailAddrString">"１件目;２件目;３件目"形式の文字列</param>
        /// <returns>メールアドレスの配列（空のエントリは除く）</returns>
        public static string[] SplitMailAddr(string inMailAddrString)
        {
            List<string> tList = new List<string>();

            if (inMailAddrString.Length > 0)
            {
                // Entries are trimmed and empty ones dropped: "a; ;b;" gives ["a", "b"]. An empty
                // input gives an empty array.
                string[] tMailAddrString = inMailAddrString.Split(';');

                foreach (string tString in tMailAddrString)
                {
                    string tMailAddr = tString.Trim();

                    if (tMailAddr.Length != 0)
                    {
                        tList.Add(tMailAddr);
                    }
                }
            }

            return tList.ToArray();
        }

        /// <summary>
        /// ";"区切りのメールアドレス文字列かどうかチェック
        /// </summary>
        /// <param name="inMailAddrString">"１件目;２件目;３件目"形式の文字列</param>
        /// <returns>OK=TRUE、NG=FALSE</returns>
        public static bool IsMailAddr_Multi(string inMailAddrString)
        {
            string[] tStrings;

            return IsMailAddr_Multi(inMailAddrString, out tStrings);
        }

        /// <summary>
        /// ";"区切りのメールアドレス文字列かどうかチェック
        /// </summary>
        /// <param name="inMailAddrString">"１件目;２件目;３件目"形式の文字列</param>
        /// <param name="outMailAddrs">メールアドレス群</param>
        /// <returns>OK=TRUE、NG=FALSE</returns>
        public static bool IsMailAddr_Multi(string inMailAddrString, out string[] outMailAddrs)
        {
            //引数を分解して配列にする
            outMailAddrs = SplitMailAddr(inMailAddrString);

            //配列が空っぽだと、false
            if (outMailAddrs.Length == 0)
            {
                // outMailAddrs is set before any check, so callers receive the split list even
                // when false is returned.
                return false;
            }

            //各メールアドレスをチェック
            foreach (string s in outMailAddrs)
            {
                // One invalid address fails the whole list.
                if (!CheckMethod.IsMailAddr(s))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// JANコードかどうかチェックする
        /// </summary>
        /// <param name="inJANCD">13桁 or ８桁の数字文字列</param>
        /// <returns>true=JANコード、false=JANコードではない</returns>
        public static bool IsJAN(string inJANCD)
        {
            //JANコードは13桁 or ８桁の数字文字列
            if (!CheckMethod.IsSuji(inJANCD))
            {
                // IsSuji also passes an empty string, which the length check below then rejects.
                return false;
            }

            string tJANCD;
            string tCheckModulus;
            if (inJANCD.Length == 13)
            {
                tJANCD = inJANCD.Substring(0, 12);
                tCheckModulus = inJANCD.Substring(12, 1);
            }
            else if (inJANCD.Length == 8)
            {
                // An 8-digit code is padded to 12 digits with leading zeros. Zeros add nothing to
                // the weighted sum and weights are counted from the right, so the check digit
                // equals the one for the 7 original digits.
                tJANCD = "00000" + inJANCD.Substring(0, 7);
                tCheckModulus = inJANCD.Substring(7, 1);
            }
            else
            {
                return false;
            }

            // Compared as strings, so the one-character check digit must equal the one-character
            // result.
            string tModulus = CheckMethod.GetModulus10Wait31(tJANCD);

            if (tCheckModulus != tModulus)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// JANコードのチェックディジット算出（モジュラス10ウエイト3-1）
        /// 右側から３・１・３・１の順序でそれぞれ３または１を掛けて加算する。
        /// 合計を１０で割った余りが０の場合はチェックディジットは０とし、それ以外の場合は１０から余りを引い
        /// たものをチェックディジットにする。
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static string GetModulus10Wait31(string inData)
        {
            // Worked example for "490123456789": from the right the products are 27, 8, 21, 6, 15,
            // 4, 9, 2, 3, 0, 27, 4, which sum to 126. The last digit is 6, so the check digit is
            // 10 - 6 = 4, giving "4901234567894".
            int tSelect = 0;
            int tWait = 0;
            for (int i = inData.Length - 1; i > -1; i--)
            {
                // int.Parse throws FormatException on any non-digit character. IsJAN filters those
                // out beforehand.
                int tData = int.Parse(inData.Substring(i, 1));
                if (tSelect == 0)
                {
                    tWait = tWait + tData * 3;
                    tSelect = 1;
                }
                else
                {
                    tWait = tWait + tData;
                    tSelect = 0;
                }
            }

            string tMsg = tWait.ToString();
            // For a non-negative sum, its last decimal digit is the remainder modulo 10.
            int tModulus = int.Parse(tMsg.Substring(tMsg.Length - 1, 1));
            if (tModulus != 0)
            {
                tModulus = 10 - tModulus;
            }
            return tModulus.ToString();
        }

        /// <summary>
        /// モジュラス11ウエイト2-7
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static string GetModulus11Wait2_7(string inData)
        {
            // Weights cycle 2, 3, 4, 5, 6, 7 from the rightmost digit. Example "123": 3×2 + 2×3 +
            // 1×4 = 16, the remainder is 5, and the result is "6".
            int tSelect = 0;
            int tWait = 0;
            for (int i = inData.Length - 1; i > -1; i--)
            {
                int tData = int.Parse(inData.Substring(i, 1));
                if (tSelect == 0)
                {
                    tWait = tWait + tData * 2;
                    tSelect = 1;
                }
                else if (tSelect == 1)
                {
                    tWait = tWait + tData * 3;
                    tSelect = 2;
                }
                else if (tSelect == 2)
                {
                    tWait = tWait + tData * 4;
                    tSelect = 3;
                }
                else if (tSelect == 3)
                {
                    tWait = tWait + tData * 5;
                    tSelect = 4;
                }
                else if (tSelect == 4)
                {
                    tWait = tWait + tData * 6;
                    tSelect = 5;
                }
                else
                {
                    tWait = tWait + tData * 7;
                    tSelect = 0;
                }
            }

            // tModulus is the remainder of tWait divided by 11.
            int tMod11 = tWait / 11;
            int tModulus = tWait - tMod11 * 11;

            if (tModulus == 0)
            {
                return "0";
            }
            // Remainders 0 and 1 both give "0", so the result is always a single digit from 0 to
            // 9.
            if (tModulus == 1)
            {
                return "0";
            }
            return (11 - tModulus).ToString();
        }

        /// <summary>
        /// モジュラス11ウエイト0
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static string GetModulus11Wait0(string inData)
        {
            // The weight grows by one per digit from the right: 1, 2, 3 and so on. Example "123":
            // 3×1 + 2×2 + 1×3 = 10, the remainder is 10, and the result is "1".
            int tSelect = 0;
            int tWait = 0;
            for (int i = inData.Length - 1; i > -1; i--)
            {
                tSelect++;
                int tData = int.Parse(inData.Substring(i, 1));
                tWait = tWait + tData * tSelect;
            }

            int tMod11 = tWait / 11;
            int tModulus = tWait - tMod11 * 11;

            if (tModulus == 0)
            {
                return "0";
            }
            if (tModulus == 1)
            {
                return "0";
            }
            return (11 - tModulus).ToString();
        }

        /// <summary>
        /// データバイト配列を比較する
        /// </summary>
        /// <param name="inData1"></param>
        /// <param name="inData2"></param>
        /// <returns></returns>
        public static bool CompareBytes(Byte[] inData1, Byte[] inData2)
        {
            // Lengths must match first. The loop then returns at the first differing byte.
            if (inData1.Length != inData2.Length)
            {
                return false;
            }

            for (int i = 0; i < inData1.Length; i++)
            {
                if (inData1[i] != inData2[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 文字列配列を比較する
        /// </summary>
        /// <param name="inData1"></param>
        /// <param name="inData2"></param>
        /// <returns></returns>
        public static bool CompareStrings(string[] inData1, string[] inData2)
        {
            return CompareStrings(inData1, inData2, false);
        }

        /// <summary>
        /// 文字列配列を比較する
        /// </summary>
        /// <param name="inData1"></param>
        /// <param name="inData2"></param>
        /// <param name="inIgnoreCase"></param>
        /// <returns></returns>
        public static bool CompareStrings(string[] inData1, string[] inData2, bool inIgnoreCase)
        {
            if (inData1.Length != inData2.Length)
            {
                return false;
            }

            if (inIgnoreCase)
            {
                for (int i = 0; i < inData1.Length; i++)
                {
                    // ToLower uses the current culture, so case-insensitive results can vary with
                    // the thread's culture.
                    if (inData1[i].ToLower() != inData2[i].ToLower())
                    {
                        return false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < inData1.Length; i++)
                {
                    if (inData1[i] != inData2[i])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// データベースに格納できる文字かどうかチェック
        /// （ASCII文字列として妥当かどうかで判定する）
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        public static bool IsDBString(string inData)
        {
            // Text counts as storable in the database when it passes the ASCII round trip.
            return CheckMethod.IsASCII(inData);
        }

        /// <summary>
        /// 変換が必要な文字かどうかチェック
        /// 受取時の環境依存文字等
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        public static bool IsAllowedString(string inString)
        {
            // Length counts UTF-16 code units, while LengthInTextElements counts user-perceived
            // characters. A surrogate pair, or a base letter with a combining mark (such as "e"
            // followed by U+0301), makes them differ and returns false. An empty string passes.
            StringInfo tStringInfo = new StringInfo(inString);

            if (inString.Length != tStringInfo.LengthInTextElements)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 文字列の長さ取得
        /// </summary>
        /// <param name="inString">対象文字列</param>
        /// <returns>文字列の長さ</returns>
        public static int AllowedStringLength(string inString)
        {
            // Counts text elements, so an emoji stored as a surrogate pair counts as 1 even though
            // its Length is 2.
            return new StringInfo(inString).LengthInTextElements;
        }

        /// <summary>
        /// 制御文字を含んでいないかチェック（例外あり）
        /// </summary>
        /// <param name="inString">対象文字列</param>
        /// <param name="inExceptStrings">許容する制御文字列</param>
        /// <returns>TRUE:含んでいる、FALSE:含んでいない</returns>
        public static bool Include_ControlChar(string inString, string[] inExceptStrings)
        {
            // Walks text elements and skips any that equal an entry of inExceptStrings. Only
            // elements that encode to one UTF-8 byte are tested, so characters outside ASCII,
            // including U+0080 to U+009F, are never flagged.
            StringInfo tStringInfo = new StringInfo(inString);

            for (int i = 0; i < tStringInfo.LengthInTextElements; i++)
            {
                string tString = tStringInfo.SubstringByTextElements(i, 1);

                if (!doCheckExceptString(tString, inExceptStrings))
                {
                    byte[] tBytes = System.Text.Encoding.UTF8.GetBytes(tString);

                    if (tBytes.Length == 1)
                    {
                        int tInt = (int)tBytes[0];

                        // Flags 0x00 to 0x1F and 0x7F.
                        if (tInt < 0x20)
                        {
                            return true;
                        }
                        else if (tInt == 0x7F)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
#region Private Members

        /// <summary>
        /// inStringがinExceptStringsに含まれているかチェック
        /// </summary>
        /// <param name="inString"></param>
        /// <param name="inExceptStrings"></param>
        /// <returns></returns>
        private static bool doCheckExceptString(string inString, string[] inExceptStrings)
        {
            // Uses exact ordinal string equality against each allowed entry.
            foreach (string s in inExceptStrings)
            {
                if (inString == s)
                {
                    return true;
                }
            }

            return false;
        }
#endregion

        /// <summary>
        /// 制御文字を含んでいないかチェック
        /// </summary>
        /// <param name="inString">対象文字列</param>
        /// <returns>TRUE:含んでいる、FALSE:含んでいない</returns>
        public static bool Include_ControlChar(string inString)
        {
            // No exceptions are allowed, so CR, LF and tab all count as control characters.
            return Include_ControlChar(inString, new string[0]);
        }

        /// <summary>
        /// 制御文字を含んでいないかチェック（CR/LFだけは大丈夫なチェック）
        /// </summary>
        /// <param name="inString">対象文字列</param>
        /// <returns>TRUE:含んでいる、FALSE:含んでいない</returns>
        public static bool Include_ControlChar_MultiLine(string inString)
        {
            // CR and LF are each allowed on their own, while tab and the other controls still
            // count.
            return Include_ControlChar(inString, new string[] { "\r", "\n" });
        }

        /// <summary>
        /// 特殊文字を含んでいないかチェック
        /// </summary>
        /// <param name="inString">対象文字列</param>
        /// <param name="inExceptStrings">許容する特殊文字列</param>
        /// <returns>TRUE:含んでいる、FALSE:含んでいない</returns>
        public static bool Include_ControlChar_SymbolChar(string inString, string[] inExceptStrings)
        {
            // Walks elements like Include_ControlChar, but flags any ASCII element that isn't 0-9,
            // A-Z or a-z. That covers controls, space and punctuation, while non-ASCII elements
            // are never flagged.
            StringInfo tStringInfo = new StringInfo(inString);

            for (int i = 0; i < tStringInfo.LengthInTextElements; i++)
            {
                string tString = tStringInfo.SubstringByTextElements(i, 1);

                if (!doCheckExceptString(tString, inExceptStrings))
                {
                    byte[] tBytes = System.Text.Encoding.UTF8.GetBytes(tString);

                    if (tBytes.Length == 1)
                    {
                        int tInt = (int)tBytes[0];

                        // Allowed byte ranges are 0x30–0x39, 0x41–0x5A and 0x61–0x7A. For example,
                        // '-' (0x2D) and '_' (0x5F) fall in the gaps and return true.
                        if (tInt < 0x30)
                        {
                            return true;
                        }
                        else if (tInt > 0x39)
                        {
                            if (tInt < 0x41)
                            {
                                return true;
                            }
                            else if (tInt > 0x5A)
                            {
                                if (tInt < 0x61)
                                {
                                    return true;
                                }
                                else if (tInt > 0x7A)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// UTF-8換算バイト数
        /// </summary>
        /// <param name="inString">対象文字列</param>
        /// <returns>UTF-8換算バイト数</returns>
        public static int UTF8BytesLength(string inString)
        {
            return ConvertMethod.String2UTF8Byte(inString).Length;
        }

        /// <summary>
        /// 特異なオーナーコードか？
        /// </summary>
        /// <param name="inOwnerCD"></param>
        /// <returns></returns>
        public static bool IsSpecialOwnerCD(string inOwnerCD)
        {
            // Uppercasing first lets "ucs" and "lbb" match. IsUCSOwner and IsLBBOwner themselves
            // compare case-sensitively.
            inOwnerCD = inOwnerCD.ToUpper();

            #region UCS
            if (CheckMethod.IsUCSOwner(inOwnerCD))
            {
                return true;
            }
            #endregion
            #region LBB

            if (CheckMethod.IsLBBOwner(inOwnerCD))
            {
                return true;
            }
            #endregion
            return false;
        }

        public static bool IsUCSOwner(string inOwnerCD)
        {
            if (inOwnerCD == "UCS")
            {
                return true;
            }
            return false;
        }

        public static bool IsLBBOwner(string inOwnerCD)
        {
            if (inOwnerCD == "LBB")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// ＵＲＬチェック
        /// </summary>
        /// <param name="inURL">対象文字列</param>
        /// <param name="inCheckURLType">URLタイプコード</param>
        /// <returns>チェック結果</returns>
        public static CheckURLResult CheckURL(string inURL, CheckURLTypeCode inCheckURLType)
        {
            Uri tUri;
            return CheckURL(inURL, inCheckURLType, out tUri);
        }

        /// <summary>
        /// ＵＲＬチェック
        /// </summary>
        /// <param name="inURL">対象文字列</param>
        /// <param name="inCheckURLType">URLタイプコード</param>
        /// <param name="outUri">System.Uri</param>
        /// <returns>チェック結果</returns>
        public static CheckURLResult CheckURL(string inURL, CheckURLTypeCode inCheckURLType, out Uri outUri)
        {
            try
            {
                // The Uri constructor accepts only absolute URIs. A relative or malformed string
                // throws UriFormatException, which is handled below.
                outUri = new Uri(inURL);

                //ユーザー情報付きのURLは不可
                if (!string.IsNullOrEmpty(outUri.UserInfo))
                {
                    return CheckURLResult.URLFormatError;
                }

                //ホストのチェックなし
                if (inCheckURLType == CheckURLTypeCode.FQDNNoCheck)
                {
                    return CheckURLResult.OK;
                }

                // The cast relies on the matching enum values, so HostNotFound and IPTypeError map
                // onto the same-valued URL results.
                return (CheckURLResult)CheckFQDN(outUri.Host, (CheckFQDNTypeCode)inCheckURLType);
            }
            catch (UriFormatException)
            {
                outUri = null;
                return CheckURLResult.URLFormatError;
            }
            catch
            {
                // Other exceptions propagate, such as ArgumentNullException for a null URL.
                throw;
            }
        }

        /// <summary>
        /// ＦＱＤＮチェック
        /// </summary>
        /// <param name="inFQDN">対象文字列</param>
        /// <param name="inCheckFQDNType">ＦＱＤＮタイプコード</param>
        /// <returns>チェック結果</returns>
        public static CheckFQDNResult CheckFQDN(string inFQDN, CheckFQDNTypeCode inCheckFQDNType)
        {
            try
            {
                bool tCheckOK_v4 = false;
                // Every resolved address is examined, and one rejected IPv4 address fails the
                // whole host even if the others would pass.
                foreach (IPAddress tIP in Dns.GetHostAddresses(inFQDN))
                {
                    if (tIP.AddressFamily == AddressFamily.InterNetwork)
                    {
                        tCheckOK_v4 = true;
                    }
                    else if (tIP.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        // IPv6 addresses are skipped without any of the filters below, so they
                        // neither pass nor fail the host.
                        continue;
                    }
                    else
                    {
                        // Any address family other than IPv4 or IPv6 is an IP type error.
                        return CheckFQDNResult.IPTypeError;
                    }

                    byte[] tBytes = tIP.GetAddressBytes();

                    if (tBytes.Length != 4)
                    {
                        return CheckFQDNResult.HostNotFound;
                    }

                    int[] tAddrInt = IPEnvironments.GetIPAddrInt(tBytes);

                    //クラスＤ？
                    if (BRGEnvironments.ExceptIPClassD)
                    {
                        // The class D and class E checks apply only when the matching
                        // BRGEnvironments switches are on.
                        if (IPEnvironments.IsClassD(tAddrInt))
                        {
                            return CheckFQDNResult.IPTypeError;
                        }
                    }
                    //クラスＥ？
                    if (BRGEnvironments.ExceptIPClassE)
                    {
                        if (IPEnvironments.IsClassE(tAddrInt))
                        {
                            return CheckFQDNResult.IPTypeError;
                        }
                    }
                    //許容できないアドレス？
                    foreach (ExceptIPAddr tExceptIPAddr in BRGEnvironments.ExceptIPAddrs)
                    {
                        // Each configured excluded entry is tested with its own Match.
                        if (tExceptIPAddr.Match(tAddrInt))
                        {
                            return CheckFQDNResult.IPTypeError;
                        }
                    }

                    //全アドレスOK？
                    if (inCheckFQDNType != CheckFQDNTypeCode.AllIP)
                    {
                        // Private/public policy: AllIP skips this block, PublicIPOnly rejects a
                        // private address, and PrivateIPOnly rejects a public one while letting
                        // private ones through.
                        if (IPEnvironments.CheckPrivateIP(tBytes))
                        {
                            //プライベートIPは拒否
                            if (inCheckFQDNType != CheckFQDNTypeCode.PublicIPOnly)
                            {
                                // Only PrivateIPOnly reaches here, because AllIP was excluded
                                // above.
                                continue;
                            }
                            else
                            {
                                return CheckFQDNResult.IPTypeError;
                            }
                        }
                        else
                        {
                            //グローバルIPは拒否
                            if (inCheckFQDNType == CheckFQDNTypeCode.PrivateIPOnly)
                            {
                                return CheckFQDNResult.IPTypeError;
                            }
                        }
                    }
                }

                // At least one IPv4 address is required, so a name that resolves only to IPv6
                // gives IPTypeError.
                if (!tCheckOK_v4)
                {
                    return CheckFQDNResult.IPTypeError;
                }
                else
                {
                    return CheckFQDNResult.OK;
                }
            }
            catch (SocketException tException)
            {
                // Only these four socket error codes count as a missing host. Other socket errors
                // propagate.
                if (tException.ErrorCode == 11001)
                {
                    return CheckFQDNResult.HostNotFound;
                }
                else if (tException.ErrorCode == 11002)
                {
                    return CheckFQDNResult.HostNotFound;
                }
                else if (tException.ErrorCode == 11003)
                {
                    return CheckFQDNResult.HostNotFound;
                }
                else if (tException.ErrorCode == 11004)
                {
                    return CheckFQDNResult.HostNotFound;
                }
                else
                {
                    throw;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // Listed before ArgumentException because it derives from it and C# requires the
                // more specific catch first. Both, like ArgumentNullException for a null name,
                // yield HostNotFound.
                return CheckFQDNResult.HostNotFound;
            }
            catch (ArgumentException)
            {
                return CheckFQDNResult.HostNotFound;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// IPチェックFQDN
        /// </summary>
        /// <param name="inFQDN">対象文字列</param>
        /// <returns>IPアドレスである</returns>
        public static bool IsIPv4Addr(string inFQDN)
        {
            if (CheckMethod.RegularExpression(inFQDN, @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ファイル名として使えない文字が含まれているかチェック
        /// </summary>
        /// <param name="inFileName">ファイル名</param>
        /// <returns>使えない文字が含まれてなければ、true</returns>
        public static bool CheckFileName_InvalidChar(string inFileName)
        {
            // True when no character from Path.GetInvalidFileNameChars for the current platform
            // appears. An empty name also returns true.
            if (inFileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
            {
                return true;
            }

            return false;
        }

    }
}
