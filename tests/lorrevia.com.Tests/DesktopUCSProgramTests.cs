/*
 * Runs two UCS desktop programs in process through FormDriver and checks their results outside the
 * form. In each test the first attempt should be refused, because of a password mismatch or a
 * blank message, and the second should succeed. The recorded message boxes are compared in order.
 * The data collector's archive is then unpacked with the same password and its INI and event-log
 * contents are inspected. The event tester's entries are read back from the Application event log
 * and matched by a unique message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The desktop programs that need the UCS model (UCSResource, UCSEnvironments, INISystem), driven
    /// in-process like the others (see FormDriver in DesktopProgramTests.cs).
    /// </summary>
    public class DesktopUCSProgramTests
    {
        public DesktopUCSProgramTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void BRGDataCollector_WritesTheArchive_WhichUnZIPArchiveOpensWithThePassword()
        {
            // A unique marker ties the event-log entry and the INI file to this run.
            string l_Marker = "collect me " + Guid.NewGuid().ToString("N");
            // An event source has to exist before an entry can be written under it.
            if (!EventLog.SourceExists("DesktopProgramTests")) EventLog.CreateEventSource("DesktopProgramTests", "Application");
            // A Warning entry with event ID 7. Both values are checked after the archive is
            // unpacked.
            EventLog.WriteEntry("DesktopProgramTests", l_Marker, EventLogEntryType.Warning, 7);
            Directory.CreateDirectory(Path.Combine(BRGEnvironments.RootFolderPath, "INIFile"));
            // A marker file in the Bridge root's INIFile folder; the archive has to carry it.
            File.WriteAllText(Path.Combine(BRGEnvironments.RootFolderPath, "INIFile", "collect-marker.txt"), l_Marker);
            string l_Folder = TestEnvironment.NewFolder("collect");
            string l_ZIPPath = Path.Combine(l_Folder, "data.brgzip");

            ResourceBase l_Resource = new BRGResource(typeof(BRGDataCollector.FormMain_Fix).Assembly);
            FormDriver l_Driver = FormDriver.Run(inDriver =>
            {
                using (BRGDataCollector.FormMain_Fix l_Form = new BRGDataCollector.FormMain_Fix(BRGEnvironments.BridgeSystemCD, l_Resource))
                {
                    FormDriver.Show(l_Form);
                    FormDriver.Find(l_Form, "textBoxFilePath").Text = l_ZIPPath;
                    FormDriver.Find(l_Form, "textBoxPassword1").Text = "secret";
                    // The second password differs in the case of one letter, so the form should
                    // refuse with message 1023 and write no archive.
                    FormDriver.Find(l_Form, "textBoxPassword2").Text = "secreT";
                    ((Button)FormDriver.Find(l_Form, "buttonOK")).PerformClick();
                    Assert.False(File.Exists(l_ZIPPath));

                    FormDriver.Find(l_Form, "textBoxPassword2").Text = "secret";
                    ((Button)FormDriver.Find(l_Form, "buttonOK")).PerformClick();
                    // OK is set only after the second, matching attempt has written the archive.
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
            });

            Assert.Equal(new[] { l_Resource.GetMessage(1023), l_Resource.GetMessage(2001) }, l_Driver.Messages);
            string l_Extracted = Path.Combine(l_Folder, "extracted");
            // Opened with the password that the form accepted.
            using (UnZIPArchive l_UnZIPArchive = UnZIPArchive.GetUnZIPArchive(l_ZIPPath, "secret"))
            {
                l_UnZIPArchive.UnZIP(l_Extracted);
            }
            Assert.Equal(l_Marker, File.ReadAllText(Path.Combine(l_Extracted, "INIFile", "collect-marker.txt")));
            // The System event log is exported alongside the Application log.
            Assert.True(File.Exists(Path.Combine(l_Extracted, "EventLog", "System.BRGEventlog")));
            BRGLogReader l_Reader = new BRGLogReader(Path.Combine(l_Extracted, "EventLog", "Application.BRGEventlog"));
            List<BRGLogRecord> l_Records = new List<BRGLogRecord>();
            // Page 1 is always read; later pages are read while the reader is not at the end. If
            // everything fits on page 1, EOF is already true after the first read and the loop
            // stops.
            for (int l_Page = 1; l_Page == 1 || !l_Reader.EOF; l_Page++)
            {
                l_Reader.ReadBRGLogFile(l_Page);
                l_Records.AddRange(l_Reader.BRGLogRecords);
            }
            Assert.Equal(BRGLogHeader.LogTypeCode.EventLog, l_Reader.BRGLogHeader.LogType);
            // The marker entry appears exactly once among the exported Application records.
            BRGLogRecord l_Record = l_Records.Single(inRecord => inRecord.Message == l_Marker);
            // Checks the entry type, the source as the owner code and the event ID as the message
            // code.
            Assert.Equal(new object[] { LogRecTypeCode.Warning, "DesktopProgramTests", 7 }, new object[] { l_Record.LogRecType, l_Record.OwnerCD, l_Record.MessageCD });
        }

        [Fact]
        public void UCSEventTester_WritesTheChosenEventsToTheApplicationLog()
        {
            string l_Message = "event tester " + Guid.NewGuid().ToString("N");
            FormDriver l_Driver = FormDriver.Run(inDriver =>
            {
                using (UCSEventTester.Form1 l_Form = new UCSEventTester.Form1())
                {
                    FormDriver.Show(l_Form);
                    // A blank message should be refused, which records message 3002 with the
                    // argument "Message".
                    FormDriver.Find(l_Form, "textMessage").Text = " ";
                    ((Button)FormDriver.Find(l_Form, "buttonDo")).PerformClick();

                    FormDriver.Find(l_Form, "textMessage").Text = l_Message;
                    // IDs 201 to 203 with a count of 5, so the IDs cycle: 201, 202, 203, 201, 202,
                    // as asserted below.
                    FormDriver.Find(l_Form, "textEventIDFrom").Text = "201";
                    FormDriver.Find(l_Form, "textEventIDTo").Text = "203";
                    FormDriver.Find(l_Form, "textCount").Text = "5";
                    FormDriver.Find(l_Form, "textInterval").Text = "10";
                    ((Button)FormDriver.Find(l_Form, "buttonDo")).PerformClick();
                }
            });

            // The message texts come from the event tester's assembly.
            ResourceBase l_Resource = new lorrevia.com.UCS.Resource.UCSResource(typeof(UCSEventTester.Form1).Assembly);
            // Message 1002 is formatted with the count, "5".
            Assert.Equal(new[] { l_Resource.GetMessage(3002, "Message"), l_Resource.GetMessage(1002, "5") }, l_Driver.Messages);
            using (EventLog l_EventLog = new EventLog("Application"))
            {
                // Only entries with this run's unique message are kept, in log order, so entries
                // left by earlier runs do not count.
                long[] l_EventIDs = l_EventLog.Entries.Cast<EventLogEntry>().Where(inEntry => inEntry.Message == l_Message).Select(inEntry => inEntry.InstanceId).ToArray();
                Assert.Equal(new long[] { 201, 202, 203, 201, 202 }, l_EventIDs);
            }
        }
    }
}
