/*
 * Serializes a list of strings into one length-prefixed text and back, optionally wrapped as hex
 * or as the Base64 variant from ConvertMethod. ExportString writes a header made of a two-digit
 * field width and a ten-digit entry count, then writes each entry as its length padded to that
 * width followed by its text. doImportString reverses this and returns null on malformed input.
 * Plain, Base64Extension and HexString expose the same content in three encodings, and each setter
 * goes through Plain, which replaces the inherited Items. Parse throws on bad input, while
 * TryParse returns false for format errors and for the listed conversion exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    public class BSTRX : StringTable
    {
        public enum StringStyle
        {
            Base64Extension = 1,
            HexString = 2,
            Plain = 9,
        }

        //データ長プロパティ
        private int m_DataLengthSize;

        public BSTRX()
        {
        }

        public BSTRX(int inEntry)
            : base(inEntry)
        {
        }

        public BSTRX(int inEntry, string inInitialize)
            : base(inEntry, inInitialize)
        {
        }

        public BSTRX(string[] inItems)
            : base(inItems)
        {
        }

        public BSTRX(List<string> inList)
            : base(inList)
        {
        }

        /// <summary>
        /// A style other than Plain or Base64Extension is decoded as hex. A malformed payload
        /// throws from the Plain setter.
        /// </summary>
        public BSTRX(string inString, StringStyle inStyle)
        {
            if (inStyle == StringStyle.Plain)
            {
                this.Plain = inString;
            }
            else if (inStyle == StringStyle.Base64Extension)
            {
                this.Base64Extension = inString;
            }
            else
            {
                this.HexString = inString;
            }
        }

        /// <summary>
        /// Zero means the field width comes from the longest entry. A nonzero value fixes the width
        /// of every length field, and it must be at least the digit count of the longest entry or
        /// ExportString throws.
        /// </summary>
        public int DataLengthSize
        {
            get { return m_DataLengthSize; }
            set
            {
                // Values above 10 are rejected, so the width always fits the two-digit header that
                // ExportString writes.
                if (10 < value)
                {
                    throw new UserException("Data size is too large.");
                }
                else if (value < 0)
                {
                    throw new UserException("Data size is too small.");
                }
                else
                {
                    m_DataLengthSize = value;
                }
            }
        }

        /// <summary>
        /// 平文で格納しているエントリをセットする
        /// </summary>
        public string Plain
        {
            get
            {
                return this.ExportString();
            }
            set
            {
                // A null result means the text is malformed, and the current Items are then left
                // unchanged.
                string[] tItems = doImportString(value);
                if (tItems == null)
                {
                    throw new UserException("Invalid Format as BSTRX.");
                }
                else
                {
                    this.Items = tItems;
                }
            }
        }

        public string Base64Extension
        {
            get
            {
                return ConvertMethod.String2Base64Extension(this.ExportString());
            }
            set
            {
                this.Plain = ConvertMethod.Base64Extension2String(value);
            }
        }

        public string HexString
        {
            get
            {
                return ConvertMethod.String2HexString(this.ExportString());
            }
            set
            {
                this.Plain = ConvertMethod.HexString2String(value);
            }
        }

        /// <summary>
        /// Worked example with entries "ab" and "hello world": the longest is 11 characters, which
        /// has two digits, so the width is 2 and the output is "02" + "0000000002" + "02ab" +
        /// "11hello world". An empty list gives width 1 and just "01" + "0000000000".
        /// </summary>
        private string ExportString()
        {
            int tMaxLength = 0;
            foreach (string tItem in this.ItemList)
            {
                if (tMaxLength < tItem.Length)
                {
                    tMaxLength = tItem.Length;
                }
            }

            int tFixLength = tMaxLength.ToString().Length;

            //もし長さプロパティがセットされていたら、それにあわせる
            if (this.m_DataLengthSize != 0)
            {
                if (tFixLength > this.m_DataLengthSize)
                {
                    throw new UserException("Data size is too small.");
                }
                else
                {
                    // With DataLengthSize 4, the same entries would be written with header "04"
                    // and length fields "0002" and "0011".
                    tFixLength = this.m_DataLengthSize;
                }
            }

            string tFormat = "D" + tFixLength.ToString();

            StringBuilder tBuilder = new StringBuilder(1024);
            tBuilder.Append(tFixLength.ToString("D2") + this.ItemList.Count.ToString("D10"));
            foreach (string tItem in this.ItemList)
            {
                tBuilder.Append(tItem.Length.ToString(tFormat) + tItem);
            }
            return tBuilder.ToString();
        }

        /// <summary>
        /// Styles other than Base64Extension and HexString are read as plain text.
        /// </summary>
        public static BSTRX Parse(string inEncodeString, StringStyle inStringStyle)
        {
            string tPlain;

            if (inStringStyle == StringStyle.Base64Extension)
            {
                tPlain = ConvertMethod.Base64Extension2String(inEncodeString);
            }
            else if (inStringStyle == StringStyle.HexString)
            {
                tPlain = ConvertMethod.HexString2String(inEncodeString);
            }
            else
            {
                tPlain = inEncodeString;
            }

            string[] tItems = doImportString(tPlain);
            if (tItems == null)
            {
                throw new UserException("Invalid Format as BSTRX.");
            }

            return new BSTRX(tItems);
        }

        /// <summary>
        /// Returns the entries, or null when the header or any length field can't be parsed or
        /// points past the end. An empty string, or a header such as "010000000000", gives zero
        /// entries. Text after the last entry is ignored.
        /// </summary>
        private static string[] doImportString(string inString)
        {
            //０文字の場合は、０エントリとみなす
            if (inString.Length == 0)
            {
                return new string[0];
            }

            //フォーマットチェック
            if (!CheckMethod.RegularExpression(inString, "^[01][0-9][0-9]{10}"))
            {
                return null;
            }

            //データ長と、件数を取得
            int tDataLength = int.Parse(inString.Substring(0, 2));
            // A zero width would divide by zero in the size check below, and it can't describe any
            // length.
            if (tDataLength == 0)
            {
                return null;
            }
            int tDataCount;
            // Counts too large for an int fail here.
            if (!int.TryParse(inString.Substring(2, 10), out tDataCount))
            {
                return null;
            }

            // Each entry needs at least its width in characters, so a count larger than the
            // remaining text could hold is rejected before the array is allocated.
            int tPosition = 12;
            //各エントリは最低でもデータ長分の文字を持つ
            if ((inString.Length - tPosition) / tDataLength < tDataCount)
            {
                return null;
            }
            string[] tBSTRX = new string[tDataCount];

            for (int i = 0; i < tDataCount; i++)
            {
                int tEndPosition = tPosition + tDataLength;

                //終了チェック
                if (inString.Length < tEndPosition)
                {
                    return null;
                }

                //文字数取得
                int tStringLength;
                // A non-numeric length field fails the whole import.
                if (!int.TryParse(inString.Substring(tPosition, tDataLength), out tStringLength))
                {
                    return null;
                }

                //文字列取得
                tPosition = tEndPosition;

                tEndPosition = tPosition + tStringLength;

                //終了チェック
                if (inString.Length < tEndPosition)
                {
                    return null;
                }

                //格納
                tBSTRX[i] = inString.Substring(tPosition, tStringLength);

                tPosition = tEndPosition;
            }

            return tBSTRX;
        }

        /// <summary>
        /// outBSTRX is null whenever false is returned. Only FormatException, ArgumentException and
        /// OverflowException from the decoding step become false; other exceptions propagate.
        /// </summary>
        public static bool TryParse(string inEncodeString, StringStyle inStringStyle, out BSTRX outBSTRX)
        {
            outBSTRX = null;

            string tPlain;

            if (inStringStyle == StringStyle.Base64Extension)
            {
                try
                {
                    tPlain = ConvertMethod.Base64Extension2String(inEncodeString);
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (ArgumentException)
                {
                    return false;
                }
                catch (OverflowException)
                {
                    return false;
                }
                catch
                {
                    throw;
                }
            }
            else if (inStringStyle == StringStyle.HexString)
            {
                try
                {
                    tPlain = ConvertMethod.HexString2String(inEncodeString);
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (ArgumentException)
                {
                    return false;
                }
                catch (OverflowException)
                {
                    return false;
                }
                catch
                {
                    throw;
                }
            }
            else
            {
                tPlain = inEncodeString;
            }

            //中身を取り出す
            string[] tItems = doImportString(tPlain);
            if (tItems == null)
            {
                return false;
            }

            //インスタンス化
            outBSTRX = new BSTRX(tItems);

            //done
            return true;
        }
    }
}
