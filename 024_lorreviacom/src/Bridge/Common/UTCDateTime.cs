using System;
using System.Globalization;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// A point in time held in UTC. Local values are UTC shifted by the time-zone minutes of the
    /// calling thread (UTCDateTimeThreadInfo, from INIEnvironments.UTCDateTimeTimeZoneMinutes), not
    /// by the time zone of the machine. The Add methods change the object itself and return it.
    /// </summary>
    public class UTCDateTime
    {
        #region Formats
        /// <summary>
        /// Save formats: fixed digit strings used in file names, INI files, BSTRX items and the
        /// database.
        /// </summary>
        private const string c_SaveDateFormat = "yyyyMMdd";
        private const string c_SaveDateTimeMinuteFormat = "yyyyMMddHHmm";
        private const string c_SaveDateTimeFormat = "yyyyMMddHHmmss";
        private const string c_SaveDateTimeWithMillisecFormat = "yyyyMMddHHmmssfff";
        private const string c_SaveYearMonthFormat = "yyyyMM";

        /// <summary>
        /// ISO 8601 UTC text with milliseconds, as in the Timestamp of an AWS notification.
        /// </summary>
        private const string c_ISO8601Format = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";
        #endregion

        #region Fields
        /// <summary>
        /// Time-zone minutes and display separators of the current thread; built on first use.
        /// </summary>
        [ThreadStatic]
        private static UTCDateTimeThreadInfo s_ThreadInfo;

        /// <summary>
        /// True while this thread reads the effect-time setting, so that a clock request made
        /// while the settings load does not read them again.
        /// </summary>
        [ThreadStatic]
        private static bool s_InEffectTimeLoad;

        private static readonly object s_EffectTimeLock = new object();
        private static string s_EffectTimeString = null;
        private static UTCDateTime_EffectTime s_EffectTime = null;

        /// <summary>
        /// The UTC value.
        /// </summary>
        private DateTime m_DateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// The initial ("not set") time, InitialDateTime.
        /// </summary>
        public UTCDateTime()
        {
            m_DateTime = doSpecifyUTC(DateTime.MinValue);
        }

        /// <summary>
        /// From a UTC DateTime; its Kind is ignored.
        /// </summary>
        public UTCDateTime(DateTime inDateTime) : this(inDateTime, false, false)
        {
        }

        /// <summary>
        /// From a DateTime that is UTC, or local to this thread's time zone when inIsLocal is true.
        /// </summary>
        public UTCDateTime(DateTime inDateTime, bool inIsLocal) : this(inDateTime, inIsLocal, false)
        {
        }

        /// <summary>
        /// As UTCDateTime(DateTime, bool); inMillisecondsOnly drops the ticks below one millisecond,
        /// so the value equals what its SaveDateTimeWithMillisec text reads back as.
        /// </summary>
        public UTCDateTime(DateTime inDateTime, bool inIsLocal, bool inMillisecondsOnly)
        {
            DateTime l_DateTime = inDateTime;
            if (inMillisecondsOnly)
            {
                l_DateTime = new DateTime(l_DateTime.Ticks - (l_DateTime.Ticks % TimeSpan.TicksPerMillisecond));
            }
            m_DateTime = doSpecifyUTC(inIsLocal ? doInRange(() => l_DateTime.AddMinutes(ThreadInfo.TimeZoneMinutes * -1)) : l_DateTime);
        }

        /// <summary>
        /// From its parts, UTC or local to this thread's time zone.
        /// </summary>
        public UTCDateTime(int inYear, int inMonth, int inDay, int inHour, int inMinute, int inSecond, int inMillisecond, bool inIsLocal)
            : this(new DateTime(inYear, inMonth, inDay, inHour, inMinute, inSecond, inMillisecond), inIsLocal, false)
        {
        }

        /// <summary>
        /// From UTC text: a save format (yyyyMMdd, yyyyMMddHHmm, yyyyMMddHHmmss,
        /// yyyyMMddHHmmssfff), a display format or ISO 8601 UTC text.
        /// </summary>
        /// <exception cref="UTCDateTimeStringFormatErrorException">The text is none of these.</exception>
        public UTCDateTime(string inDateTimeString) : this(inDateTimeString, false)
        {
        }

        /// <summary>
        /// From text as for UTCDateTime(string); with inIsLocal the text is local to this thread's
        /// time zone.
        /// </summary>
        /// <exception cref="UTCDateTimeStringFormatErrorException">The text is none of the formats.</exception>
        public UTCDateTime(string inDateTimeString, bool inIsLocal) : this(doParse(inDateTimeString), inIsLocal, false)
        {
        }
        #endregion

        #region Values
        /// <summary>
        /// The UTC value; setting it changes this object (e.g. an update time set equal to the
        /// create time on insert).
        /// </summary>
        public DateTime DateTime
        {
            get { return m_DateTime; }
            set { m_DateTime = doSpecifyUTC(value); }
        }

        /// <summary>
        /// The value shifted by this thread's time-zone minutes.
        /// </summary>
        public DateTime LocalDateTime
        {
            get { return DateTime.SpecifyKind(doInRange(() => m_DateTime.AddMinutes(ThreadInfo.TimeZoneMinutes)), DateTimeKind.Unspecified); }
        }
        #endregion

        #region Add (change this object)
        /// <summary>
        /// Adds milliseconds to this object and returns it.
        /// </summary>
        public UTCDateTime AddMilliseconds(double inMilliseconds)
        {
            m_DateTime = doInRange(() => m_DateTime.AddMilliseconds(inMilliseconds));
            return this;
        }

        /// <summary>
        /// Adds seconds to this object and returns it.
        /// </summary>
        public UTCDateTime AddSeconds(double inSeconds)
        {
            m_DateTime = doInRange(() => m_DateTime.AddSeconds(inSeconds));
            return this;
        }

        /// <summary>
        /// Adds minutes to this object and returns it.
        /// </summary>
        public UTCDateTime AddMinutes(double inMinutes)
        {
            m_DateTime = doInRange(() => m_DateTime.AddMinutes(inMinutes));
            return this;
        }
        #endregion

        #region Save formats
        /// <summary>
        /// UTC date, yyyyMMdd.
        /// </summary>
        public string SaveDate
        {
            get { return m_DateTime.ToString(c_SaveDateFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// UTC date and time, yyyyMMddHHmmss.
        /// </summary>
        public string SaveDateTime
        {
            get { return m_DateTime.ToString(c_SaveDateTimeFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// UTC date and time with milliseconds, yyyyMMddHHmmssfff.
        /// </summary>
        public string SaveDateTimeWithMillisec
        {
            get { return m_DateTime.ToString(c_SaveDateTimeWithMillisecFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Local date, yyyyMMdd.
        /// </summary>
        public string SaveLocalDate
        {
            get { return LocalDateTime.ToString(c_SaveDateFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Local date and time, yyyyMMddHHmmss.
        /// </summary>
        public string SaveLocalDateTime
        {
            get { return LocalDateTime.ToString(c_SaveDateTimeFormat, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Local year and month, yyyyMM.
        /// </summary>
        public string SaveLocalYearMonth
        {
            get { return LocalDateTime.ToString(c_SaveYearMonthFormat, CultureInfo.InvariantCulture); }
        }
        #endregion

        #region Display formats
        /// <summary>
        /// UTC date, e.g. 2024-01-31 (separator from this thread's UTCDateTimeThreadInfo).
        /// </summary>
        public string ToDisplayDate()
        {
            return m_DateTime.ToString(doGetDisplayDateFormat(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Local date and time, e.g. 2024-01-31 09:30:00.
        /// </summary>
        public string ToDisplayLocalDateTime()
        {
            return LocalDateTime.ToString(doGetDisplayDateTimeFormat(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Local date and time with milliseconds, e.g. 2024-01-31 09:30:00.123.
        /// </summary>
        public string ToDisplayLocalDateTimeWithMillisec()
        {
            return ToDisplayDateTimeWithMillisec(true);
        }

        /// <summary>
        /// Date and time with milliseconds, UTC or (inIsLocal) local.
        /// </summary>
        public string ToDisplayDateTimeWithMillisec(bool inIsLocal = false)
        {
            return (inIsLocal ? LocalDateTime : m_DateTime).ToString(doGetDisplayDateTimeWithMillisecFormat(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A span as text: hh:mm:ss, with the days in front when there are any (e.g. "2 03:04:05").
        /// </summary>
        public static string EditTimeSpan(TimeSpan inTimeSpan)
        {
            string l_Time = string.Format("{0:00}:{1:00}:{2:00}", inTimeSpan.Hours, inTimeSpan.Minutes, inTimeSpan.Seconds);
            if (inTimeSpan.Days == 0)
            {
                return l_Time;
            }
            return inTimeSpan.Days.ToString() + " " + l_Time;
        }
        #endregion

        #region Static values
        /// <summary>
        /// The current UTC time, moved ahead by the effect time (BRGEnvironments.UTCDateTimeEffectTime)
        /// when one is set. A new object on every call.
        /// </summary>
        public static UTCDateTime NowDateTime
        {
            get { return new UTCDateTime(DateTime.UtcNow.Add(doGetEffectTimeSpan())); }
        }

        /// <summary>
        /// The current local time of this thread's time zone held as the value itself, so its
        /// DateTime is local wall time (callers pass it on as a local DateTime).
        /// </summary>
        public static UTCDateTime NowLocalDateTime
        {
            get { return new UTCDateTime(NowDateTime.LocalDateTime); }
        }

        /// <summary>
        /// The "not set" marker, 0001-01-01 00:00:00.000 (DB NULL, -1 in JSON). A new object on
        /// every call.
        /// </summary>
        public static UTCDateTime InitialDateTime
        {
            get { return new UTCDateTime(); }
        }

        /// <summary>
        /// The lower bound, 1900-01-01 00:00:00.000 ("19000101"). A new object on every call.
        /// </summary>
        public static UTCDateTime MinDateTime
        {
            get { return new UTCDateTime(1900, 1, 1, 0, 0, 0, 0, false); }
        }

        /// <summary>
        /// The upper bound ("Unlimited"), 9999-12-31 23:59:59.999. A new object on every call.
        /// </summary>
        public static UTCDateTime MaxDateTime
        {
            get { return new UTCDateTime(9999, 12, 31, 23, 59, 59, 999, false); }
        }
        #endregion

        #region Parse
        /// <summary>
        /// Same as new UTCDateTime(string).
        /// </summary>
        /// <exception cref="UTCDateTimeStringFormatErrorException">The text is none of the formats.</exception>
        public static UTCDateTime Parse(string inDateTimeString)
        {
            return new UTCDateTime(inDateTimeString);
        }

        /// <summary>
        /// Reads UTC text; false when it is none of the formats.
        /// </summary>
        public static bool TryParse(string inDateTimeString, out UTCDateTime outUTCDateTime)
        {
            return TryParse(inDateTimeString, false, out outUTCDateTime);
        }

        /// <summary>
        /// Reads UTC or (inIsLocal) local text; false when it is none of the formats or the UTC
        /// value falls outside the DateTime range.
        /// </summary>
        public static bool TryParse(string inDateTimeString, bool inIsLocal, out UTCDateTime outUTCDateTime)
        {
            try
            {
                outUTCDateTime = new UTCDateTime(inDateTimeString, inIsLocal);
                return true;
            }
            catch (UTCDateTimeStringFormatErrorException)
            {
            }
            catch (UTCDateTimeRangeErrorException)
            {
            }
            outUTCDateTime = null;
            return false;
        }
        #endregion

        #region Private
        /// <summary>
        /// This thread's UTCDateTimeThreadInfo.
        /// </summary>
        private static UTCDateTimeThreadInfo ThreadInfo
        {
            get
            {
                if (s_ThreadInfo == null)
                {
                    s_ThreadInfo = new UTCDateTimeThreadInfo();
                }
                return s_ThreadInfo;
            }
        }

        private static string doGetDisplayDateFormat()
        {
            string l_Separator = "'" + ThreadInfo.DateSeparateChar + "'";
            return "yyyy" + l_Separator + "MM" + l_Separator + "dd";
        }

        private static string doGetDisplayDateTimeFormat()
        {
            string l_Separator = "'" + ThreadInfo.TimeSeparateChar + "'";
            return doGetDisplayDateFormat() + " HH" + l_Separator + "mm" + l_Separator + "ss";
        }

        private static string doGetDisplayDateTimeWithMillisecFormat()
        {
            return doGetDisplayDateTimeFormat() + ".fff";
        }

        /// <summary>
        /// Reads the text in any of the save formats, ISO 8601 or the display formats, as it
        /// stands, without a time-zone shift. The display formats (thread separators) are tried
        /// last, so save-format text never needs the thread information.
        /// </summary>
        private static DateTime doParse(string inDateTimeString)
        {
            if (inDateTimeString != null)
            {
                DateTime l_DateTime;
                string[] l_SaveFormats = new string[]
                {
                    c_SaveDateFormat,
                    c_SaveDateTimeMinuteFormat,
                    c_SaveDateTimeFormat,
                    c_SaveDateTimeWithMillisecFormat,
                    c_ISO8601Format,
                };
                if (DateTime.TryParseExact(inDateTimeString, l_SaveFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out l_DateTime))
                {
                    return l_DateTime;
                }
                string[] l_DisplayFormats = new string[]
                {
                    doGetDisplayDateFormat(),
                    doGetDisplayDateTimeFormat(),
                    doGetDisplayDateTimeWithMillisecFormat(),
                };
                if (DateTime.TryParseExact(inDateTimeString, l_DisplayFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out l_DateTime))
                {
                    return l_DateTime;
                }
            }
            throw new UTCDateTimeStringFormatErrorException(inDateTimeString);
        }

        /// <summary>
        /// The effect time as a span, zero when none is requested. The parsed setting is kept
        /// until the setting text changes.
        /// </summary>
        /// <exception cref="UTCDateTimeEffectErrorException">The setting is not valid.</exception>
        private static TimeSpan doGetEffectTimeSpan()
        {
            // The settings are loaded under a WaitMutex; a clock request from there gets no shift
            // instead of loading them again.
            if (s_InEffectTimeLoad)
            {
                return TimeSpan.Zero;
            }
            s_InEffectTimeLoad = true;
            try
            {
                string l_EffectTimeString = BRGEnvironments.UTCDateTimeEffectTime;
                lock (s_EffectTimeLock)
                {
                    if (s_EffectTime == null || s_EffectTimeString != l_EffectTimeString)
                    {
                        s_EffectTime = new UTCDateTime_EffectTime(l_EffectTimeString);
                        s_EffectTimeString = l_EffectTimeString;
                    }
                    if (!s_EffectTime.EffectTimeRequest)
                    {
                        return TimeSpan.Zero;
                    }
                    return new TimeSpan(s_EffectTime.Days, s_EffectTime.Hours, s_EffectTime.Minutes, s_EffectTime.Seconds, s_EffectTime.Milliseconds);
                }
            }
            finally
            {
                s_InEffectTimeLoad = false;
            }
        }

        private static DateTime doSpecifyUTC(DateTime inDateTime)
        {
            return DateTime.SpecifyKind(inDateTime, DateTimeKind.Utc);
        }

        /// <summary>
        /// Runs a DateTime calculation; a result outside the DateTime range is reported as
        /// UTCDateTimeRangeErrorException.
        /// </summary>
        private static DateTime doInRange(Func<DateTime> inCalculation)
        {
            try
            {
                return inCalculation();
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new UTCDateTimeRangeErrorException();
            }
        }
        #endregion
    }
}
