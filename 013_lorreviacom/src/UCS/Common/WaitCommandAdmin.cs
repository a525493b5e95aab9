/*
 * Holds a WaitMutex with one fixed name for admin commands while the object lives, and disposes it
 * through the DisposeBase release.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common {
	/// <summary>
	/// コマンドの管理系の排他クラス
	/// </summary>
	public class WaitCommandAdmin : DisposeBase {
		private WaitMutex m_WaitMutex;
		
		/// <summary>コマンドの管理系の排他クラスのコンストラクタ</summary>
		public WaitCommandAdmin() {
			AddRelease(new ReleaseMethod(doRelease));
			m_WaitMutex = new WaitMutex("lorrevia.com.UCS.Common.WaitCommandAdmin");
		}

		private void doRelease() {
			if (m_WaitMutex != null) {
				m_WaitMutex.Dispose();
			}
		}
	}
}
