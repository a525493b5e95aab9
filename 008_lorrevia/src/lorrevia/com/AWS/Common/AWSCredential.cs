/*
 * Packs an access key and a secret access key into one Base64 credential string and unpacks them
 * again. Packing puts the two keys in a two-item BSTRX and encrypts it with CryptoP2 under a
 * per-call key from GUID.GetGUID. It then prefixes 32 bytes of that key and a 4-byte big-endian
 * length, encrypts the whole buffer again with CryptoP1 under the fixed class key, and
 * Base64-encodes the result. Unpacking reverses each layer in the opposite order. The instance
 * form exposes the pair through CredentialString, whose getter repacks on every read.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWSクレデンシャルに関する機能を提供します。
    /// </summary>
    public class AWSCredential
    {
        // 暗号化固定キー
        private const string c_EncodeKey = "ENCODE_KEY_PLACEHOLDER";

        // キー文字列のバイト長
        private const int c_KeyLength = 32;

        /// <summary>
        /// アクセスキーを取得または設定します。
        /// </summary>
        public string AccessKey { get; set; }

        /// <summary>
        /// シークレットアクセスキーを取得または設定します。
        /// </summary>
        public string SecretAccessKey { get; set; }

        /// <summary>
        /// 新しいAWSクレデンシャルのインスタンスを初期化します。
        /// </summary>
        /// <param name="inAccessKey">アクセスキー</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキー</param>
        public AWSCredential(string inAccessKey, string inSecretAccessKey)
        {
            AccessKey = inAccessKey;
            SecretAccessKey = inSecretAccessKey;
        }

        /// <summary>
        /// 新しいAWSクレデンシャルのインスタンスをクレデンシャル文字列から初期化します。
        /// </summary>
        /// <param name="inCredentialString">クレデンシャル文字列</param>
        public AWSCredential(string inCredentialString)
        {
            // Routes through the private CredentialString setter, so a malformed string throws
            // here and no instance is returned.
            CredentialString = inCredentialString;
        }

        /// <summary>
        /// クレデンシャル文字列を取得または設定します。
        /// </summary>
        public string CredentialString
        {
            get
            {
                // Each read builds a fresh packed string through GetCredentialString with a key
                // from GUID.GetGUID, so two reads need not return the same text; compare the keys,
                // not the strings.
                return GetCredentialString(AccessKey, SecretAccessKey);
            }
            private set
            {
                string mAccessKey;
                string mSecretAccessKey;
                // Both keys are assigned only after decoding has succeeded.
                SetCredentialString(value, out mAccessKey, out mSecretAccessKey);
                AccessKey = mAccessKey;
                SecretAccessKey = mSecretAccessKey;
            }
        }

        /// <summary>
        /// クレデンシャル文字列を取得します。
        /// </summary>
        /// <param name="inAccessKey">アクセスキー</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキー</param>
        /// <returns>クレデンシャル文字列</returns>
        public static string GetCredentialString(string inAccessKey, string inSecretAccessKey)
        {
            // The key string's UTF-8 form must be at least 32 bytes or the copy below throws, and
            // only those first 32 bytes are stored. Decoding rebuilds the CryptoP2 key from them,
            // so a round trip works only when the key encodes to exactly 32 bytes.
            string mKey = GUID.GetGUID();

            byte[] mKeyBytes = ConvertMethod.String2UTF8Byte(mKey);
            byte[] mCredentialBytes = doGetCredential(mKey, inAccessKey, inSecretAccessKey);
            byte[] mCredentialLengthBytes = ConvertMethod.Int2BigEndianBytes(mCredentialBytes.Length);

            // Layout before the outer encryption, for a 48-byte inner credential: bytes 0-31 hold
            // the key, 32-35 hold the length 48 in big-endian order, and 36-83 hold the
            // credential, 84 bytes in all.
            byte[] mCredentialStringBytes = new byte[c_KeyLength + sizeof(int) + mCredentialBytes.Length];

            Array.Copy(mKeyBytes, 0, mCredentialStringBytes, 0, c_KeyLength);
            Array.Copy(mCredentialLengthBytes, 0, mCredentialStringBytes, c_KeyLength, sizeof(int));
            Array.Copy(mCredentialBytes, 0, mCredentialStringBytes, c_KeyLength + sizeof(int), mCredentialBytes.Length);

            // The fixed key is passed for both of CryptoP1's first two arguments;
            // SetCredentialString must build CryptoP1 with identical arguments to decode.
            CryptoP1 mCryptoP1 = new CryptoP1(c_EncodeKey, c_EncodeKey, true);
            byte[] mCredentialStringBytes_Encode = mCryptoP1.Encode(mCredentialStringBytes);

            return ConvertMethod.Byte2Base64(mCredentialStringBytes_Encode);
        }

        // キー、アクセスキー、シークレットアクセスキーで、クレデンシャルを取得
        private static byte[] doGetCredential(string inKey, string inAccessKey, string inSecretAccessKey)
        {
            // Index 0 holds the access key and index 1 the secret; doSetCredential reads them back
            // by the same indexes.
            BSTRX mPlainString = new BSTRX(2);
            mPlainString[0] = inAccessKey;
            mPlainString[1] = inSecretAccessKey;

            byte[] mPlainBytes = ConvertMethod.String2UTF8Byte(mPlainString.Plain);

            CryptoP2 mCryptoP2 = new CryptoP2(inKey);
            return mCryptoP2.Encode(mPlainBytes);
        }

        /// <summary>
        /// クレデンシャル文字列から、アクセスキー、シークレットアクセスキーを取得します。
        /// </summary>
        /// <param name="inCredentialString">クレデンシャル文字列</param>
        /// <param name="outAccessKey">アクセスキー</param>
        /// <param name="outSecretAccessKey">シークレットアクセスキー</param>
        public static void SetCredentialString(string inCredentialString, out string outAccessKey, out string outSecretAccessKey)
        {
            byte[] mCredentialStringBytes = ConvertMethod.Base642Byte(inCredentialString);

            CryptoP1 mCryptoP1 = new CryptoP1(c_EncodeKey, c_EncodeKey, true);
            byte[] mCredentialStringBytes_Decode = mCryptoP1.Decode(mCredentialStringBytes);

            // At least one byte must follow the 36-byte header; a buffer of 36 bytes or fewer is
            // rejected as too short.
            if (mCredentialStringBytes_Decode.Length <= c_KeyLength + sizeof(int))
            {
                throw new UserException("CredentialString Decode Error(Too Short)");
            }

            byte[] mKeyBytes = new byte[c_KeyLength];
            byte[] mCredentialLengthBytes = new byte[sizeof(int)];

            Array.Copy(mCredentialStringBytes_Decode, 0, mKeyBytes, 0, c_KeyLength);
            Array.Copy(mCredentialStringBytes_Decode, c_KeyLength, mCredentialLengthBytes, 0, sizeof(int));

            string mkey = ConvertMethod.UTF8Byte2String(mKeyBytes);
            // The length comes from the packed data itself. A negative value makes the array
            // allocation throw OverflowException, and a value larger than the bytes after offset
            // 36 makes Array.Copy throw ArgumentException. Bytes past the declared length are
            // ignored.
            int mCredentialLength = ConvertMethod.BigEndianBytes2Int(mCredentialLengthBytes);

            byte[] mCredentialBytes = new byte[mCredentialLength];

            Array.Copy(mCredentialStringBytes_Decode, c_KeyLength + sizeof(int), mCredentialBytes, 0, mCredentialLength);

            // 文字列配列として、mCredentialBytesの中身をセットします。
            doSetCredential(mkey, mCredentialBytes, out outAccessKey, out outSecretAccessKey);

        }
        
        // キーとクレデンシャルバイトから、アクセスキー、シークレットアクセスキーを文字列配列用いて取得
        private static void doSetCredential(string inKey, byte[] inCredentialBytes, out string outAccessKey, out string outSecretAccessKey)
        {
            // Decoding needs the CryptoP2 key rebuilt from the stored 32 bytes; the plaintext is
            // then split back into the two-item BSTRX.
            CryptoP2 mCryptoP2 = new CryptoP2(inKey);

            byte[] mPlainBytes = mCryptoP2.Decode(inCredentialBytes);

            BSTRX mPlainString = new BSTRX(ConvertMethod.UTF8Byte2String(mPlainBytes), BSTRX.StringStyle.Plain);

            outAccessKey = mPlainString[0];
            outSecretAccessKey = mPlainString[1];
        }

    }
}
