/*
 * Loads, edits and saves endpoint-watch settings from one INI file per instance, named by the
 * caller. Unlike the static watch classes, Load, the fallback getters, ClearUpdate and SaveData
 * are virtual, so derived classes can add keys or change fallbacks. The constructor runs Load at
 * once. Setters flag only changed values. Save and SaveAs push flagged keys into the INIFile
 * through SaveData, write the file with UCSEnvironments.SystemCD and clear the flags. Reading
 * Enable calls Refresh, which reloads all fields when INIFile.Refresh returns true.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIEndpointBase
    {
        /// <summary>
        /// Each instance owns its INIFile, so two instances on the same file name hold separate
        /// in-memory copies.
        /// </summary>
        private INIFile m_INIFile = null;

        public INIFile INIFile
        {
            get
            {
                return m_INIFile;
            }
        }

        private const string c_MaxNodeThreadCount = "MaxNodeThreadCount";
        private int m_MaxNodeThreadCount;
        private bool m_UpdatedMaxNodeThreadCount;
        public int MaxNodeThreadCount
        {
            get
            {
                return m_MaxNodeThreadCount;
            }
            set
            {
                if (m_MaxNodeThreadCount != value)
                {
                    m_MaxNodeThreadCount = value;
                    m_UpdatedMaxNodeThreadCount = true;
                }
            }
        }

        private const string c_MaxInstanceCountPerThread = "MaxInstanceCountPerThread";
        private int m_MaxInstanceCountPerThread;
        private bool m_UpdatedMaxInstanceCountPerThread;
        public int MaxInstanceCountPerThread
        {
            get
            {
                return m_MaxInstanceCountPerThread;
            }
            set
            {
                if (m_MaxInstanceCountPerThread != value)
                {
                    m_MaxInstanceCountPerThread = value;
                    m_UpdatedMaxInstanceCountPerThread = true;
                }
            }
        }

        private const string c_Enable = "Enable";
        private bool m_Enable;
        private bool m_UpdatedEnable;
        public bool Enable
        {
            get
            {
                // Every read first calls Refresh, so Enable follows edits to the file. A refresh
                // that returns true also reloads all other fields and clears every pending flag,
                // so values set but not yet saved are replaced.
                Refresh();
                return m_Enable;
            }
            set
            {
                if (m_Enable != value)
                {
                    m_Enable = value;
                    m_UpdatedEnable = true;
                }
            }
        }

        private const string c_CheckCount = "CheckCount";
        private int m_CheckCount;
        private bool m_UpdatedCheckCount;
        public int CheckCount
        {
            get
            {
                return m_CheckCount;
            }
            set
            {
                if (m_CheckCount != value)
                {
                    m_CheckCount = value;
                    m_UpdatedCheckCount = true;
                }
            }
        }

        private const string c_RetryCount = "RetryCount";
        private int m_RetryCount;
        private bool m_UpdatedRetryCount;
        public int RetryCount
        {
            get
            {
                return m_RetryCount;
            }
            set
            {
                if (m_RetryCount != value)
                {
                    m_RetryCount = value;
                    m_UpdatedRetryCount = true;
                }
            }
        }

        private const string c_RetryIntervalMilliSeconds = "RetryIntervalMilliSeconds";
        private int m_RetryIntervalMilliSeconds;
        private bool m_UpdatedRetryIntervalMilliSeconds;
        public int RetryIntervalMilliSeconds
        {
            get
            {
                return m_RetryIntervalMilliSeconds;
            }
            set
            {
                if (m_RetryIntervalMilliSeconds != value)
                {
                    m_RetryIntervalMilliSeconds = value;
                    m_UpdatedRetryIntervalMilliSeconds = true;
                }
            }
        }

        private const string c_TimeoutMilliSeconds = "TimeoutMilliSeconds";
        private int m_TimeoutMilliSeconds;
        private bool m_UpdatedTimeoutMilliSeconds;
        public int TimeoutMilliSeconds
        {
            get
            {
                return m_TimeoutMilliSeconds;
            }
            set
            {
                if (m_TimeoutMilliSeconds != value)
                {
                    m_TimeoutMilliSeconds = value;
                    m_UpdatedTimeoutMilliSeconds = true;
                }
            }
        }

        private const string c_WebServiceRefreshIntervalMinutes = "WebServiceRefreshIntervalMinutes";
        private int m_WebServiceRefreshIntervalMinutes;
        private bool m_UpdatedWebServiceRefreshIntervalMinutes;
        public int WebServiceRefreshIntervalMinutes
        {
            get
            {
                return m_WebServiceRefreshIntervalMinutes;
            }
            set
            {
                if (m_WebServiceRefreshIntervalMinutes != value)
                {
                    m_WebServiceRefreshIntervalMinutes = value;
                    m_UpdatedWebServiceRefreshIntervalMinutes = true;
                }
            }
        }

        private const string c_WatchLocationType = "WatchLocationType";
        private WatchLocationTypeCode m_WatchLocationType;
        private bool m_UpdatedWatchLocationType;
        public WatchLocationTypeCode WatchLocationType
        {
            get
            {
                return m_WatchLocationType;
            }
            set
            {
                // An equal value raises no flag, so Save does not write WatchLocationType.
                if (m_WatchLocationType != value)
                {
                    m_UpdatedWatchLocationType = true;
                    m_WatchLocationType = value;
                }
            }
        }

        /// <summary>
        /// Load is virtual and is called here, so a derived override runs before the derived
        /// constructor body and must not rely on fields that body sets.
        /// </summary>
        public INIEndpointBase(string inFileName)
        {
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, inFileName, false);

            Load();

            // When INIAttribute.Exists is false, the file is saved at once. ClearUpdate has
            // already run inside Load and SaveData is not called, so no field value is pushed into
            // the INIFile before this save.
            if (!m_INIFile.INIAttribute.Exists)
            {
                m_INIFile.Save(UCSEnvironments.SystemCD);
            }
        }

        /// <summary>
        /// Returns true only when the INIFile reported true and Load has rerun, replacing every
        /// field and clearing the flags.
        /// </summary>
        public bool Refresh()
        {
            if (m_INIFile.Refresh())
            {
                Load();

                return true;
            }

            return false;
        }
        /// <summary>
        /// Derived overrides that add keys need to call this base version, or the base fields stay
        /// unset.
        /// </summary>
        protected virtual void Load()
        {
            // Four fallbacks come from virtual getters (5, 1, 5000 and 1000 here), so a derived
            // class can change them without overriding Load. The others are fixed: Enable true,
            // CheckCount 4, RetryCount 1, WebServiceRefreshIntervalMinutes 15.
            m_MaxNodeThreadCount = m_INIFile[c_MaxNodeThreadCount].GetIntSingleValue(GetDefaultMaxNodeThreadCount());
            m_MaxInstanceCountPerThread = m_INIFile[c_MaxInstanceCountPerThread].GetIntSingleValue(GetDefaultMaxInstanceCountPerThread());

            m_Enable = m_INIFile[c_Enable].GetBoolSingleValue(true);

            m_CheckCount = m_INIFile[c_CheckCount].GetIntSingleValue(4);

            m_RetryCount = m_INIFile[c_RetryCount].GetIntSingleValue(1);

            m_RetryIntervalMilliSeconds = m_INIFile[c_RetryIntervalMilliSeconds].GetIntSingleValue(GetDefaultRetryIntervalMilliSeconds());

            m_TimeoutMilliSeconds = m_INIFile[c_TimeoutMilliSeconds].GetIntSingleValue(GetDefaultTimeoutMilliSeconds());

            m_WebServiceRefreshIntervalMinutes = m_INIFile[c_WebServiceRefreshIntervalMinutes].GetIntSingleValue(15);

            // When INIAgentENV.UseIntelligence is set, the stored key is ignored and Internet is
            // used. Otherwise the stored integer, or 1001 when the key is absent, is cast to
            // WatchLocationTypeCode, and the cast accepts any integer.
            if (INIAgentENV.UseIntelligence)
            {
                m_WatchLocationType = WatchLocationTypeCode.Internet;
            }
            else
            {
                m_WatchLocationType = (WatchLocationTypeCode)m_INIFile[c_WatchLocationType].GetIntSingleValue(1001);
            }

            // The flags clear last, so a Save right after loading writes no key.
            ClearUpdate();
        }

        /// <summary>
        /// This fallback is read during the base constructor, so an override must return a value
        /// that does not depend on derived fields.
        /// </summary>
        protected virtual int GetDefaultMaxNodeThreadCount()
        {
            return 5;
        }
        protected virtual int GetDefaultMaxInstanceCountPerThread()
        {
            return 1;
        }
        protected virtual int GetDefaultRetryIntervalMilliSeconds()
        {
            return 5000;
        }
        protected virtual int GetDefaultTimeoutMilliSeconds()
        {
            return 1000;
        }

        /// <summary>
        /// An override that adds its own flags needs to call this base version, or the base flags
        /// stay set after Save.
        /// </summary>
        protected virtual void ClearUpdate()
        {
            m_UpdatedMaxNodeThreadCount = false;
            m_UpdatedMaxInstanceCountPerThread = false;
            m_UpdatedEnable = false;
            m_UpdatedCheckCount = false;
            m_UpdatedRetryCount = false;
            m_UpdatedRetryIntervalMilliSeconds = false;
            m_UpdatedTimeoutMilliSeconds = false;
            m_UpdatedWebServiceRefreshIntervalMinutes = false;
            m_UpdatedWatchLocationType = false;
        }

        /// <summary>
        /// SaveData must come first so that the flagged values are in the INIFile when it is
        /// written. The flags clear only after the write returns, so a throwing save leaves them
        /// pending.
        /// </summary>
        public virtual void Save()
        {
            SaveData();

            m_INIFile.Save(UCSEnvironments.SystemCD);

            ClearUpdate();
        }
        /// <summary>
        /// Same steps as Save, but the INIFile is written to inSaveFilePath; the flags are still
        /// cleared afterwards.
        /// </summary>
        public void SaveAs(string inSaveFilePath)
        {
            SaveData();

            m_INIFile.SaveAs(UCSEnvironments.SystemCD, inSaveFilePath);

            ClearUpdate();
        }

        /// <summary>
        /// Copies only flagged values into the INIFile object. Overrides that add keys should call
        /// this base version so the base keys are still written.
        /// </summary>
        protected virtual void SaveData()
        {
            if (m_UpdatedMaxNodeThreadCount)
            {
                m_INIFile[c_MaxNodeThreadCount].SetIntSingleValue(m_MaxNodeThreadCount);
            }
            if (m_UpdatedMaxInstanceCountPerThread)
            {
                m_INIFile[c_MaxInstanceCountPerThread].SetIntSingleValue(m_MaxInstanceCountPerThread);
            }

            if (m_UpdatedEnable)
            {
                m_INIFile[c_Enable].SetBoolSingleValue(m_Enable);
            }
            if (m_UpdatedCheckCount)
            {
                m_INIFile[c_CheckCount].SetIntSingleValue(m_CheckCount);
            }
            if (m_UpdatedRetryCount)
            {
                m_INIFile[c_RetryCount].SetIntSingleValue(m_RetryCount);
            }
            if (m_UpdatedRetryIntervalMilliSeconds)
            {
                m_INIFile[c_RetryIntervalMilliSeconds].SetIntSingleValue(m_RetryIntervalMilliSeconds);
            }
            if (m_UpdatedTimeoutMilliSeconds)
            {
                m_INIFile[c_TimeoutMilliSeconds].SetIntSingleValue(m_TimeoutMilliSeconds);
            }
            if (m_UpdatedWebServiceRefreshIntervalMinutes)
            {
                m_INIFile[c_WebServiceRefreshIntervalMinutes].SetIntSingleValue(m_WebServiceRefreshIntervalMinutes);
            }
            if (m_UpdatedWatchLocationType)
            {
                // Stored as the enum's integer value, which Load casts back, unless
                // INIAgentENV.UseIntelligence forces Internet on the next load.
                m_INIFile[c_WatchLocationType].SetIntSingleValue((int)m_WatchLocationType);
            }
        }
    }
}
