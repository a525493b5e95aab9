/*
 * Starts the folder-move tool. It reads the system code from BRGEnvironments, builds a BRGResource
 * from this assembly and runs FormMain_Fix through FormBase's ApplicationRun.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BRGFolderMove
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのシステムコードです。
        /// </summary>
        private static string s_SystemCD;

        /// <summary>
        /// アプリケーションのリソース情報です。
        /// </summary>
        private static ResourceBase s_Resource;

        /// <summary>
        /// アプリケーションのメインエントリポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            s_SystemCD = BRGEnvironments.BridgeSystemCD;
            s_Resource = new BRGResource(Assembly.GetExecutingAssembly());

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                new FormMain_Fix(s_SystemCD, s_Resource).ApplicationRun(true);
            }
            catch (Exception ex)
            {
                // Any exception that escapes the form is shown with FormBase's static
                // ExceptionMessage, using the same code and resource.
                FormBase.ExceptionMessage(s_SystemCD, s_Resource, ex);
            }
        }
    }
}
