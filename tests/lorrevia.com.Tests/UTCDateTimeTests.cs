/*
 * Tests UTCDateTime's fixed-width text forms, its local-time conversion through per-thread
 * time-zone minutes, its parse failures, and its in-place arithmetic with range limits. The
 * constructor prepares the shared environment before each test. The local-time test changes a
 * global setting and restores it in a finally block, and the worker thread reads that setting
 * before the restore.
 */
using System;
using System.Threading;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    public class UTCDateTimeTests
    {
        public UTCDateTimeTests()
        {
            // xUnit builds a new instance for every test, so this runs before each test method.
            TestEnvironment.Ensure();
        }

        [Fact]
        public void SaveFormatsReadBack()
        {
            UTCDateTime l_Time = new UTCDateTime(new DateTime(2024, 2, 29, 13, 45, 7, 123));

            // The millisecond form is year, month, day, hour, minute, second and milliseconds with
            // no separators: 2024-02-29 13:45:07.123 gives "20240229134507123", and that text
            // parses back to the same instant.
            Assert.Equal("20240229134507123", l_Time.SaveDateTimeWithMillisec);
            Assert.Equal(l_Time.DateTime, new UTCDateTime(l_Time.SaveDateTimeWithMillisec).DateTime);
            // SaveDateTime stops at seconds, so the 123 ms are lost and the parsed value is
            // 13:45:07.000.
            Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 7), UTCDateTime.Parse(l_Time.SaveDateTime).DateTime);
            // SaveDate keeps only the day, so parsing it gives midnight of 2024-02-29.
            Assert.Equal(new DateTime(2024, 2, 29), new UTCDateTime(l_Time.SaveDate).DateTime);
            // Date + HHmm, as joined by CSVMessageHeader and INICentralValues.
            Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 0), new UTCDateTime("202402291345").DateTime);
        }

        [Fact]
        public void LocalTimeUsesTheThreadTimeZoneMinutes()
        {
            string l_Display = null;
            string l_LocalDate = null;
            UTCDateTime l_Back = null;
            Exception l_Error = null;
            int l_Saved = BRGEnvironments.INIEnvironments.UTCDateTimeTimeZoneMinutes;
            // 540 minutes is nine hours ahead, so 2024-01-31 23:30:00 UTC becomes 2024-02-01
            // 08:30:00 local, which crosses both a day and a month boundary.
            BRGEnvironments.INIEnvironments.UTCDateTimeTimeZoneMinutes = 540;
            try
            {
                // A new thread takes its time-zone minutes from the setting in force when it first
                // needs them.
                Thread l_Thread = new Thread(() =>
                {
                    // The exception is kept for the assertions after Join, because an unhandled
                    // exception on a worker thread ends the process instead of failing the test.
                    try
                    {
                        UTCDateTime l_Time = new UTCDateTime("20240131233000");
                        l_Display = l_Time.ToDisplayLocalDateTime();
                        l_LocalDate = l_Time.SaveLocalDate;
                        // The true argument reads the display text as local time, so the nine
                        // hours are taken off again and SaveDateTime gives the original UTC text.
                        l_Back = new UTCDateTime(l_Display, true);
                    }
                    catch (Exception e)
                    {
                        l_Error = e;
                    }
                });
                l_Thread.Start();
                // Join runs before the finally block, so the thread finishes while 540 is still
                // set.
                l_Thread.Join();
            }
            finally
            {
                BRGEnvironments.INIEnvironments.UTCDateTimeTimeZoneMinutes = l_Saved;
            }
            Assert.Null(l_Error);
            Assert.Equal("2024-02-01 08:30:00", l_Display);
            Assert.Equal("20240201", l_LocalDate);
            Assert.Equal("20240131233000", l_Back.SaveDateTime);
        }

        [Fact]
        public void BadTextThrowsOrFailsTryParse()
        {
            // February 2024 has 29 days, so day 30 is refused with the format exception.
            Assert.Throws<UTCDateTimeStringFormatErrorException>(() => new UTCDateTime("20240230"));
            UTCDateTime l_Time;
            // A one-digit hour with no seconds does not match the display shape "2024-02-01
            // 08:30:00" from the test above.
            Assert.False(UTCDateTime.TryParse("2024-01-31 9:30", true, out l_Time));
            // On failure the out value is left null, not a default date.
            Assert.Null(l_Time);
        }

        [Fact]
        public void AddChangesTheObjectItself()
        {
            UTCDateTime l_Time = new UTCDateTime("20240101");
            // Taking 1 ms from 2024-01-01 00:00:00.000 gives 2023-12-31 23:59:59.999, stored in
            // the same object.
            l_Time.AddMilliseconds(-1);
            Assert.Equal("20231231235959999", l_Time.SaveDateTimeWithMillisec);
            // AddMinutes returns its own instance, so the five minutes also land in l_Time:
            // 23:59:59.999 becomes 2024-01-01 00:04:59.999.
            Assert.Same(l_Time, l_Time.AddMinutes(5));
            Assert.Equal("20240101000459999", l_Time.SaveDateTimeWithMillisec);

            // The static markers are new objects, so changing one leaves the marker as it was.
            UTCDateTime l_Max = UTCDateTime.MaxDateTime;
            // MaxDateTime is 9999-12-31 23:59:59.999, so one more second is out of range and
            // throws.
            Assert.Throws<UTCDateTimeRangeErrorException>(() => l_Max.AddSeconds(1));
            l_Max.AddSeconds(-1);
            // l_Max moved back one second, but reading MaxDateTime again still gives the full
            // maximum.
            Assert.Equal("99991231235959999", UTCDateTime.MaxDateTime.SaveDateTimeWithMillisec);
        }

        [Fact]
        public void BackupWriteTimeKeepsOnlyMilliseconds()
        {
            // 1234 ticks is 123.4 microseconds beyond the 250 ms, which is finer than the
            // millisecond text can hold.
            DateTime l_FileTime = new DateTime(2024, 5, 1, 8, 0, 0, 250).AddTicks(1234);
            UTCDateTime l_Time = new UTCDateTime(l_FileTime, false, true);
            // The value built with these flags has to equal its own millisecond text parsed back,
            // so it keeps the 250 ms and drops the extra ticks.
            Assert.Equal(new UTCDateTime(l_Time.SaveDateTimeWithMillisec).DateTime, l_Time.DateTime);
        }
    }
}
