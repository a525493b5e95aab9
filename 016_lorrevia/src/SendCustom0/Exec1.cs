/*
 * Runs one send of a custom monitoring record. It validates the command-line switches, checks
 * through WaitCommandSend whether this command may be sent now, writes an MNTCustom0 monitor file
 * stamped with the current time, then saves the send record. Each failure is printed and turned
 * into a process exit code instead of being rethrown: 20 when the call check refuses, 12 for
 * argument errors and 16 for anything else.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using System;

namespace SendCustom0
{
	/// <summary>
	/// フレームワーク本体
	/// </summary>
	public class Exec1 : ConsoleBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSystemCD"></param>
		/// <param name="inResource"></param>
		/// <param name="inWriteEventLog"></param>
		public Exec1(string inSystemCD, ResourceBase inResource, bool inWriteEventLog) : base(inSystemCD, inResource, inWriteEventLog)
		{
		}

		/// <summary>
		/// 処理メイン
		/// </summary>
		public override void Run()
		{
			try
			{
                // Built before the send check, so a bad switch aborts the run before any
                // WaitCommandSend is created.
                Exec1Arguments thisArgs = new Exec1Arguments(this);

                UTCDateTime nowDateTime = UTCDateTime.NowDateTime;
                // The previous time is set one millisecond before now, e.g. 12:00:00.000 gives
                // 11:59:59.999, so the record's two timestamps differ.
                UTCDateTime prevDateTime = new UTCDateTime(nowDateTime.DateTime.AddMilliseconds(-1));
                using (WaitCommandSend thisWaitCommandSend = new WaitCommandSend(CommandNameCode.SendCustom0))
                {
                    // A false result stops the run with message 9997 and exit code 20 before any
                    // file is written.
                    bool thisRetVal = thisWaitCommandSend.CheckCallTimes();
                    if (!thisRetVal)
                    {
                        Console.WriteLine();
                        WriteErrorMessage(9997);
                        ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9997), ConsoleColor.Red);
                        Environment.ExitCode = 20;
                        return;
                    }

                    // 情報ファイル書出し
                    MNTCustom0 thisWatcherBase = new MNTCustom0(
                        WatcherTypeCode.UCSCommand,
                        thisArgs.OwnerID,
                        thisArgs.OwnerCD,
                        thisArgs.NodeID,
                        nowDateTime,
                        prevDateTime,
                        thisArgs.CustomOrderName,   // カスタム順序名
                        thisArgs.CustomKeyString,   // カスタムキー文字列
                        thisArgs.CustomValueString, // カスタム値文字列
                        thisArgs.CustomKey1,        // カスタムキー１
                        thisArgs.CustomKey2,        // カスタムキー２
                        thisArgs.CustomKey3,        // カスタムキー３
                        thisArgs.CustomKey4,        // カスタムキー４
                        thisArgs.CustomKey5,        // カスタムキー５
                        thisArgs.CustomStatus,      // ステータス
                        thisArgs.CustomWatchCD,     // 監視名
                        thisArgs.CustomValue_Average,   // 観測値（平均）
                        thisArgs.CustomValue_Minimum,   // 観測値（最小）
                        thisArgs.CustomValue_Maximum    // 観測値（最大）
                        );

                    // The send record is saved only after the monitor file is written; if writing
                    // throws, Save is skipped and the using block still disposes the sender.
                    thisWatcherBase.SaveUCSMonitorFile();
                    thisWaitCommandSend.Save();
                }
            }
            catch (EXEArgumentsErrorException e)
            {
                // Catch clauses are tried in order, so argument errors get exit code 12 here and
                // the later UserException and general handlers give 16.
                Console.WriteLine();
                WriteErrorMessage(9998, e.Message);
                ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9998, e.Message), ConsoleColor.Red);
                Environment.ExitCode = 12;
            }
            catch (UserException e)
            {
                Console.WriteLine();
                WriteErrorMessage(9999, e.Message);
                ConsoleCommon.WriteLine_Error(MyResource.GetMessage(9999, e.Message), ConsoleColor.Red);
                Environment.ExitCode = 16;
            }
            catch (Exception e)
            {
                Console.WriteLine();
                WriteExceptionMessage(e);
                ConsoleCommon.WriteLine_Error(e.Message, ConsoleColor.Red);
                Environment.ExitCode = 16;
            }
        }
    }
}
