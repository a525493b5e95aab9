/*
 * Uses the same encoded form as APICredential, except that the CryptoP2 key is Key followed by a
 * fixed suffix. An encoded string can therefore be read back only with the Key it was created
 * under.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// APIの統合クレデンシャル管理用
    /// （ユニークキー対応バージョン）
    /// </summary>
    public class APICredential2
    {
        public string Key { get; private set; }
        /// <summary>
        /// This is rebuilt from Key on every use, so Key must be set before EncodeString is read or
        /// assigned.
        /// </summary>
        private string EncodeKey { get { return this.Key + "YOUR_CREDENTIAL_ENCODE_KEY_SUFFIX"; } }
        public string AccountID { get; private set; }
        public string AuthToken { get; private set; }
        public APICredential2(string inKey, string inAccountID, string inAuthToken)
        {
            this.Key = inKey;
            this.AccountID = inAccountID;
            this.AuthToken = inAuthToken;
        }
        public APICredential2(string inKey, string inEncodeString)
        {
            this.Key = inKey;
            // Key is assigned on the line above because the setter builds its CryptoP2 from
            // EncodeKey.
            this.EncodeString = inEncodeString;
        }
        /// <summary>
        /// Slot 0 holds AccountID and slot 1 holds AuthToken, for both encoding and decoding. A
        /// null or empty input sets both values to empty strings.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX l_Value = new BSTRX(2);
                l_Value[0] = this.AccountID;
                l_Value[1] = this.AuthToken;
                CryptoP2 cp2 = new CryptoP2(this.EncodeKey);
                return cp2.Encode(l_Value.Plain);
            }
            private set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.AccountID = string.Empty;
                    this.AuthToken = string.Empty;
                    return;
                }
                CryptoP2 cp2 = new CryptoP2(this.EncodeKey);
                BSTRX l_Value = new BSTRX(cp2.Decode(value), BSTRX.StringStyle.Plain);
                this.AccountID = l_Value[0];
                this.AuthToken = l_Value[1];
            }
        }
    }
}
