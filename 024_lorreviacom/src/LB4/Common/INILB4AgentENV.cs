/*
 * Holds the agent settings from LB4AgentENV.ini: the agent root folder, worker count, tags,
 * several boolean switches, the service logon account and per-process account entries. These
 * values are only reached through a lazily created singleton, since the constructor is private.
 * Loading reads each key with a default, derives Tags4Agent, and clears the dirty flags and the
 * cached folder objects. Save writes only the flagged entries and reports whether any were
 * written. The folder properties build the agent directory tree on first use. They create the root
 * folder, and then History, LIB and Pool with Running, Queue, Result and Trash under Pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common {
	#region LB4AgentENV.ini
	/// <summary>
	/// LB4AgentENV.iniクラス
	/// </summary>
	public class INILB4AgentENV {
		/// <summary>
		/// The instance is built on the first read of INIInstance and then reused for the life of
		/// the process.
		/// </summary>
		private static INILB4AgentENV s_INIInstance = null;
		private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4AgentENV.INIInstance";//singleton-lock-key

		public const string c_FileName = "LB4AgentENV.ini";
		//* factory
		/// <summary>
		/// singletonインスタンス(LB4AgentENV.ini)
		/// </summary>
		public static INILB4AgentENV INIInstance {
			get {
				if (s_INIInstance == null) {
					// A process-wide named mutex guards creation, and the repeated null test
					// inside stops a second thread from building a second copy after it waits.
					using (new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.Process)) {
						if (s_INIInstance == null)
							s_INIInstance = new INILB4AgentENV();
					}
				}
				return s_INIInstance;
			}
		}
		//* local
		private INIFile m_INIFile;

		//* 設定値
		//***
		#region LB4Agentフォルダパス
		private const string c_LB4AgentFolderPath = "LB4AgentFolderPath";
		private string m_LB4AgentFolderPath;
		private bool m_UpdatedLB4AgentFolderPath;
		/// <summary>
		/// LB4Agentフォルダパス
		/// </summary>
		public string LB4AgentFolderPath {
			get { return m_LB4AgentFolderPath; }
			set {
				// The change test uses FileControl.CompareFolderPath instead of string equality,
				// so the flag is set only when that method finds the paths different.
				if (FileControl.CompareFolderPath(m_LB4AgentFolderPath, value) != true) {
					m_LB4AgentFolderPath = value;
					m_UpdatedLB4AgentFolderPath = true;
				}
			}
		}
		private string doGetDefaultLB4AgentFolderPath() {
			// The default root is an "AppBridgeKicker" folder under the common application data
			// folder.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AppBridgeKicker");
		}
		#endregion
		//***
		#region Worker（Thread）NumMax数
		private const string c_WorkerThreadCount = "WorkerThreadCount";
		private int m_WorkerThreadCount;
		private bool m_UpdatedWorkerThreadCount;
		/// <summary>
		/// Worker（Thread）NumMax数
		/// </summary>
		public int WorkerThreadCount {
			// The value comes from the file. With no entry it defaults to four times the processor
			// count, for example 16 on a four-processor machine.
			get { return m_WorkerThreadCount; }
			set {
				if (m_WorkerThreadCount != value) {
					m_WorkerThreadCount = value;
					m_UpdatedWorkerThreadCount = true;
				}
			}
		}
		#endregion
		//***
		#region Tags
		private const string c_Tags = "Tags";
		private string m_Tags;
		private bool m_UpdatedTags;
		/// <summary>
		/// Tags
		/// </summary>
		public string Tags {
			get { return m_Tags; }
			set {
				if (m_Tags != value) {
					m_Tags = value;
					m_UpdatedTags = true;
				}
			}
		}

		/// <summary>
		/// Tags for Agent
		/// </summary>
		public string Tags4Agent {
			// This is derived only during load. Setting Tags changes what Save writes, but
			// Tags4Agent stays the same until the next load.
			get;
			private set;
		}
		#endregion
		//***
		#region TaskEventLevelError
		private const string c_TaskEventLevelError = "TaskEventLevelError";
		private bool m_TaskEventLevelError;
		private bool m_UpdatedTaskEventLevelError;
		/// <summary>
		/// TaskEventLevelError
		/// </summary>
		public bool TaskEventLevelError {
			get { return m_TaskEventLevelError; }
			set {
				if (m_TaskEventLevelError != value) {
					m_TaskEventLevelError = value;
					m_UpdatedTaskEventLevelError = true;
				}
			}
		}
		#endregion
		//***
		#region RejectShutdownByAgent
		private const string c_RejectShutdownByAgent = "RejectShutdownByAgent";
		private bool m_RejectShutdownByAgent;
		private bool m_UpdatedRejectShutdownByAgent;
		/// <summary>
		/// RejectShutdownByAgent
		/// </summary>
		public bool RejectShutdownByAgent {
			get { return m_RejectShutdownByAgent; }
			set {
				if (m_RejectShutdownByAgent != value) {
					m_RejectShutdownByAgent = value;
					m_UpdatedRejectShutdownByAgent = true;
				}
			}
		}
		#endregion
		//***
		//***
		#region AllowServiceLogonAccountControl
		private const string c_AllowServiceLogonAccountControl = "AllowServiceLogonAccountControl";
		private bool m_AllowServiceLogonAccountControl;
		private bool m_UpdatedAllowServiceLogonAccountControl;
		/// <summary>
		/// AllowServiceLogonAccountControl
		/// </summary>
		public bool AllowServiceLogonAccountControl {
			get { return m_AllowServiceLogonAccountControl; }
			set {
				if (m_AllowServiceLogonAccountControl != value) {
					m_AllowServiceLogonAccountControl = value;
					m_UpdatedAllowServiceLogonAccountControl = true;
				}
			}
		}
		#endregion
		//***
		#region UseServiceLogonAccount
		private const string c_UseServiceLogonAccount = "UseServiceLogonAccount";
		private bool m_UseServiceLogonAccount;
		private bool m_UpdatedUseServiceLogonAccount;
		/// <summary>
		/// UseServiceLogonAccount
		/// </summary>
		public bool UseServiceLogonAccount {
			get { return m_UseServiceLogonAccount; }
			set {
				if (m_UseServiceLogonAccount != value) {
					m_UseServiceLogonAccount = value;
					m_UpdatedUseServiceLogonAccount = true;
				}
			}
		}
		#endregion
		//***
		#region ServiceLogonAccountInfo
		private const string c_ServiceLogonAccountInfo = "ServiceLogonAccountInfo";
		/// <summary>
		/// ServiceLogonAccountInfo
		/// </summary>
		public AccountInfo ServiceLogonAccountInfo {
			// The account object keeps its own Updated flag, so Save checks that flag rather than
			// a field of this class.
			get;
			private set;
			//readonly
		}
		#endregion
		//***
		#region ProcessAccountInfos
		private const string c_ProcessAccountInfos = "ProcessAccountInfos";
		private AccountInfo4Process[] m_ProcessAccountInfos;
		private bool m_UpdatedProcessAccountInfos;
		/// <summary>
		/// ProcessAccountInfos
		/// </summary>
		public AccountInfo4Process[] ProcessAccountInfos {
			get { return m_ProcessAccountInfos; }
			// This setter flags a change on every assignment, even when the same array is assigned
			// again, because it makes no comparison.
			set {
				m_ProcessAccountInfos = value;
				m_UpdatedProcessAccountInfos = true;
			}
		}
		#endregion

		/// <summary>
		/// コンストラクタ(LB4AgentENV.iniファイルのロード)
		/// </summary>
		private INILB4AgentENV() {
			// Loading happens in the constructor, so the first INIInstance read already has all
			// values and the derived Tags4Agent.
			m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, INILB4AgentENV.c_FileName, false, false);
			doLoad();
		}
		private void doLoad() {
			//LB4Agentフォルダパス
			m_LB4AgentFolderPath = m_INIFile[c_LB4AgentFolderPath].GetStringSingleValue(doGetDefaultLB4AgentFolderPath());
			//Worker（Thread）NumMax数
			m_WorkerThreadCount = m_INIFile[c_WorkerThreadCount].GetIntSingleValue(Environment.ProcessorCount * 4);
			//Tags
			m_Tags = m_INIFile[c_Tags].GetStringSingleValue(string.Empty);
			//TaskEventLevelError
			m_TaskEventLevelError = m_INIFile[c_TaskEventLevelError].GetBoolSingleValue(false);
			//RejectShutdownByAgent
			m_RejectShutdownByAgent = m_INIFile[c_RejectShutdownByAgent].GetBoolSingleValue(false);
			//AllowServiceLogonAccountControl
			m_AllowServiceLogonAccountControl = m_INIFile[c_AllowServiceLogonAccountControl].GetBoolSingleValue(false);
			//UseServiceLogonAccount
			m_UseServiceLogonAccount = m_INIFile[c_UseServiceLogonAccount].GetBoolSingleValue(false);
			//ServiceLogonAccountInfo
			this.ServiceLogonAccountInfo = new AccountInfo(m_INIFile[c_ServiceLogonAccountInfo].GetStringSingleValue(String.Empty));
			//ProcessAccountInfos
			List<AccountInfo4Process> tmpAIs = new List<AccountInfo4Process>();
			// Each value stored under the ProcessAccountInfos key becomes one AccountInfo4Process;
			// an empty entry gives an empty array.
			foreach (string enProcAI in m_INIFile[c_ProcessAccountInfos].Params) {
				tmpAIs.Add(new AccountInfo4Process(enProcAI));
			}
			// Assigning through the property sets its dirty flag, and the doClear call at the end
			// of load resets that flag.
			this.ProcessAccountInfos = tmpAIs.ToArray();//property
			//Tags4Agent
			if(INIAgentENV.IsMultiInstanceNode) {
				// On a multi-instance node the host tag comes first. With Tags "a,b" and host tag
				// "h1" the result is "h1,a,b", and with empty Tags it is just "h1"; on other nodes
				// Tags is used unchanged.
				if (String.IsNullOrEmpty(m_Tags)) {
					this.Tags4Agent = INILB4InstanceID.INIInstance.HostTag;
				} else {
					this.Tags4Agent = INILB4InstanceID.INIInstance.HostTag + "," + m_Tags;
				}
			} else {
				this.Tags4Agent = m_Tags;
			}

			//UnKeep(clear)
			doClear();
		}
		/// <summary>
		/// Besides clearing every dirty flag, this drops the cached folder objects, so the next
		/// folder access resolves them again against the current root path.
		/// </summary>
		private void doClear() {
			//UnKeep(clear)
			m_UpdatedLB4AgentFolderPath = false;
			m_UpdatedWorkerThreadCount = false;
			m_UpdatedTags = false;
			m_UpdatedTaskEventLevelError = false;
			m_UpdatedRejectShutdownByAgent = false;
			m_UpdatedAllowServiceLogonAccountControl = false;
			m_UpdatedUseServiceLogonAccount = false;
			this.ServiceLogonAccountInfo.Updated = false;
			m_UpdatedProcessAccountInfos = false;
			//cache data
			this.m_LB4AgentFolderInfo = null;
			this.m_HistoryFolderInfo = null;
			this.m_LIBFolderInfo = null;
			this.m_PoolFolderInfo = null;
			this.m_Pool_RunningFolderInfo = null;
			this.m_Pool_QueueFolderInfo = null;
			this.m_Pool_ResultFolderInfo = null;
			this.m_Pool_TrashFolderInfo = null;
		}
		/// <summary>
		/// LB4AgentENV.iniファイルを再ロードします。
		/// </summary>
		public void Refresh() {
			// The values are reloaded only when INIFile.Refresh returns true; a reload replaces
			// unsaved changes and clears every flag.
			if (m_INIFile.Refresh() != true) return;
			doLoad();
		}

		/// <summary>
		/// LB4AgentENV.iniファイルに値を保存します。
		/// </summary>
		public bool Save() {
			// The return value reports whether any entry was written; the file itself is stored in
			// every case.
			bool tmpSaved = false;
			//LB4Agentフォルダパス
			if (m_UpdatedLB4AgentFolderPath) {
				m_INIFile[c_LB4AgentFolderPath].SetStringSingleValue(m_LB4AgentFolderPath);
				tmpSaved = true;
			}
			//Worker（Thread）NumMax数
			if (m_UpdatedWorkerThreadCount) {
				m_INIFile[c_WorkerThreadCount].SetIntSingleValue(m_WorkerThreadCount);
				tmpSaved = true;
			}
			//Tags
			if (m_UpdatedTags) {
				m_INIFile[c_Tags].SetStringSingleValue(m_Tags);
				tmpSaved = true;
			}
			//TaskEventLevelError
			if (m_UpdatedTaskEventLevelError) {
				m_INIFile[c_TaskEventLevelError].SetBoolSingleValue(m_TaskEventLevelError);
				tmpSaved = true;
			}
			//RejectShutdownByAgent
			if (m_UpdatedRejectShutdownByAgent) {
				m_INIFile[c_RejectShutdownByAgent].SetBoolSingleValue(m_RejectShutdownByAgent);
				tmpSaved = true;
			}
			//AllowServiceLogonAccountControl
			if (m_UpdatedAllowServiceLogonAccountControl) {
				m_INIFile[c_AllowServiceLogonAccountControl].SetBoolSingleValue(m_AllowServiceLogonAccountControl);
				tmpSaved = true;
			}
			//UseServiceLogonAccount
			if (m_UpdatedUseServiceLogonAccount) {
				m_INIFile[c_UseServiceLogonAccount].SetBoolSingleValue(m_UseServiceLogonAccount);
				tmpSaved = true;
			}
			//ServiceLogonAccountInfo
			if (this.ServiceLogonAccountInfo.Updated) {
				// The account is stored as its EncodeString text in a single value.
				m_INIFile[c_ServiceLogonAccountInfo].SetStringSingleValue(this.ServiceLogonAccountInfo.EncodeString);
				tmpSaved = true;
			}
			//ProcessAccountInfos
			if (m_UpdatedProcessAccountInfos) {
				List<string> tmpEvalues = new List<string>();
				foreach (AccountInfo4Process ai in this.ProcessAccountInfos) {
					tmpEvalues.Add(ai.EncodeString);
				}
				// The whole list is replaced. Each account becomes one encoded value in the key's
				// Params, matching how load reads them back.
				m_INIFile[c_ProcessAccountInfos].Params = tmpEvalues.ToArray();
				tmpSaved = true;
			}
			//Save
			m_INIFile.Save(LB4Environments.SystemCD);
			// Clearing after the save resets the flags and the folder caches, so a changed root
			// path takes effect on the next folder access.
			doClear();
			// False means no setting had changed, although m_INIFile.Save has still been called.
			return tmpSaved;
		}

		//****************************************
		//Folder
		//****************************************

		private DirectoryInfo m_LB4AgentFolderInfo;
		/// <summary>
		/// These caches are filled lazily by the properties below and reset to null by doClear.
		/// </summary>
		private DirectoryInfo m_HistoryFolderInfo;
		private DirectoryInfo m_LIBFolderInfo;
		private DirectoryInfo m_PoolFolderInfo;
		private DirectoryInfo m_Pool_RunningFolderInfo;
		private DirectoryInfo m_Pool_QueueFolderInfo;
		private DirectoryInfo m_Pool_ResultFolderInfo;
		private DirectoryInfo m_Pool_TrashFolderInfo;

		/// <summary>
		/// LB4Agentフォルダパス(ルート)
		/// </summary>
		public DirectoryInfo LB4AgentFolderInfo {
			get {
				// The root folder is resolved by double-checked creation under a lock on the
				// current path string. It runs only while the cache is empty.
				if (m_LB4AgentFolderInfo == null) {
					lock (m_LB4AgentFolderPath) {
						if (m_LB4AgentFolderInfo == null) {
							m_LB4AgentFolderInfo = new DirectoryInfo(m_LB4AgentFolderPath);
							if (!m_LB4AgentFolderInfo.Exists) {
								m_LB4AgentFolderInfo.Create();
								// When the root does not exist yet, it is created and given full
								// control for Everyone; an existing root keeps its permissions.
								FileControl.SetEveryoneFullControl2Folder(m_LB4AgentFolderInfo.FullName);
							}
						}
					}
				}
				return m_LB4AgentFolderInfo;
			}
		}
		/// <summary>
		/// History(サブ)フォルダ
		/// </summary>
		public DirectoryInfo HistoryFolderInfo {
			get {
				if (m_HistoryFolderInfo == null) {
					// Reading LB4AgentFolderInfo first makes sure the root exists before the sub
					// folder is created under it.
					m_HistoryFolderInfo = Func_Common.GetSubFolderInfo(LB4AgentFolderInfo, "History");
				}
				return m_HistoryFolderInfo;
			}
		}
		/// <summary>
		/// LIB(サブ)フォルダ
		/// </summary>
		public DirectoryInfo LIBFolderInfo {
			get {
				if (m_LIBFolderInfo == null) {
					// This goes through the singleton rather than this instance; because the
					// constructor is private, the two are the same object.
					m_LIBFolderInfo = Func_Common.GetSubFolderInfo(INILB4AgentENV.INIInstance.LB4AgentFolderInfo, "LIB");
				}
				return m_LIBFolderInfo;
			}
		}
		/// <summary>
		/// Pool(サブ)フォルダ
		/// </summary>
		public DirectoryInfo PoolFolderInfo {
			get {
				if (m_PoolFolderInfo == null) {
					m_PoolFolderInfo = Func_Common.GetSubFolderInfo(INILB4AgentENV.INIInstance.LB4AgentFolderInfo, "Pool");
				}
				return m_PoolFolderInfo;
			}
		}
		/// <summary>
		/// Running(サブ)フォルダ
		/// </summary>
		public DirectoryInfo Pool_RunningFolderInfo {
			get {
				if (m_Pool_RunningFolderInfo == null) {
					// The Pool sub folders are created under PoolFolderInfo, so reading any of
					// them also creates the root and the Pool folder when they are missing.
					m_Pool_RunningFolderInfo = Func_Common.GetSubFolderInfo(PoolFolderInfo, "Running");
				}
				return m_Pool_RunningFolderInfo;
			}
		}
		/// <summary>
		/// Queue(サブ)フォルダ
		/// </summary>
		public DirectoryInfo Pool_QueueFolderInfo {
			get {
				if (m_Pool_QueueFolderInfo == null) {
					m_Pool_QueueFolderInfo = Func_Common.GetSubFolderInfo(PoolFolderInfo, "Queue");
				}
				return m_Pool_QueueFolderInfo;
			}
		}
		/// <summary>
		/// Result(サブ)フォルダ
		/// </summary>
		public DirectoryInfo Pool_ResultFolderInfo {
			get {
				if (m_Pool_ResultFolderInfo == null) {
					m_Pool_ResultFolderInfo = Func_Common.GetSubFolderInfo(PoolFolderInfo, "Result");
				}
				return m_Pool_ResultFolderInfo;
			}
		}
		/// <summary>
		/// Trash(サブ)フォルダ
		/// </summary>
		public DirectoryInfo Pool_TrashFolderInfo {
			get {
				if (m_Pool_TrashFolderInfo == null) {
					m_Pool_TrashFolderInfo = Func_Common.GetSubFolderInfo(PoolFolderInfo, "Trash");
				}
				return m_Pool_TrashFolderInfo;
			}
		}
	}
	#endregion
}
