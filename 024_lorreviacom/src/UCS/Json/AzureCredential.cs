/*
 * Holds an Azure application ID, directory ID and client secret, and converts them to and from one
 * Base64 credential string. Encoding packs the three values with BSTRX and encrypts them with
 * CryptoP2 under an inner key from GUID.GetGUID. It then prefixes that key and the ciphertext
 * length, encrypts the whole with CryptoP1 under the fixed constant, and Base64-encodes the
 * result. Decoding runs the same steps in reverse, so both sides must keep the layout of a 32-byte
 * key followed by a 4-byte length.
 */
using System;


using Bridge = lorrevia.com.Bridge;
using Common = lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
    public class AzureCredential
    {

        #region プライベート変数

        private string m_ApplicationID;
        private string m_DirectoryID;
        private string m_ClientSecret;

        #endregion

        #region 公開プロパティ

        public string ApplicationID { get { return m_ApplicationID; } }
        public string DirectoryID { get { return m_DirectoryID; } }
        public string ClientSecret { get { return m_ClientSecret; } }

        #endregion

        #region 定数

        /// <summary>
        /// Used as both arguments to CryptoP1 when encoding and when decoding, so changing it makes
        /// every stored credential string unreadable.
        /// </summary>
        private const string c_EncodeKey = "<ENCODE_KEY>";

        #endregion

        #region コンストラクタ

        public AzureCredential(string inApplicationID, string inDirectoryID, string inClientSecret)
        {
            m_ApplicationID = inApplicationID;
            m_DirectoryID = inDirectoryID;
            m_ClientSecret = inClientSecret;
        }

        public AzureCredential(string inCredentialString)
        {
            // Goes through the private setter, which decodes the string and fills all three fields
            // or throws.
            CredentialString = inCredentialString;
        }

        #endregion

        #region メソッド

        public string CredentialString
        {
            get
            {
                // Rebuilt on every read with an inner key fetched afresh from GUID.GetGUID, so the
                // same credentials can yield a different string each time. Compare decoded values,
                // not strings.
                return GetCredentialString(m_ApplicationID, m_DirectoryID, m_ClientSecret);
            }
            private set
            {
                SetCredentialString(value, out m_ApplicationID, out m_DirectoryID, out m_ClientSecret);
            }
        }

        public static string GetCredentialString(string inApplicationID, string inDirectoryID, string inClientSecret)
        {

            string aKey1 = Common::GUID.GetGUID();
            byte[] aKeyByte = Common::ConvertMethod.String2UTF8Byte(aKey1);
            byte[] aCredentialByte = doGetCredential(aKey1, inApplicationID, inDirectoryID, inClientSecret);
            byte[] aLengthByte = Common::ConvertMethod.Int2BigEndianBytes(aCredentialByte.Length);

            // Layout: bytes 0-31 hold the key, bytes 32-35 the big-endian length, then the
            // ciphertext. For example, a 48-byte ciphertext gives an 84-byte buffer with length
            // bytes 00 00 00 30.
            byte[] aEncodeString = new byte[36 + aCredentialByte.Length];

            // Copies the first 32 UTF-8 bytes of the key, and Array.Copy throws if there are
            // fewer. Decoding rebuilds the key from just these 32 bytes.
            Array.Copy(aKeyByte, 0, aEncodeString, 0, 32);
            Array.Copy(aLengthByte, 0, aEncodeString, 32, 4);
            Array.Copy(aCredentialByte, 0, aEncodeString, 36, aCredentialByte.Length);

            return Common::ConvertMethod.Byte2Base64(new Common::CryptoP1(c_EncodeKey, c_EncodeKey, true).Encode(aEncodeString));

        }

        private static byte[] doGetCredential(string inKey, string inApplicationID, string inDirectoryID, string inClientSecret)
        {

            Common::BSTRX aCredentials = new Common::BSTRX(3);

            aCredentials[0] = inApplicationID;
            aCredentials[1] = inDirectoryID;
            aCredentials[2] = inClientSecret;

            byte[] aCredentialsBytes = Common::ConvertMethod.String2UTF8Byte(aCredentials.Plain);

            return new Common::CryptoP2(inKey).Encode(aCredentialsBytes);

        }

        public static void SetCredentialString(string inCredentialString, out string outApplicationID, out string outDirectoryID, out string outClientSecret)
        {

            byte[] aString = Common::ConvertMethod.Base642Byte(inCredentialString);
            byte[] aDecodeString = new Common::CryptoP1(c_EncodeKey, c_EncodeKey, true).Decode(aString);

            // At least one byte of ciphertext must follow the 36-byte header.
            if (aDecodeString.Length <= 36) { throw new Common::UserException("CredentialString Decode Error(Too Short)"); }

            byte[] aKeyByte = new byte[32];
            Array.Copy(aDecodeString, 0, aKeyByte, 0, 32);

            byte[] aLengthByte = new byte[4];
            Array.Copy(aDecodeString, 32, aLengthByte, 0, 4);

            string aKey = Common::ConvertMethod.UTF8Byte2String(aKeyByte);
            int aLength = Common::ConvertMethod.BigEndianBytes2Int(aLengthByte);

            byte[] aCredentialByte = new byte[aLength];
            // If the stored length exceeds the bytes after offset 36, Array.Copy throws
            // ArgumentException.
            Array.Copy(aDecodeString, 36, aCredentialByte, 0, aLength);

            doSetCredential(aKey, aCredentialByte, out outApplicationID, out outDirectoryID, out outClientSecret);

        }

        private static void doSetCredential(string inKey, byte[] inCredentialBytes, out string outApplicationID, out string outDirectoryID, out string outClientSecret)
        {

            byte[] aResultByte = new Common::CryptoP2(inKey).Decode(inCredentialBytes);

            Common::BSTRX aCredentials = new Common::BSTRX(Common::ConvertMethod.UTF8Byte2String(aResultByte), Common::BSTRX.StringStyle.Plain);

            // The indexes match the order doGetCredential wrote: application ID, directory ID,
            // client secret.
            outApplicationID = aCredentials[0];
            outDirectoryID = aCredentials[1];
            outClientSecret = aCredentials[2];

        }

        #endregion

    }
}
