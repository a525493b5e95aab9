/*
 * Checks the text and byte conversions of the common library: CSV quoting and parsing, enum
 * parsing by name and number, the prefixed Base64 form and its sortable variant, big-endian
 * integers and the length header of CompressP1, shortening by byte length, newline escaping and
 * dictionary replacement. Each test converts a value and then either compares it with a literal or
 * converts it back and expects the input.
 */
using System;
using System.Text;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// ConvertMethod, EnumMethod and CSV.
    /// </summary>
    public class ConvertMethodTests
    {
        public ConvertMethodTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void CSV_QuotesCommaAndQuote_RoundTrip()
        {
            CSV l_CSV = new CSV(4);
            l_CSV[0] = "a,b";
            l_CSV[1] = "say \"hi\"";
            l_CSV[2] = string.Empty;
            l_CSV[3] = "x";
            // A field holding a comma or a quote is wrapped in quotes with its inner quotes
            // doubled, and the empty field leaves nothing between two commas.
            Assert.Equal("\"a,b\",\"say \"\"hi\"\"\",,x", l_CSV.Plain);
            // Parsing the Plain form back gives the original four items.
            Assert.Equal(new[] { "a,b", "say \"hi\"", "", "x" }, new CSV(l_CSV.Plain, CSV.StringStyle.Plain).Items);
        }

        [Fact]
        public void CSV_EmptyTextHasNoItems_TrailingSeparatorGivesEmptyItem()
        {
            // Empty text gives no items rather than one empty item. A trailing comma adds an empty
            // last item, and the leading space of " 1" is kept.
            Assert.Empty(new CSV(string.Empty).Items);
            Assert.Equal(new[] { " 1", "" }, new CSV(" 1,").Items);
        }

        [Fact]
        public void AutoStartMember_NameIgnoringCase_NumberRefused()
        {
            // The function name is matched ignoring case, so limited reads as LIMITED.
            Assert.Equal(AutoStartFuncCode.LIMITED, new AutoStartMember("^UCS.*,limited").AutoStartFunc);
            // A numeric function value is refused with UserException instead of being cast to the
            // enum.
            Assert.Throws<UserException>(() => new AutoStartMember("^UCS.*,300"));
        }

        [Fact]
        public void EnumMethod_NumberMustBeDefined()
        {
            BillingAttributeTypeCode l_Value;
            // 900 is a defined member, Admin; 901 is not, so TryParse_Number returns false for it.
            Assert.True(EnumMethod.TryParse_Number("900", out l_Value));
            Assert.Equal(BillingAttributeTypeCode.Admin, l_Value);
            Assert.False(EnumMethod.TryParse_Number("901", out l_Value));
            // Parsing by name throws ArgumentException for a name the enum does not define.
            Assert.Throws<ArgumentException>(() => EnumMethod.Parse<BillingAttributeTypeCode>("sales"));
        }

        [Fact]
        public void Base64Extension_PrefixesDecode()
        {
            string l_Text = "日本語 abc";
            // The [8] prefix marks UTF-8 bytes and [U] marks UTF-16 little-endian
            // (Encoding.Unicode) bytes ahead of the Base64. The sortable form decodes through the
            // same method.
            Assert.Equal(l_Text, ConvertMethod.Base64Extension2String("[8]" + Convert.ToBase64String(Encoding.UTF8.GetBytes(l_Text))));
            Assert.Equal(l_Text, ConvertMethod.Base64Extension2String("[U]" + Convert.ToBase64String(Encoding.Unicode.GetBytes(l_Text))));
            Assert.Equal(l_Text, ConvertMethod.Base64Extension2String(ConvertMethod.String2Base64Extension_UTF8_Sort(l_Text)));
        }

        [Fact]
        public void BSTRX_Base64Extension_RoundTrip_BadPrefixRefused()
        {
            BSTRX l_BSTRX = new BSTRX(2);
            l_BSTRX[0] = "a\r\nb";
            l_BSTRX[1] = "日本";
            // The Base64Extension form of a BSTRX carries the UTF-8 prefix and keeps the CRLF and
            // the non-ASCII text through the round trip.
            Assert.StartsWith("[8]", l_BSTRX.Base64Extension);
            Assert.Equal(l_BSTRX.Items, new BSTRX(l_BSTRX.Base64Extension, BSTRX.StringStyle.Base64Extension).Items);
            BSTRX l_Result;
            // An unknown prefix makes TryParse return false instead of throwing.
            Assert.False(BSTRX.TryParse("[X]AAAA", BSTRX.StringStyle.Base64Extension, out l_Result));
        }

        [Fact]
        public void Base64Extension_SortForm_KeepsOrder()
        {
            // The texts are listed in ascending order of their UTF-8 bytes: empty, 41, 41 42, 42,
            // 61, C3 A9, E6 97 A5. The loop checks that an ordinal comparison of each neighbouring
            // pair of encoded forms keeps that order, and uses the later text as the failure
            // message.
            string[] l_Texts = { "", "A", "AB", "B", "a", "é", "日" };
            for (int i = 1; i < l_Texts.Length; i++)
            {
                Assert.True(string.CompareOrdinal(
                    ConvertMethod.String2Base64Extension_UTF8_Sort(l_Texts[i - 1]),
                    ConvertMethod.String2Base64Extension_UTF8_Sort(l_Texts[i])) < 0, l_Texts[i]);
            }
        }

        [Fact]
        public void BigEndian_RoundTrip_ThroughCompressP1()
        {
            // Most significant byte first.
            Assert.Equal(new byte[] { 0x01, 0x02, 0x03, 0x04 }, ConvertMethod.Int2BigEndianBytes(0x01020304));
            // Negative values survive the round trip: -2 goes out as FF FF FF FE and comes back as
            // -2.
            Assert.Equal(-2, ConvertMethod.BigEndianBytes2Int(ConvertMethod.Int2BigEndianBytes(-2)));
            byte[] l_Data = Encoding.UTF8.GetBytes(new string('z', 300));
            byte[] l_Packed = CompressP1.Compress(l_Data);
            // The first four bytes hold the uncompressed length, 300, which is 0x012C, in
            // big-endian order.
            Assert.Equal(new byte[] { 0, 0, 1, 0x2C }, new[] { l_Packed[0], l_Packed[1], l_Packed[2], l_Packed[3] });
            Assert.Equal(l_Data, CompressP1.Decompress(l_Packed));
        }

        [Fact]
        public void ShrinkTextUseByteLength_CutsAndMarksOverflow()
        {
            bool l_IsOverflow;
            // "あいう" is 9 UTF-8 bytes; with the 3-byte mark only one 3-byte character fits in 7.
            Assert.Equal("あ…", ConvertMethod.ShrinkTextUseByteLength("あいう", "…", 7, out l_IsOverflow));
            Assert.True(l_IsOverflow);
            // A limit equal to the text's 9 bytes keeps the text whole and reports no overflow.
            Assert.Equal("あいう", ConvertMethod.ShrinkTextUseByteLength("あいう", "…", 9, out l_IsOverflow));
            Assert.False(l_IsOverflow);
        }

        [Fact]
        public void NewLine2Escape_OneLine_Reversible()
        {
            // Holds a real CRLF and also a literal backslash followed by n, so the escaping must
            // keep an escaped line break apart from text that already looks like one.
            string l_Text = "C:\\new\r\nline\\n";
            string l_Escaped = ConvertMethod.NewLine2Escape(l_Text);
            Assert.DoesNotContain("\n", l_Escaped);
            Assert.Equal(l_Text, ConvertMethod.Escape2NewLine(l_Escaped));
        }

        [Fact]
        public void StringReplaceEx_ReplacesOnce_StringReplaceInOrder()
        {
            // As in WebFormBase.String2WebString: the <BR /> put in for a line break is not escaped again.
            Assert.Equal("a&lt;b<BR />c", ConvertMethod.StringReplaceEx("a<b\r\nc",
                new System.Collections.Generic.Dictionary<string, string> { { "\r\n", "<BR />" }, { "\n", "<BR />" }, { "<", "&lt;" }, { ">", "&gt;" } }, false));
            // With ignore case set to true, the key %pss% matches %PSS% in the text.
            Assert.Equal("Windows (6.1)", ConvertMethod.StringReplace("%PSS% (%vb%)",
                new System.Collections.Generic.Dictionary<string, string> { { "%pss%", "Windows" }, { "%vb%", "6.1" } }, true));
        }
    }
}
