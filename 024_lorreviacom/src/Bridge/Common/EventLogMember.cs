using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Event Log一覧
	/// </summary>
	public class EventLogMember
	{
		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inLogName">log名称</param>
		public EventLogMember( string inLogName ) : this( inLogName, inLogName ) { }

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inLogName">log名称</param>
		/// <param name="inLogDisplayName">log表示名称</param>
		public EventLogMember( string inLogName, string inLogDisplayName )
		{
			LogName = inLogName;
			LogDisplayName = inLogDisplayName;
			// IsStandard is fixed at construction from the log name, compared without case.
			IsStandard = CheckStandardEventLog( LogName );
		}

		/// <summary>
		/// Event log一覧の取得
		/// </summary>
		private static EventLogMember[] s_EventLogMembers = null;

		/// <summary>
		/// Event log一覧の取得
		/// </summary>
		private static EventLogMember[] s_EventLogMembers_OldAPI = null;

		/// <summary>
		/// Event log一覧の取得
		/// </summary>
		public static EventLogMember[] EventLogMembers
		{
			get
			{
				// The list is built once per process and cached; logs added later are not seen
				// until restart.
				if ( s_EventLogMembers == null )
				{
					// OldAPI 一覧
					List<EventLogMember> memberList = doGetEventMemberList_OldAPI();
					// NewAPI - ServerOS 2008以降、WinVISTA 以降の場合
					if ( EventLogData.APIType == EventLogData.APITypeCode.Type2 )
					{
						doAddEventLogMembers_NewAPI( memberList );
					}
					// Sorting puts the standard logs first, then orders by display name and then
					// by log name.
					memberList.Sort( Compare );
					s_EventLogMembers = memberList.ToArray();
				}
				return s_EventLogMembers;
			}
		}
		/// <summary>
		/// 追加分の登録 (NewAPI). A method of its own: Mono has no Eventing.Reader, and the caller must still
		/// compile there (Linux takes the old API only).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private static void doAddEventLogMembers_NewAPI( List<EventLogMember> memberList )
		{
			// 追加分の登録
			EventLogSession eventLogSession = new EventLogSession();
			eventLogSession.GetLogNames();
			foreach ( string logName in eventLogSession.GetLogNames() )
			{
				try
				{
					using ( EventLogConfiguration elc = new EventLogConfiguration( logName ) )
					{
						// Enabledでない場合
						if ( elc.IsEnabled == false ) continue;
						// !.evtxの場合
						if ( elc.LogFilePath.EndsWith( ".evtx" ) == false ) continue;
						// OldAPI 一覧に存在する場合
						if ( doFindLogName( memberList, logName ) ) continue;
						// 追加
						memberList.Add( new EventLogMember( logName ) );
					}
				}
				// A channel this account may not open, or that is not available, is left out of the list.
				catch ( System.UnauthorizedAccessException ) { }
				catch ( EventLogException ) { }
			}
		}
		/// <summary>
		/// 存在の確認
		/// </summary>
		private static bool doFindLogName( List<EventLogMember> inEventLogMemberList, string inLogName )
		{
			foreach ( EventLogMember elm in inEventLogMemberList )
			{
				// 存在する場合
				if ( string.Compare( inLogName, elm.LogName, true ) == 0 ) return true;
			}
			return false;
		}
		/// <summary>
		/// 存在の確認
		/// </summary>
		public static bool FindLogNameInEventLogMembers( string inLogName )
		{
			foreach ( EventLogMember elm in EventLogMembers )
			{
				// 存在する場合
				if ( string.Compare( inLogName, elm.LogName, true ) == 0 ) return true;
			}
			return false;
		}
		/// <summary>
		/// Event log一覧の取得
		/// </summary>
		public static EventLogMember[] EventLogMembers_OldAPI
		{
			get
			{
				if ( s_EventLogMembers_OldAPI == null )
				{
					List<EventLogMember> memberList = doGetEventMemberList_OldAPI();
					memberList.Sort( Compare );
					s_EventLogMembers_OldAPI = memberList.ToArray();
				}
				return s_EventLogMembers_OldAPI;
			}
		}
		/// <summary>
		/// Event log一覧の取得
		/// </summary>
		private static List<EventLogMember> doGetEventMemberList_OldAPI()
		{
			List<EventLogMember> memberList = new List<EventLogMember>();
			foreach ( EventLog el in EventLog.GetEventLogs() )
			{
				memberList.Add( new EventLogMember( el.Log, el.LogDisplayName ) );
			}
			return memberList;
		}

		/// <summary>
		/// 標準Event Logの確認
		/// </summary>
		/// <param name="inLogName">確認対象Evnt logの名称</param>
		/// <returns>検索結果 → true : Log名称が一致</returns>
		public static bool CheckStandardEventLog( string inLogName )
		{
			// System Log
			if ( CheckSystemEventLog( inLogName ) ) return true;
			// Application Log
			if ( CheckApplicationEventLog( inLogName ) ) return true;
			// Security Log
			if ( CheckSecurityEventLog( inLogName ) ) return true;
			// Setup Log
			// ・Active Directory ドメイン サービスをインストールまたはサーバーの役割を作成している間に発生したイベントを記録します。
			if ( string.Compare( inLogName, "setup", true) == 0 ) return true;
			// その他
			return false;
		}

		/// <summary>
		/// Systen Eventログの確認
		/// </summary>
		/// <param name="inLogName">確認対象Eventログの名称</param>
		/// <returns>検索結果 → true : Log名称が一致</returns>
		public static bool CheckSystemEventLog( string inLogName )
		{
			if ( string.Compare( inLogName, "system", true ) == 0 ) return true;
			return false;
		}

		/// <summary>
		/// Application Eventログの確認
		/// </summary>
		/// <param name="inLogName">確認対象Eventログの名称</param>
		/// <returns>検索結果 → true : Log名称が一致</returns>
		public static bool CheckApplicationEventLog( string inLogName )
		{
			if( string.Compare( inLogName, "application", true ) == 0 ) return true;
			return false;
		}

		/// <summary>
		/// Security Eventログの確認
		/// </summary>
		/// <param name="inLogName">確認対象Eventログの名称</param>
		/// <returns>検索結果 → true : Log名称が一致</returns>
		public static bool CheckSecurityEventLog( string inLogName )
		{
			if( string.Compare( inLogName, "security", true ) == 0 ) return true;
			return false;
		}

		/// <summary>
		/// EventLog一覧を表示する際の整列順序の定義
		/// </summary>
		/// <param name="inX">比較するX</param>
		/// <param name="inY">比較するY</param>
		/// <returns>比較結果</returns>
		public static int Compare( EventLogMember inX, EventLogMember inY )
		{
			// X が 標準Event Logの場合
			if ( inX.IsStandard )
			{
				// Y が 標準Event Logの場合
				if ( inY.IsStandard )
				{
					// 次へ
				} else {
					// X、Yの順序
					return -1;
				}
			} else {
				// Y が 標準Event Logの場合
				if ( inY.IsStandard )
				{
					// Y、Xの順序
					return 1;
				} else {
					// 次へ
				}
			}
			// 表示名でソート
			int result = string.Compare( inX.LogDisplayName, inY.LogDisplayName );
			// Equal display names, which happens when display name defaults to log name, fall back
			// to the log name to keep the order stable.
			if ( result != 0 ) return result;

			// ログ名でソート
			return string.Compare( inX.LogName, inY.LogName );
		}

		/// <summary>
		/// Log名称
		/// </summary>
		public string LogName { get; private set; }

		/// <summary>
		/// Log表示名称
		/// </summary>
		public string LogDisplayName { get; private set; }

		/// <summary>
		/// 標準Event Logの場合 → true
		/// </summary>
		public bool IsStandard { get; private set; }
	}
}
