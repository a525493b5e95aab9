/*
 * Holds the state for one owner queue: the owner code, that owner's agent, the Pool folder paths
 * and the timing values QueueWorker reads and updates between passes. The constructor initializes
 * the agent with the owner code and log writer. It also creates the owner folder under the pool
 * root and its Queue, Temp and Trash subfolders when they are missing, and stores their full
 * paths. MonitorRetryIntervalMilliSeconds gives a retry delay that grows in random steps, and
 * ClearRetryInfo restarts that sequence. Both change shared state, so reading the property has
 * side effects.
 */
using System;
using System.IO;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Agent;

namespace lorrevia.com.UCS.CentralUnit
{
    public class QueueInstance : NTServiceQueueInstance
    {
        #region フィールド
        private UCSAgentSRVBase m_UCSAgentSRVBase = null;

        private string m_OwnerCD = null;

        private AGTBase m_AGTBase = null;

        private string m_PoolOwnerFolderPath = null;

        private string m_QueueFolderPath = null;

        private string m_TempFolderPath = null;

        private string m_TrashFolderPath = null;

        private Random m_Random = null;

        /// <summary>
        /// Holds the last delay handed out by MonitorRetryIntervalMilliSeconds; zero means the next
        /// read starts again at the minimum.
        /// </summary>
        private int m_BeforeRetryMilliSeconds = 0;

        #endregion

        #region プロパティ

        public UCSAgentSRVBase UCSAgentSRVBase
        {
            get
            {
                return m_UCSAgentSRVBase;
            }
        }

        public string OwnerCD
        {
            get
            {
                return m_OwnerCD;
            }
        }

        public AGTBase AGTBase
        {
            get
            {
                return m_AGTBase;
            }
        }

        public string PoolOwnerFolderPath
        {
            get
            {
                return m_PoolOwnerFolderPath;
            }
        }

        public string QueueFolderPath
        {
            get
            {
                return m_QueueFolderPath;
            }
        }

        public string TempFolderPath
        {
            get
            {
                return m_TempFolderPath;
            }
        }

        public string TrashFolderPath
        {
            get
            {
                return m_TrashFolderPath;
            }
        }

        public void ClearRetryInfo()
        {
            this.m_BeforeRetryMilliSeconds = 0;
        }

        /// <summary>
        /// Each read moves the backoff forward. The first read returns the minimum; later reads add
        /// the increment times a random factor, and passing the maximum returns the maximum and
        /// resets to zero. Example with minimum 1000, increment 500, factor 1 to 3 and maximum
        /// 3000: 1000, then for instance 2500, then 3000 capped, then 1000 again.
        /// </summary>
        public int MonitorRetryIntervalMilliSeconds
        {
            get
            {
                int tResult = 0;

                if (this.m_BeforeRetryMilliSeconds == 0)
                {
                    tResult = m_UCSAgentSRVBase.INIAgentSRV.MonitorRetryMinimumMilliSeconds;
                    this.m_BeforeRetryMilliSeconds = tResult;
                }
                else
                {
                    if (this.m_Random == null)
                    {
                        this.m_Random = new Random();
                    }
                    // 加算数の計算
                    int tSeed = this.m_Random.Next(m_UCSAgentSRVBase.INIAgentSRV.MonitorRetryRandomMinimumValue, m_UCSAgentSRVBase.INIAgentSRV.MonitorRetryRandomMaximumValue + 1);
                    // Random.Next excludes its upper bound, so the +1 in the call above lets the
                    // configured maximum factor be drawn.
                    int tIncrement = m_UCSAgentSRVBase.INIAgentSRV.MonitorRetryIncrementMilliSeconds * tSeed;

                    // 計算後の合計値が設定値を超えている場合の処理
                    tResult = this.m_BeforeRetryMilliSeconds + tIncrement;
                    if (tResult > m_UCSAgentSRVBase.INIAgentSRV.MonitorRetryMaximumMilliSeconds)
                    {
                        tResult = m_UCSAgentSRVBase.INIAgentSRV.MonitorRetryMaximumMilliSeconds;
                        this.m_BeforeRetryMilliSeconds = 0;
                    }
                    else
                    {
                        this.m_BeforeRetryMilliSeconds = tResult;
                    }
                }

                return tResult;
            }
        }

        public UTCDateTime NextDelayCheckTime { get; set; }

        public UTCDateTime NextDelayErrorSendTime { get; set; }

        public bool InDelayError { get; set; }
        #endregion

        #region 一般メソッド
        public QueueInstance(UCSAgentSRVBase inUCSAgentSRVBase, string inOwnerCD, AGTBase inAGTBase)
        {
            this.m_UCSAgentSRVBase = inUCSAgentSRVBase;
            this.m_OwnerCD = inOwnerCD;

            this.m_AGTBase = inAGTBase;
            this.m_AGTBase.Initialize(this.m_OwnerCD, this.m_UCSAgentSRVBase.BRGLogWriter);

            // Poolフォルダー
            this.m_PoolOwnerFolderPath = GetFolderPath(INISystem.PoolFolderPath, this.m_OwnerCD);
            // Queueフォルダー
            this.m_QueueFolderPath = GetFolderPath(this.m_PoolOwnerFolderPath, UCSEnvironments.PoolQueueFolderName);
            // Tempフォルダー
            this.m_TempFolderPath = GetFolderPath(this.m_PoolOwnerFolderPath, UCSEnvironments.PoolTempFolderName);
            // Trashフォルダー
            this.m_TrashFolderPath = GetFolderPath(this.m_PoolOwnerFolderPath, UCSEnvironments.PoolTrashFolderName);

            // MinDateTime makes the first delay check due on the first pass, and InDelayError
            // false means no delay alert is active yet.
            this.NextDelayCheckTime = UTCDateTime.MinDateTime;
            this.NextDelayErrorSendTime = UTCDateTime.MinDateTime;
            this.InDelayError = false;
        }

        /// <summary>
        /// Combines parent and child, creates the directory if it does not exist and returns its
        /// full path. The owner path is built first because Queue, Temp and Trash are nested under
        /// it.
        /// </summary>
        private string GetFolderPath(string inParentFolderPath, string inCurrentFolderName)
        {
            DirectoryInfo tDirectoryInfo = new DirectoryInfo(Path.Combine(inParentFolderPath, inCurrentFolderName));
            if (tDirectoryInfo.Exists == false)
            {
                tDirectoryInfo.Create();
            }
            return tDirectoryInfo.FullName;
        }

        #endregion
    }
}
