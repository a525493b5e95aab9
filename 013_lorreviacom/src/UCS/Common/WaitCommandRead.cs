/*
 * Holds a WaitMutex with one fixed name for read commands while the object lives, and disposes it
 * through the DisposeBase release.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common {
	/// <summary>
	/// 参照系コマンドの排他クラス
	/// </summary>
	public class WaitCommandRead : DisposeBase {
		private WaitMutex m_WaitMutex;
		
		/// <summary>参照系コマンドの排他クラスのコンストラクタ</summary>
		public WaitCommandRead() {
			AddRelease(new ReleaseMethod(doRelease));
			m_WaitMutex = new WaitMutex("lorrevia.com.UCS.Common.WaitCommandRead");
		}

		private void doRelease() {
			if (m_WaitMutex != null) {
				m_WaitMutex.Dispose();
			}
		}
	}
}
