/*
 * Entry point: it reads the system code, creates the resource set and runs an Exec1 through
 * Run_Control; any exception that escapes is shown in red on the console, logged, and turned into
 * exit code 16.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using System;

namespace SendCustom0
{
    /// <summary>
    /// エントリ－クラス
    /// </summary>
    class Program
    {
        /// <summary>
        /// Static so that the catch block can still reach the system code and resource set when the
        /// Exec1 constructor or run fails.
        /// </summary>
        private static string s_SystemCD;
        private static ResourceBase s_Resource;

        /// <summary>
        /// メイン
        /// </summary>
        /// <param name="args"></param>
        private static void Main(string[] args)
        {
            s_SystemCD = UCSEnvironments.SystemCD;
            s_Resource = new UCSResource("SendXXX");

            try
            {
                // EXE本体
                Exec1 thisExec1 = new Exec1(s_SystemCD, s_Resource, false);

                // コンソールアプリケーションの実行
                thisExec1.Run_Control();
            }
            catch (Exception e)
            {
                // コンソールにエラー表示
                Console.Error.WriteLine();
                // Given the raw exception, whatever its type, to build the console text.
                ConsoleCommon.WriteLine_Error(UserException.GetExceptionMessage(e), ConsoleColor.Red);

                Environment.ExitCode = 16;

                // ログに出力
                ConsoleBase.WriteExceptionMessage(false, s_SystemCD, s_Resource, e);
                Environment.ExitCode = 16;
            }
        }
    }
}
