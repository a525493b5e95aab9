/*
 * Abstract base that holds notification filter settings. These cover a service window, node and
 * message code patterns, console message type flags, subject and body patterns, MMDD dates, and
 * calendar, day-of-week and time exclusions. Each group has a Use flag and starts switched off.
 * GetFromBSTRX and SetToBSTRX move these settings to and from BSTRX slots 1 to 32 in one fixed
 * order. Slot 0 is left to the derived class. UseServiceEndTime, the service times and
 * BodySlimText are not carried by either method.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.UCS.Central
{
	public abstract class TBLNotificationBase : TBLBaseOwner_SelectTags
	{
		#region Constructor / Destructor
		/// <summary>
		/// Every filter starts disabled, and the window starts now with no end. Subject and body
		/// matching default to ignoring case.
		/// </summary>
		public TBLNotificationBase()
		{
			UseServiceEndTime = false;
			ServiceStartTime = UTCDateTime.NowDateTime;
			ServiceEndTime = UTCDateTime.MaxDateTime;

			UseNodeCD = false;
			NodeCDPattern = string.Empty;

			UseConsoleMessageType = false;
			ConsoleMessageTypeInformation = false;
			ConsoleMessageTypeWarning = false;
			ConsoleMessageTypeError = false;
			ErrorRecoveryCondition = false;

			UseMessageCD = false;
			MessageCDPattern = string.Empty;

			UseSubject = false;
			SubjectPattern = string.Empty;
			SubjectIgnoreCase = true;

			UseBody = false;
			BodyPattern = string.Empty;
			BodyIgnoreCase = true;
			BodySlimText = false;

			UseMMDD = false;
			MMDDs = new string[] { };

			UseCalendar = false;
			CalendarExceptType = CalendarExceptTypeCode.Holiday;
			CalendarID = string.Empty;

			UseDayOfWeek = false;
			DayOfWeekExceptType = DayOfWeekExceptTypeCode.Sunday;
			DayOfWeek_1st = false;
			DayOfWeek_2nd = false;
			DayOfWeek_3rd = false;
			DayOfWeek_4th = false;
			DayOfWeek_5th = false;
			DayOfWeek_6th = false;

			UseTime = false;
			TimeExceptStart = string.Empty;
			TimeExceptEnd = string.Empty;

			OccurrenceReasonCondition = OccurrenceReasonConditionCode.Any;
		}
		#endregion

		#region BSTRX
		/// <summary>
		/// Reads slots 1 to 32 in the order SetToBSTRX writes them. bool.Parse and int.Parse throw
		/// FormatException on malformed text. The enum casts accept any integer, even one that
		/// names no defined member.
		/// </summary>
		protected void GetFromBSTRX(BSTRX inBSTRX)
		{
			UseNodeCD = bool.Parse(inBSTRX[1]);
			NodeCDPattern = inBSTRX[2];
			UseConsoleMessageType = bool.Parse(inBSTRX[3]);
			ConsoleMessageTypeInformation = bool.Parse(inBSTRX[4]);
			ConsoleMessageTypeWarning = bool.Parse(inBSTRX[5]);
			ConsoleMessageTypeError = bool.Parse(inBSTRX[6]);
			ErrorRecoveryCondition = bool.Parse(inBSTRX[7]);
			UseMessageCD = bool.Parse(inBSTRX[8]);
			MessageCDPattern = inBSTRX[9];
			UseSubject = bool.Parse(inBSTRX[10]);
			SubjectPattern = inBSTRX[11];
			SubjectIgnoreCase = bool.Parse(inBSTRX[12]);
			UseBody = bool.Parse(inBSTRX[13]);
			BodyPattern = inBSTRX[14];
			BodyIgnoreCase = bool.Parse(inBSTRX[15]);
			UseMMDD = bool.Parse(inBSTRX[16]);
			// Slot 17 holds a nested Plain-style BSTRX whose items become the MMDD list.
			// SetToBSTRX builds the inverse.
			MMDDs = new BSTRX(inBSTRX[17], BSTRX.StringStyle.Plain).Items;
			UseCalendar = bool.Parse(inBSTRX[18]);
			CalendarExceptType = (CalendarExceptTypeCode)int.Parse(inBSTRX[19]);
			CalendarID = inBSTRX[20];
			UseDayOfWeek = bool.Parse(inBSTRX[21]);
			DayOfWeekExceptType = (DayOfWeekExceptTypeCode)int.Parse(inBSTRX[22]);
			DayOfWeek_1st = bool.Parse(inBSTRX[23]);
			DayOfWeek_2nd = bool.Parse(inBSTRX[24]);
			DayOfWeek_3rd = bool.Parse(inBSTRX[25]);
			DayOfWeek_4th = bool.Parse(inBSTRX[26]);
			DayOfWeek_5th = bool.Parse(inBSTRX[27]);
			DayOfWeek_6th = bool.Parse(inBSTRX[28]);
			UseTime = bool.Parse(inBSTRX[29]);
			TimeExceptStart = inBSTRX[30];
			TimeExceptEnd = inBSTRX[31];
			OccurrenceReasonCondition = (OccurrenceReasonConditionCode)int.Parse(inBSTRX[32]);
		}

		/// <summary>
		/// Writes the same slots index for index, so a value moved to another index here must move
		/// in GetFromBSTRX too, or stored settings will be read into the wrong property.
		/// </summary>
		protected void SetToBSTRX(BSTRX inBSTRX)
		{
			inBSTRX[1] = UseNodeCD.ToString();
			inBSTRX[2] = NodeCDPattern;
			inBSTRX[3] = UseConsoleMessageType.ToString();
			inBSTRX[4] = ConsoleMessageTypeInformation.ToString();
			inBSTRX[5] = ConsoleMessageTypeWarning.ToString();
			inBSTRX[6] = ConsoleMessageTypeError.ToString();
			inBSTRX[7] = ErrorRecoveryCondition.ToString();
			inBSTRX[8] = UseMessageCD.ToString();
			inBSTRX[9] = MessageCDPattern;
			inBSTRX[10] = UseSubject.ToString();
			inBSTRX[11] = SubjectPattern;
			inBSTRX[12] = SubjectIgnoreCase.ToString();
			inBSTRX[13] = UseBody.ToString();
			inBSTRX[14] = BodyPattern;
			inBSTRX[15] = BodyIgnoreCase.ToString();
			inBSTRX[16] = UseMMDD.ToString();
			inBSTRX[17] = new BSTRX(MMDDs).Plain;
			inBSTRX[18] = UseCalendar.ToString();
			// Enums are stored as their numbers, so changing an enum member's value changes what
			// existing stored settings mean.
			inBSTRX[19] = ((int)CalendarExceptType).ToString();
			inBSTRX[20] = CalendarID;
			inBSTRX[21] = UseDayOfWeek.ToString();
			inBSTRX[22] = ((int)DayOfWeekExceptType).ToString();
			inBSTRX[23] = DayOfWeek_1st.ToString();
			inBSTRX[24] = DayOfWeek_2nd.ToString();
			inBSTRX[25] = DayOfWeek_3rd.ToString();
			inBSTRX[26] = DayOfWeek_4th.ToString();
			inBSTRX[27] = DayOfWeek_5th.ToString();
			inBSTRX[28] = DayOfWeek_6th.ToString();
			inBSTRX[29] = UseTime.ToString();
			inBSTRX[30] = TimeExceptStart;
			inBSTRX[31] = TimeExceptEnd;
			inBSTRX[32] = ((int)OccurrenceReasonCondition).ToString();
		}
		#endregion

		#region Property

		public bool UseServiceEndTime { get; set; }
		public UTCDateTime ServiceStartTime { get; set; }
		/// <summary>
		/// Keeps only year to minute of the local time and appends "00000" for seconds and
		/// milliseconds. For example, 10:15:42 becomes 10:15:00.000.
		/// </summary>
		public void SetServiceStartTime(DateTime inLocalDateTime) => ServiceStartTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000") + inLocalDateTime.Month.ToString("00") + inLocalDateTime.Day.ToString("00") + inLocalDateTime.Hour.ToString("00") + inLocalDateTime.Minute.ToString("00") + "00000", true);
		public string EditServiceStartTime()
		{
			return ServiceStartTime.ToDisplayLocalDateTime();
		}
		/// <summary>
		/// Appends "59999" so the end covers its whole minute. For example, 10:15:42 becomes
		/// 10:15:59.999.
		/// </summary>
		public void SetServiceEndTime(DateTime inLocalDateTime) => ServiceEndTime = new UTCDateTime(inLocalDateTime.Year.ToString("0000") + inLocalDateTime.Month.ToString("00") + inLocalDateTime.Day.ToString("00") + inLocalDateTime.Hour.ToString("00") + inLocalDateTime.Minute.ToString("00") + "59999", true);
		public void SetServiceEndTimeMaximum() => ServiceEndTime = UTCDateTime.MaxDateTime;
		public string EditServiceEndTime()
		{
			// MaxDateTime marks an open-ended window and is displayed as "Unlimited" instead of a
			// date.
			if (ServiceEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime) { return "Unlimited"; }
			return ServiceEndTime.ToDisplayLocalDateTime();
		}
		public UTCDateTime ServiceEndTime { get; set; }

		public bool UseNodeCD { get; set; }
		public string NodeCDPattern { get; set; }

		public bool UseConsoleMessageType { get; set; }
		public bool ConsoleMessageTypeInformation { get; set; }
		public bool ConsoleMessageTypeWarning { get; set; }
		public bool ConsoleMessageTypeError { get; set; }
		public bool ErrorRecoveryCondition { get; set; }

		public bool UseMessageCD { get; set; }
		public string MessageCDPattern { get; set; }

		public bool UseSubject { get; set; }
		public string SubjectPattern { get; set; }
		public bool SubjectIgnoreCase { get; set; }

		public bool UseBody { get; set; }
		public string BodyPattern { get; set; }
		public bool BodyIgnoreCase { get; set; }
		public bool BodySlimText { get; set; }

		public bool UseMMDD { get; set; }
		public string[] MMDDs { get; set; }

		public bool UseCalendar { get; set; }
		/// <summary>
		/// The numbers 100 and 900 are what slot 19 stores.
		/// </summary>
		public enum CalendarExceptTypeCode
		{
			WorkingDay = 100,
			Holiday = 900
		}
		public CalendarExceptTypeCode CalendarExceptType { get; set; }
		public string CalendarID { get; set; }

		public bool UseDayOfWeek { get; set; }
		/// <summary>
		/// The numbers 100 to 700 are what slot 22 stores.
		/// </summary>
		public enum DayOfWeekExceptTypeCode
		{
			Monday = 100,
			Tuesday = 200,
			Wednesday = 300,
			Thursday = 400,
			Friday = 500,
			Saturday = 600,
			Sunday = 700
		}
		public DayOfWeekExceptTypeCode DayOfWeekExceptType { get; set; }
		public bool DayOfWeek_1st { get; set; }
		public bool DayOfWeek_2nd { get; set; }
		public bool DayOfWeek_3rd { get; set; }
		public bool DayOfWeek_4th { get; set; }
		public bool DayOfWeek_5th { get; set; }
		public bool DayOfWeek_6th { get; set; }

		public bool UseTime { get; set; }
		public string TimeExceptStart { get; set; }
		public string TimeExceptEnd { get; set; }

		public OccurrenceReasonConditionCode OccurrenceReasonCondition { get; set; }
		#endregion
	}
}
