/*
 * Holds an account ID and an auth token and converts them to and from one encoded string. The
 * getter packs both into a two-slot BSTRX and encodes its Plain form with CryptoP2 under the class
 * constant key. The private setter reverses these steps.
 */
namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// API認証情報(固定キーで暗号化)
	/// </summary>
	public class APICredential {
		private const string c_Key = "<API_CREDENTIAL_KEY>";

		public string AccountID { get; private set; }

		public string AuthToken { get; private set; }

		/// <summary>
		/// 認証文字列
		/// </summary>
		public APICredential(string inAccountID, string inAuthToken) {
			AccountID = inAccountID;
			AuthToken = inAuthToken;
		}
		public APICredential(string inEncodeString) {
			EncodeString = inEncodeString;
		}

		public string EncodeString {
			get {
				BSTRX csv = new BSTRX(2);
				csv[0] = AccountID;
				csv[1] = AuthToken;
				return (new CryptoP2(c_Key)).Encode(csv.Plain);
			}
			// Null or empty input sets both properties to empty strings instead of being decoded.
			private set {
				if (string.IsNullOrEmpty(value)) {
					AccountID = string.Empty;
					AuthToken = string.Empty;
				} else {
					BSTRX csv = new BSTRX((new CryptoP2(c_Key)).Decode(value), BSTRX.StringStyle.Plain);

					AccountID = csv[0];
					AuthToken = csv[1];
				}
			}
		}
	}
}
