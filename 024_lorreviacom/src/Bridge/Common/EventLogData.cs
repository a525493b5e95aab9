/*
 * Carries one event-log entry in a form that does not depend on the event API, and converts it to
 * and from a single encoded string. Entries come either from a classic EventLogEntry or from an
 * Eventing.Reader EventRecord, and APIType picks between those APIs by platform and OS major
 * version. Each source has its own GetEntryType that maps its type or level onto EntryTypeCode.
 * EncodeString packs the fields into a BSTRX and its private setter unpacks them, so an instance
 * can be rebuilt from its encoding alone. EventRecord messages are formatted again under the US
 * culture when the current culture yields nothing.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Eventログデータ
	/// </summary>
	public class EventLogData
	{
		/// <summary>
		/// イベント種別
		/// </summary>
		public enum EntryTypeCode
		{
			Unknown = 0,
			// Name the event-log watch (017 EventLogRaisingType2) reads for an unknown level
			InValid = Unknown,
			/// <summary>
			/// Values are spread out rather than sequential, and EncodeString stores them as
			/// integers. Changing an existing number would therefore change how stored encodings
			/// decode.
			/// </summary>
			Information = 10,
			Warning = 20,
			Error = 30,
			SuccessAudit = 100,
			FailureAudit = 110,
			LogAlways = 200,
			Verbose = 210,
			Critical = 220,
		}

		/// <summary>
		/// Event APIの種別
		/// </summary>
		public enum APITypeCode
		{
			/// <summary>
			/// Type1 selects the classic System.Diagnostics.EventLog path and Type2 the
			/// Eventing.Reader path, both here and in EventLogReader.
			/// </summary>
			Type1 = 1,
			Type2 = 2,
		}

		/// <summary>
		/// Event APIの種別
		/// </summary>
		public static APITypeCode APIType
		{
			get
			{
				// Linux (Mono): the version is the kernel's and Mono has no Eventing.Reader API, only the old one
				if ( Environment.OSVersion.Platform == PlatformID.Unix ) return APITypeCode.Type1;
				// Windows Server 2008 or Windows Vista の場合 --> 6
				if ( Environment.OSVersion.Version.Major < 6 ) return APITypeCode.Type1;
				// Any non-Unix platform with major version 6 or higher, for example 6.1 or 10.0,
				// takes the newer API.
				return APITypeCode.Type2;
			}
		}

		private string m_LogName;
		public string LogName { get { return m_LogName; } }

		private UTCDateTime m_OccurredTime;
		/// <summary>
		/// イベントが発生した時刻
		/// </summary>
		public UTCDateTime OccurredTime { get { return m_OccurredTime; } }

		private EntryTypeCode m_EntryType;
		/// <summary>
		/// イベント種別
		/// </summary>
		public EntryTypeCode EntryType { get { return m_EntryType; } }

		private string m_Source;
		/// <summary>
		/// イベント発行元
		/// </summary>
		public string Source { get { return m_Source; } }

		/// <summary>
		/// For classic entries this holds only the low 16 bits of InstanceId. For an EventRecord it
		/// is the record's Id unchanged.
		/// </summary>
		private long m_MessageCD;
		/// <summary>
		/// メッセージコード
		/// </summary>
		public long MessageCD { get { return m_MessageCD; } }

		private string m_Message;
		/// <summary>
		/// メッセージ
		/// </summary>
		public string Message { get { return m_Message; } }

		private string m_MachineName;
		/// <summary>
		/// マシン名
		/// </summary>
		public string MachineName { get { return m_MachineName; } }

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inEncodeString">インスタンス生成元文字列</param>
		public EventLogData( string inEncodeString )
		{
			// Goes through the private EncodeString setter, so a malformed encoding throws from
			// this constructor.
			EncodeString = inEncodeString;
		}

		/// <summary>
		/// 符号化文字列
		/// </summary>
		public string EncodeString
		{
			get
			{
				// The index order here must match the setter: 0 log name, 1 time, 2 type as its
				// integer value, 3 source, 4 code, 5 message, 6 machine name.
				BSTRX work = new BSTRX( 7 );
				work[0] = m_LogName;
				work[1] = m_OccurredTime.SaveDateTimeWithMillisec;
				work[2] = ((int)m_EntryType).ToString();
				work[3] = m_Source;
				work[4] = m_MessageCD.ToString();
				work[5] = m_Message;
				work[6] = m_MachineName;
				return work.Base64Extension;
			}
			private set
			{
				BSTRX work = new BSTRX( value, BSTRX.StringStyle.Base64Extension );
				m_LogName        = work[0];
				m_OccurredTime   = new UTCDateTime( work[1] );
				// int.Parse and long.Parse throw on non-numeric text instead of falling back to
				// Unknown or zero.
				m_EntryType      = (EntryTypeCode)int.Parse( work[2] );
				m_Source         = work[3];
				m_MessageCD      = long.Parse( work[4] );
				m_Message        = work[5];
				// 2012-12-21 追加列
				if ( work.Items.Length < 7 ) {
					// Six-item encodings are still accepted, and the machine name then becomes
					// empty.
					m_MachineName = string.Empty;
				} else {
					m_MachineName  = work[6];
				}
			}
		}

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inLogName">Logの名称</param>
		/// <param name="inEventLogEntry">EventLog</param>
		public EventLogData( string inLogName, EventLogEntry inEventLogEntry )
		{
			m_LogName     = inLogName;
			m_OccurredTime = new UTCDateTime( inEventLogEntry.TimeGenerated, true );
			m_EntryType    = GetEntryType( inEventLogEntry );
			m_Source       = inEventLogEntry.Source;
			// Masking keeps the low 16 bits. For example, InstanceId 0x40000402 gives 0x0402,
			// which is 1026.
			m_MessageCD    = ( inEventLogEntry.InstanceId & 0xffff );
			m_Message      = inEventLogEntry.Message;
			m_MachineName  = inEventLogEntry.MachineName;
		}

		/// <summary>
		/// イベント種別の取得
		/// </summary>
		/// <param name="inEventLogEntry">EventLog</param>
		/// <returns>イベント種別</returns>
		private EntryTypeCode GetEntryType( EventLogEntry inEventLogEntry )
		{
			// ※ Eventビューフィルタ機能の「Information」とは別物

			// Eventログ情報
			// ・https://msdn.microsoft.com/en-us/library/system.diagnostics.eventlogentrytype.aspx
			// ・https://msdn.microsoft.com/en-us/library/system.diagnostics.eventlogentry.entrytype.aspx

			if( inEventLogEntry.EntryType == EventLogEntryType.Information )     return EntryTypeCode.Information;
			if( inEventLogEntry.EntryType == EventLogEntryType.Warning )         return EntryTypeCode.Warning;
			if( inEventLogEntry.EntryType == EventLogEntryType.Error )           return EntryTypeCode.Error;
			if( inEventLogEntry.EntryType == EventLogEntryType.SuccessAudit )    return EntryTypeCode.SuccessAudit;
			if( inEventLogEntry.EntryType == EventLogEntryType.FailureAudit )    return EntryTypeCode.FailureAudit;
			// Any classic entry type other than the five mapped above becomes Unknown.
			return EntryTypeCode.Unknown;
		}

		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inEventRecord">EventRecord</param>
		public EventLogData( EventRecord inEventRecord )
		{
			m_LogName      = inEventRecord.LogName;
			// TimeCreated is nullable, and reading Value on an empty one throws
			// InvalidOperationException, so the record must carry a creation time.
			m_OccurredTime = new UTCDateTime( inEventRecord.TimeCreated.Value, true );
			m_EntryType    = GetEntryType( inEventRecord );
			m_Source       = inEventRecord.ProviderName;
			m_MessageCD    = inEventRecord.Id;
			m_Message      = GetFormatDescription( inEventRecord );
			m_MachineName  = inEventRecord.MachineName;
		}

		/// <summary>
		/// イベント種別の取得
		/// </summary>
		/// <param name="inEventRecord">EventRecord</param>
		/// <returns>イベント種別</returns>
		private EntryTypeCode GetEntryType( EventRecord inEventRecord )
		{
			// Windows Eventビューア
			// 情報
			//    ・Security → ログの成功
			//    ・Security → ログの失敗

			// EventRecord情報
			// ・https://msdn.microsoft.com/en-us/library/system.diagnostics.eventing.reader.eventrecord.aspx

			if( inEventRecord.LogName.ToLower() == "security" )
			{
				// Securityログの場合
				if ( inEventRecord.Keywords == null ) return EntryTypeCode.Unknown;
				// ログの成功
				if ( (inEventRecord.Keywords & 0x0020000000000000L) != 0 ) return EntryTypeCode.SuccessAudit;
				// ログの失敗
				if ( (inEventRecord.Keywords & 0x0010000000000000L) != 0 ) return EntryTypeCode.FailureAudit;

				// Security records are classified only by the two audit keyword bits, and Level is
				// never read for this log. Success is tested first, so a record with both bits set
				// becomes SuccessAudit, and one with neither becomes Unknown.
				return EntryTypeCode.Unknown;
			}

			// その他のログの場合

			/* レベル
				https://msdn.microsoft.com/en-us/library/windows/desktop/aa363638.aspx
					2 エラー： このレベルであることは、コンポーネントまたはアプリケーションがタスクの実行に失敗したことを表します。たとえば、「ファイルを開けません」というようなエラーが考えられるでしょう。
					3 警告： このレベルであることは、コンポーネントまたはアプリケーションがタスクを正しく実行したものの、問題が生じる可能性があることを表します。たとえば、「ディスク領域が不足しています」というような警告が考えられるでしょう。
					4 情報： このレベルは一般的な動作を反映しています。たとえば、「サービスがタイムアウトを報告しました」というような情報が考えられます。
					5 詳細： このレベルは、詳細な動作を反映しています。たとえば、「このイベントレコードで使われている文字セットは拡張ユニコード文字セットです」というような情報が考えられます。
					1 クリティカル： このレベルは、複数のアプリケーションまたはシステム全体に影響する致命的なエラー状態を表しています。たとえば、「このマシンでは、オペレーティングシステムを起動できません」というようなエラーが考えられます。
			*/
			byte? level = inEventRecord.Level;
			// A record without a level cannot be classified.
			if ( level == null ) return EntryTypeCode.Unknown;
			// エラー
			if ( inEventRecord.Level == 2 ) return EntryTypeCode.Error;
			// 警告
			if ( inEventRecord.Level == 3 ) return EntryTypeCode.Warning;
			// 情報
			if ( inEventRecord.Level == 4 ) return EntryTypeCode.Information;
			// その他
			if ( inEventRecord.Level == 5 ) return EntryTypeCode.Verbose;
			if ( inEventRecord.Level == 1 ) return EntryTypeCode.Critical;
			// Levels above 5 fall through to Unknown.
			if ( inEventRecord.Level == 0 ) return EntryTypeCode.LogAlways;

			// 判定不能
			return EntryTypeCode.Unknown;
		}

		/// <summary>
		/// メッセージの取得
		/// </summary>
		/// <param name="inEventRecord">eventRecord</param>
		/// <returns>メッセージ→表示メッセージ</returns>
		private string GetFormatDescription( EventRecord inEventRecord )
		{
			// 最初に現在の地域設定で取得
			string work = doGetFormatDescription( inEventRecord );
			// Null covers both an EventLogException and a null result from FormatDescription, and
			// either one triggers the US-culture retry.
			if ( work != null ) return work;
			// 取得できない場合、「言語および地域」の「形式」を米国に変更して取得できるか
			CultureInfo bak = Thread.CurrentThread.CurrentCulture;
			// The retry changes the thread's CurrentCulture, and the finally block restores the
			// saved culture whether the call returns or throws.
			try {
				work = doGetFormatDescription( inEventRecord, s_USCultureInfo );
				// If this attempt also gives null, the stored message is empty rather than null.
				if ( work != null ) return work;
			} finally {
				Thread.CurrentThread.CurrentCulture = bak;
			}
			// 取得できない場合
			return string.Empty;
		}
		/// <summary>
		/// メッセージの取得
		/// </summary>
		/// <param name="inEventRecord">eventRecord</param>
		/// <returns>メッセージ→表示メッセージ</returns>
		private string doGetFormatDescription( EventRecord inEventRecord )
		{
			try
			{
				return inEventRecord.FormatDescription();
			}
			catch ( EventLogException )
			{
				// Only EventLogException is caught here, so any other exception propagates out of
				// the EventRecord constructor.
				return null;
			}
		}

		/// <summary>
		/// メッセージの取得
		/// </summary>
		/// <param name="inEventRecord">eventRecord</param>
		/// <param name="inCultureInfo">地域情報</param>
		/// <returns>メッセージ→表示メッセージ</returns>
		private string doGetFormatDescription( EventRecord inEventRecord, CultureInfo inCultureInfo )
		{
			// Leaves the culture changed, and GetFormatDescription is responsible for restoring
			// it.
			Thread.CurrentThread.CurrentCulture = inCultureInfo;
			return doGetFormatDescription( inEventRecord );
		}
		/// <summary>
		/// The false argument makes the culture ignore user-overridden regional settings. One
		/// static instance is shared by all conversions.
		/// </summary>
		private static CultureInfo s_USCultureInfo = new CultureInfo( "en-us", false );
	}
}
