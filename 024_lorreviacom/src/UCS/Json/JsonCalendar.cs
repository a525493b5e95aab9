/*
 * Holds a year's holiday calendar in JSON, with months each listing holiday day numbers. Check
 * validates and normalises it in place. It runs the name through Code_CalendarName, checks each
 * month's range and holiday dates, and rejects duplicate days and months made entirely of
 * holidays. Finally it sorts the months and rejects repeated month numbers. Failures throw
 * JsonCheckException.
 */
namespace lorrevia.com.UCS.Json
{
    using System;
    using System.Runtime.Serialization;
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.Bridge.Json;

    public class JsonCalendar : JsonBase
    {
        public static JsonCalendar GetObject(string inJsonString)
        {
            return Deserialize<JsonCalendar>(inJsonString);
        }

        public static string GetJsonString(JsonCalendar inJsonCalendar)
        {
            return Serialize<JsonCalendar>(inJsonCalendar);
        }

        public JsonCalendar()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CalendarID
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CalendarCD
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CalendarName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Year
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public JsonCalendar_Month[] Months
        {
            get;
            set;
        }

        public void Check()
        {
            // A null name is left as is; a non-null one is replaced by the normalised output of
            // Code_CalendarName.Check.
            if (this.CalendarName != null)
            {
                if (Code_CalendarName.Check(this.CalendarName, out string l_CalendarName) != Code_CalendarName.CheckResultCode.OK)
                    throw new JsonCheckException("Invalid Calendar Name");
                this.CalendarName = l_CalendarName;
            }
            var l_Year = this.Year;
            // Zero-padded to four digits, e.g. 2024 gives "2024" and 5 gives "0005", so the date
            // strings below have a fixed width.
            var l_YearString = l_Year.ToString("0000");
            foreach (var l_Month in this.Months)
            {
                var l_MonthValue = l_Month.Month;
                var l_MonthString = l_MonthValue.ToString("00");
                // The range checks run before any sort or DaysInMonth call, so both later steps
                // see only months 1 to 12.
                if (l_Month.Month < 1) 
                    throw new JsonCheckException("Month Range Error(Low):" + l_MonthString);
                if (l_Month.Month > 12) 
                    throw new JsonCheckException("Month Range Error(High):" + l_MonthString);
                if (l_Month.Holidays.Length != 0)
                {
                    foreach (var l_Holiday in l_Month.Holidays)
                    {
                        // Builds year, month and day, e.g. 2023, 2 and 29 give "20230229", which
                        // must be accepted by UTCDateTime.TryParse.
                        var l_Date = l_YearString + l_MonthString + l_Holiday.ToString("00");
                        if (!UTCDateTime.TryParse(l_Date, out UTCDateTime l_UTCDateTime))
                            throw new JsonCheckException("Day Error:" + l_Date);
                    }
                    // A single holiday can't be a duplicate or fill a month, which has at least 28
                    // days, so these checks need two or more.
                    if (l_Month.Holidays.Length != 1)
                    {
                        // Sorts the caller's array in place so duplicates become adjacent, e.g.
                        // [3,1,3] becomes [1,3,3] and the pair at 3 fails.
                        Array.Sort(l_Month.Holidays);
                        for (int l_Loop = 0; l_Loop < l_Month.Holidays.Length - 1; l_Loop++)
                            if (l_Month.Holidays[l_Loop] == l_Month.Holidays[l_Loop + 1])
                                throw new JsonCheckException("Day Duplicate Error:" + l_MonthString + "/" + l_Month.Holidays[l_Loop].ToString("00"));
                        // With duplicates already excluded, a count equal to the month's length
                        // means every day is a holiday.
                        if (l_Month.Holidays.Length == DateTime.DaysInMonth(this.Year, l_Month.Month))
                            throw new JsonCheckException("All Days Holidayr:" + l_YearString + "/" + l_MonthString);
                    }

                }
            }
            // Sorts Months in place by month number; adjacent equal entries then reveal a repeated
            // month.
            Array.Sort(this.Months, JsonCalendar_Month.Compare);
            if (this.Months.Length > 1)
                for (int l_Loop = 0; l_Loop < this.Months.Length - 1; l_Loop++)
                    if (this.Months[l_Loop].Month == this.Months[l_Loop + 1].Month)
                        throw new JsonCheckException("Month Duplicate Error:" + l_YearString + "/" + this.Months[l_Loop].Month.ToString("00"));
        }
    }

    public class JsonCalendar_Month : JsonBase
    {
        public static JsonCalendar_Month GetObject(string inJsonString)
        {
            return Deserialize<JsonCalendar_Month>(inJsonString);
        }

        public static string GetJsonString(JsonCalendar_Month inJsonCalendar_Months)
        {
            return Serialize<JsonCalendar_Month>(inJsonCalendar_Months);
        }

        public JsonCalendar_Month()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int Month
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int[] Holidays
        {
            get;
            set;
        }

        /// <summary>
        /// Subtraction is enough for ordering because Check has limited months to 1 to 12; e.g. 3
        /// against 11 gives -8, so March sorts first.
        /// </summary>
        public static int Compare(JsonCalendar_Month inX, JsonCalendar_Month inY)
        {
            return inX.Month - inY.Month;
        }
    }
}
