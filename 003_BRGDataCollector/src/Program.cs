using System;
using System.Reflection;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;

namespace BRGDataCollector
{
	static class Program
	{
		/// <summary>
		/// The program's entry point. The resource name is this assembly's name, BRGDataCollector,
		/// so the messages come from the BRGDataCollector resource of the library.
		/// </summary>
		[STAThread]
		static void Main()
		{
			string l_SystemCD = BRGEnvironments.BridgeSystemCD;
			ResourceBase l_Resource = new BRGResource(Assembly.GetExecutingAssembly());

			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				new FormMain_Fix(l_SystemCD, l_Resource).ApplicationRun(true);
			}
			catch (Exception ex)
			{
				FormBase.ExceptionMessage(l_SystemCD, l_Resource, ex);
			}
		}
	}
}
