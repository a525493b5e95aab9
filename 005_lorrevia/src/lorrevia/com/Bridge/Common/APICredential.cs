/*
 * Holds an account ID and an auth token, and converts the pair to a single encoded string and back
 * using CryptoP2 under the fixed key c_Key.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// APIの統合クレデンシャル管理用
    /// </summary>
    public class APICredential
    {
        private const string c_Key = "YOUR_CREDENTIAL_ENCODE_KEY";
        public string AccountID { get; private set; }
        public string AuthToken { get; private set; }
        public APICredential(string inAccountID, string inAuthToken)
        {
            this.AccountID = inAccountID;
            this.AuthToken = inAuthToken;
        }
        public APICredential(string inEncodeString)
        {
            this.EncodeString = inEncodeString;
        }
        /// <summary>
        /// The getter puts AccountID in slot 0 and AuthToken in slot 1 of a two-slot BSTRX and
        /// encodes its Plain form. The setter is reached only through the string constructor and
        /// reads the same two slots back. A null or empty string sets both values to empty strings
        /// without any decoding.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX l_Value = new BSTRX(2);
                l_Value[0] = AccountID;
                l_Value[1] = AuthToken;
                CryptoP2 cp2 = new CryptoP2(c_Key);
                return cp2.Encode(l_Value.Plain);
            }
            private set
            {
                if (string.IsNullOrEmpty(value))
                {
                    AccountID = string.Empty;
                    AuthToken = string.Empty;
                    return;
                }
                CryptoP2 cp2 = new CryptoP2(c_Key);
                BSTRX l_Value = new BSTRX(cp2.Decode(value), BSTRX.StringStyle.Plain);
                AccountID = l_Value[0];
                AuthToken = l_Value[1];
            }
        }
    }
}
