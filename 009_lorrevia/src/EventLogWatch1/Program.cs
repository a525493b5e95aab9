/*
 * Console entry point that reads watch settings, starts one watcher per selected log, and waits
 * for a key press before stopping them. Main prints the settings, the selected log list and the
 * computer names, then builds watchers through doLoadFromINIFile. UseNewEventLogAPI decides both
 * which logs are kept and which watcher class is built, and both places read the same flag.
 * Entries print from event handlers while Main waits in Console.ReadKey; after the key, every
 * watcher's StopRaising runs.
 */
using System.Collections.Generic;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;
using System;

namespace EventLogWatch1
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                Console.WriteLine();
                ConsoleCommon.WriteLine(INIResource.ReplaceResourceString("*** App Bridge EventLog Watcher ***"), ConsoleColor.Magenta);
                Console.WriteLine();

                INIWatchEventRaising[] l_INIWatchEventRaisings = doGetINIWatchEventRaisings();

                ConsoleCommon.WriteLine("Setting Information", ConsoleColor.Cyan);
                ConsoleCommon.WriteLine(string.Format(" EnableEventLogWatch : {0}", INIWatchSRV_EventLog.EnableEventLogWatch.ToString()), ConsoleColor.Green);
                ConsoleCommon.WriteLine(string.Format(" UseNewEventLogAPI   : {0}", INIWatchSRV_EventLog.UseNewEventLogAPI.ToString()), ConsoleColor.Green);
                Console.WriteLine();

                ConsoleCommon.WriteLine("Setting Information(Log Raising)", ConsoleColor.Cyan);
                doDisplayLogRaising(l_INIWatchEventRaisings);
                Console.WriteLine();

                ConsoleCommon.WriteLine("Computer Name Information", ConsoleColor.Cyan);
                ConsoleCommon.WriteLine(string.Format(" NetBIOSName  : {0}", BRGEnvironments.NetBIOSName), ConsoleColor.Green);
                ConsoleCommon.WriteLine(string.Format(" DNS HostName : {0}", BRGEnvironments.DNSFullNameWithoutDomain), ConsoleColor.Green);
                ConsoleCommon.WriteLine(string.Format(" DNS FullName : {0}", BRGEnvironments.DNSFullName), ConsoleColor.Green);
                Console.WriteLine();

                // Watchers start raising inside their constructors, so entry output may appear
                // before the prompt below.
                List<EventLogRaisingBase> l_EventLogRaisings = doLoadFromINIFile(l_INIWatchEventRaisings);

                Console.WriteLine("Please Enter Any Key...");
                // Main blocks here while the watcher handlers print entries; any key ends the
                // watch.
                Console.ReadKey();

                foreach (EventLogRaisingBase each in l_EventLogRaisings)
                {
                    each.StopRaising();
                }
            }
            catch (Exception exx)
            {
                Console.WriteLine();
                ConsoleCommon.WriteLine(UserException.GetExceptionMessage(exx), ConsoleColor.Red);
                // On failure the message is shown and the program waits for a key, so the console
                // stays open long enough to read it.
                Console.WriteLine();
                Console.WriteLine("Please Enter Any Key...");
                Console.ReadKey();
            }
        }

        #region doGetINIWatchEventRaisings
        /// <summary>
        /// Builds the list of logs to watch. With the new API every configured log is kept.
        /// Otherwise each log for which Windows2008_EventLog.EventLogSkipCheck returns true is
        /// announced in yellow and dropped.
        /// </summary>
        static INIWatchEventRaising[] doGetINIWatchEventRaisings()
        {
            List<INIWatchEventRaising> l_INIWatchEventRaisings = new List<INIWatchEventRaising>();

            if (INIWatchSRV_EventLog.UseNewEventLogAPI)
            {
                foreach (INIWatchEventRaising each in INIWatchSRV_EventLog.INIWatchEventRaisings)
                {
                    l_INIWatchEventRaisings.Add(each);
                }
            }
            else
            {
                foreach (INIWatchEventRaising each in INIWatchSRV_EventLog.INIWatchEventRaisings)
                {
                    if (Windows2008_EventLog.EventLogSkipCheck(each))
                    {
                        ConsoleCommon.WriteLine(string.Format("Skip Log(Entry Zero):{0}", each.LogName), ConsoleColor.Yellow);
                        continue;
                    }

                    l_INIWatchEventRaisings.Add(each);
                }
            }

            return l_INIWatchEventRaisings.ToArray();
        }

        /// <summary>
        /// Prints one line per log naming the raising flags that are set, in a fixed order and
        /// joined by commas. For example, a log with Warning and Error set prints "
        /// Application(Warning,Error)"; with no flag set the parentheses are empty.
        /// </summary>
        static void doDisplayLogRaising(INIWatchEventRaising[] inINIWatchEventRaisings)
        {
            foreach (INIWatchEventRaising each in inINIWatchEventRaisings)
            {
                StringBuilder l_StringBuilder = new StringBuilder();

                if (each.LogAlwaysRaising)
                {
                    doAppend(l_StringBuilder, "LogAlways");
                }
                if (each.VerboseRaising)
                {
                    doAppend(l_StringBuilder, "Verbose");
                }
                if (each.InformationRaising)
                {
                    doAppend(l_StringBuilder, "Information");
                }
                if (each.WarningRaising)
                {
                    doAppend(l_StringBuilder, "Warning");
                }
                if (each.ErrorRaising)
                {
                    doAppend(l_StringBuilder, "Error");
                }
                if (each.CriticalRaising)
                {
                    doAppend(l_StringBuilder, "Critical");
                }
                if (each.SuccessAuditRaising)
                {
                    doAppend(l_StringBuilder, "SuccessAudit");
                }
                if (each.FailureAuditRaising)
                {
                    doAppend(l_StringBuilder, "FailureAudit");
                }
                ConsoleCommon.WriteLine(string.Format(" {0}({1})", each.LogName, l_StringBuilder.ToString()), ConsoleColor.Green);
            }
        }

        /// <summary>
        /// A comma is added only when the builder already holds text, so the first flag has no
        /// leading separator: appending "Warning" then "Error" gives "Warning,Error".
        /// </summary>
        static void doAppend(StringBuilder inStringBuilder, string inLogName)
        {
            if (inStringBuilder.Length != 0)
            {
                inStringBuilder.Append(",");
            }
            inStringBuilder.Append(inLogName);
        }
        #endregion

        #region doLoadFromINIFile
        /// <summary>
        /// Builds one watcher per selected log in the same order. An empty array yields an empty
        /// list, and Main then just waits for a key.
        /// </summary>
        static List<EventLogRaisingBase> doLoadFromINIFile(INIWatchEventRaising[] inINIWatchEventRaisings)
        {
            List<EventLogRaisingBase> l_List = new List<EventLogRaisingBase>();

            foreach (INIWatchEventRaising each in inINIWatchEventRaisings)
            {
                l_List.Add(doGetEventLogRaising(each.LogName));
            }

            return l_List;
        }

        /// <summary>
        /// A true flag builds an EventLogRaising2 through its own method; a false flag builds an
        /// EventLogRaising1 directly.
        /// </summary>
        static EventLogRaisingBase doGetEventLogRaising(string inLogName)
        {
            if (INIWatchSRV_EventLog.UseNewEventLogAPI)
            {
                return doNewEventLogRaising2(inLogName);
            }

            return new EventLogRaising1(inLogName);
        }

        /// <summary>
        /// Linux (Mono): EventLogRaising2 holds Eventing.Reader types Mono lacks, so a method that
        /// creates it cannot even be compiled there; it is created only here, on the new-API path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static EventLogRaisingBase doNewEventLogRaising2(string inLogName)
        {
            return new EventLogRaising2(inLogName);
        }
        #endregion
    }
}
