/*
 * Converts an access key pair to and from a single Base64 credential string. Encoding joins both
 * keys with BSTRX and encrypts them with CryptoP2 under a fresh GUID. It then prepends 32 key
 * bytes and a 4-byte big-endian length, and encrypts the whole with CryptoP1 under the fixed
 * c_EncodeKey. Decoding removes these layers in reverse order. Because a new GUID is drawn on
 * every encode, two reads of CredentialString give different strings for the same keys.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    public class AWSCredential
    {
        private const string c_EncodeKey = "ENCODE_KEY_PLACEHOLDER";
        /// <summary>
        /// Payload layout before CryptoP1: 32 key bytes, then a 4-byte big-endian count, then that
        /// many CryptoP2 bytes. For example, 40 credential bytes give a 32 + 4 + 40 = 76-byte
        /// payload.
        /// </summary>
        private const int c_KeyLength = 32;
        private const int c_LengthSize = 4;

        public string AccessKey { get; set; }
        public string SecretAccessKey { get; set; }

        public AWSCredential(string inAccessKey, string inSecretAccessKey)
        {
            this.AccessKey = inAccessKey;
            this.SecretAccessKey = inSecretAccessKey;
        }

        /// <summary>
        /// Accepts only strings produced by GetCredentialString; decoding throws UserException when
        /// the decrypted payload is 36 bytes or fewer.
        /// </summary>
        public AWSCredential(string inCredentialString)
        {
            this.CredentialString = inCredentialString;
        }

        /// <summary>
        /// The getter re-encrypts on every read with a new GUID, so its results cannot be compared
        /// as strings to test whether the keys are equal.
        /// </summary>
        public string CredentialString
        {
            get
            {
                return AWSCredential.GetCredentialString(this.AccessKey, this.SecretAccessKey);
            }
            private set
            {
                string l_AccessKey;
                string l_SecretAccessKey;
                AWSCredential.SetCredentialString(value, out l_AccessKey, out l_SecretAccessKey);
                this.AccessKey = l_AccessKey;
                this.SecretAccessKey = l_SecretAccessKey;
            }
        }

        public static string GetCredentialString(string inAccessKey, string inSecretAccessKey)
        {
            string l_Key = GUID.GetGUID();
            byte[] l_KeyBytes = ConvertMethod.String2UTF8Byte(l_Key);

            byte[] l_CredentialBytes = doGetCredential(l_Key, inAccessKey, inSecretAccessKey);
            byte[] l_LengthBytes = ConvertMethod.Int2BigEndianBytes(l_CredentialBytes.Length);

            byte[] l_EncryptSource = new byte[AWSCredential.c_KeyLength + AWSCredential.c_LengthSize + l_CredentialBytes.Length];

            // The layout depends on the GUID text being 32 UTF-8 bytes: Array.Copy throws if it is
            // shorter, and SetCredentialString rebuilds the CryptoP2 key from exactly these 32
            // bytes.
            Array.Copy(l_KeyBytes, 0, l_EncryptSource, 0, AWSCredential.c_KeyLength);
            Array.Copy(l_LengthBytes, 0, l_EncryptSource, AWSCredential.c_KeyLength, AWSCredential.c_LengthSize);
            Array.Copy(l_CredentialBytes, 0, l_EncryptSource, AWSCredential.c_KeyLength + AWSCredential.c_LengthSize, l_CredentialBytes.Length);

            CryptoP1 l_CryptoP1 = new CryptoP1(c_EncodeKey, c_EncodeKey, true);

            return ConvertMethod.Byte2Base64(l_CryptoP1.Encode(l_EncryptSource));
        }

        private static byte[] doGetCredential(string inKey, string inAccessKey, string inSecretAccessKey)
        {
            BSTRX l_BSTRX = new BSTRX(2);
            l_BSTRX[0] = inAccessKey;
            l_BSTRX[1] = inSecretAccessKey;

            byte[] l_Bytes = ConvertMethod.String2UTF8Byte(l_BSTRX.Plain);

            CryptoP2 l_CryptoP2 = new CryptoP2(inKey);
            return l_CryptoP2.Encode(l_Bytes);
        }

        public static void SetCredentialString(string inCredentialString, out string outAccessKey, out string outSecretAccessKey)
        {
            byte[] l_Bytes = ConvertMethod.Base642Byte(inCredentialString);
            CryptoP1 l_CryptoP1 = new CryptoP1(c_EncodeKey, c_EncodeKey, true);
            byte[] l_DecodeParams = l_CryptoP1.Decode(l_Bytes);
            // A payload of 36 bytes or fewer cannot contain any credential bytes. If the stored
            // length exceeds the bytes that remain, or is negative, the Array.Copy below throws.
            if (l_DecodeParams.Length <= AWSCredential.c_KeyLength + AWSCredential.c_LengthSize)
            {
                throw new UserException("CredentialString Decode Error(Too Short)");
            }

            byte[] l_KeyBytes = new byte[AWSCredential.c_KeyLength];
            byte[] l_LengthBytes = new byte[AWSCredential.c_LengthSize];

            Array.Copy(l_DecodeParams, 0, l_KeyBytes, 0, AWSCredential.c_KeyLength);
            Array.Copy(l_DecodeParams, AWSCredential.c_KeyLength, l_LengthBytes, 0, AWSCredential.c_LengthSize);

            string l_Key = ConvertMethod.UTF8Byte2String(l_KeyBytes);
            int l_Length = ConvertMethod.BigEndianBytes2Int(l_LengthBytes);

            byte[] l_CredentialBytes = new byte[l_Length];
            Array.Copy(l_DecodeParams, AWSCredential.c_KeyLength + AWSCredential.c_LengthSize, l_CredentialBytes, 0, l_Length);

            doSetCredential(l_Key, l_CredentialBytes, out outAccessKey, out outSecretAccessKey);
        }

        private static void doSetCredential(string inKey, byte[] inCredentialBytes, out string outAccessKey, out string outSecretAccessKey)
        {
            CryptoP2 l_CryptoP2 = new CryptoP2(inKey);
            // Index 0 is the access key and index 1 the secret, the same order in which
            // doGetCredential wrote them.
            BSTRX l_BSTRX = new BSTRX(ConvertMethod.UTF8Byte2String(l_CryptoP2.Decode(inCredentialBytes)), BSTRX.StringStyle.Plain);
            
            outAccessKey = l_BSTRX[0];
            outSecretAccessKey = l_BSTRX[1];
        }
    }
}
