/*
 * Reads one log's events one at a time, newest first, through the API chosen by
 * EventLogData.APIType. The classic path walks EventLog.Entries by index, counting down from the
 * entry count taken at construction. The newer path runs an EventLogQuery in reverse direction.
 * ReadEvent returns null once no events remain, and the registered release disposes whichever
 * handle was opened.
 */
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Eventログの参照
	/// </summary>
	public class EventLogReader : DisposeBase
	{
		private string m_LogName;
		public string LogName { get { return m_LogName; } }

		private EventLog m_EventLog = null;
		/// <summary>
		/// Starts at Entries.Count and is decremented before each use. With 3 entries, reads return
		/// indexes 2, 1 and 0, then null.
		/// </summary>
		private int m_EventLogCurrentIndex = 0;
		private System.Diagnostics.Eventing.Reader.EventLogReader m_EventLogReader = null;

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inLogName">Log名称</param>
		public EventLogReader( string inLogName )
		{
			// Registered first, so the release also runs for handles opened after this point.
			AddRelease( doRelease );
			m_LogName = inLogName;
			// OldAPI - ServerOS 2003以前、WinXP 以前の場合
			if( EventLogData.APIType == EventLogData.APITypeCode.Type1 )
			{
				m_EventLog = new EventLog( m_LogName );
				m_EventLogCurrentIndex = m_EventLog.Entries.Count;
				return;
			}
			// NewAPI - ServerOS 2008以降、WinVISTA 以降の場合
			// https://msdn.microsoft.com/en-us/library/windows/desktop/aa385231.aspx
			EventLogQuery eventLogQuery = new EventLogQuery( m_LogName, PathType.LogName, "*" );
			// Reverse direction makes the newer path return the newest events first, the same
			// order as the classic path.
			eventLogQuery.ReverseDirection = true;
			m_EventLogReader = new System.Diagnostics.Eventing.Reader.EventLogReader( eventLogQuery );
		}

		private void doRelease()
		{
			if ( m_EventLog != null ) m_EventLog.Dispose();
			if ( m_EventLogReader != null ) m_EventLogReader.Dispose();
		}

		/// <summary>
		/// Eventの読み込み
		/// </summary>
		/// <returns>読み込んだEvent、読み込めない場合 → null</returns>
		public EventLogData ReadEvent()
		{
			// A null classic handle means the constructor took the Type2 path.
			if ( m_EventLog == null )
			{
				// NewAPI - ServerOS 2008以降、WinVISTA 以降の場合
				EventRecord eventRecord = m_EventLogReader.ReadEvent();
				if ( eventRecord == null ) return null;
				return new EventLogData( eventRecord );
			}
			// OldAPI - ServerOS 2003以前、WinXP 以前の場合
			m_EventLogCurrentIndex--;
			// Later calls keep decrementing the index and keep returning null.
			if( m_EventLogCurrentIndex < 0 ) return null;
			return new EventLogData( m_LogName, m_EventLog.Entries[m_EventLogCurrentIndex] );
		}
	}
}
