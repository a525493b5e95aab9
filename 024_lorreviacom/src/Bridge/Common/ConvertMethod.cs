using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Conversions shared by the whole suite: text cleanup, UTF-8/hex/Base64 forms, big-endian
    /// integers, shrinking to a length, escaping, hashes and URLs.
    /// </summary>
    public static class ConvertMethod
    {
        #region Cleanup
        /// <summary>
        /// Removes the control characters CheckMethod.Include_ControlChar rejects (U+0000 to
        /// U+001F and U+007F, line breaks included). Nothing is trimmed. Null gives "".
        /// Also an extension method: MNTAzureInstance calls it as text.CleanupString().
        /// </summary>
        public static string CleanupString(this string inString)
        {
            return doRemoveControlChars(inString, false);
        }

        /// <summary>
        /// Unifies line breaks (CR LF, lone CR, lone LF) to CR LF and removes every other control
        /// character, so CheckMethod.Include_ControlChar_MultiLine accepts the result. Nothing is
        /// trimmed. Null gives "".
        /// </summary>
        public static string CleanupString_MultiLine(string inString)
        {
            return doRemoveControlChars(inString, true);
        }

        private static string doRemoveControlChars(string inString, bool inMultiLine)
        {
            if (inString == null) return string.Empty;
            StringBuilder l_Builder = new StringBuilder(inString.Length);
            for (int l_Index = 0; l_Index < inString.Length; l_Index++)
            {
                char l_Char = inString[l_Index];
                if (inMultiLine && (l_Char == '\r' || l_Char == '\n'))
                {
                    // CR LF counts as one break.
                    if (l_Char == '\r' && l_Index + 1 < inString.Length && inString[l_Index + 1] == '\n') l_Index++;
                    l_Builder.Append("\r\n");
                }
                else if (l_Char >= '\u0020' && l_Char != '\u007F')
                {
                    l_Builder.Append(l_Char);
                }
            }
            return l_Builder.ToString();
        }

        /// <summary>
        /// Replaces the yen sign U+00A5 (what a Japanese code page shows for a backslash) with a
        /// backslash.
        /// </summary>
        public static string UTF8_Yen2Backslash(string inString)
        {
            return inString.Replace('\u00A5', '\\');
        }
        #endregion

        #region UTF-8
        public static byte[] String2UTF8Byte(string inString)
        {
            return Encoding.UTF8.GetBytes(inString);
        }

        public static string UTF8Byte2String(byte[] inBytes)
        {
            return Encoding.UTF8.GetString(inBytes);
        }
        #endregion

        #region Hex
        /// <summary>
        /// Two upper-case hex digits per byte, e.g. {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string Byte2HexString(byte[] inBytes)
        {
            StringBuilder l_Builder = new StringBuilder(inBytes.Length * 2);
            foreach (byte l_Byte in inBytes) l_Builder.Append(l_Byte.ToString("X2"));
            return l_Builder.ToString();
        }

        /// <summary>
        /// Reverses Byte2HexString; either case is read. An odd length or a non-hex character
        /// throws FormatException.
        /// </summary>
        public static byte[] HexString2Byte(string inHexString)
        {
            if (inHexString.Length % 2 != 0) throw new FormatException("Invalid HexString(Length):" + inHexString);
            byte[] l_Bytes = new byte[inHexString.Length / 2];
            for (int l_Index = 0; l_Index < l_Bytes.Length; l_Index++)
            {
                l_Bytes[l_Index] = (byte)((doHexValue(inHexString, l_Index * 2) << 4) | doHexValue(inHexString, l_Index * 2 + 1));
            }
            return l_Bytes;
        }

        private static int doHexValue(string inHexString, int inIndex)
        {
            char l_Char = inHexString[inIndex];
            if (l_Char >= '0' && l_Char <= '9') return l_Char - '0';
            if (l_Char >= 'A' && l_Char <= 'F') return l_Char - 'A' + 10;
            if (l_Char >= 'a' && l_Char <= 'f') return l_Char - 'a' + 10;
            throw new FormatException("Invalid HexString(Char):" + inHexString);
        }

        /// <summary>
        /// Hex of the UTF-8 bytes. Upper-case hex keeps the byte order of the text when compared
        /// ordinally. Only U+0000 gives the byte 00, so callers join values with "00" and split
        /// the decoded text on '\0'.
        /// </summary>
        public static string String2HexString(string inString)
        {
            return Byte2HexString(String2UTF8Byte(inString));
        }

        public static string HexString2String(string inHexString)
        {
            return UTF8Byte2String(HexString2Byte(inHexString));
        }
        #endregion

        #region Base64
        public static string Byte2Base64(byte[] inBytes)
        {
            return Convert.ToBase64String(inBytes);
        }

        public static byte[] Base642Byte(string inBase64)
        {
            return Convert.FromBase64String(inBase64);
        }

        /// <summary>
        /// Base64 of the UTF-8 bytes, without any prefix.
        /// </summary>
        public static string String2Base64_UTF8(string inString)
        {
            return Byte2Base64(String2UTF8Byte(inString));
        }

        public static string Base64_UTF82String(string inBase64)
        {
            return UTF8Byte2String(Base642Byte(inBase64));
        }
        #endregion

        #region Base64Extension
        // A Base64Extension string is a 3-character prefix naming the form, then the body:
        //   "[8]" Base64 of the UTF-8 bytes      (String2Base64Extension)
        //   "[U]" Base64 of the UTF-16LE bytes   (String2Base64Extension_UNICODE)
        //   "[S]" upper-case hex of UTF-8 bytes  (String2Base64Extension_UTF8_Sort)
        // Base64 does not keep the order of the text, hex does (also under a case-insensitive
        // collation), so sort keys use the "[S]" form. Base64Extension2String reads all three.
        private const string c_Prefix_UTF8 = "[8]";
        private const string c_Prefix_UNICODE = "[U]";
        private const string c_Prefix_UTF8_Sort = "[S]";

        /// <summary>
        /// "[8]" + Base64 of the UTF-8 bytes; "" gives "[8]".
        /// </summary>
        public static string String2Base64Extension(string inString)
        {
            return c_Prefix_UTF8 + Byte2Base64(String2UTF8Byte(inString));
        }

        /// <summary>
        /// "[U]" + Base64 of the UTF-16 little-endian bytes.
        /// </summary>
        public static string String2Base64Extension_UNICODE(string inString)
        {
            return c_Prefix_UNICODE + Byte2Base64(Encoding.Unicode.GetBytes(inString));
        }

        /// <summary>
        /// "[S]" + upper-case hex of the UTF-8 bytes: two results compare (ordinally or without
        /// case) in the byte order of the UTF-8 texts, so the column can be sorted on.
        /// </summary>
        public static string String2Base64Extension_UTF8_Sort(string inString)
        {
            return c_Prefix_UTF8_Sort + String2HexString(inString);
        }

        /// <summary>
        /// Decodes any of the three forms by its prefix. Another prefix or a damaged body throws
        /// FormatException; null throws ArgumentNullException.
        /// </summary>
        public static string Base64Extension2String(string inBase64Extension)
        {
            if (inBase64Extension == null) throw new ArgumentNullException("inBase64Extension");
            if (inBase64Extension.StartsWith(c_Prefix_UTF8, StringComparison.Ordinal))
                return UTF8Byte2String(Base642Byte(inBase64Extension.Substring(c_Prefix_UTF8.Length)));
            if (inBase64Extension.StartsWith(c_Prefix_UNICODE, StringComparison.Ordinal))
                return Encoding.Unicode.GetString(Base642Byte(inBase64Extension.Substring(c_Prefix_UNICODE.Length)));
            if (inBase64Extension.StartsWith(c_Prefix_UTF8_Sort, StringComparison.Ordinal))
                return HexString2String(inBase64Extension.Substring(c_Prefix_UTF8_Sort.Length));
            throw new FormatException("Invalid Base64Extension:" + inBase64Extension);
        }
        #endregion

        #region Replace
        /// <summary>
        /// Replaces each key of inDictionary by its value, one key after the other in the
        /// dictionary's order (so a value may be changed again by a later key).
        /// Also an extension method: MessageConstantObject calls it as text.StringReplace(...).
        /// </summary>
        public static string StringReplace(this string inString, Dictionary<string, string> inDictionary, bool inIgnoreCase)
        {
            string l_Result = inString;
            foreach (KeyValuePair<string, string> l_Pair in inDictionary)
                l_Result = StringReplace(l_Result, l_Pair.Key, l_Pair.Value, inIgnoreCase);
            return l_Result;
        }

        /// <summary>
        /// Replaces every occurrence of inOldValue by inNewValue (taken literally).
        /// </summary>
        public static string StringReplace(string inString, string inOldValue, string inNewValue, bool inIgnoreCase)
        {
            if (string.IsNullOrEmpty(inOldValue)) return inString;
            string l_NewValue = inNewValue ?? string.Empty;
            return Regex.Replace(inString, Regex.Escape(inOldValue), l_Match => l_NewValue,
                inIgnoreCase ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.None);
        }

        /// <summary>
        /// Replaces all keys in one pass: at each position the longest key found there is
        /// replaced and the scan goes on after it, so replaced text is never replaced again
        /// (WebFormBase maps CR LF to a BR tag and "&lt;" to "&amp;lt;"; the tag stays a tag).
        /// </summary>
        public static string StringReplaceEx(string inString, Dictionary<string, string> inDictionary, bool inIgnoreCase)
        {
            List<string> l_Keys = new List<string>();
            foreach (string l_Key in inDictionary.Keys) if (!string.IsNullOrEmpty(l_Key)) l_Keys.Add(l_Key);
            l_Keys.Sort((x, y) => y.Length.CompareTo(x.Length));
            StringComparison l_Comparison = inIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

            StringBuilder l_Builder = new StringBuilder(inString.Length);
            int l_Pos = 0;
            while (l_Pos < inString.Length)
            {
                string l_Hit = null;
                foreach (string l_Key in l_Keys)
                {
                    if (l_Key.Length <= inString.Length - l_Pos && string.Compare(inString, l_Pos, l_Key, 0, l_Key.Length, l_Comparison) == 0)
                    {
                        l_Hit = l_Key;
                        break;
                    }
                }
                if (l_Hit == null)
                {
                    l_Builder.Append(inString[l_Pos]);
                    l_Pos++;
                }
                else
                {
                    l_Builder.Append(inDictionary[l_Hit]);
                    l_Pos += l_Hit.Length;
                }
            }
            return l_Builder.ToString();
        }
        #endregion

        #region Big-endian
        public static byte[] Int2BigEndianBytes(int inValue)
        {
            return new byte[] { (byte)(inValue >> 24), (byte)(inValue >> 16), (byte)(inValue >> 8), (byte)inValue };
        }

        /// <summary>
        /// Reads the first four bytes as a big-endian int.
        /// </summary>
        public static int BigEndianBytes2Int(byte[] inBytes)
        {
            return (inBytes[0] << 24) | (inBytes[1] << 16) | (inBytes[2] << 8) | inBytes[3];
        }

        public static byte[] ULong2BigEndianBytes(ulong inValue)
        {
            byte[] l_Bytes = new byte[8];
            for (int l_Index = 7; l_Index >= 0; l_Index--)
            {
                l_Bytes[l_Index] = (byte)inValue;
                inValue >>= 8;
            }
            return l_Bytes;
        }
        #endregion

        #region Shrink
        /// <summary>
        /// Text that fits inMaximumByteLength UTF-8 bytes is returned as it is. Longer text is cut
        /// at a character boundary so that the kept part plus inOverflowString fits, and
        /// inOverflowString is appended.
        /// </summary>
        public static string ShrinkTextUseByteLength(string inText, string inOverflowString, int inMaximumByteLength)
        {
            bool l_IsOverflow;
            return ShrinkTextUseByteLength(inText, inOverflowString, inMaximumByteLength, out l_IsOverflow);
        }

        public static string ShrinkTextUseByteLength(string inText, string inOverflowString, int inMaximumByteLength, out bool outIsOverflow)
        {
            outIsOverflow = Encoding.UTF8.GetByteCount(inText) > inMaximumByteLength;
            if (!outIsOverflow) return inText;
            return doShrink(inText, inOverflowString, inMaximumByteLength - Encoding.UTF8.GetByteCount(inOverflowString), true);
        }

        /// <summary>
        /// As ShrinkTextUseByteLength, counting characters as CheckMethod.AllowedStringLength
        /// does (text elements, so a surrogate pair counts once).
        /// </summary>
        public static string ShrinkTextUseStringLength(string inText, string inOverflowString, int inMaximumLength)
        {
            if (CheckMethod.AllowedStringLength(inText) <= inMaximumLength) return inText;
            return doShrink(inText, inOverflowString, inMaximumLength - CheckMethod.AllowedStringLength(inOverflowString), false);
        }

        private static string doShrink(string inText, string inOverflowString, int inLimit, bool inUseByteLength)
        {
            StringBuilder l_Builder = new StringBuilder();
            int l_Used = 0;
            TextElementEnumerator l_Elements = StringInfo.GetTextElementEnumerator(inText);
            while (l_Elements.MoveNext())
            {
                string l_Element = l_Elements.GetTextElement();
                int l_Size = inUseByteLength ? Encoding.UTF8.GetByteCount(l_Element) : 1;
                if (l_Used + l_Size > inLimit) break;
                l_Builder.Append(l_Element);
                l_Used += l_Size;
            }
            return l_Builder.ToString() + inOverflowString;
        }
        #endregion

        #region Escape
        /// <summary>
        /// Makes text one line: backslash becomes "\\", CR "\r" and LF "\n". Escape2NewLine
        /// reverses it exactly. Also an extension method (CSVMessageRecord calls text.NewLine2Escape()).
        /// </summary>
        public static string NewLine2Escape(this string inString)
        {
            StringBuilder l_Builder = new StringBuilder(inString.Length);
            foreach (char l_Char in inString)
            {
                if (l_Char == '\\') l_Builder.Append("\\\\");
                else if (l_Char == '\r') l_Builder.Append("\\r");
                else if (l_Char == '\n') l_Builder.Append("\\n");
                else l_Builder.Append(l_Char);
            }
            return l_Builder.ToString();
        }

        /// <summary>
        /// Reverses NewLine2Escape. A backslash before any other character is kept as it is.
        /// Also an extension method (CSVMessageRecord calls text.Escape2NewLine()).
        /// </summary>
        public static string Escape2NewLine(this string inString)
        {
            StringBuilder l_Builder = new StringBuilder(inString.Length);
            for (int l_Index = 0; l_Index < inString.Length; l_Index++)
            {
                char l_Char = inString[l_Index];
                if (l_Char == '\\' && l_Index + 1 < inString.Length)
                {
                    char l_Next = inString[l_Index + 1];
                    if (l_Next == '\\' || l_Next == 'r' || l_Next == 'n')
                    {
                        l_Builder.Append(l_Next == 'r' ? '\r' : l_Next == 'n' ? '\n' : '\\');
                        l_Index++;
                        continue;
                    }
                }
                l_Builder.Append(l_Char);
            }
            return l_Builder.ToString();
        }
        #endregion

        #region Hash
        public static byte[] GetMD5_UTF8(string inString)
        {
            using (MD5 l_Hash = MD5.Create()) return l_Hash.ComputeHash(String2UTF8Byte(inString));
        }

        public static byte[] GetSHA256_UTF8(string inString)
        {
            using (SHA256 l_Hash = SHA256.Create()) return l_Hash.ComputeHash(String2UTF8Byte(inString));
        }

        public static byte[] GetSHA512_UTF8(string inString)
        {
            using (SHA512 l_Hash = SHA512.Create()) return l_Hash.ComputeHash(String2UTF8Byte(inString));
        }
        #endregion

        #region URL
        /// <summary>
        /// "scheme://FQDN:port" with https for port 443 and http for any other port.
        /// </summary>
        public static string GetURIString(string inFQDN, int inPort)
        {
            return (inPort == 443 ? Uri.UriSchemeHttps : Uri.UriSchemeHttp) + "://" + inFQDN + ":" + inPort.ToString();
        }

        /// <summary>
        /// GetURIString + "/" + site name + "/" + file name.
        /// </summary>
        public static string GetURL(string inFQDN, int inPort, string inSiteName, string inFileName)
        {
            return GetURIString(inFQDN, inPort) + "/" + inSiteName + "/" + inFileName;
        }

        /// <summary>
        /// GetURIString + inUri (a path starting with "/") + the query made of inArguments
        /// (null or empty gives no query).
        /// </summary>
        public static string GetURL(string inFQDN, int inPort, string inUri, Dictionary<string, string> inArguments)
        {
            return GetURLWithQueryStrings(GetURIString(inFQDN, inPort) + inUri, inArguments);
        }

        /// <summary>
        /// Appends "key=value" pairs joined by "&amp;", values URI-encoded, after "?" (or after
        /// "&amp;" when inURL already has a query). Null or empty adds nothing.
        /// </summary>
        public static string GetURLWithQueryStrings(string inURL, Dictionary<string, string> inQueryStringDictionary)
        {
            if (inQueryStringDictionary == null || inQueryStringDictionary.Count == 0) return inURL;
            StringBuilder l_URL = new StringBuilder(inURL);
            char l_Separator = inURL.IndexOf('?') < 0 ? '?' : '&';
            foreach (KeyValuePair<string, string> l_Pair in inQueryStringDictionary)
            {
                l_URL.Append(l_Separator);
                l_URL.Append(l_Pair.Key + "=" + UriEncode(l_Pair.Value));
                l_Separator = '&';
            }
            return l_URL.ToString();
        }

        /// <summary>
        /// Percent-encodes the UTF-8 bytes of everything but the RFC 3986 unreserved characters;
        /// null gives "".
        /// </summary>
        public static string UriEncode(string inString)
        {
            if (inString == null) return string.Empty;
            return Uri.EscapeDataString(inString);
        }
        #endregion
    }
}
