/*
 * Holds an AWS access key pair and converts it to and from a single Base64 credential string. The
 * string is built in two layers. First, the UTF-8 text of the two keys is encrypted with CryptoP2
 * under a key from GUID.GetGUID. Then a block is assembled as 32 bytes of that key, a 4-byte
 * big-endian length, and the encrypted bytes, and the whole block is encoded with CryptoP1 under
 * the class constant. SetCredentialString reverses each step in the opposite order. The inner key
 * travels inside the block, so decoding needs nothing besides the constant.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWS認証情報
    /// </summary>
    public class AWSCredential
    {
        #region  Property

        /// <summary>
        /// エンコードキー（固定値)
        /// </summary>
        private const string c_EncodeKey = "ENCODE_KEY_PLACEHOLDER";

        /// <summary>
        /// アクセスキー
        /// </summary>
        public string AccessKey { get; set; }

        /// <summary>
        /// シークレットアクセスキー
        /// </summary>
        public string SecretAccessKey { get; set; }

        #endregion  Property

        #region 構築処理

        /// <summary>
        ///  初期化
        /// </summary>
        /// <param name="inAccessKey">アクセスキー</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキー</param>
        public AWSCredential(string inAccessKey, string inSecretAccessKey)
        {
            // Direct assignment; no encoding takes place until CredentialString is read.
            AccessKey = inAccessKey;
            SecretAccessKey = inSecretAccessKey;
        }

        /// <summary>
        ///  初期化
        /// </summary>
        /// <param name="inCredentialString">Credentialバイナリ文字列</param>
        public AWSCredential(string inCredentialString)
        {
            // Routes through the private setter, so a malformed string throws here, inside the
            // constructor.
            CredentialString = inCredentialString;
        }

        #endregion 構築処理

        #region Credentialバイナリ文字列

        /// <summary>
        /// Credentialバイナリ文字列
        /// </summary>
        public string CredentialString
        {
            get
            {
                // Re-encodes the current keys on every read rather than returning a stored string.
                return GetCredentialString(AccessKey, SecretAccessKey);
            }
            private set
            {
                string tAccessKey, tSecretAccessKey;
                // Both out values are set together, so AccessKey and SecretAccessKey are only
                // assigned after the whole string has decoded.
                SetCredentialString(value, out tAccessKey, out tSecretAccessKey);
                AccessKey = tAccessKey;
                SecretAccessKey = tSecretAccessKey;
            }
        }

        /// <summary>
        /// Credentialバイナリ文字列作成
        /// </summary>
        /// <param name="inAccessKey">アクセスキー</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキー</param>
        /// <returns>Credentialバイナリ文字列</returns>
        public static string GetCredentialString(string inAccessKey, string inSecretAccessKey)
        {
            // The UTF-8 form of this key must be at least 32 bytes, or the copy into the first 32
            // bytes of the block throws; only those 32 bytes are stored.
            string tKey = GUID.GetGUID();

            byte[] tKeyBytes = ConvertMethod.String2UTF8Byte(tKey);
            byte[] tCRBytes = doGetCredential(tKey, inAccessKey, inSecretAccessKey);
            // Records the inner ciphertext length so the decoder knows where it ends, e.g. 48
            // encrypted bytes give 00 00 00 30.
            byte[] tSizeBytes = ConvertMethod.Int2BigEndianBytes(tCRBytes.Length);

            // Layout is 32 key bytes, then 4 length bytes, then the ciphertext; 48 encrypted bytes
            // make an 84-byte block.
            byte[] tTotalBytes = new byte[4 + 32 + tCRBytes.Length];

            System.Array.Copy(tKeyBytes, 0, tTotalBytes, 0, 32);
            System.Array.Copy(tSizeBytes, 0, tTotalBytes, 32, 4);
            System.Array.Copy(tCRBytes, 0, tTotalBytes, 36, tCRBytes.Length);

            // The outer layer uses the class constant for both of its key arguments, so any
            // instance can decode what another produced.
            CryptoP1 tEncode = new CryptoP1(c_EncodeKey, c_EncodeKey, true);

            return ConvertMethod.Byte2Base64(tEncode.Encode(tTotalBytes));
        }

        /// <summary>
        /// Credential取得
        /// </summary>
        /// <param name="inKey">キー</param>
        /// <param name="inAccessKey">アクセスキー</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキー</param>
        /// <returns>暗号化されたCredential</returns>
        private static byte[] doGetCredential(string inKey, string inAccessKey, string inSecretAccessKey)
        {
            // Packs both keys into one two-field BSTRX so that a single decryption recovers them
            // in the same order.
            BSTRX tBSTRX = new BSTRX(2);

            tBSTRX[0] = inAccessKey;
            tBSTRX[1] = inSecretAccessKey;

            byte[] tBytes = ConvertMethod.String2UTF8Byte(tBSTRX.Plain);

            // The per-string key decides the inner encryption, and SetCredentialString must
            // rebuild CryptoP2 from the same 32 stored bytes.
            CryptoP2 tCryptoP2 = new CryptoP2(inKey);
            return tCryptoP2.Encode(tBytes);
        }

        /// <summary>
        /// Credentialバイナリ文字列発行
        /// </summary>
        /// <param name="inCredentialString">Credentialバイナリ文字列</param>
        /// <param name="outAccessKey">アクセスキー</param>
        /// <param name="outSecretAccessKey">シークレットアクセスキー</param>
        public static void SetCredentialString(string inCredentialString, out string outAccessKey, out string outSecretAccessKey)
        {
            byte[] tBytes = ConvertMethod.Base642Byte(inCredentialString);

            CryptoP1 tCryptoP1 = new CryptoP1(c_EncodeKey, c_EncodeKey, true);
            byte[] tUntieBytes = tCryptoP1.Decode(tBytes);

            // A valid block needs more than the 36 header bytes, so 36 or fewer bytes is rejected
            // before any offsets are read.
            if (tUntieBytes.Length <= 36)
            {
                throw new UserException("CredentialString Decode Error(Too Short)");
            }

            byte[] tKeyBytes = new byte[32];
            byte[] tSizeBytes = new byte[4];

            System.Array.Copy(tUntieBytes, 0, tKeyBytes, 0, 32);
            System.Array.Copy(tUntieBytes, 32, tSizeBytes, 0, 4);

            string tKey = ConvertMethod.UTF8Byte2String(tKeyBytes);

            // The length comes from the block itself; if it exceeds the bytes that follow offset
            // 36, the next Array.Copy throws.
            int tSize = ConvertMethod.BigEndianBytes2Int(tSizeBytes);

            byte[] tCredentialBytes = new byte[tSize];
            System.Array.Copy(tUntieBytes, 36, tCredentialBytes, 0, tSize);

            // Only the first 32 bytes are turned back into text, matching what GetCredentialString
            // stored.
            doSetCredential(tKey, tCredentialBytes, out outAccessKey, out outSecretAccessKey);
        }

        /// <summary>
        /// Credentialバイナリ文字列変換
        /// </summary>
        /// <param name="inKey">キー</param>
        /// <param name="inCredentialBytes">暗号化されたCredential</param>
        /// <param name="outAccessKey">アクセスキー</param>
        /// <param name="outSecretAccessKey">シークレットアクセスキー</param>
        private static void doSetCredential(string inKey, byte[] inCredentialBytes, out string outAccessKey, out string outSecretAccessKey)
        {
            CryptoP2 tCryptoP2 = new CryptoP2(inKey);
            byte[] tBytes = tCryptoP2.Decode(inCredentialBytes);

            BSTRX tBSTRX = new BSTRX(ConvertMethod.UTF8Byte2String(tBytes), BSTRX.StringStyle.Plain);

            // Field 0 is the access key and field 1 the secret, the order doDetCredential wrote
            // them in.
            outAccessKey = tBSTRX[0];
            outSecretAccessKey = tBSTRX[1];
        }

        #endregion Credentialバイナリ文字列
    }
}
