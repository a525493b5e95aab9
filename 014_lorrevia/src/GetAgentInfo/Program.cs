using System;
//
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Resource;

namespace GetAgentInfo
{
    /// <summary>
    /// Class Program
    /// </summary>
    class Program
    {
        /// <summary>
        /// Program System CD
        /// </summary>
        static private string s_SystemCD;

        /// <summary>
        /// Resource
        /// </summary>
        static private ResourceBase s_Resource;

        /// <summary>
        /// Defines the entry point of the application.
        /// </summary>
        /// <param name="args">The arguments.</param>
        static void Main(string[] args)
        {
            // These are set before the try so the catch below can pass them to
            // WriteExceptionMessage.
            s_SystemCD = BRGEnvironments.BridgeSystemCD;
            s_Resource = new UCSResource(System.Reflection.Assembly.GetExecutingAssembly());

            try
            {
                // false means no event log entry is written.
                Exec1 ex = new Exec1(s_SystemCD, s_Resource, false);
                // Exceptions escaping Run_Control are reported below and set the general exception
                // exit code.
                ex.Run_Control();
            }
            catch (Exception e)
            {
                // Exception
                ConsoleBase.WriteExceptionMessage(false, s_SystemCD, s_Resource, e);

                // ビジネス例外情報取得
                Console.Error.WriteLine(UserException.GetExceptionMessage(e));

                Environment.ExitCode = (int)ExitCode.Exception;
            }
        }
    }
}
