/*
 * Reads two command-line options, sleeps if asked to, and then opens one of three windows
 * depending on the run mode. The option names are paired by position with the default values
 * "servicecontrol" and "0". Any exception that escapes is reported through
 * FormBase.ExceptionMessage using this assembly's resources.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Leading;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;

namespace UCSServiceControl
{
    static class Program
    {
        public const string c_runmode = "-runmode";

        public const string c_waitmilliseconds = "-waitmilliseconds";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //起動形態対応
                string[] lArgument = { c_runmode, c_waitmilliseconds };
                string[] lDefaultvalue = { "servicecontrol", "0" };
                EXEArguments lEXEArguments = new EXEArguments(lArgument, lDefaultvalue);

                //待機
                int lWaitmilliseconds;
                // A value that isn't an integer, or is zero or negative, skips the wait; a value
                // of 3000 sleeps three seconds before any window appears.
                if (int.TryParse(lEXEArguments[c_waitmilliseconds], out lWaitmilliseconds) == true)
                {
                    if (lWaitmilliseconds > 0)
                    {
                        Thread.Sleep(lWaitmilliseconds);
                    }
                }

                // The mode is lowercased so it matches regardless of case. Any mode other than
                // install or smart, including the default servicecontrol, opens Form1.
                string lRunMode = lEXEArguments[c_runmode].ToLower();

                if (lRunMode == "install")
                {
                    //オレオレインストール
                    FormSmart lFormSmart = new FormSmart(true);
                    // Both install and smart open FormSmart and differ only in the flag passed to
                    // its constructor.
                    lFormSmart.ApplicationRun(true);
                }
                else if (lRunMode == "smart")
                {
                    //スマートマネージャー
                    FormSmart lFormSmart = new FormSmart(false);
                    lFormSmart.ApplicationRun(true);
                }
                else
                {
                    Form1 lForm1 = new Form1();
                    lForm1.ApplicationRun(true);
                }
            }
            catch (Exception ex)
            {
                FormBase.ExceptionMessage(UCSEnvironments.SystemCD, new UCSResource(Assembly.GetExecutingAssembly()), ex);
            }
        }
    }
}
