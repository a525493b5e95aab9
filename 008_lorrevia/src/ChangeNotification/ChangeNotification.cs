/*
 * Console entry point for a change-notification command. Main builds a UCSResource and an Exec1,
 * then calls Run_Control on it. Exec1.Run first parses -w, -m and -p through Exec1Arguments. It
 * then asks a WaitCommandSend for the ChangeNotification command whether another call is allowed.
 * If so, it builds an MNTOperation_ChangeNotification from the three flags, saves the UCS monitor
 * file and then saves the wait file. Failures become console messages and exit codes: 20 when the
 * call check refuses, 12 for argument exceptions and 16 for every other exception.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;

namespace ChangeNotification
{
    public class Exec1
        : ConsoleBase
    {

        /// <summary>
        /// Only forwards to ConsoleBase; Main passes false for the event-log flag.
        /// </summary>
        public Exec1(string inSystemCD, ResourceBase inResource, bool inWriteEventLog)
            : base(inSystemCD, inResource, inWriteEventLog)
        {
        }

        public override void Run()
        {
            try
            {
                // Parsing happens first and inside the try, so a bad argument is reported by the
                // handlers below before the wait file is opened.
                var mArguments = new Exec1Arguments(this);

                // The using block disposes the wait file object on every way out, including the
                // early return and any exception.
                using (var mWaitFile = new WaitCommandSend(CommandNameCode.ChangeNotification))
                {
                    // When the check fails nothing is written: neither the monitor file nor the
                    // wait file is saved.
                    if (mWaitFile.CheckCallTimes() == false)
                    {
                        Console.WriteLine();
                        WriteErrorMessage(9997);
                        ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9997), ConsoleColor.Red);
                        Environment.ExitCode = 20; // 9997 ユーザーエラー
                        return;
                    }

                    // The -w, -m and -p results map to the write-message, mail and phone arguments
                    // in that order; the watcher type is fixed to UCSCommand.
                    var mMNT = new MNTOperation_ChangeNotification(WatcherTypeCode.UCSCommand, mArguments.WriteMessage, mArguments.UseMail, mArguments.UsePhone);

                    mMNT.MNTOperation.SaveUCSMonitorFile();

                    // Saved only after the monitor file save returns, so an exception there leaves
                    // the wait file unsaved.
                    mWaitFile.Save();
                }
            }
            catch (EXEArgumentsErrorException e)
            {
                // Argument errors get message 9998 with the exception text, written both through
                // WriteErrorMessage and in red to the console, and exit code 12.
                Console.WriteLine();
                WriteErrorMessage(9998, e.Message);
                ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9998, e.Message), ConsoleColor.Red);
                Environment.ExitCode = 12; // 9998 引数エラー
            }
            catch (UserException e)
            {
                Console.WriteLine();
                WriteErrorMessage(9999, e.Message);
                ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9999, e.Message), ConsoleColor.Red);
                Environment.ExitCode = 16; // 9999 ユーザーエラー
            }
            catch (Exception e)
            {
                // Any other exception is logged in full through WriteExceptionMessage, but only
                // its Message is shown on the console; exit code 16.
                Console.WriteLine();
                WriteExceptionMessage(e);
                ConsoleCommon.WriteLine_Error(e.Message, ConsoleColor.Red);
                Environment.ExitCode = 16; // 9999 ユーザーエラー
            }
        }

    }

    /// <summary>
    /// Holds the three parsed flags; they are set once in the constructor and exposed read-only.
    /// </summary>
    public class Exec1Arguments
    {
        private const string c_C800 = "C800"; // 呼出しパラメータの書式が不正です。
        private const string c_C810 = "C810"; // 呼出しパラメータの書式が不正です。
        private const string c_C820 = "C820"; // 呼出しパラメータの書式が不正です。
        private const string c_C830 = "C830"; // パラメータとして、"-w:false"時に、"-m"は、"-m"または"-m:false"のみ有効です。
        private const string c_C840 = "C840"; // パラメータとして、"-w:false"時に、"-p"は、"-p"または"-p:false"のみ有効です。

        public Exec1 Exec1 { get; private set; }

        private bool m_WriteMessage;
        private bool m_UseMail;
        private bool m_UsePhone;

        public bool WriteMessage => m_WriteMessage;
        public bool UseMail => m_UseMail;
        public bool UsePhone => m_UsePhone;

        /// <summary>
        /// Reads -w, -m and -p. A missing or empty -w means true, and a missing or empty -m or -p
        /// takes the value of -w. Values go through bool.TryParse, so "true" and "False" are
        /// accepted in any case and any other text throws. For example, "-w false" alone turns all
        /// three off, while "-w false -m true" throws C830.
        /// </summary>
        public Exec1Arguments(Exec1 inExec1)
        {
            Exec1 = inExec1;

            CommandEnvironments.Check(Exec1.MyResource);

            // Declares the three accepted switches, each paired with an empty string in the second
            // array; an empty value is what the checks below treat as not given.
            var mArguments = new EXEArguments(new string[] { "-w", "-m", "-p" }, new string[] { string.Empty, string.Empty, string.Empty });

            // "-w"および""が指定されていない場合は true
            if (string.IsNullOrEmpty(mArguments["-w"]) == true)
            {
                m_WriteMessage = true;
            }
            else if (bool.TryParse(mArguments["-w"], out m_WriteMessage) == false)
            {
                throw new ErrorException(Exec1.MyResource.GetMessage(c_C800));
            }

            // "-m"および""が指定されていない場合は "-w"と同じ値
            if (string.IsNullOrEmpty(mArguments["-m"]) == true)
            {
                m_UseMail = m_WriteMessage;
            }
            else if (bool.TryParse(mArguments["-m"], out m_UseMail) == false)
            {
                throw new ErrorException(Exec1.MyResource.GetMessage(c_C810));
            }

            // "-p"および""が指定されていない場合は "-w"と同じ値
            if (string.IsNullOrEmpty(mArguments["-p"]) == true)
            {
                m_UsePhone = m_WriteMessage;
            }
            else if (bool.TryParse(mArguments["-p"], out m_UsePhone) == false)
            {
                throw new ErrorException(Exec1.MyResource.GetMessage(c_C820));
            }

            // The consistency check runs after all three values are parsed. -m is tested before
            // -p, so "-w false -m true -p true" reports only C830. With -w true, any combination
            // of -m and -p is accepted.
            if (m_WriteMessage == false)
            {
                if (m_UseMail == true)
                {
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C830));
                }
                else if (m_UsePhone == true)
                {
                    throw new ErrorException(Exec1.MyResource.GetMessage(c_C840));
                }
            }

        }
    }

    /// <summary>
    /// The system code and resource are kept in statics so the catch block can still report with
    /// them when Exec1 construction or Run_Control throws.
    /// </summary>
    class Program
    {

        private const string c_MyName = "ChangeNotification";

        private static string s_SystemCD;
        private static ResourceBase s_Resource;

        static void Main(string[] args)
        {

            // Both are assigned outside the try, so an exception from UCSEnvironments or the
            // UCSResource constructor is not caught here.
            s_SystemCD = UCSEnvironments.SystemCD;
            s_Resource = new UCSResource(c_MyName);

            try
            {
                var mExec1 = new Exec1(s_SystemCD, s_Resource, false);

                mExec1.Run_Control();
            }
            catch (Exception e)
            {
                // Last-resort handler: exceptions escaping Exec1's construction or Run_Control are
                // reported through the static writer with the shared system code and resource,
                // then exit code 16 is set.
                ConsoleBase.WriteExceptionMessage(true, s_SystemCD, s_Resource, e);
                Environment.ExitCode = 16; // 9999 ユーザーエラー
            }

        }

    }

}
