/*
 * Holds the agent service's settings read from UCSAgentSRV.ini: startup waits, monitor polling and
 * retry timing, batch sizing, worker threads, feature switches and file-delay monitoring. The
 * constructor opens the file, and doLoad copies each key into a private field, passing a fallback
 * value for each lookup. Several of those fallbacks depend on EnableWebAgent, so that key is read
 * first. A public setter raises a per-setting dirty flag only when the new value differs. Save
 * writes just the flagged keys back through INIFile, persists the file and clears every flag.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class INIAgentSRV
    {
        /// <summary>
        /// Created once in the constructor and used by both doLoad and Save. The INIFile property
        /// hands out this same instance, so callers reach the object that Save writes through.
        /// </summary>
        INIFile m_INIFile;
        public INIFile INIFile {
            get {return m_INIFile;}
        }
        /// <summary>
        /// Every setting repeats one pattern: a key-name constant, a backing field filled by
        /// doLoad, a dirty flag, and a property whose setter raises the flag only on a real change.
        /// Setting 10 when the value is already 10 leaves the flag false, so Save does not rewrite
        /// that key.
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";
        private int m_ServiceStartWaitSeconds_Boot;
        private bool m_UpdatedServiceStartWaitSeconds_Boot;
        public int ServiceStartWaitSeconds_Boot {
            get {return m_ServiceStartWaitSeconds_Boot;}
            set {
                if(m_ServiceStartWaitSeconds_Boot != value) {
                    m_ServiceStartWaitSeconds_Boot = value;
                    m_UpdatedServiceStartWaitSeconds_Boot = true;
                }
            }
        }
        /// <summary>
        /// The quick start wait falls back to 0 seconds in doLoad, against 10 seconds for the boot
        /// wait.
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";
        private int m_ServiceStartWaitSeconds_Quick;
        private bool m_UpdatedServiceStartWaitSeconds_Quick;
        public int ServiceStartWaitSeconds_Quick {
            get {return m_ServiceStartWaitSeconds_Quick;}
            set {
                if(m_ServiceStartWaitSeconds_Quick != value) {
                    m_ServiceStartWaitSeconds_Quick = value;
                    m_UpdatedServiceStartWaitSeconds_Quick = true;
                }
            }
        }
        /// <summary>
        /// Key for the monitor polling interval. When the file gives no value, doLoad uses
        /// GetDefaultMonitorIntervalMilliSeconds: 1000 with the web agent enabled and 500
        /// otherwise.
        /// </summary>
        private const string c_MonitorIntervalMilliSeconds = "MonitorIntervalMilliSeconds";
        private int m_MonitorIntervalMilliSeconds;
        private bool m_UpdatedMonitorIntervalMilliSeconds;
        public int MonitorIntervalMilliSeconds {
            get {return m_MonitorIntervalMilliSeconds;}
            set {
                if(m_MonitorIntervalMilliSeconds != value) {
                    m_MonitorIntervalMilliSeconds = value;
                    m_UpdatedMonitorIntervalMilliSeconds = true;
                }
            }
        }
        /// <summary>
        /// Falls back to 0 in doLoad.
        /// </summary>
        private const string c_MonitorDelayTimeSeconds = "MonitorDelayTimeSeconds";
        private int m_MonitorDelayTimeSeconds;
        private bool m_UpdatedMonitorDelayTimeSeconds;
        public int MonitorDelayTimeSeconds {
            get {return m_MonitorDelayTimeSeconds;}
            set {
                if(m_MonitorDelayTimeSeconds != value) {
                    m_MonitorDelayTimeSeconds = value;
                    m_UpdatedMonitorDelayTimeSeconds = true;
                }
            }
        }
        /// <summary>
        /// The three retry timing keys fall back to 10000, 5000 and 60000 milliseconds in doLoad.
        /// This class only stores them and applies no ordering check between minimum, increment and
        /// maximum.
        /// </summary>
        private const string c_MonitorRetryMinimumMilliSeconds = "MonitorRetryMinimumMilliSeconds";
        private int m_MonitorRetryMinimumMilliSeconds;
        private bool m_UpdatedMonitorRetryMinimumMilliSeconds;
        public int MonitorRetryMinimumMilliSeconds {
            get {return m_MonitorRetryMinimumMilliSeconds;}
            set {
                if(m_MonitorRetryMinimumMilliSeconds != value) {
                    m_MonitorRetryMinimumMilliSeconds = value;
                    m_UpdatedMonitorRetryMinimumMilliSeconds = true;
                }
            }
        }
        private const string c_MonitorRetryIncrementMilliSeconds = "MonitorRetryIncrementMilliSeconds";
        private int m_MonitorRetryIncrementMilliSeconds;
        private bool m_UpdatedMonitorRetryIncrementMilliSeconds;
        public int MonitorRetryIncrementMilliSeconds {
            get {return m_MonitorRetryIncrementMilliSeconds;}
            set {
                if(m_MonitorRetryIncrementMilliSeconds != value) {
                    m_MonitorRetryIncrementMilliSeconds = value;
                    m_UpdatedMonitorRetryIncrementMilliSeconds = true;
                }
            }
        }
        private const string c_MonitorRetryMaximumMilliSeconds = "MonitorRetryMaximumMilliSeconds";
        private int m_MonitorRetryMaximumMilliSeconds;
        private bool m_UpdatedMonitorRetryMaximumMilliSeconds;
        public int MonitorRetryMaximumMilliSeconds {
            get {return m_MonitorRetryMaximumMilliSeconds;}
            set {
                if(m_MonitorRetryMaximumMilliSeconds != value) {
                    m_MonitorRetryMaximumMilliSeconds = value;
                    m_UpdatedMonitorRetryMaximumMilliSeconds = true;
                }
            }
        }
        /// <summary>
        /// The random minimum and maximum fall back to 1 and 10. Nothing in this class compares the
        /// two values.
        /// </summary>
        private const string c_MonitorRetryRandomMinimumValue = "MonitorRetryRandomMinimumValue";
        private int m_MonitorRetryRandomMinimumValue;
        private bool m_UpdatedMonitorRetryRandomMinimumValue;
        public int MonitorRetryRandomMinimumValue {
            get {return m_MonitorRetryRandomMinimumValue;}
            set {
                if(m_MonitorRetryRandomMinimumValue != value) {
                    m_MonitorRetryRandomMinimumValue = value;
                    m_UpdatedMonitorRetryRandomMinimumValue = true;
                }
            }
        }
        private const string c_MonitorRetryRandomMaximumValue = "MonitorRetryRandomMaximumValue";
        private int m_MonitorRetryRandomMaximumValue;
        private bool m_UpdatedMonitorRetryRandomMaximumValue;
        public int MonitorRetryRandomMaximumValue {
            get {return m_MonitorRetryRandomMaximumValue;}
            set {
                if(m_MonitorRetryRandomMaximumValue != value) {
                    m_MonitorRetryRandomMaximumValue = value;
                    m_UpdatedMonitorRetryRandomMaximumValue = true;
                }
            }
        }
        /// <summary>
        /// Acts as the floor in GetMaximumBatchCount. It falls back to 10 with the web agent
        /// enabled and 20 otherwise.
        /// </summary>
        private const string c_MaximumBatchCount = "MaximumBatchCount";
        private int m_MaximumBatchCount;
        private bool m_UpdatedMaximumBatchCount;
        public int MaximumBatchCount {
            get {return m_MaximumBatchCount;}
            set {
                if(m_MaximumBatchCount != value) {
                    m_MaximumBatchCount = value;
                    m_UpdatedMaximumBatchCount = true;
                }
            }
        }

        /// <summary>
        /// Whole-number percent of the input file count used by GetMaximumBatchCount, falling back
        /// to 10.
        /// </summary>
        private const string c_MaximumBatchCount_Percent = "MaximumBatchCount_Percent";
        private int m_MaximumBatchCount_Percent;
        private bool m_UpdatedMaximumBatchCount_Percent;
        public int MaximumBatchCount_Percent {
            get {return m_MaximumBatchCount_Percent;}
            set {
                if(m_MaximumBatchCount_Percent != value) {
                    m_MaximumBatchCount_Percent = value;
                    m_UpdatedMaximumBatchCount_Percent = true;
                }
            }
        }

        /// <summary>
        /// Ceiling applied last in GetMaximumBatchCount, falling back to 50 with the web agent and
        /// 200 without.
        /// </summary>
        private const string c_MaximumBatchCount_UpperLimit = "MaximumBatchCount_UpperLimit";
        private int m_MaximumBatchCount_UpperLimit;
        private bool m_UpdatedMaximumBatchCount_UpperLimit;
        public int MaximumBatchCount_UpperLimit {
            get {return m_MaximumBatchCount_UpperLimit;}
            set {
                if(m_MaximumBatchCount_UpperLimit != value) {
                    m_MaximumBatchCount_UpperLimit = value;
                    m_UpdatedMaximumBatchCount_UpperLimit = true;
                }
            }
        }
        /// <summary>
        /// Scales the batch size with the number of files: take MaximumBatchCount_Percent of
        /// inFileCount, raise the result to MaximumBatchCount, then cap it at
        /// MaximumBatchCount_UpperLimit. With 10 percent, floor 20 and ceiling 200: 500 files give
        /// 5000/100 = 50, 100 files give 10 which is raised to 20, and 5000 files give 500 which is
        /// capped at 200. Because the cap is checked after the floor, an upper limit set below the
        /// floor wins.
        /// </summary>
        public int GetMaximumBatchCount( int inFileCount ) {
            // Multiplying first keeps the percent from truncating to zero, as 10/100 would in
            // integer arithmetic. The later division still drops the remainder, so 15 files at 10
            // percent give 150/100 = 1.
            int wRet = inFileCount * this.MaximumBatchCount_Percent;
            wRet /= 100;

            if (wRet < this.MaximumBatchCount)
                wRet = this.MaximumBatchCount;
            if (wRet > this.MaximumBatchCount_UpperLimit)
                return this.MaximumBatchCount_UpperLimit;

            return wRet;
        }

        /// <summary>
        /// Falls back to 2000 milliseconds with the web agent and 500 otherwise.
        /// </summary>
        private const string c_MaximumBatchIntervalMilliseconds = "MaximumBatchIntervalMilliseconds";
        private int m_MaximumBatchIntervalMilliseconds;
        private bool m_UpdatedMaximumBatchIntervalMilliseconds;
        public int MaximumBatchIntervalMilliseconds {
            get {return m_MaximumBatchIntervalMilliseconds;}
            set {
                if(m_MaximumBatchIntervalMilliseconds != value) {
                    m_MaximumBatchIntervalMilliseconds = value;
                    m_UpdatedMaximumBatchIntervalMilliseconds = true;
                }
            }
        }
        /// <summary>
        /// Like EnableAnother and EnableIntelligence, this switch exposes its dirty flag publicly,
        /// through UpdateEnebleWebAgent. Its loaded value also selects the fallback values of six
        /// other settings in doLoad.
        /// </summary>
        private const string c_EnableWebAgent = "EnableWebAgent";
        private bool m_EnableWebAgent;
        private bool m_UpdatedEnableWebAgent;
        public bool UpdateEnebleWebAgent {
            get{return m_UpdatedEnableWebAgent;}
        }
        /// <summary>
        /// Changing this after load does not recompute the fallbacks already applied to other
        /// settings. doLoad fixed those from the file's value.
        /// </summary>
        public bool EnableWebAgent {
            get {return m_EnableWebAgent;}
            set {
                if(m_EnableWebAgent != value) {
                    m_EnableWebAgent = value;
                    m_UpdatedEnableWebAgent = true;
                }
            }
        }
        private const string c_EnableAnother = "EnableAnother";
        private bool m_EnableAnother;
        private bool m_UpdatedEnableAnother;
        /// <summary>
        /// Reports true from the first differing set until the next Save clears the flag.
        /// </summary>
        public bool UpdatedEnableAnother {
            get{return m_UpdatedEnableAnother;}
        }
        public bool EnableAnother {
            get {return m_EnableAnother;}
            set {
                if(m_EnableAnother != value) {
                    m_EnableAnother = value;
                    m_UpdatedEnableAnother = true;
                }
            }
        }

        private const string c_EnableIntelligence = "EnableIntelligence";
        private bool m_EnableIntelligence;
        private bool m_UpdatedEnableIntelligence;
        public bool UpdatedEnableIntelligence {
            get{return m_UpdatedEnableIntelligence;}
        }
        public bool EnableIntelligence {
            get {return m_EnableIntelligence;}
            set {
                if(m_EnableIntelligence != value) {
                    m_EnableIntelligence = value;
                    m_UpdatedEnableIntelligence = true;
                }
            }
        }

        /// <summary>
        /// Falls back to GetDefaultWorkerThreadCount: 1 with the web agent, otherwise four per
        /// logical processor.
        /// </summary>
        private const string c_WorkerThreadCount = "WorkerThreadCount";
        private int m_WorkerThreadCount;
        private bool m_UpdatedWorkerThreadCount;
        public int WorkerThreadCount {
            get {return m_WorkerThreadCount;}
            set {
                if(m_WorkerThreadCount != value) {
                    m_WorkerThreadCount = value;
                    m_UpdatedWorkerThreadCount = true;
                }
            }
        }

        /// <summary>
        /// Falls back to 1000 milliseconds in doLoad.
        /// </summary>
        private const string c_WorkerThreadIntervalMilliseconds = "WorkerThreadIntervalMilliseconds";
        private int m_WorkerThreadIntervalMilliseconds;
        private bool m_UpdatedWorkerThreadIntervalMilliseconds;
        public int WorkerThreadIntervalMilliseconds {
            get {return m_WorkerThreadIntervalMilliseconds;}
            set {
                if(m_WorkerThreadIntervalMilliseconds != value) {
                    m_WorkerThreadIntervalMilliseconds = value;
                    m_UpdatedWorkerThreadIntervalMilliseconds = true;
                }
            }
        }

        /// <summary>
        /// The three file-delay settings fall back to 15 seconds, 15 minutes, and 180 or 600
        /// seconds depending on the web agent. Their dirty flags carry an s_ prefix but are
        /// instance fields, reset and checked like the rest.
        /// </summary>
        private const string c_MonitorFileDelayCheckIntervalSeconds = "MonitorFileDelayCheckIntervalSeconds";
        private int m_MonitorFileDelayCheckIntervalSeconds;
        private bool s_UpdatedMonitorFileDelayCheckIntervalSeconds;
        public int MonitorFileDelayCheckIntervalSeconds {
            get {return m_MonitorFileDelayCheckIntervalSeconds;}
            set {
                if(m_MonitorFileDelayCheckIntervalSeconds != value) {
                    m_MonitorFileDelayCheckIntervalSeconds = value;
                    s_UpdatedMonitorFileDelayCheckIntervalSeconds = true;
                }
            }
        }

        private const string c_MonitorFileDelayErrorSendIntervalMinutes = "MonitorFileDelayErrorSendIntervalMinutes";
        private int m_MonitorFileDelayErrorSendIntervalMinutes;
        private bool s_UpdatedMonitorFileDelayErrorSendIntervalMinutes;
        public int MonitorFileDelayErrorSendIntervalMinutes {
            get {return m_MonitorFileDelayErrorSendIntervalMinutes;}
            set {
                if(m_MonitorFileDelayErrorSendIntervalMinutes != value) {
                    m_MonitorFileDelayErrorSendIntervalMinutes = value;
                    s_UpdatedMonitorFileDelayErrorSendIntervalMinutes = true;
                }
            }
        }
        
        private const string c_MonitorFileDelayTimeSeconds = "MonitorFileDelayTimeSeconds";
        private int m_MonitorFileDelayTimeSeconds;
        private bool s_UpdatedMonitorFileDelayTimeSeconds;
        public int MonitorFileDelayTimeSeconds {
            get {return m_MonitorFileDelayTimeSeconds;}
            set {
                if(m_MonitorFileDelayTimeSeconds != value) {
                    m_MonitorFileDelayTimeSeconds = value;
                    s_UpdatedMonitorFileDelayTimeSeconds = true;
                }
            }
        }
        
        /// <summary>
        /// Loads immediately, so a new instance reflects the file as it is at construction and
        /// starts with no pending changes.
        /// </summary>
        public INIAgentSRV()
        {
            m_INIFile = new INIFile( INISystem.INIFileFolderPath, "UCSAgentSRV.ini", false );
            doLoad();
        }
        /// <summary>
        /// Fills the backing fields directly instead of through the setters, so no dirty flag is
        /// raised. Each GetIntSingleValue or GetBoolSingleValue call is handed its fallback value,
        /// and for several keys that value is computed by a GetDefault helper.
        /// </summary>
        private void doLoad()
        {
            // Must run before every line that calls a GetDefault helper, because those helpers
            // branch on m_EnableWebAgent. Moved lower, they would see false and choose the
            // non-web-agent values.
            m_EnableWebAgent = m_INIFile[c_EnableWebAgent].GetBoolSingleValue( false );
            m_ServiceStartWaitSeconds_Boot = m_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue( 10 );
            m_ServiceStartWaitSeconds_Quick = m_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue( 0 );
            m_MonitorIntervalMilliSeconds = m_INIFile[c_MonitorIntervalMilliSeconds].GetIntSingleValue( this.GetDefaultMonitorIntervalMilliSeconds() );
            m_MonitorDelayTimeSeconds = m_INIFile[c_MonitorDelayTimeSeconds].GetIntSingleValue( 0 );
            m_MonitorRetryMinimumMilliSeconds = m_INIFile[c_MonitorRetryMinimumMilliSeconds].GetIntSingleValue( 10000 );
            m_MonitorRetryIncrementMilliSeconds = m_INIFile[c_MonitorRetryIncrementMilliSeconds].GetIntSingleValue( 5000 );
            m_MonitorRetryMaximumMilliSeconds = m_INIFile[c_MonitorRetryMaximumMilliSeconds].GetIntSingleValue( 60000 );
            m_MonitorRetryRandomMinimumValue = m_INIFile[c_MonitorRetryRandomMinimumValue].GetIntSingleValue( 1 );
            m_MonitorRetryRandomMaximumValue = m_INIFile[c_MonitorRetryRandomMaximumValue].GetIntSingleValue( 10 );
            m_EnableAnother = m_INIFile[c_EnableAnother].GetBoolSingleValue( false );
            m_EnableIntelligence = m_INIFile[c_EnableIntelligence].GetBoolSingleValue( false );
            m_MaximumBatchCount = m_INIFile[c_MaximumBatchCount].GetIntSingleValue( this.GetDefaultMaximumBatchCount() );
            m_MaximumBatchCount_Percent = m_INIFile[c_MaximumBatchCount_Percent].GetIntSingleValue(this.GetDefaultMaximumBatchCount_Percent());
            m_MaximumBatchCount_UpperLimit = m_INIFile[c_MaximumBatchCount_UpperLimit].GetIntSingleValue(this.GetDefaultMaximumBatchCount_UpperLimit());
            m_MaximumBatchIntervalMilliseconds = m_INIFile[c_MaximumBatchIntervalMilliseconds].GetIntSingleValue( this.GetDefaultMaximumBatchIntervalMilliseconds() );
            m_WorkerThreadCount = m_INIFile[c_WorkerThreadCount].GetIntSingleValue( this.GetDefaultWorkerThreadCount() );
            m_WorkerThreadIntervalMilliseconds = m_INIFile[c_WorkerThreadIntervalMilliseconds].GetIntSingleValue( 1000 );
            m_MonitorFileDelayCheckIntervalSeconds = m_INIFile[c_MonitorFileDelayCheckIntervalSeconds].GetIntSingleValue( 15 );
            m_MonitorFileDelayErrorSendIntervalMinutes = m_INIFile[c_MonitorFileDelayErrorSendIntervalMinutes].GetIntSingleValue( 15 );
            m_MonitorFileDelayTimeSeconds = m_INIFile[c_MonitorFileDelayTimeSeconds].GetIntSingleValue( this.GetDefaultMonitorFileDelayTimeSeconds() );
            // Leaves every dirty flag false after loading, so calling Save right away writes no
            // keys before persisting the file.
            doClearUpdate();
        }
        /// <summary>
        /// Every flag tested in Save must also be reset here. A flag missing from this list would
        /// stay raised, and its key would be rewritten on every Save.
        /// </summary>
        private void doClearUpdate()
        {
            m_UpdatedServiceStartWaitSeconds_Boot = false;
            m_UpdatedServiceStartWaitSeconds_Quick = false;
            m_UpdatedMonitorIntervalMilliSeconds = false;
            m_UpdatedMonitorDelayTimeSeconds = false;
            m_UpdatedMonitorRetryMinimumMilliSeconds = false;
            m_UpdatedMonitorRetryIncrementMilliSeconds = false;
            m_UpdatedMonitorRetryMaximumMilliSeconds = false;
            m_UpdatedMonitorRetryRandomMinimumValue = false;
            m_UpdatedMonitorRetryRandomMaximumValue = false;
            m_UpdatedMaximumBatchCount = false;
            m_UpdatedMaximumBatchCount_Percent = false;
            m_UpdatedMaximumBatchCount_UpperLimit = false;
            m_UpdatedMaximumBatchIntervalMilliseconds = false;
            m_UpdatedEnableWebAgent = false;
            m_UpdatedEnableAnother = false;
            m_UpdatedEnableIntelligence = false;
            m_UpdatedWorkerThreadCount = false;
            m_UpdatedWorkerThreadIntervalMilliseconds = false;
            s_UpdatedMonitorFileDelayCheckIntervalSeconds = false;
            s_UpdatedMonitorFileDelayErrorSendIntervalMinutes = false;
            s_UpdatedMonitorFileDelayTimeSeconds = false;
        }
        /// <summary>
        /// The GetDefault helpers are called only from doLoad, and read m_EnableWebAgent exactly as
        /// just loaded from the file.
        /// </summary>
        private int GetDefaultMonitorIntervalMilliSeconds()
        {
            if( this.m_EnableWebAgent )
                return 1000;    // WebAgent:1000(1Sec)
            else
                return 500;
        }
        private int GetDefaultMaximumBatchCount()
        {
            if( this.m_EnableWebAgent )
                return 10;
            else
                return 20;
        }
        /// <summary>
        /// The one helper that does not depend on EnableWebAgent.
        /// </summary>
        private int GetDefaultMaximumBatchCount_Percent()
        {
            return 10;
        }
        private int GetDefaultMaximumBatchCount_UpperLimit()
        {
            if( this.m_EnableWebAgent )
                return 50;
            else
                return 200;
        }
        private int GetDefaultMaximumBatchIntervalMilliseconds()
        {
            if( this.m_EnableWebAgent )
                return 2000;    // WebAgent:2000(2Sec)
            else
                return 500;
        }
        private int GetDefaultWorkerThreadCount()
        {
            if( this.m_EnableWebAgent )
                return 1;   // WebAgent:1
            else
                return Environment.ProcessorCount * 4;
        }
        private int GetDefaultMonitorFileDelayTimeSeconds()
        {
            if( this.m_EnableWebAgent )
                return 180;  // WebAgent:180
            else
                return 600;
        }
        /// <summary>
        /// Writes back only keys whose flag is raised, so untouched keys keep whatever the file
        /// holds. It then persists the file, passing UCSEnvironments.SystemCD, and clears the
        /// flags. If INIFile.Save throws, doClearUpdate is skipped and the flags stay raised.
        /// </summary>
        public void Save()
        {
            if( m_UpdatedServiceStartWaitSeconds_Boot ) m_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue( m_ServiceStartWaitSeconds_Boot );
            if( m_UpdatedServiceStartWaitSeconds_Quick ) m_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue( m_ServiceStartWaitSeconds_Quick );
            if( m_UpdatedMonitorIntervalMilliSeconds ) m_INIFile[c_MonitorIntervalMilliSeconds].SetIntSingleValue( m_MonitorIntervalMilliSeconds );
            if( m_UpdatedMonitorDelayTimeSeconds ) m_INIFile[c_MonitorDelayTimeSeconds].SetIntSingleValue( m_MonitorDelayTimeSeconds );
            if( m_UpdatedMonitorRetryMinimumMilliSeconds ) m_INIFile[c_MonitorRetryMinimumMilliSeconds].SetIntSingleValue( m_MonitorRetryMinimumMilliSeconds );
            if( m_UpdatedMonitorRetryIncrementMilliSeconds ) m_INIFile[c_MonitorRetryIncrementMilliSeconds].SetIntSingleValue( m_MonitorRetryIncrementMilliSeconds );
            if( m_UpdatedMonitorRetryMaximumMilliSeconds ) m_INIFile[c_MonitorRetryMaximumMilliSeconds].SetIntSingleValue( m_MonitorRetryMaximumMilliSeconds );
            if( m_UpdatedMonitorRetryRandomMinimumValue ) m_INIFile[c_MonitorRetryRandomMinimumValue].SetIntSingleValue( m_MonitorRetryRandomMinimumValue );
            if( m_UpdatedMonitorRetryRandomMaximumValue) m_INIFile[c_MonitorRetryRandomMaximumValue].SetIntSingleValue( m_MonitorRetryRandomMaximumValue );
            if( m_UpdatedMaximumBatchCount ) m_INIFile[c_MaximumBatchCount].SetIntSingleValue( m_MaximumBatchCount );
            if( m_UpdatedMaximumBatchCount_Percent ) m_INIFile[c_MaximumBatchCount_Percent].SetIntSingleValue( this.m_MaximumBatchCount_Percent );
            if( m_UpdatedMaximumBatchCount_UpperLimit ) m_INIFile[c_MaximumBatchCount_UpperLimit].SetIntSingleValue( this.m_MaximumBatchCount_UpperLimit );
            if( m_UpdatedMaximumBatchIntervalMilliseconds ) m_INIFile[c_MaximumBatchIntervalMilliseconds].SetIntSingleValue( m_MaximumBatchIntervalMilliseconds );
            // The three switches go through SetBoolSingleValue, and every other setting goes
            // through SetIntSingleValue.
            if( m_UpdatedEnableWebAgent ) m_INIFile[c_EnableWebAgent].SetBoolSingleValue( m_EnableWebAgent );
            if( m_UpdatedEnableAnother ) m_INIFile[c_EnableAnother].SetBoolSingleValue( m_EnableAnother );
            if( m_UpdatedEnableIntelligence ) m_INIFile[c_EnableIntelligence].SetBoolSingleValue( m_EnableIntelligence );
            if (m_UpdatedWorkerThreadCount) m_INIFile[c_WorkerThreadCount].SetIntSingleValue(m_WorkerThreadCount);
            if (m_UpdatedWorkerThreadIntervalMilliseconds) m_INIFile[c_WorkerThreadIntervalMilliseconds].SetIntSingleValue(m_WorkerThreadIntervalMilliseconds);
            if( s_UpdatedMonitorFileDelayCheckIntervalSeconds ) m_INIFile[c_MonitorFileDelayCheckIntervalSeconds].SetIntSingleValue( m_MonitorFileDelayCheckIntervalSeconds );
            if( s_UpdatedMonitorFileDelayErrorSendIntervalMinutes ) m_INIFile[c_MonitorFileDelayErrorSendIntervalMinutes].SetIntSingleValue( m_MonitorFileDelayErrorSendIntervalMinutes );
            if( s_UpdatedMonitorFileDelayTimeSeconds ) m_INIFile[c_MonitorFileDelayTimeSeconds].SetIntSingleValue( m_MonitorFileDelayTimeSeconds );
            m_INIFile.Save( UCSEnvironments.SystemCD );
            doClearUpdate();
        }
    }
}
