using System;
using System.Security.Cryptography;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Rijndael cipher class.
    /// KeySize=256, BlockSize=256 (32 byte), CBC.
    /// The password and the IV are hashed with "HMACSHA256" like CryptoP3.
    /// In FIPS mode CryptoBase_FIPS encodes with CryptoP3 instead.
    /// </summary>
    public class CryptoP2 : CryptoBase_FIPS
    {
        public enum PaddingCode
        {
            PKCS7 = 100,
            None = 900
        }

        private const string c_Key = "CryptoP2.HMAC.Key.Source.Text";
        private const string c_IV = "CryptoP2.IV.Source.Text";

        private string m_Password;
        private string m_IV;
        private PaddingCode m_Padding;

        private byte[] m_PassHash;
        private byte[] m_IVHash;

        /// <summary>
        /// Constructor (PKCS7 padding).
        /// </summary>
        /// <param name="inPassword"></param>
        public CryptoP2(string inPassword)
            : this(inPassword, CryptoP2.c_IV, PaddingCode.PKCS7, false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inPadding">None: the length must be a multiple of 32 (CryptoP2_PaddingControl)</param>
        public CryptoP2(string inPassword, CryptoP2.PaddingCode inPadding)
            : this(inPassword, CryptoP2.c_IV, inPadding, false)
        {
        }

        /// <summary>
        /// Constructor (PKCS7 padding).
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIV"></param>
        /// <param name="inOption">see the 4-argument constructor</param>
        public CryptoP2(string inPassword, string inIV, bool inOption)
            : this(inPassword, inIV, PaddingCode.PKCS7, inOption)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIV"></param>
        /// <param name="inPadding">None: the length must be a multiple of 32 (CryptoP2_PaddingControl)</param>
        /// <param name="inOption">Every caller passes false; what true meant is not known (the padding has its
        /// own argument), so it changes nothing.</param>
        public CryptoP2(string inPassword, string inIV, CryptoP2.PaddingCode inPadding, bool inOption)
        {
            m_Password = inPassword;
            m_IV = inIV;
            m_Padding = inPadding;
            using (HMACSHA256 l_HMAC = new HMACSHA256(ConvertMethod.String2UTF8Byte(CryptoP2.c_Key)))
            {
                m_PassHash = l_HMAC.ComputeHash(Encoding.UTF8.GetBytes(inPassword));
                // The IV is one block: the whole 32 byte hash.
                m_IVHash = l_HMAC.ComputeHash(Encoding.UTF8.GetBytes(inIV));
            }
            SetMethod(new EncodeMethod(doEncode), new DecodeMethod(doDecode));
        }

        protected override CryptoP3 GetCryptoP3()
        {
            return new CryptoP3(m_Password, m_IV, m_Padding == PaddingCode.PKCS7 ? CryptoP3.PaddingCode.PKCS7 : CryptoP3.PaddingCode.None);
        }

        /// <summary>
        /// Encodes the UTF-8 bytes of the text; Base64.
        /// </summary>
        public string Encode(string inString)
        {
            return ConvertMethod.Byte2Base64(Encode(ConvertMethod.String2UTF8Byte(inString)));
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
            return TransformRijndael(inBytes, true, 256, m_Padding == PaddingCode.PKCS7, m_PassHash, m_IVHash);
        }

        private byte[] doDecode(byte[] inBytes)
        {
            return TransformRijndael(inBytes, false, 256, m_Padding == PaddingCode.PKCS7, m_PassHash, m_IVHash);
        }
    }
}
