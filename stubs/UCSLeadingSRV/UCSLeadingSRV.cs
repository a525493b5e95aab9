// Stand-in for the UCS Leading Service, which is not in the tree. The other UCS services start only while
// INILeadingReady.Ready finds its standby file; this service writes one such file into the pool folder after
// INILeadingSRV's start wait (ServiceStartWaitSeconds_Quick with the QuickStart argument, else _Boot), and
// removes it when stopped. Nothing more.
using System;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Leading;

namespace UCSLeadingSRV
{
    public class UCSLeadingSRV : ServiceBase
    {
        private readonly ManualResetEvent m_StopEvent = new ManualResetEvent(false);
        private string m_ReadyFilePath;

        public UCSLeadingSRV()
        {
            ServiceName = "UCSLeadingSRV";
        }

        protected override void OnStart(string[] args)
        {
            bool l_QuickStart = Array.Exists(args, a => string.Equals(a, BRGEnvironments_Service.Argument_QuickStart, StringComparison.OrdinalIgnoreCase));
            int l_WaitSeconds = l_QuickStart ? INILeadingSRV.ServiceStartWaitSeconds_Quick : INILeadingSRV.ServiceStartWaitSeconds_Boot;
            m_StopEvent.Reset();
            new Thread(() =>
            {
                if (m_StopEvent.WaitOne(l_WaitSeconds * 1000)) return;
                Directory.CreateDirectory(INISystem.PoolFolderPath);
                string l_Name = "UTC" + UTCDateTime.NowDateTime.DateTime.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N").ToUpper() + INILeadingReady.c_FileExtension;
                m_ReadyFilePath = Path.Combine(INISystem.PoolFolderPath, l_Name);
                File.WriteAllText(m_ReadyFilePath, string.Empty);
            }) { IsBackground = true }.Start();
        }

        protected override void OnStop()
        {
            m_StopEvent.Set();
            if (m_ReadyFilePath != null) File.Delete(m_ReadyFilePath);
        }

        public static void Main()
        {
            ServiceBase.Run(new UCSLeadingSRV());
        }
    }
}
