/*
 * Keeps proxy settings in the User registry area under the Bridge system code, as one value named
 * WebProxyInfo. The EncodeString override passes the base string through CryptoP1 Encode when
 * reading and through Decode when writing, so the registry holds the encoded form while the base
 * class parses the plain form.
 */
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// WebProxy情報 [LevelUser用]
    /// </summary>
    public class WebProxyInfoLevelUser : WebProxyInfoBase
    {
        private const string c_CryptoKey = "YOUR_CRYPTO_KEY_HERE";
        private string c_RegKey = "WebProxyInfo";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WebProxyInfoLevelUser()
            : base()
        {
            using (RegReader l_RegReader = new RegReader(RegBase.RegTypeCode.User, BRGEnvironments.BridgeSystemCD))
            {
                // The registry value goes through the overridden setter, so it is decoded before
                // the base class parses it.
                EncodeString = l_RegReader.GetString(c_RegKey, string.Empty);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public override void Save()
        {
            using (RegWriter l_RegWriter = new RegWriter(RegBase.RegTypeCode.User, BRGEnvironments.BridgeSystemCD))
            {
                // The overridden getter returns the encoded string, and that is what gets written.
                l_RegWriter.SaveString(c_RegKey, EncodeString);
            }
        }

        /// <summary>
        /// EncodeString
        /// </summary>
        public override string EncodeString
        {
            get
            {
                CryptoP1 l_Crypto = new CryptoP1(c_CryptoKey);
                return l_Crypto.Encode(base.EncodeString);
            }
            set
            {
                CryptoP1 l_Crypto = new CryptoP1(c_CryptoKey);
                base.EncodeString = l_Crypto.Decode(value);
            }
        }
    }
}
