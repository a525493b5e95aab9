/*
 * Static access point for LB4 system constants and shared environment objects. SystemCD and the
 * service and owner codes are returned directly. The two owner IDs are looked up through
 * Code_OwnerCD on first use and cached in static fields. BRGEnvironments is built once for
 * SystemCD under a process-range WaitMutex, with a null check both before and after taking the
 * mutex.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>LB4環境アクセス</summary>
	public class LB4Environments
	{
		/// <summary>LB4システムのシステムCD</summary>
		public static string SystemCD { get { return "LB4";  } }

        /// <summary>サービス名</summary>
		public static string AgentServiceName { get { return BRGEnvironments_Service.LB4AgentSRV; } }

		/// <summary>Bridge共通のオーナーCD</summary>
		public static string PublicOwnerCD { get { return BRGEnvironments.BridgeSystemCD; } }

		/// <summary>Bridge共通のオーナーID</summary>
		public static string PublicOwnerID 
		{
			get 
			{
				// The ID is looked up once and then cached. If the lookup returns null, it is
				// looked up again on the next access.
				if (s_PublicOwnerID == null) s_PublicOwnerID = Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD);
				return s_PublicOwnerID;
			}
		}
		private static string s_PublicOwnerID = null;

		/// <summary>UCS共通のオーナーCD</summary>
		public static string UCSOwnerCD { get { return UCSEnvironments.SystemCD; } }

		/// <summary>UCS共通のオーナーID</summary>
		public static string UCSOwnerID 
		{
			get 
			{
				if (s_UCSOwnerID == null) s_UCSOwnerID = Code_OwnerCD.GetID(UCSEnvironments.SystemCD);
				return s_UCSOwnerID;
			}
		}
		private static string s_UCSOwnerID = null;

		///-------------------------------------------------------------

		/// <summary>環境アクセスオブジェクトインスタンス</summary>
		public static BRGEnvironments BRGEnvironments
		{ 
			get 
			{
				if (s_BRGEnvironments == null)
				{
					using (new WaitMutex(c_BRGEnvironmentsLock, WaitMutex.MutexRangeCode.Process))
					{
						// It is constructed with SystemCD "LB4", so the INIFileFolderPath used by
						// the INI classes comes from an environment built for this system code.
						if (s_BRGEnvironments == null) s_BRGEnvironments = new BRGEnvironments(SystemCD);
					}
				}
				return s_BRGEnvironments ;
			} 
		}

		private  static  BRGEnvironments s_BRGEnvironments = null;
		private const string c_BRGEnvironmentsLock = "lorrevia.com.LB4.Common.LB4Environments.BRGEnvironments";

		///-------------------------------------------------------------
		/// <summary>コンストラクタ</summary>
		public LB4Environments()
		{ }

	}
}
