using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// UCSEventTester's form driven in-process (see FormDriver in DesktopProgramTests.cs).
    /// </summary>
    public class UCSEventTesterTests
    {
        public UCSEventTesterTests()
        {
            TestEnvironment.Ensure();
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
                    FormDriver.Find(l_Form, "textMessage").Text = " ";
                    ((Button)FormDriver.Find(l_Form, "buttonDo")).PerformClick();

                    FormDriver.Find(l_Form, "textMessage").Text = l_Message;
                    FormDriver.Find(l_Form, "textEventIDFrom").Text = "201";
                    FormDriver.Find(l_Form, "textEventIDTo").Text = "203";
                    FormDriver.Find(l_Form, "textCount").Text = "5";
                    FormDriver.Find(l_Form, "textInterval").Text = "10";
                    ((Button)FormDriver.Find(l_Form, "buttonDo")).PerformClick();
                }
            });

            ResourceBase l_Resource = new lorrevia.com.UCS.Resource.UCSResource(typeof(UCSEventTester.Form1).Assembly);
            Assert.Equal(new[] { l_Resource.GetMessage(3002, "Message"), l_Resource.GetMessage(1002, "5") }, l_Driver.Messages);
            using (EventLog l_EventLog = new EventLog("Application"))
            {
                long[] l_EventIDs = l_EventLog.Entries.Cast<EventLogEntry>().Where(inEntry => inEntry.Message == l_Message).Select(inEntry => inEntry.InstanceId).ToArray();
                Assert.Equal(new long[] { 201, 202, 203, 201, 202 }, l_EventIDs);
            }
        }
    }
}
