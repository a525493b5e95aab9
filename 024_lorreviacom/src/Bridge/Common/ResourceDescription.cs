/*
 * Lazily creates one BRGResource for the "BRGCode" resource and forwards message lookups to it;
 * every Description property shown here calls it.
 */
using lorrevia.com.Bridge.Common.Resource;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// リソースのよく使うものを提供するハブクラス
	/// </summary>
	public class ResourceDescription {
		private static BRGResource s_BRGResource;
		public static BRGResource BRGResource {
			get {
				if (s_BRGResource == null) s_BRGResource = new BRGResource("BRGCode");
				return s_BRGResource;
			}
		}

		/// <summary>
		/// inMessageValues are passed through unchanged, for example the password symbol list.
		/// </summary>
		public static string GetMessage(string inMessageKey, params string[] inMessageValues) {
			return BRGResource.GetMessage(inMessageKey, inMessageValues);
		}
	}
}
