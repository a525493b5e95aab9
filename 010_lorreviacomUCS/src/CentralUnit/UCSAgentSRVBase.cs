/*
 * Runs the agent service for every owner folder under the pool folder. Initialization validates
 * environment settings, loads or creates the agent settings file and copies worker and interval
 * values into the queue base; a failed check or an exception cancels startup. MonitorStartEvent
 * creates the owner dictionary and maintenance list. CheckEnqueue then uses them to register each
 * owner folder once and to enqueue every registered owner's QueueInstance for the QueueWorker that
 * GetQueueWorker supplies. ThreadCheckEvent calls Finally on each owner's agent.
 */
using System;
using System.IO;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.WebAgent;
using lorrevia.com.UCS.Agent;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Leading;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    ///  UCSAgentSRV制御クラス
    /// </summary>
    /// <remarks>
    /// <para>クラス概要： UCSAgentSRVの制御基盤</para>
    /// </remarks> 
    public class UCSAgentSRVBase : NTServiceQueueBase4UCSGrandService
    {
        #region フィールド

        private INIAgentSRV m_INIAgentSRV;

        /// <summary>
        /// Keyed by the upper-cased owner folder name, so folders that differ only in case share
        /// one entry.
        /// </summary>
        private Dictionary<string, QueueInstance> m_QueueInstanceDictionary;

        /// <summary>
        /// Holds owners already reported as under maintenance, so the maintenance warning is logged
        /// once per maintenance period.
        /// </summary>
        private List<string> m_MaintenanceOwnerList;

        #endregion

        #region プロパティ

        public INIAgentSRV INIAgentSRV
        {
            get
            {
                return m_INIAgentSRV;
            }
        }

        #endregion

        #region NTServiceBaseイベント

        // サービスエントリーポイントイベント
        public UCSAgentSRVBase()
        {
        }
        // サービスエントリーポイントイベント
        public UCSAgentSRVBase(string inSystemCD, ResourceBase inResourceBase)
            : base(inSystemCD, inResourceBase)
        {
        }

        // サービス初期化イベント
        public override void InitializeEvent(object sender, NTServiceEventArgs e)
        {
            try
            {
                if (InitialProcess() == false)
                {
                    e.Cancel = true;
                    return;
                }

                // サービス起動引数稼動確認
                if (CheckStartArguments(BRGEnvironments_Service.Argument_QuickStart) == true)
                {
                    // クイック起動
                    base.ServiceStartWaitSeconds = this.m_INIAgentSRV.ServiceStartWaitSeconds_Quick;
                }
                else
                {
                    // ブート起動
                    base.ServiceStartWaitSeconds = this.m_INIAgentSRV.ServiceStartWaitSeconds_Boot;
                }

                base.WorkerThreadCount = this.m_INIAgentSRV.WorkerThreadCount;
                base.WorkerThreadIntervalMilliseconds = this.m_INIAgentSRV.WorkerThreadIntervalMilliseconds;

                base.CheckEnqueueIntervalMilliseconds = this.m_INIAgentSRV.MonitorIntervalMilliSeconds;
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each failed check logs its own message code and returns false, which InitializeEvent
        /// turns into a cancelled start. The checks run in order, so only the first failure is
        /// reported; the file version must equal one of two accepted values.
        /// </summary>
        private bool InitialProcess()
        {
            // オーナーCDの確認
            if (INIAgentENV.OwnerCD.Length == 0)
            {
                WriteErrorMessage(9000);
                return false;
            }
            // VersionNoの確認
            if (INIAgentENV.FileVersion != "010001" && INIAgentENV.FileVersion != "010800")
            {
                WriteErrorMessage(9001);
                return false;
            }

            // INIファイル
            this.m_INIAgentSRV = new INIAgentSRV();
            // Save is called when the settings file does not exist, before the enable flags below
            // are read.
            if (this.m_INIAgentSRV.INIFile.INIAttribute.Exists == false)
            {
                this.m_INIAgentSRV.Save();
            }

            // 利用システム確認
            if (INIAgentENV.UseIntelligence == true)
            {
                // With UseIntelligence set, at least one of EnableAnother or EnableIntelligence
                // must be on; otherwise EnableWebAgent must be on.
                if (this.m_INIAgentSRV.EnableAnother == false && this.m_INIAgentSRV.EnableIntelligence == false)
                {
                    WriteErrorMessage(9002);
                    return false;
                }
            }
            else
            {
                if (this.m_INIAgentSRV.EnableWebAgent == false)
                {
                    WriteErrorMessage(9005);
                    return false;
                }
            }

            // 監視フォルダー確認
            if (INILeadingReady.Ready == false)
            {
                WriteErrorMessage(2100);
                return false;
            }

            return true;
        }

        // 監視開始イベント
        public override void MonitorStartEvent(object sender, NTServiceEventArgs e)
        {
            try
            {
                // Both are created here rather than in the constructor. CheckEnqueue depends on
                // them, and ThreadCheckEvent checks for null in case this has not run.
                this.m_QueueInstanceDictionary = new Dictionary<string, QueueInstance>();
                this.m_MaintenanceOwnerList = new List<string>();
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
                e.Cancel = true;
            }
        }

        // 監視イベント
        public override void MonitorEvent(object sender, NTServiceEventArgs e)
        {
        }

        public override NTServiceQueueWorker GetQueueWorker()
        {
            return new QueueWorker(this);
        }

        /// <summary>
        /// Returns false here, so no owner is in maintenance unless a derived class overrides it.
        /// </summary>
        protected virtual bool CheckMaintenance(string inOwnerCD)
        {
            // Pathファイルが在れば/Gridを跨ぐ為にメソッドを作る
            return false;
        }

        public override void CheckEnqueue()
        {
            DirectoryInfo tPoolDirectoryInfo = new DirectoryInfo(INISystem.PoolFolderPath);
            // Dictionaryに存在するオーナーを削除
            DirectoryInfo[] tDirectoryInfo = tPoolDirectoryInfo.GetDirectories();
            foreach (DirectoryInfo tOwnerDirectoryInfo in tDirectoryInfo)
            {
                if (this.StopRequested == true)
                {
                    return;
                }
                string tOwnerCD = tOwnerDirectoryInfo.Name.ToUpper();
                // An owner in maintenance is dropped from the dictionary and not enqueued. Once
                // maintenance ends, it is re-added as a fresh QueueInstance with a new agent.
                if (CheckMaintenance(tOwnerCD) == true)
                {
                    // メンテナンス中のオーナーはQueueInstanceを削除し、エラーを吐いて再度登録しない。
                    if (!m_MaintenanceOwnerList.Contains(tOwnerCD))
                    {
                        WriteWarningMessage(string.Empty, tOwnerCD, 1150, new string[] { tOwnerCD });
                        m_MaintenanceOwnerList.Add(tOwnerCD);
                    }
                    if (m_QueueInstanceDictionary.ContainsKey(tOwnerCD))
                    {
                        m_QueueInstanceDictionary.Remove(tOwnerCD);
                    }
                }
                else
                {
                    // メンテナンス中リストにいたオーナーの場合削除
                    if (m_MaintenanceOwnerList.Contains(tOwnerCD))
                    {
                        m_MaintenanceOwnerList.Remove(tOwnerCD);
                    }
                    // メンテナンス中でないオーナー　Dictionaryに登録
                    if (!m_QueueInstanceDictionary.ContainsKey(tOwnerCD))
                    {
                        // Only owners not yet registered get a QueueInstance, whose constructor
                        // creates their pool folders. Entries are removed only for maintenance, so
                        // an owner whose folder later disappears stays registered.
                        m_QueueInstanceDictionary.Add(tOwnerCD, new QueueInstance(this, tOwnerCD, GetAGTBase()));
                        // The logged message code reflects the configured agent kind, checked in
                        // the order WebAgent, Another, then neither.
                        if (m_INIAgentSRV.EnableWebAgent == true)
                        {
                            WriteInformationMessage(string.Empty, tOwnerCD, 1120, new string[] { tOwnerCD });
                        }
                        else if (m_INIAgentSRV.EnableAnother == true)
                        {
                            WriteInformationMessage(string.Empty, tOwnerCD, 1140, new string[] { tOwnerCD });
                        }
                        else
                        {
                            WriteInformationMessage(string.Empty, tOwnerCD, 1130, new string[] { tOwnerCD });
                        }
                    }
                }
            }

            // Dictionaryの情報でEnqueueする
            foreach (KeyValuePair<string, QueueInstance> tKeyValuePair in m_QueueInstanceDictionary)
            {
                if (this.StopRequested == true)
                {
                    return;
                }
                // Every registered owner is enqueued on each check; a stop request ends the loop
                // early.
                Enqueue(tKeyValuePair.Value);
            }
        }

        /// <summary>
        /// Each new owner gets its own agent instance from this factory; derived classes can
        /// override it to supply another AGTBase type.
        /// </summary>
        protected virtual AGTBase GetAGTBase()
        {
            return new AGTWebAgent();
        }


        // サービス監視イベント
        public override void ThreadCheckEvent(object sender, NTServiceThreadCheckEventArgs e)
        {
            try
            {
                if (this.m_QueueInstanceDictionary != null)
                {
                    // A single try surrounds the loop, so an exception from one agent's Finally is
                    // logged and the remaining agents are skipped on this call.
                    foreach (KeyValuePair<string, QueueInstance> tKeyValuePair in this.m_QueueInstanceDictionary)
                    {
                        QueueInstance tQueueInstance = tKeyValuePair.Value;
                        tQueueInstance.AGTBase.Finally();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
            }
        }

        #endregion
    }
}
