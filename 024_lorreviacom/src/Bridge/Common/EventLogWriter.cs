using System;
using System.Diagnostics;
using System.Reflection;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// EventLogへの出力
	/// </summary>
	public class EventLogWriter : DisposeBase
	{
		/// <summary>
		/// Application EventLog
		/// </summary>
		private const string c_EventTypeApplication = "Application";

		/// <summary>
		/// EventSource生成
		/// </summary>
		/// <param name="inEventSource">EventSource</param>
		/// <param name="inEventType">EventType</param>
		private static void doCreateEventSource( string inEventSource, string inEventType ) {
			// 既存の場合
			if ( EventLog.SourceExists( inEventSource ) ) return;
			// The named mutex stops two processes creating the same source at once; the check is
			// repeated inside because another holder may have created it while this one waited.
			using ( new WaitMutex( "lorrevia.com.Bridge.Common.EventLogWriter." + inEventSource ) ) {
				// 既存の場合
				if ( EventLog.SourceExists( inEventSource ) ) return;
				try {
					// 生成処理
					EventLog.CreateEventSource( inEventSource, inEventType );
				} catch ( Exception exp ) {
					if ( EventLog.SourceExists( inEventSource ) == false ){
						throw new UserException( "CreateEventError:" + inEventSource + "/" + inEventType + Environment.NewLine + Environment.NewLine + UserException.GetExceptionMessage( exp ) );
					}
				}
			}
		}

		/// <summary>
		/// EventSource生成
		/// </summary>
		/// <param name="inEventSource">EventSource</param>
		/// <param name="inEventType">EventType</param>
		public static void CreateEventSource( string inEventSource, string inEventType )
		{
			doCreateEventSource( inEventSource, inEventType );
		}

		/// <summary>
		/// EventSource生成
		/// </summary>
		/// <param name="inEventSource">EventSource</param>
		public static void CreateEventSource( string inEventSource )
		{
			// Bridge EventSource生成
			doCreateEventSource( BRGEnvironments.AppBridgeEventSource, c_EventTypeApplication );
			// EventSource生成
			doCreateEventSource( inEventSource, c_EventTypeApplication );
		}

		/// <summary>
		/// EventSource生成処理
		/// </summary>
		/// <param name="inResourceType">ResourceのType</param>
		public static void CreateEventSource( Type inResourceType )
		{
			// BRG EventSource生成
			doCreateEventSource( BRGEnvironments.AppBridgeEventSource, c_EventTypeApplication );
			// EventSourceの生成
			doCreateEventSources( ResourceBase.GetEventSources( inResourceType ) );
		}
		/// <summary>
		/// EventSource生成処理
		/// </summary>
		/// <param name="inEventSources">EventSource配列</param>
		private static void doCreateEventSources( string[] inEventSources )
		{
			// EventSource生成
			foreach( string eventSource in inEventSources ) doCreateEventSource( eventSource, c_EventTypeApplication );
		}

		/// <summary>
		/// EventSource
		/// </summary>
		private string m_EventSource;
		public string EventSource { get { return m_EventSource; } }

		/// <summary>
		/// EventLog
		/// </summary>
		private EventLog m_EventLog;
		public EventLog EventLog { get { return m_EventLog; } }

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inCallingObject">呼び出し元情報</param>
		public EventLogWriter( Object inCallingObject )
		{
			AddRelease( doRelease );
			// EventSourceの初期値 → Assemblyの名称
			m_EventSource = inCallingObject.GetType().Assembly.GetName().Name;
			// EventLog
			m_EventLog = new EventLog();
			// Source must be set before WriteEntry; the source is registered under Application
			// unless the caller names another log.
			m_EventLog.Source = m_EventSource;
			// EventSource生成
			doCreateEventSource( m_EventSource, c_EventTypeApplication );
		}

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inCallingObject">呼び出し元情報</param>
		/// <param name="inEventLog">EventLog</param>
		public EventLogWriter( Object inCallingObject, EventLog inEventLog )
		{
			AddRelease( doRelease );
			// EventSourceの初期値 → Assemblyの名称
			m_EventSource = inCallingObject.GetType().Assembly.GetName().Name;
			// EventLog
			m_EventLog = inEventLog;
			// A passed-in EventLog has its Source overwritten and is disposed on release, so it
			// belongs to this writer from now on.
			m_EventLog.Source = m_EventSource;
			// EventSource生成
			doCreateEventSource( m_EventSource, c_EventTypeApplication );
		}

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inAssembly">呼び出し元情報</param>
		public EventLogWriter( Assembly inAssembly )
		{
			AddRelease( doRelease );
			// EventSourceの初期値 → Assemblyの名称
			m_EventSource = inAssembly.GetName().Name;
			// EventLog
			m_EventLog = new EventLog();
			m_EventLog.Source = m_EventSource;
			// EventSource生成
			doCreateEventSource( m_EventSource, c_EventTypeApplication );
		}

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inAssembly">呼び出し元情報</param>
		/// <param name="inEventLog">EventLog</param>
		public EventLogWriter( Assembly inAssembly, EventLog inEventLog )
		{
			AddRelease( doRelease );
			// EventSourceの初期値 → Assemblyの名称
			m_EventSource = inAssembly.GetName().Name;
			// EventLog
			m_EventLog = inEventLog;
			m_EventLog.Source = m_EventSource;
			// EventSource生成
			doCreateEventSource( m_EventSource, c_EventTypeApplication );
		}

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inEventSource">EventSource</param>
		public EventLogWriter( string inEventSource )
		{
			AddRelease( doRelease );
			// EventSource初期値
			m_EventSource = inEventSource;
			// EventLog
			m_EventLog = new EventLog();
			m_EventLog.Source = m_EventSource;
			// EventSource生成
			doCreateEventSource( m_EventSource, c_EventTypeApplication );
		}

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inEventSource">EventSource</param>
		/// <param name="inEventType">EventType</param>
		public EventLogWriter( string inEventSource, string inEventType )
		{
			AddRelease( doRelease );
			// EventSource初期値
			m_EventSource = inEventSource;
			// EventLog
			m_EventLog = new EventLog();
			m_EventLog.Source = m_EventSource;
			// EventSource生成
			doCreateEventSource( m_EventSource, inEventType );
		}

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inEventSource">EventSource</param>
		/// <param name="inEventLog">EventLog</param>
		public EventLogWriter( string inEventSource, EventLog inEventLog )
		{
			AddRelease( doRelease );
			// EventSource初期値
			m_EventSource = inEventSource;
			// EventLog
			m_EventLog = inEventLog;
			m_EventLog.Source = m_EventSource;
			// EventSource生成
			doCreateEventSource( m_EventSource, c_EventTypeApplication );
		}

		/// <summary>
		/// 終了処理 ベースクラスから実行される
		/// </summary>
		private void doRelease()
		{
			if ( m_EventLog != null )
			{
				m_EventLog.Dispose();
				m_EventLog = null;
			}
		}

		/// <summary>
		/// Event情報を書き込みます
		/// </summary>
		/// <param name="inMessageCode">メッセージコード</param>
		/// <param name="inMessage">メッセージ</param>
		public void WriteInformationMessage( int inMessageCode, string inMessage )
		{
			EventLog.WriteEntry( doGetEventLogMessage( inMessage ), EventLogEntryType.Information, inMessageCode );
		}
		private string doGetEventLogMessage( string inMessage )
		{
			// EventLogに出力できない場合を回避
			if ( inMessage.Length <= 30000 ) return inMessage;
			string workMessage = inMessage.Substring( 0, 30000 );
			// 続報があることを通知
			return workMessage + Environment.NewLine + Environment.NewLine + Environment.NewLine
				 + "*** EvnetLog Maximum Message Over ***";
		}

		/// <summary>
		/// Event警告を書き込みます
		/// </summary>
		/// <param name="inMessageCode">メッセージコード</param>
		/// <param name="inMessage">メッセージ</param>
		public void WriteWarningMessage( int inMessageCode, string inMessage )
		{
			EventLog.WriteEntry( doGetEventLogMessage( inMessage ), EventLogEntryType.Warning, inMessageCode );
		}

		/// <summary>
		/// Eventエラーを書き込みます
		/// </summary>
		/// <param name="inMessageCode">メッセージコード</param>
		/// <param name="inMessage">メッセージ</param>
		public void WriteErrorMessage( int inMessageCode, string inMessage )
		{
			EventLog.WriteEntry( doGetEventLogMessage( inMessage ), EventLogEntryType.Error, inMessageCode );
		}
	}
}
