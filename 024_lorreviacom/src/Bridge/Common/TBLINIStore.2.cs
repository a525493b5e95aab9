using lorrevia.com.Bridge;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Type;

namespace lorrevia.com.Bridge.Common {
	public partial class TBLINIStore:TBLINIStore_Base {
		/// <summary>
		/// Typed record for table D01T; the record logic lives in TBLINIStore_Base.
		/// </summary>
		public TBLINIStore() {
			// NOP
		}
		public TBLINIStore(DBReaderBase inReader):base(inReader) {
			// NOP
		}
        public TBLINIStore(string inEncodedObject) : base(inEncodedObject) {
            // NOP
        }
	}
}
