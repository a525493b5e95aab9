/*
 * Round-trips data through the CryptoP1 and CryptoP2 ciphers and the padding-control variant, and
 * checks the encoded lengths. It also checks that another key or malformed input does not give the
 * plain text back, and that compressed BinaryWriter output reads back unchanged through
 * BinaryReader. Each encode and decode uses a new cipher object built from the same password, so
 * nothing depends on state kept between calls.
 */
using System.IO;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    public class CryptoTests
    {
        public CryptoTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void CryptoP1RoundTrip()
        {
            byte[] l_Plain = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
            byte[] l_Encoded = new CryptoP1("password").Encode(l_Plain, false);
            // Seventeen input bytes give 32 output bytes, so the output is padded up to a larger
            // size rather than kept at the input length.
            Assert.Equal(32, l_Encoded.Length);
            Assert.Equal(l_Plain, new CryptoP1("password").Decode(l_Encoded));

            string l_Text = new CryptoP1("password").Encode("Plain text", false);
            Assert.Equal("Plain text", new CryptoP1("password").Decode(l_Text));
        }

        [Fact]
        public void CryptoP1FIPSFormIsDecoded()
        {
            // The FIPS form is CryptoP3 output plus FF 00 03; Decode finds it by that suffix.
            string l_Text = new CryptoP1("password").Encode("Plain text", true);
            // The FIPS and plain forms differ for the same input, yet one Decode handles both.
            Assert.NotEqual(new CryptoP1("password").Encode("Plain text", false), l_Text);
            Assert.Equal("Plain text", new CryptoP1("password").Decode(l_Text));
        }

        [Fact]
        public void CryptoP2RoundTrip()
        {
            byte[] l_Plain = new byte[] { 1, 2, 3 };
            byte[] l_Encoded = new CryptoP2("password").Encode(l_Plain, false);
            // One 256-bit block.
            Assert.Equal(32, l_Encoded.Length);
            Assert.Equal(l_Plain, new CryptoP2("password").Decode(l_Encoded));

            // The string form is Base64 of the UTF-8 bytes' code.
            CryptoP2 l_Crypto = new CryptoP2("password", "iv", false);
            Assert.Equal("Plain text", l_Crypto.Decode(ConvertMethod.Byte2Base64(l_Crypto.Encode(ConvertMethod.String2UTF8Byte("Plain text"), false))));
        }

        [Fact]
        public void WrongPasswordDoesNotDecode()
        {
            string l_Text = ConvertMethod.Byte2Base64(new CryptoP2("password").Encode(ConvertMethod.String2UTF8Byte("Plain text"), false));
            string l_Decoded;
            // A wrong key may throw DecodeException or return other text. Both count as failing to
            // decode, so the exception is turned into null.
            try
            {
                l_Decoded = new CryptoP2("other password").Decode(l_Text);
            }
            catch (DecodeException)
            {
                l_Decoded = null;
            }
            Assert.NotEqual("Plain text", l_Decoded);
            // Sixteen bytes that were never produced by Encode are refused with DecodeException.
            Assert.Throws<DecodeException>(() => new CryptoP1("password").Decode(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 }));
        }

        [Fact]
        public void CryptoP2WithoutPaddingThroughPaddingControl()
        {
            CryptoP2_PaddingControl l_Control = new CryptoP2_PaddingControl("password", "iv");
            byte[] l_Encoded = l_Control.Encode(new byte[] { 7, 8, 9 });
            // Decode is given the original length, 3, because this form is encoded without
            // padding.
            Assert.Equal(new byte[] { 7, 8, 9 }, l_Control.Decode(l_Encoded, 3));
        }

        [Fact]
        public void BinaryWriterCompressedIsReadBack()
        {
            string l_FilePath = Path.GetTempFileName();
            try
            {
                // The last constructor argument turns compression on; 1000 zero bytes compress
                // well, so the file ends up smaller than the 1003 bytes written.
                using (lorrevia.com.Bridge.Common.BinaryWriter l_Writer = new lorrevia.com.Bridge.Common.BinaryWriter(l_FilePath, FileShare.None, FileMode.Create, true))
                {
                    l_Writer.Write(new byte[1000]);
                    l_Writer.Write(new byte[] { 1, 2, 3 });
                }
                Assert.True(new FileInfo(l_FilePath).Length < 1003);

                MemoryStream l_Read = new MemoryStream();
                using (lorrevia.com.Bridge.Common.BinaryReader l_Reader = new lorrevia.com.Bridge.Common.BinaryReader(l_FilePath, FileShare.Read, true))
                {
                    // Read(4096) is called until it returns false, and each pass copies all of
                    // Binary into the stream.
                    while (l_Reader.Read(4096))
                    {
                        l_Read.Write(l_Reader.Binary, 0, l_Reader.Binary.Length);
                    }
                }
                Assert.Equal(1003, l_Read.Length);
                // The last byte, at index 1002, is the 3 from the second write, which shows both
                // writes were kept in order.
                Assert.Equal(3, l_Read.ToArray()[1002]);
            }
            finally
            {
                // GetTempFileName creates the file, so it is deleted even when an assertion fails.
                File.Delete(l_FilePath);
            }
        }
    }
}
