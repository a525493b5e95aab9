using System;
using System.Security.Cryptography;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Rijndael cipher class.
    /// KeySize=256, BlockSize=128 (16 byte), CBC.
    /// The password and the IV are hashed with "HMACSHA256" like CryptoP3.
    /// In FIPS mode CryptoBase_FIPS encodes with CryptoP3 instead.
    /// </summary>
    public class CryptoP1 : CryptoBase_FIPS
    {
        private const string c_Key = "CryptoP1.HMAC.Key.Source.Text";
        private const string c_IV = "CryptoP1.IV.Source.Text";

        private string m_Password;
        private string m_IV;
        private bool m_Padding;

        private byte[] m_PassHash;
        private byte[] m_IVHash;

        /// <summary>
        /// Constructor (PKCS7 padding).
        /// </summary>
        /// <param name="inPassword"></param>
        public CryptoP1(string inPassword)
            : this(inPassword, CryptoP1.c_IV, true)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inPadding">false: no padding, the length must be a multiple of 16 (CryptoP1_PaddingControl)</param>
        public CryptoP1(string inPassword, bool inPadding)
            : this(inPassword, CryptoP1.c_IV, inPadding)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIV"></param>
        /// <param name="inPadding">false: no padding, the length must be a multiple of 16 (CryptoP1_PaddingControl)</param>
        public CryptoP1(string inPassword, string inIV, bool inPadding)
        {
            m_Password = inPassword;
            m_IV = inIV;
            m_Padding = inPadding;
            using (HMACSHA256 l_HMAC = new HMACSHA256(ConvertMethod.String2UTF8Byte(CryptoP1.c_Key)))
            {
                m_PassHash = l_HMAC.ComputeHash(Encoding.UTF8.GetBytes(inPassword));
                byte[] l_IVHash = l_HMAC.ComputeHash(Encoding.UTF8.GetBytes(inIV));
                // The IV is one block: the first 16 bytes of the 32 byte hash.
                m_IVHash = new byte[16];
                Array.Copy(l_IVHash, 0, m_IVHash, 0, 16);
            }
            SetMethod(new EncodeMethod(doEncode), new DecodeMethod(doDecode));
        }

        protected override CryptoP3 GetCryptoP3()
        {
            return new CryptoP3(m_Password, m_IV, m_Padding ? CryptoP3.PaddingCode.PKCS7 : CryptoP3.PaddingCode.None);
        }

        /// <summary>
        /// Encodes the UTF-8 bytes of the text; Base64.
        /// </summary>
        public string Encode(string inString)
        {
            return ConvertMethod.Byte2Base64(Encode(ConvertMethod.String2UTF8Byte(inString)));
        }

        /// <summary>
        /// Encodes the UTF-8 bytes of the text, FIPS form or not; Base64.
        /// </summary>
        public string Encode(string inString, bool inFIPS)
        {
            return ConvertMethod.Byte2Base64(Encode(ConvertMethod.String2UTF8Byte(inString), inFIPS));
        }

        /// <summary>
        /// Decodes Base64 made by Encode(string) back to the text.
        /// </summary>
        public string Decode(string inBase64)
        {
            return ConvertMethod.UTF8Byte2String(Decode(ConvertMethod.Base642Byte(inBase64)));
        }

        private byte[] doEncode(byte[] inBytes)
        {
            return TransformRijndael(inBytes, true, 128, m_Padding, m_PassHash, m_IVHash);
        }

        private byte[] doDecode(byte[] inBytes)
        {
            return TransformRijndael(inBytes, false, 128, m_Padding, m_PassHash, m_IVHash);
        }
    }
}
