/*
 * Runs the SendInfo console command. It parses the arguments, enforces a call-count limit through
 * WaitCommandSend, and writes the subject and message as a UCS monitor file. Errors raised in the
 * try block are caught in Run. Each becomes an error message, red console output and an exit code
 * instead of propagating.
 */
using System;
using System.Security.AccessControl;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace SendInfoEx
{
    public class Exec1 : ConsoleBase
    {
        public Exec1(string inSystemCD, ResourceBase inResource, bool inWriteEventLog) : 
            base(inSystemCD, inResource, inWriteEventLog)
        {
            // Sets the module name BRGLogWriter uses before Run writes any log entries.
            BRGLogWriter.ModuleName = Program.c_MyName;
        }

        public override void Run()
        {
            try
            {
                // Argument parsing sits inside the try, so an argument error raised here reaches
                // the handlers below. The default notification code and mask come from
                // INISendCommand.
                SendCommandArgumentsEx argument = new SendCommandArgumentsEx(this, INISendCommand.INIInstance.SendInfoEx_DefaultNotificationCD, INISendCommand.INIInstance.SendInfoEx_NotificationCDMask);

                using (WaitCommandSend currentCall = new WaitCommandSend(CommandNameCode.SendInfo))
                {
                    //起動回数制限
                    if (!currentCall.CheckCallTimes())
                    {
                        // Over the limit, the command prints message 9997 and exits with
                        // TooManyCall without writing a monitor file.
                        Console.WriteLine();
                        WriteErrorMessage(9997);
                        ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9997), ConsoleColor.Red);
                        Environment.ExitCode = (int)ErrorCodeCommon.TooManyCall;
                        return;
                    }

                    //ログ保存
                    string nodeid = string.Empty;
                    // Owner-level sends leave the node ID empty; every other level tags the
                    // message with this agent's node ID.
                    if(argument.LevelType != SendCommandArgumentsEx.LevelTypeCode.owner)
                    {
                        nodeid = INIAgentENV.NodeID;
                    }
                    MNTInformationMessage monitorfile = new MNTInformationMessage(
                        WatcherTypeCode.UCSCommand,
                        INIAgentENV.OwnerID,
                        INIAgentENV.OwnerCD, nodeid,
                        argument.NotificationCD,
                        argument.Subject,
                        argument.Message);
                    monitorfile.SaveUCSMonitorFile();

                    // Runs only after the monitor file is saved, so a failure in
                    // SaveUCSMonitorFile skips this call.
                    currentCall.Save();
                }
            }
            catch (EXEArgumentsErrorException ex)
            {
                Console.WriteLine();
                WriteErrorMessage(9998, ex.Message);
                ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9998, ex.Message), ConsoleColor.Red);
                // Argument errors map to UsageError; both user and unexpected errors below map to
                // UserError.
                Environment.ExitCode = (int)ErrorCodeCommon.UsageError;
            }
            catch (UserException ex)
            {
                Console.WriteLine();
                WriteErrorMessage(9999, ex.Message);
                ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9999, ex.Message), ConsoleColor.Red);
                Environment.ExitCode = (int)ErrorCodeCommon.UserError;
            }
            catch (Exception ex)
            {
                Console.WriteLine();
                // Unexpected exceptions are logged in full by WriteExceptionMessage, but only
                // their message is shown on screen.
                WriteExceptionMessage(ex);
                ConsoleCommon.WriteLine_Error(ex.Message, ConsoleColor.Red);
                Environment.ExitCode = (int)ErrorCodeCommon.UserError;
            }
        }
    }
}
