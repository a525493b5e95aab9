/*
 * Holds what both watcher variants share: a log name fixed at construction, the StopRaising
 * contract that Program calls at shutdown, and the console layout for one entry. Each subclass
 * converts its own API's entry into EventLogData and passes it, with the machine name, to
 * WriteConsole.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using lorrevia.com.Bridge.Common;

namespace EventLogWatch1
{
    public abstract class EventLogRaisingBase
    {
        public string LogName { get; private set;}

        public EventLogRaisingBase(string inLogName)
        {
            this.LogName = inLogName;
        }
        public abstract void StopRaising();

        protected void WriteConsole(string inMachineName, EventLogData inEventLogData)
        {
            ConsoleCommon.WriteLine("------------------------------------>>", ConsoleColor.Yellow);
            Console.WriteLine(string.Format("LogName:{0}", this.LogName));
            Console.WriteLine(string.Format("MachineName:{0}", inMachineName));
            Console.WriteLine(string.Format("Source:{0}", inEventLogData.Source));
            Console.WriteLine(string.Format("EntryType:{0}", inEventLogData.EntryType.ToString()));
            Console.WriteLine(string.Format("MessageCD:{0}", inEventLogData.MessageCD));
            Console.WriteLine(string.Format("Message{0}{1}", Environment.NewLine, inEventLogData.Message));
            ConsoleCommon.WriteLine("<<------------------------------------", ConsoleColor.Yellow);
            // The prompt is repeated after every entry because Main is blocked in Console.ReadKey
            // while entries print, reminding the user how to end the watch.
            Console.WriteLine("Please Enter Any Key...");
        }
    }
}
