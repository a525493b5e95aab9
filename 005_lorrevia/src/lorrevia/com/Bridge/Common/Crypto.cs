/*
 * Groups AES-based encryption helpers together with the exception they raise when decoding fails.
 * CryptoP3 performs AES-256 in CBC mode with a key and IV derived by HMAC-SHA256 from text. The
 * PaddingControl classes pad input up to a block multiple with filler bytes, pass it to CryptoP1,
 * CryptoP2 or CryptoP3 with padding turned off, and cut the decrypted result back to a length the
 * caller supplies. CryptoBase_FIPS lets a subclass choose between its own encode and decode
 * delegates and CryptoP3, and marks CryptoP3 output with a three-byte trailer so Decode can tell
 * the two formats apart.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    #region 例外クラス

    /// <summary>
    /// Raised by CryptoP3.Decode when the cipher rejects the data, and by CryptoBase_FIPS.Decode
    /// when the length or trailer is wrong. The message is the same in every case.
    /// </summary>
    public class DecodeException : UserException
    {
        public DecodeException()
            : base("The decode exception occurred for the bad password or others.")
        {

        }
    }


    #endregion //例外クラス

    #region 暗号化の抽象基底クラス

    /// <summary>
    /// FIPS対応のため、処理はクラスではなくインターフェースにしてもらう
    /// </summary>
    public abstract class CryptoBase_FIPS
    {
        /// <summary>
        /// Trailer appended after CryptoP3 output in FIPS mode. Decode identifies that format by
        /// finding these bytes at the end.
        /// </summary>
        private static readonly byte[] c_FIPS_Sign = new byte[] { 0xFF, 0x00, 0x03 };
        private CryptoP3 m_CryptoP3 = null;
        public delegate byte[] EncodeMethod(byte[] inByte);
        public delegate byte[] DecodeMethod(byte[] inByte);
        private EncodeMethod m_OriginalEncodeMethod = null;
        private DecodeMethod m_OriginalDecodeMethod = null;
        /// <summary>
        /// Created on first use through the subclass's GetCryptoP3 and reused on later calls.
        /// </summary>
        private CryptoP3 CryptoP3
        {
            get
            {
                if (m_CryptoP3 == null)
                {
                    m_CryptoP3 = this.GetCryptoP3();
                }
                return m_CryptoP3;
            }
        }
        protected abstract CryptoP3 GetCryptoP3();
        /// <summary>
        /// Subclasses must call this before a non-FIPS Encode or a Decode of block-aligned input,
        /// because both invoke these delegates directly.
        /// </summary>
        protected void SetMethod(EncodeMethod inOriginalEncodeMethod, DecodeMethod inOriginalDecodeMethod)
        {
            m_OriginalEncodeMethod = inOriginalEncodeMethod;
            m_OriginalDecodeMethod = inOriginalDecodeMethod;
        }
        public byte[] Encode(byte[] inBytes)
        {
            // The mode is read from INIResource.FIPSMode afresh on every call.
            return this.Encode(inBytes, INIResource.FIPSMode);
        }
        public byte[] Encode(byte[] inBytes, bool inFIPS)
        {
            // Empty input returns an empty array in both modes, without calling either encoder.
            if (inBytes.Length == 0)
            {
                return new byte[0];
            }
            if (inFIPS == false)
            {
                return m_OriginalEncodeMethod(inBytes);
            }
            // The result is the CryptoP3 ciphertext followed by the trailer. AES output is whole
            // 16-byte blocks, so the length is a multiple of 16 plus three.
            byte[] l_Bytes = this.CryptoP3.Encode(inBytes);
            byte[] l_AESBytes = new byte[l_Bytes.Length + CryptoBase_FIPS.c_FIPS_Sign.Length];
            Array.Copy(l_Bytes, 0, l_AESBytes, 0, l_Bytes.Length);
            Array.Copy(CryptoBase_FIPS.c_FIPS_Sign, 0, l_AESBytes, l_Bytes.Length, CryptoBase_FIPS.c_FIPS_Sign.Length);
            return l_AESBytes;
        }
        public byte[] Decode(byte[] inBytes)
        {
            if (inBytes.Length == 0)
            {
                return new byte[0];
            }
            // The format is chosen from the length alone. An exact multiple of 16 goes to the
            // subclass decoder, a multiple of 16 plus three with a matching trailer goes to
            // CryptoP3, and anything else fails. Example: 35 bytes give 2 blocks, 32 aligned bytes
            // and a 3-byte remainder that must equal the trailer; 10 bytes give 0 blocks and
            // throw.
            int l_blockCount = inBytes.Length / 16;
            if (l_blockCount == 0)
            {
                throw new DecodeException();
            }
            int l_AESLength = l_blockCount * 16;
            if (inBytes.Length == l_AESLength)
            {
                return m_OriginalDecodeMethod(inBytes);
            }
            if (inBytes.Length - l_AESLength != CryptoBase_FIPS.c_FIPS_Sign.Length)
            {
                throw new DecodeException();
            }

            for (int i = 0; i < CryptoBase_FIPS.c_FIPS_Sign.Length; i++)
            {
                if (inBytes[l_AESLength + i] != CryptoBase_FIPS.c_FIPS_Sign[i])
                {
                    throw new DecodeException();
                }
            }
            // Only the aligned part is decrypted; passing l_AESLength as the length leaves the
            // trailer out.
            return this.CryptoP3.Decode(inBytes, 0, l_AESLength);
        }
    }
    #endregion 暗号化の抽象基底クラス

    #region P1暗号化

    /// <summary>
    /// 致し方ないので PaddingControl を作成
    /// </summary>
    public class CryptoP1_PaddingControl
    {
        //パディング時のダミー値（数字はタイプが簡単（適当）なので全然意味はない）
        //読み手が意味のないパディング領域だと言う事が分かればそれでいい
        private readonly byte[] c_PaddingData = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 16, 17, 18, 19, 20, 21 };
        private CryptoP1 m_CryptoP1 = null;
        public CryptoP1_PaddingControl(string inPassword)
        {
            m_CryptoP1 = new CryptoP1(inPassword, false);
        }
        public CryptoP1_PaddingControl(string inPassword, string inIV)
        {
            m_CryptoP1 = new CryptoP1(inPassword, inIV, false);
        }
        /// <summary>
        /// Rounds the length up to the next multiple of 16, fills the gap from c_PaddingData, and
        /// then encrypts with the unpadded CryptoP1. Example: 20 bytes become 32 with 12 filler
        /// bytes. A 32-byte input passes through unchanged, and so does empty input.
        /// </summary>
        public byte[] Encode(byte[] inBytes)
        {
            int l_Count = inBytes.Length / 16;
            l_Count = l_Count * 16;
            byte[] l_Bytes;
            if (l_Count == inBytes.Length)
            {
                l_Bytes = inBytes;
            }
            else
            {
                l_Count = l_Count + 16;
                l_Bytes = new byte[l_Count];
                Array.Copy(inBytes, 0, l_Bytes, 0, inBytes.Length);
                Array.Copy(c_PaddingData, 0, l_Bytes, inBytes.Length, l_Count - inBytes.Length);
            }
            return m_CryptoP1.Encode(l_Bytes);
        }
        /// <summary>
        /// After decryption the filler cannot be told apart from data, so the caller must pass the
        /// original length and the result is cut to it.
        /// </summary>
        public byte[] Decode(byte[] inBytes, int inOriginalLength)
        {
            byte[] l_Result = m_CryptoP1.Decode(inBytes);
            if (l_Result.Length == inOriginalLength)
            {
                return l_Result;
            }
            byte[] l_Bytes = new byte[inOriginalLength];
            Array.Copy(l_Result, 0, l_Bytes, 0, inOriginalLength);
            return l_Bytes;
        }
    }

    #endregion //P1

    #region P2 暗号化
    /// <summary>
    /// 致し方ないので PaddingControl を作成
    /// </summary>
    public class CryptoP2_PaddingControl
    {
        //パディング時のダミー値（数字はタイプが簡単（適当）なので全然意味はない）
        //読み手が意味のないパディング領域だと言う事が分かればそれでいい
        private readonly byte[] c_PaddingData = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 48, 49 };
        private CryptoP2 m_CryptoP2 = null;
        public CryptoP2_PaddingControl(string inPassword)
        {
            m_CryptoP2 = new CryptoP2(inPassword, CryptoP2.PaddingCode.None);
        }
        public CryptoP2_PaddingControl(string inPassword, string inIV)
        {
            m_CryptoP2 = new CryptoP2(inPassword, inIV, CryptoP2.PaddingCode.None, false);
        }
        /// <summary>
        /// Works like the P1 version but rounds to units of 32 bytes. Example: 40 bytes become 64,
        /// with 24 filler bytes taken from c_PaddingData.
        /// </summary>
        public byte[] Encode(byte[] inBytes)
        {
            int l_Count = inBytes.Length / 32;
            l_Count = l_Count * 32;
            byte[] l_Bytes;
            if (l_Count == inBytes.Length)
            {
                l_Bytes = inBytes;
            }
            else
            {
                l_Count = l_Count + 32;
                l_Bytes = new byte[l_Count];
                Array.Copy(inBytes, 0, l_Bytes, 0, inBytes.Length);
                Array.Copy(c_PaddingData, 0, l_Bytes, inBytes.Length, l_Count - inBytes.Length);
            }
            return m_CryptoP2.Encode(l_Bytes);
        }
        /// <summary>
        /// Trims the decrypted bytes to inOriginalLength, which must come from the caller because
        /// the filler cannot be distinguished from data.
        /// </summary>
        public byte[] Decode(byte[] inBytes, int inOriginalLength)
        {
            byte[] l_Result = m_CryptoP2.Decode(inBytes);
            if (l_Result.Length == inOriginalLength)
            {
                return l_Result;
            }
            byte[] l_Bytes = new byte[inOriginalLength];
            Array.Copy(l_Result, 0, l_Bytes, 0, inOriginalLength);
            return l_Bytes;
        }
    }
    #endregion //P2

    #region P3 暗号化

    /// <summary>
    /// クリプト３
    /// AES256を使用
    /// </summary>
    public class CryptoP3
    {
        /// <summary>
        /// Maps onto PaddingMode. PKCS7 accepts plaintext of any length, while None requires the
        /// plaintext length to be a multiple of 16 bytes.
        /// </summary>
        public enum PaddingCode
        {
            PKCS7 = 100,
            None = 900,
        }
        public PaddingCode Padding { get; set; }
        /// <summary>
        /// The default HMAC key text and IV text, used by the constructors that do not take them as
        /// arguments.
        /// </summary>
        private const string c_Key = "CryptoP3.HMAC.Key.Source.Text";
        private const string c_IV = "CryptoP3.IV.Source.Text";
        private byte[] m_PassHash = null;
        private byte[] m_IVHash = null;
        /// <summary>
        /// The shorter constructors supply the default HMAC key, the default IV text and PKCS7
        /// padding wherever their arguments leave these out.
        /// </summary>
        public CryptoP3(string inPassword)
            : this(c_Key, inPassword, c_IV, PaddingCode.PKCS7)
        {

        }
        public CryptoP3(string inPassword, string inIV)
            : this(c_Key, inPassword, inIV, PaddingCode.PKCS7)
        {

        }
        public CryptoP3(string inPassword, PaddingCode inPadding)
            : this(c_Key, inPassword, c_IV, inPadding)
        {

        }
        public CryptoP3(string inPassword, string inIV, PaddingCode inPadding)
            : this(c_Key, inPassword, inIV, inPadding)
        {

        }
        public CryptoP3(string inPassword, byte[] inIVHash, PaddingCode inPadding)
            : this(c_Key, inPassword, inIVHash, inPadding)
        {

        }
        /// <summary>
        /// HMAC-SHA256 keyed with inKey turns the password into a 32-byte value that becomes the
        /// AES-256 key. It also turns the IV text into a 32-byte value whose first 16 bytes become
        /// the IV. The same inputs therefore always produce the same key and IV.
        /// </summary>
        public CryptoP3(string inKey, string inPassword, string inIV, PaddingCode inPadding)
        {
            using (HMACSHA256 l_HMACSHA256 = new HMACSHA256(ConvertMethod.String2UTF8Byte(inKey)))
            {
                m_PassHash = l_HMACSHA256.ComputeHash(Encoding.UTF8.GetBytes(inPassword));
                byte[] l_IVHash = l_HMACSHA256.ComputeHash(Encoding.UTF8.GetBytes(inIV));
                this.m_IVHash = new byte[16];
                Array.Copy(l_IVHash, 0, this.m_IVHash, 0, 16);
            }
            Padding = inPadding;
        }
        /// <summary>
        /// Uses the IV bytes as given instead of hashing text, so inIVHash must be 16 bytes long
        /// for AES to accept it when the cipher is set up.
        /// </summary>
        public CryptoP3(string inKey, string inPassword, byte[] inIVHash, PaddingCode inPadding)
        {
            using (HMACSHA256 l_HMACSHA256 = new HMACSHA256(ConvertMethod.String2UTF8Byte(inKey)))
            {
                m_PassHash = l_HMACSHA256.ComputeHash(Encoding.UTF8.GetBytes(inPassword));
            }
            this.m_IVHash = inIVHash;
            Padding = inPadding;
        }
        /// <summary>
        /// Encodes the text as UTF-8, encrypts it, and returns hexadecimal; Encode(string) below
        /// returns Base64 instead.
        /// </summary>
        public string EncodeHexString(string inString)
        {

            byte[] l_Bytes = ConvertMethod.String2UTF8Byte(inString);
            return ConvertMethod.Byte2HexString(this.Encode(l_Bytes));
        }
        public string Encode(string inString)
        {
            byte[] l_Bytes = ConvertMethod.String2UTF8Byte(inString);
            return ConvertMethod.Byte2Base64(this.Encode(l_Bytes));
        }
        /// <summary>
        /// Empty input returns an empty array without creating a cipher. Otherwise the bytes are
        /// written through a CryptoStream onto a MemoryStream, and FlushFinalBlock writes the last
        /// block, padded if PKCS7 is set, before the buffer is copied out.
        /// </summary>
        public byte[] Encode(byte[] inBytes)
        {
            if (inBytes.Length == 0)
            {
                return new byte[0];
            }
            byte[] l_Result;
            using (Aes myAes = System.Security.Cryptography.Aes.Create())
            {
                myAes.KeySize = 256;
                myAes.BlockSize = 128;
                myAes.Mode = CipherMode.CBC;
                myAes.Key = m_PassHash;
                myAes.IV = m_IVHash;
                if (Padding == PaddingCode.PKCS7)
                {
                    myAes.Padding = PaddingMode.PKCS7;
                }
                else
                {
                    myAes.Padding = PaddingMode.None;
                }

                using (MemoryStream l_MemoryStream = new MemoryStream())
                {
                    using (var l_CryptoStream = new CryptoStream(l_MemoryStream, myAes.CreateEncryptor(myAes.Key, myAes.IV), CryptoStreamMode.Write))
                    {
                        l_CryptoStream.Write(inBytes, 0, inBytes.Length);
                        l_CryptoStream.FlushFinalBlock();
                        l_Result = l_MemoryStream.ToArray();
                    }
                    l_MemoryStream.Flush();
                }
                myAes.Clear();
            }
            return l_Result;
        }
        /// <summary>
        /// Reverses EncodeHexString: hex to bytes, decrypt, then UTF-8 text. Decode(string) does
        /// the same starting from Base64.
        /// </summary>
        public string DecodeHexString(string inHexString)
        {
            byte[] l_Bytes = ConvertMethod.HexString2Byte(inHexString);
            return ConvertMethod.UTF8Byte2String(this.Decode(l_Bytes));
        }
        public string Decode(string inBase64)
        {
            byte[] l_Bytes = ConvertMethod.Base642Byte(inBase64);
            return ConvertMethod.UTF8Byte2String(this.Decode(l_Bytes));
        }
        public byte[] Decode(byte[] inBytes)
        {
            return this.Decode(inBytes, 0, inBytes.Length);
        }
        /// <summary>
        /// Decrypts inLength bytes starting at inOffset, and a length of zero returns an empty
        /// array. A CryptographicException from the cipher is turned into DecodeException, and
        /// every other exception passes through unchanged.
        /// </summary>
        public byte[] Decode(byte[] inBytes, int inOffset, int inLength)
        {
            if (inLength == 0)
            {
                return new byte[0];
            }
            byte[] l_Result;
            using (Aes myAes = System.Security.Cryptography.Aes.Create())
            {
                try
                {
                    myAes.KeySize = 256;
                    myAes.BlockSize = 128;
                    myAes.Mode = CipherMode.CBC;
                    myAes.Key = m_PassHash;
                    myAes.IV = m_IVHash;
                    if (Padding == PaddingCode.PKCS7)
                    {
                        myAes.Padding = PaddingMode.PKCS7;
                    }
                    else
                    {
                        myAes.Padding = PaddingMode.None;
                    }

                    using (MemoryStream l_MemoryStream = new MemoryStream())
                    {
                        using (var l_CryptoStream = new CryptoStream(l_MemoryStream, myAes.CreateDecryptor(), CryptoStreamMode.Write))
                        {
                            l_CryptoStream.Write(inBytes, inOffset, inLength);
                            l_CryptoStream.FlushFinalBlock();
                            l_Result = l_MemoryStream.ToArray();
                            l_MemoryStream.Flush();
                        }
                    }
                }
                catch (CryptographicException)
                {
                    //復号できなかったらそれはパスワードが違うから
                    throw new DecodeException();
                }
                catch
                {
                    throw;
                }
                myAes.Clear();
            }
            return l_Result;
        }
    }

    #endregion

    /// <summary>
    /// 長さは16区切りじゃないとだめ
    /// かつ、
    /// 復号化しても余りゴミは残らない
    /// </summary>
    #region P3 暗号化(16byte-Align)
    /// <summary>
    /// 致し方ないので PaddingControl を作成
    /// </summary>
    public class CryptoP3_PaddingControl
    {
        //パディング時のダミー値（数字はタイプが簡単（適当）なので全然意味はない）
        //読み手が意味のないパディング領域だと言う事が分かればそれでいい
        private readonly byte[] c_PaddingData = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 16, 17, 18, 19, 20, 21, 22 };
        private CryptoP3 m_CryptoP3 = null;
        public CryptoP3_PaddingControl(string inPassword)
        {
            m_CryptoP3 = new CryptoP3(inPassword, CryptoP3.PaddingCode.None);
        }
        public CryptoP3_PaddingControl(string inPassword, string inIV)
        {
            m_CryptoP3 = new CryptoP3(inPassword, inIV, CryptoP3.PaddingCode.None);
        }
        /// <summary>
        /// Pads to the next multiple of 16 with bytes from c_PaddingData and encrypts without
        /// PKCS7, so the ciphertext is exactly as long as the padded input. Example: 5 bytes become
        /// 16, with 11 filler bytes.
        /// </summary>
        public byte[] Encode(byte[] inBytes)
        {
            int l_Count = inBytes.Length / 16;
            l_Count = l_Count * 16;
            byte[] l_Bytes;
            if (l_Count == inBytes.Length)
            {
                l_Bytes = inBytes;
            }
            else
            {
                l_Count = l_Count + 16;
                l_Bytes = new byte[l_Count];
                Array.Copy(inBytes, 0, l_Bytes, 0, inBytes.Length);
                Array.Copy(c_PaddingData, 0, l_Bytes, inBytes.Length, l_Count - inBytes.Length);
            }
            return m_CryptoP3.Encode(l_Bytes);
        }
        /// <summary>
        /// Cuts the decrypted bytes back to inOriginalLength, which the caller has to keep
        /// alongside the ciphertext.
        /// </summary>
        public byte[] Decode(byte[] inBytes, int inOriginalLength)
        {
            byte[] l_Result = m_CryptoP3.Decode(inBytes);
            if (l_Result.Length == inOriginalLength)
            {
                return l_Result;
            }
            byte[] l_Bytes = new byte[inOriginalLength];
            Array.Copy(l_Result, 0, l_Bytes, 0, inOriginalLength);
            return l_Bytes;
        }
    }

    #endregion //P3

}
