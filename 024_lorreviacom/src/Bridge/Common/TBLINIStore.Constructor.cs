/*
 * Supplies the parameterless constructor for the partial TBLINIStore record class.
 */
using lorrevia.com.Bridge;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common {
	public partial class TBLINIStore:TBLINIStore_Base {
		public TBLINIStore() {
			// NOP
		}
	}
}
