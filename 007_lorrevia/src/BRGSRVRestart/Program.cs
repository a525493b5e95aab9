/*
 * Entry point that builds the system code and resources, runs Exec1 through Run_Control, and turns
 * any escaping exception into a message.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using System;
using System.Reflection;

namespace BRGSRVRestart
{
	class Program
	{
		private static string 					s_SystemCD;
		private static ResourceBase 			s_Resource;

		static void Main(string[] args)
		{
			s_SystemCD = BRGEnvironments.BridgeSystemCD;
			s_Resource = new BRGResource(Assembly.GetExecutingAssembly());

			try {
				Exec1 t_Exec = new Exec1(s_SystemCD, s_Resource, false);
				t_Exec.Run_Control();

			} catch (Exception e) {
				ConsoleBase.WriteExceptionMessage(false, s_SystemCD, s_Resource, e);
				// This is the same code Exec1 uses for stop or start failures.
				Environment.ExitCode = 12;
			}
		}
	}
}
