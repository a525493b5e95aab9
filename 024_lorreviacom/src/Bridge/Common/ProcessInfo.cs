using System.Diagnostics;

using System.Management;
using ManagementObjectSearcher = WindowsServices.ManagementObjectSearcher;     // Mono has no WMI: stand-in in stubs/WindowsServices
using ManagementObjectCollection = WindowsServices.ManagementObjectCollection; // Mono has no WMI: stand-in in stubs/WindowsServices
using ManagementObject = WindowsServices.ManagementObject;                     // Mono has no WMI: stand-in in stubs/WindowsServices
using PropertyData = WindowsServices.PropertyData;                             // Mono has no WMI: stand-in in stubs/WindowsServices

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Processの情報を管理する。
    /// </summary>
    public class ProcessInfo :DisposeBase
    {
        /// <summary>
        /// プロセスに関する情報を始動パスを含み取得する。
        /// 同じ名称のプロセスが複数動作していた場合
        /// 配列に展開する。
        /// </summary>
        /// <param name="inProcessName">コマンドラインに相当する情報を
        /// 取得するプロセス名称</param>
        /// <returns>取得対象のプロセス情報</returns>
        public static ProcessInfo[] GetProcessInfos(string inProcessName)
        {
            //--- 対象のプロセスを取得 ---//
            Process[] vProcesses = Process.GetProcessesByName(inProcessName);
            //--- 戻り値ProcessInfoオブジェクトを生成 ---//
            ProcessInfo[] vInfos = new ProcessInfo[vProcesses.Length];
            //--- Processの数だけループ ---//
            for (int vK = 0; vK < vProcesses.Length; vK++)
            {
                //--- ProcessInfoに追加 ---//
                vInfos[vK] = new ProcessInfo(vProcesses[vK]);
            }
            //--- 結果返却 ---//
            return vInfos;
        }

        /// <summary>
        /// プロセスに関する情報を始動パスを含み取得する。
        /// PIDが不明だった場合はnullを返却する。
        /// </summary>
        /// <param name="inPID">取得対象のプロセスPID</param>
        /// <returns>取得対象のプロセス</returns>
        public static ProcessInfo GetProcessInfo(int inPID)
        {
            // This scans every running process; a PID that exits between the scan and use still
            // yields a Process whose later reads may throw.
            Process vProcess = GetProcess(inPID);
            if (vProcess == null) return null;
            else return new ProcessInfo(vProcess);
        }

        /// <summary>
        /// プロセスオブジェクトを取得する。
        /// </summary>
        /// <param name="inPID">取得対象プロセスPID値</param>
        /// <returns>PIDが合致するプロセスオブジェクト</returns>
        public static Process GetProcess(int inPID)
        {
            //--- 起動中プロセスの数だけループ ---//
            foreach (Process vProcess in Process.GetProcesses())
            {
                //--- PIDが合致したプロセスをみつけた ---//
                if (vProcess.Id == inPID) return vProcess;
            }

            //--- 期待とするプロセスが見つからなかった ---//
            return null;
        }


        #region run-time method

        /// <summary>
        /// プロセスオブジェクト。
        /// </summary>
        public Process Process
        {
            get;
            private set;
        }

        /// <summary>
        /// コマンドラインの情報を取得します。
        /// </summary>
        public string CommandLine
        {
            get
            {
                // Cached after the first WMI query; an empty string means no CommandLine value, so
                // it is stored and not queried again.
                if (m_CommandLine == null) m_CommandLine = doGetCommandLine(Process.Id);
                return m_CommandLine;
            }
        }

        /// <summary>
        /// 親プロセスのプロセスID。
        /// </summary>
        public int ParentPID
        {
            get
            {
                // int.MinValue means the WMI lookup found nothing; it is cached like a real PID.
                if (!m_ParentPID.HasValue) m_ParentPID = doGetParentPID(Process.Id);
                return (int)m_ParentPID;
            }
        }

        /// <summary>
        /// コマンドラインのキャッシュ。
        /// </summary>
        private string m_CommandLine;
        /// <summary>
        /// 親プロセスのプロセスID。
        /// </summary>
        private int? m_ParentPID;

        /// <summary>
        /// WMIからコマンドラインの情報を取得する。
        /// </summary>
        /// <param name="inProcessID">プロセスID</param>
        /// <returns>コマンドラインの情報</returns>
        private static string doGetCommandLine(int inProcessID)
        {
            // Both the searcher and its result collection are disposed; the query returns at most
            // the one process with this ProcessId.
            using (ManagementObjectSearcher query = new ManagementObjectSearcher())
            {
                //--- クエリ 作成 ---//
                query.Query.QueryString = "SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + inProcessID.ToString();

                //--- ManagementObjectCollection インスタンスを取得 ---//
                using (ManagementObjectCollection vCollection = query.Get())
                {
                    //--- プロセス配下を処理 ---//
                    foreach (ManagementObject vManageObject in vCollection)
                    {
                        //--- CommandLine プロパティ 取得 ---//
                        PropertyData vProperty = vManageObject.Properties["CommandLine"];

                        //--- CommandLine プロパティ 存在チェック ---//
                        //--- CommandLine プロパティ 存在する ---//
                        if (vProperty != null && vProperty.Value != null) return vProperty.Value.ToString();
                    }

                    // Empty, not null, so the caching getter does not query again for a process
                    // with no readable command line.
                    return string.Empty;
                } // wql
            } // using query
        }

        /// <summary>
        /// 親プロセスのプロセスIDを取得する。
        /// </summary>
        /// <param name="inProcessID">プロセスID</param>
        /// <returns>親プロセスのプロセスID</returns>
        private static int doGetParentPID(int inProcessID)
        {
            using (ManagementObjectSearcher query = new ManagementObjectSearcher())
            {
                //--- クエリ 作成 ---//
                query.Query.QueryString = "SELECT ParentProcessId FROM Win32_Process WHERE ProcessId = " + inProcessID.ToString();

                //--- ManagementObjectCollection インスタンスを取得 ---//
                using (ManagementObjectCollection vCollection = query.Get())
                {
                    //--- プロセス配下を処理 ---//
                    foreach (ManagementObject vManageObject in vCollection)
                    {
                        //--- ParentProcessId プロパティ 取得 ---//
                        PropertyData vProperty = vManageObject.Properties["ParentProcessId"];

                        //--- ParentProcessId プロパティ 存在チェック ---//
                        //--- ParentProcessId プロパティ 存在する ---//
                        if (vProperty != null && vProperty.Value != null) return int.Parse(vProperty.Value.ToString());
                    }

                    //--- 取得できなかった ---//
                    return int.MinValue;
                } // wql
            } // using query
        }

        /// <summary>
        /// 動作中プロセスを保持し、プロセスコマンドラインを取得できるインスタンスを初期化.
        /// </summary>
        /// <param name="inProcess">対象のプロセス</param>
        public ProcessInfo(Process inProcess)
        {
            //--- DisposeBase ---//
            AddRelease(doRelease);

            //--- プロセスオブジェクト保持 ---//
            Process = inProcess;

            //--- コマンドラインのキャッシュ初期化 ---//
            m_CommandLine = null;

            //--- 親プロセスのプロセスIDのキャッシュ初期化 ---//
            m_ParentPID = null;
        }

        /// <summary>
        /// Registered with DisposeBase in the constructor, so disposing this object also disposes
        /// the wrapped Process.
        /// </summary>
        private void doRelease()
        {
            if (Process != null) Process.Dispose();
        }

        #endregion
    }
}
