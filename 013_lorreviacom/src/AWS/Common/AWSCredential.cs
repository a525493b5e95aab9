/*
 * Holds an AWS access key and secret access key and converts them to and from one opaque Base64
 * credential string. Encoding packs the two keys with BSTRX and encrypts them with CryptoP2, keyed
 * by a GUID string. It then prefixes the GUID text and a four-byte payload length, encrypts the
 * whole buffer with CryptoP1 under the class constant, and Base64-encodes the result.
 * SetCredentialString runs the same steps backwards, reading the GUID from the header to rebuild
 * the CryptoP2 key. The string constructor and the CredentialString property both go through these
 * static methods, so the two key properties are the only per-instance state.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWS証明書クラス
    /// </summary>
    public class AWSCredential
    {
        #region メンバー

        /// <summary>
        /// 暗号化キー
        /// </summary>
        private const string c_EncodeKey = "<ENCODE_KEY_PLACEHOLDER>";

        /// <summary>
        /// APIキー
        /// </summary>
        public string AccessKey { get; set; }

        /// <summary>
        /// シークレットアクセスキー
        /// </summary>
        public string SecretAccessKey { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// AWS証明書クラスを生成します。
        /// </summary>
        /// <param name="inAccessKey">APIキー</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキー</param>
        public AWSCredential(string inAccessKey, string inSecretAccessKey)
        {
            //パラメータ設定
            AccessKey = inAccessKey;
            SecretAccessKey = inSecretAccessKey;
        }

        /// <summary>
        /// AWS証明書クラスを生成します。
        /// </summary>
        /// <param name="inCredentialString">AWS証明書文字列</param>
        public AWSCredential(string inCredentialString)
        {
            // Decodes through the private CredentialString setter, so a string that cannot be
            // decoded makes this constructor throw.
            CredentialString = inCredentialString;
        }

        #endregion

        #region 文字列化

        /// <summary>
        /// AWS証明書文字列
        /// </summary>
        public string CredentialString
        {
            get
            {
                // Builds a fresh encoded string from the current keys on every read; it does not
                // return the string given to the constructor.
                return GetCredentialString(AccessKey, SecretAccessKey);
            }
            private set
            {
                // Decodes into locals first and assigns both properties only after
                // SetCredentialString returns, so a failed decode leaves them unassigned.
                SetCredentialString(value, out string outAccessKey, out string outSecretAccessKey);
                AccessKey = outAccessKey;
                SecretAccessKey = outSecretAccessKey;
            }
        }

        /// <summary>
        /// AWS証明書文字列を取得します。
        /// </summary>
        /// <param name="inAccessKey">APIキー</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキー</param>
        /// <returns>AWS証明書文字列</returns>
        public static string GetCredentialString(
            string inAccessKey, 
            string inSecretAccessKey)
        {
            //ガイド
            string strGuid = GUID.GetGUID();
            // The header reserves exactly 32 bytes for this text. GUID.GetGUID must therefore
            // yield at least 32 UTF-8 bytes, and anything past the 32nd byte never reaches the
            // decoder.
            byte[] GuidBytes = ConvertMethod.String2UTF8Byte(strGuid);

            //証明書部分
            byte[] DecodeBytes = doGetCredential(strGuid, inAccessKey, inSecretAccessKey);
            // The payload length is stored so the decoder can tell where the CryptoP2 output ends
            // inside the decrypted buffer.
            byte[] DecodeBytesLengthBigEndian = ConvertMethod.Int2BigEndianBytes(DecodeBytes.Length);

            //連結
            byte[] Bytes = new byte[36 + DecodeBytes.Length];

            // The layout is bytes 0-31 for the GUID text, 32-35 for the payload length and 36
            // onward for the payload. For example, a 40-byte payload gives a 76-byte buffer with
            // the payload at offsets 36-75.
            Array.Copy(GuidBytes, 0, Bytes, 0, 32);
            Array.Copy(DecodeBytesLengthBigEndian, 0, Bytes, 32, 4);
            Array.Copy(DecodeBytes, 0, Bytes, 36, DecodeBytes.Length);

            //暗号化・文字列化
            CryptoP1 MyCrypto = new CryptoP1(c_EncodeKey, c_EncodeKey, true);

            // The outer CryptoP1 layer takes c_EncodeKey for both string arguments, and
            // SetCredentialString must build CryptoP1 the same way to reverse it.
            return ConvertMethod.Byte2Base64(MyCrypto.Encode(Bytes));
        }

        /// <summary>
        /// AWSアカウントデータのバイト配列暗号化（実処理）
        /// </summary>
        /// <param name="inKey">ガイド</param>
        /// <param name="inAccessKey">ACCESSキー</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキー</param>
        /// <returns>暗号化バイト配列</returns>
        private static byte[] doGetCredential(
            string inKey,
            string inAccessKey,
            string inSecretAccessKey)
        {
            //BSTRX変換
            string strKaifu = new BSTRX(2)
            {
                [0] = inAccessKey,
                [1] = inSecretAccessKey
            }.Plain;

            //バイト配列へ
            byte[] DecodeBytes = ConvertMethod.String2UTF8Byte(strKaifu);

            //暗号化                
            CryptoP2 MyCrypto = new CryptoP2(inKey);

            // The GUID text is the CryptoP2 key, which is why GetCredentialString keeps that text
            // in the header. BSTRX slot 0 holds the access key and slot 1 the secret, the order
            // doSetCredential reads back.
            return MyCrypto.Encode(DecodeBytes);
        }

        /// <summary>
        /// AWS証明書文字列をセットします。
        /// </summary>
        /// <param name="inCredentialString">AWS証明書文字列</param>
        /// <param name="outAccessKey">APIキー</param>
        /// <param name="outSecretAccessKey">シークレットアクセスキー</param>
        public static void SetCredentialString(
            string inCredentialString, 
            out string outAccessKey, out string outSecretAccessKey)
        {
            //B64文字列の復号化
            byte[] Bytes = ConvertMethod.Base642Byte(inCredentialString);
            CryptoP1 MyCrypto = new CryptoP1(c_EncodeKey, c_EncodeKey, true);
            byte[] GuidDecodeBytes = MyCrypto.Decode(Bytes);
            // A valid buffer holds the 36-byte header plus at least one payload byte, so 36 bytes
            // or fewer is rejected before any slicing.
            if (GuidDecodeBytes.Length <= 36)
            {
                throw new UserException("CredentialString Decode Error(Too Short)");
            }

            //生成を逆に切り分ける
            //証明書部分
            byte[] GuidBytes = new byte[32];
            byte[] DecodeLengthBytes = new byte[4];

            // Takes exactly 32 bytes as the GUID key, matching the fixed width written by
            // GetCredentialString.
            Array.Copy(GuidDecodeBytes, 0, GuidBytes, 0, 32);
            Array.Copy(GuidDecodeBytes, 32, DecodeLengthBytes, 0, 4);

            //切り分け処理
            string guid = ConvertMethod.UTF8Byte2String(GuidBytes);
            // Reads back the length written at offset 32. If it claims more bytes than follow the
            // header, the Array.Copy below throws ArgumentException, and any bytes beyond that
            // length are ignored.
            int inDecodeLength = ConvertMethod.BigEndianBytes2Int(DecodeLengthBytes);

            byte[] inDecodeBytes = new byte[inDecodeLength];
            Array.Copy(GuidDecodeBytes, 36, inDecodeBytes, 0, inDecodeLength);

            //解析
            doSetCredential(guid, inDecodeBytes, out outAccessKey, out outSecretAccessKey);
        }

        /// <summary>
        /// AWSアカウントデータのバイト配列復号化（実処理）
        /// </summary>
        /// <param name="inKey">ガイド</param>
        /// <param name="inCredentialBytes">証明書バイト配列</param>
        /// <param name="outAccessKey">ACCESSキー</param>
        /// <param name="outSecretAccessKey">シークレットアクセスキー</param>
        private static void doSetCredential(
            string inKey, byte[] inCredentialBytes,
            out string outAccessKey, out string outSecretAccessKey)
        {
            //復号化
            CryptoP2 MyCrypto = new CryptoP2(inKey);
            byte[] bytes = MyCrypto.Decode(inCredentialBytes);
            // The decrypted bytes are read as UTF-8 and split by BSTRX in the same Plain style
            // used when encoding, so index 0 is the access key and index 1 the secret.
            BSTRX bstrx = new BSTRX(ConvertMethod.UTF8Byte2String(bytes), BSTRX.StringStyle.Plain);
            outAccessKey = bstrx[0];
            outSecretAccessKey = bstrx[1];
        }

        #endregion

    }
}
