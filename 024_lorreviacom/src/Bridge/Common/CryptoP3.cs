/*
 * Runs AES-256 in CBC mode with a 128-bit block. The key is the HMAC-SHA256 of the password, and
 * the IV is the first 16 bytes of the HMAC-SHA256 of an IV text, both keyed with a fixed key text
 * unless a key is passed in. The constructors chain into the two that compute these hashes once
 * into m_PassHash and m_IVHash, and each Encode or Decode builds a new Aes object from them.
 * String overloads convert UTF-8 text to bytes and the cipher text to Base64 or hex, and back.
 * Decode turns any CryptographicException into DecodeException.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// It is AES Cipher class.
    /// KeySize=256, BlockSize=128.
    /// The password is hashed with "HMACSHA256". 
    /// It produce a 32 byte.
    /// </summary>
    public class CryptoP3 {

        /// <summary>
        /// Only a comparison with PKCS7 is made, so any value other than PKCS7 means no padding.
        /// </summary>
        public enum PaddingCode {
            PKCS7 = 100,
            None = 900
        }

        /// <summary>
        /// Read on every Encode and Decode call, so changing it after construction affects later
        /// calls.
        /// </summary>
        public PaddingCode Padding { get; set; }

        private byte[] m_PassHash;
        private byte[] m_IVHash;

        /// <summary>
        /// HMAC key text used by every constructor that takes no inKey.
        /// </summary>
        private const string c_Key = "CryptoP3.HMAC.Key.Source.Text";
        /// <summary>
        /// IV source text used when no IV text or IV bytes are given.
        /// </summary>
        private const string c_IV = "CryptoP3.IV.Source.Text";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        public CryptoP3(string inPassword)
            : this(CryptoP3.c_Key, inPassword, CryptoP3.c_IV, PaddingCode.PKCS7) {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIV"></param>
        public CryptoP3(string inPassword, string inIV)
            : this(CryptoP3.c_Key, inPassword, inIV, PaddingCode.PKCS7) {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inPadding"></param>
        public CryptoP3(string inPassword, CryptoP3.PaddingCode inPadding)
            : this(CryptoP3.c_Key, inPassword, CryptoP3.c_IV, inPadding) {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIV"></param>
        /// <param name="inPadding"></param>
        public CryptoP3(string inPassword, string inIV, CryptoP3.PaddingCode inPadding)
            : this(CryptoP3.c_Key, inPassword, inIV, inPadding) {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIVHash"></param>
        /// <param name="inPadding"></param>
        public CryptoP3(string inPassword, byte[] inIVHash, CryptoP3.PaddingCode inPadding)
            : this(CryptoP3.c_Key, inPassword, inIVHash, inPadding) {

        }

        /// <summary>
        /// Constructor.
        /// It converts password to hash with Hmac Sha 256.
        /// </summary>
        /// <param name="inKey"></param>
        /// <param name="inPassword"></param>
        /// <param name="inIV"></param>
        /// <param name="inPadding"></param>
        public CryptoP3(string inKey, string inPassword, string inIV, CryptoP3.PaddingCode inPadding) {
            // The password and the IV text are hashed under the same HMAC key; the 32-byte
            // HMAC-SHA256 output is exactly the 256-bit AES key.
            using (HMACSHA256 hmac = new HMACSHA256(ConvertMethod.String2UTF8Byte(inKey))) {
                this.m_PassHash = hmac.ComputeHash(Encoding.UTF8.GetBytes(inPassword));
                byte[] lIVHash = hmac.ComputeHash(Encoding.UTF8.GetBytes(inIV));

                //IVのハッシュは32byteになってしまうため、16byte目までを保存する。
                this.m_IVHash = new byte[16];
                // AES with a 128-bit block needs a 16-byte IV, so only the first half of the
                // 32-byte hash is kept.
                Array.Copy(lIVHash, 0, this.m_IVHash, 0, 16);
            }
            this.Padding = inPadding;
        }

        /// <summary>
        /// Constructor.
        /// It converts password to hash with Hmac Sha 256.
        /// </summary>
        /// <param name="inKey"></param>
        /// <param name="inPassword"></param>
        /// <param name="inIVHash"></param>
        /// <param name="inPadding"></param>
        public CryptoP3(string inKey, string inPassword, byte[] inIVHash, CryptoP3.PaddingCode inPadding) {
            // inIVHash is stored as given; unless it is 16 bytes long, setting lAES.IV throws
            // later in Encode or Decode.
            using (HMACSHA256 hmac = new HMACSHA256(ConvertMethod.String2UTF8Byte(inKey))) {
                this.m_PassHash = hmac.ComputeHash(Encoding.UTF8.GetBytes(inPassword));
            }
            this.m_IVHash = inIVHash;
            this.Padding = inPadding;
        }

        public string EncodeHexString(string inString) {
            byte[] lUTF8 = ConvertMethod.String2UTF8Byte(inString);
            return ConvertMethod.Byte2HexString(this.Encode(lUTF8));
        }

        public string Encode(string inString) {
            byte[] lUTF8 = ConvertMethod.String2UTF8Byte(inString);
            return ConvertMethod.Byte2Base64(this.Encode(lUTF8));
        }

        public byte[] Encode(byte[] inBytes) {

            // Empty input skips encryption entirely; with PKCS7 it would otherwise become a full
            // 16-byte block, and Decode likewise maps zero length to an empty array.
            if (inBytes.Length == 0)
                return new byte[0];

            byte[] lEncryptedx;
            using (Aes lAES = Aes.Create()) {
                lAES.KeySize = 256;
                lAES.BlockSize = 128;
                lAES.Mode = CipherMode.CBC;
                lAES.Key = this.m_PassHash;
                lAES.IV = this.m_IVHash;

                // With PKCS7, 20 bytes encrypt to 32 and 16 bytes also encrypt to 32 because a
                // whole padding block is added. With None, the length must already be a multiple
                // of 16 or FlushFinalBlock throws a CryptographicException that Encode does not
                // catch.
                if (this.Padding == CryptoP3.PaddingCode.PKCS7)
                    lAES.Padding = PaddingMode.PKCS7;
                else
                    lAES.Padding = PaddingMode.None;

                using (MemoryStream lMemory = new MemoryStream()) {
                    using (CryptoStream lCrypto = new CryptoStream(lMemory, lAES.CreateEncryptor(lAES.Key, lAES.IV), CryptoStreamMode.Write)) {
                        lCrypto.Write(inBytes, 0, inBytes.Length);
                        lCrypto.FlushFinalBlock();    //Target PaddingMode.None
                        // ToArray is taken after FlushFinalBlock, so the last block is included.
                        lEncryptedx = lMemory.ToArray();
                    }
                    lMemory.Flush();
                }
                lAES.Clear();
            }

            return lEncryptedx;
        }

        /// <summary>
        /// Hex counterpart of Decode(string); the decrypted bytes are read as UTF-8.
        /// </summary>
        public string DecodeHexString(string inHexString) {
            byte[] lBytes = ConvertMethod.HexString2Byte(inHexString);
            byte[] lDecoded = this.Decode(lBytes);
            return ConvertMethod.UTF8Byte2String(lDecoded);
        }

        public string Decode(string inBase64) {
            byte[] lBytes = ConvertMethod.Base642Byte(inBase64);
            byte[] lDecoded = this.Decode(lBytes);
            return ConvertMethod.UTF8Byte2String(lDecoded);
        }

        public byte[] Decode(byte[] inBytes) {
            return this.Decode(inBytes, 0, inBytes.Length);
        }

        /// <summary>
        /// The offset and length form lets CryptoBase_FIPS decrypt without its 3-byte trailing sign
        /// and without copying the array first.
        /// </summary>
        public byte[] Decode(byte[] inBytes, int inOffset, int inLength) {

            if (inLength == 0)
                return new byte[0];

            byte[] lDecoded;
            using (Aes lAES = Aes.Create()) {
                try {
                    lAES.KeySize = 256;
                    lAES.BlockSize = 128;
                    lAES.Mode = CipherMode.CBC;
                    lAES.Key = this.m_PassHash;
                    lAES.IV = this.m_IVHash;

                    if (this.Padding == CryptoP3.PaddingCode.PKCS7)
                        lAES.Padding = PaddingMode.PKCS7;
                    else
                        lAES.Padding = PaddingMode.None;

                    using (MemoryStream lMemory = new MemoryStream()) {
                        using (CryptoStream lCrypto = new CryptoStream(lMemory, lAES.CreateDecryptor(), CryptoStreamMode.Write)) {
                            lCrypto.Write(inBytes, inOffset, inLength);
                            lCrypto.FlushFinalBlock();    //Target PaddingMode.None
                            lDecoded = lMemory.ToArray();
                            lMemory.Flush();
                        }
                    }
                } catch (CryptographicException) {
                    // Padding or block-length failures, as a wrong key or damaged data can cause,
                    // surface to callers as DecodeException.
                    throw new DecodeException();
                } catch {
                    // Any other exception passes up unchanged.
                    throw;
                }
                lAES.Clear();
            }

            return lDecoded;
        }
    }
}
