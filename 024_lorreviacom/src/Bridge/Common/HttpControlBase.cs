/*
 * Base for small command objects that each wrap one blocking HTTP step; Run simply calls the
 * subclass's Func_Call. ProcessMode is a process-wide static that reads as GenealCode until
 * something assigns it.
 */
namespace lorrevia.com.Bridge.Common
{
	public abstract class HttpControlBase : DisposeBase
	{
		private static ProcessModeCode? s_ProcessMode = null;
		public static ProcessModeCode ProcessMode { get { if (s_ProcessMode == null) return ProcessModeCode.GenealCode; return s_ProcessMode.Value; } set { s_ProcessMode = value; } }
		public static bool IsGenealCode { get { if (ProcessMode == ProcessModeCode.GenealCode) return true; return false; } }

		public enum ProcessModeCode
		{
			GenealCode = 999,
			WindowsForm = 100,
			ASPNET = 200,
		}

		public HttpControlBase()
		{

		}

		public void Run()
		{
			this.Func_Call();
		}

		protected abstract void Func_Call();
	}
}
