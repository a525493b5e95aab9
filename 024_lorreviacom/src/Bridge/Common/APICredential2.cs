/*
 * Uses the same two-field packing as APICredential, but the CryptoP2 key is built from a
 * caller-supplied Key plus a constant suffix. A string encoded under one Key must therefore be
 * decoded by an instance created with that same Key.
 */
namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// API認証情報
	/// キーを固定値でなく、外部から与える
	/// </summary>
	public class APICredential2 {
		public string Key { get; private set; }
		/// <summary>
		/// Both the encode and the decode go through this combined key, so changing Key changes the
		/// key that CryptoP2 receives.
		/// </summary>
		private string EncodeKey {
			get {
				return Key + "<API_CREDENTIAL_KEY_SUFFIX>";
			}
		}

		public string AccountID { get; private set; }

		public string AuthToken { get; private set; }

		public APICredential2(string inKey, string inAccountID, string inAuthToken) {
			Key = inKey;
			AccountID = inAccountID;
			AuthToken = inAuthToken;
		}
		/// <summary>
		/// Key is assigned before EncodeString because the setter's decode reads EncodeKey, which
		/// depends on Key.
		/// </summary>
		public APICredential2(string inKey, string inEncodeString) {
			Key = inKey;
			EncodeString = inEncodeString;
		}

		public string EncodeString {
			get {
				BSTRX csv = new BSTRX(2);
				csv[0] = AccountID;
				csv[1] = AuthToken;
				return (new CryptoP2(EncodeKey)).Encode(csv.Plain);
			}
			private set {
				if (string.IsNullOrEmpty(value)) {
					AccountID = string.Empty;
					AuthToken = string.Empty;
				} else {
					BSTRX csv = new BSTRX((new CryptoP2(EncodeKey)).Decode(value), BSTRX.StringStyle.Plain);

					AccountID = csv[0];
					AuthToken = csv[1];
				}
			}
		}
	}
}
