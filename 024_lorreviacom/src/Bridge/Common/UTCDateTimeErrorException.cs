/*
 * Defines the exception types raised for UTC date/time parsing, range and time-zone errors, each
 * with a fixed message prefix. It also defines a per-instance settings holder: time-zone offset in
 * minutes plus date and time separator strings, initialized from environment settings.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class UTCDateTimeStringFormatErrorException : UserException
	{
		public UTCDateTimeStringFormatErrorException() : base("UTCDateTime String Error") {}
		public UTCDateTimeStringFormatErrorException(string inDateTimeString) : base("UTCDateTime String Error:"+inDateTimeString){}
	}

	public class UTCDateTimeEffectErrorException : UserException
	{
		public UTCDateTimeEffectErrorException(string inMessage) : base("UTCDateTime Effect Error / " + inMessage) {}
	}

	public class UTCDateTimeRangeErrorException : UserException
	{
		public UTCDateTimeRangeErrorException() : base("UTCDateTime Range Error"){}
	}

	public class UTCDateTimeTimeZoneErrorException : UserException
	{
		public UTCDateTimeTimeZoneErrorException() : base("UTCDateTime TimeZone Range Error"){}
	}
	
	//インスタンス変数
	public class UTCDateTimeThreadInfo
	{
		//タイムゾーン
		private int		m_TimeZoneMinutes = int.MaxValue;

		private string	m_DateSeparateChar;				//日付データの区切り文字
		private string	m_TimeSeparateChar;				//時刻データの区切り文字

		public UTCDateTimeThreadInfo()
		{
			// The constructor assigns the field directly, so the configured value is not checked
			// against the ±720 range enforced by the setter.
			m_TimeZoneMinutes = BRGEnvironments.INIEnvironments.UTCDateTimeTimeZoneMinutes;
			m_DateSeparateChar = @"-";
			m_TimeSeparateChar = @":";
		}

		public int TimeZoneMinutes
		{
			get {return m_TimeZoneMinutes;}
			set
			{
				// 日付変更線の東を -12 日付変更線の西を +12 までいれられるようにしておく
				if (value<-720)
					throw new UTCDateTimeTimeZoneErrorException();
				if (value>720)
					throw new UTCDateTimeTimeZoneErrorException();
				m_TimeZoneMinutes = value;
			}
		}

		public string DateSeparateChar
		{
			get {return m_DateSeparateChar;}
			set {m_DateSeparateChar = value;}
		}
		public string TimeSeparateChar
		{
			get {return m_TimeSeparateChar;}
			set {m_TimeSeparateChar = value;}
		}
	}
}
