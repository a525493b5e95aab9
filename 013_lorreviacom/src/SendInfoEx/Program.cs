/*
 * Entry point that sets the UCS system code and a UCSResource, then runs Exec1 through
 * Run_Control. Any exception escaping it is logged, written to standard error and turned into the
 * UserError exit code.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using System;

namespace SendInfoEx
{
    internal class Program
    {
        public const string c_MyName = "SendInfoEx";

        static string s_SystemCD;
        static ResourceBase s_Resource;
        static void Main(string[] args)
        {
            s_SystemCD = UCSEnvironments.SystemCD;
            s_Resource = new UCSResource("SendXXX");
            try
            {
                new Exec1(s_SystemCD, s_Resource, false).Run_Control();
            }
            catch (Exception ex)
            {
                ConsoleBase.WriteExceptionMessage(false, s_SystemCD, s_Resource, ex);
                Console.Error.WriteLine(UserException.GetExceptionMessage(ex));
                Environment.ExitCode = (int)(ErrorCodeCommon.UserError);
            }
        }
    }
}
