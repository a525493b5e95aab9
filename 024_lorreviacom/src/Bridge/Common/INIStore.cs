/*
 * Keeps one INI store, found by owner ID and store code, in step with the store database. Refresh
 * reads the store row and the text of its current generation, splits it into lines and loads them
 * into the INIBase part. Save turns the base's lines back into text and writes it as a new
 * generation. DelayRefresh limits how often it calls Refresh. The constructor runs Refresh once,
 * which leaves m_TBLINIStore set for later saves.
 */
namespace lorrevia.com.Bridge.Common
{
    public class INIStore : INIBase
    {
        private bool m_ThrowGenerationNotFoundException;
        public bool ThrowGenerationNotFoundException { get { return m_ThrowGenerationNotFoundException; } set { m_ThrowGenerationNotFoundException = value; } }
        private bool m_GenerationNotFound;
        public bool StoreCDNotFound { get { return m_TBLINIStore.IsNewRecord; } }
        public bool GenerationNotFound { get { return m_GenerationNotFound; } }
        private string m_AppName;
        public string AppName { get { return m_AppName; } }
        private string m_OwnerID;
        public string OwnerID { get { return m_OwnerID; } }
        private string m_INIStoreCD;
        public string INIStoreCD { get { return m_INIStoreCD; } }
        private TBLINIStore m_TBLINIStore;
        internal TBLINIStore TBLINIStore { get { return m_TBLINIStore; } }
        public string[] INIRecordStrings { get; private set; }

        public INIStore(string inAppName, string inOwnerID, string inINIStoreCD) : this(inAppName, inOwnerID, inINIStoreCD, false, false)
        {
        }

        public INIStore(string inAppName, string inOwnerID, string inINIStoreCD, bool inThrowNotFoundException) : this(inAppName, inOwnerID, inINIStoreCD, false, inThrowNotFoundException)
        {
        }

        /// <summary>
        /// The base gets the code as passed, while database lookups use the upper-cased
        /// m_INIStoreCD. m_GenerationNotFound starts true, so a first Refresh that finds no
        /// generation returns false.
        /// </summary>
        public INIStore(string inAppName, string inOwnerID, string inINIStoreCD, bool inThrowGenerationNotFoundException, bool inThrowKeywordNotFoundException) : base("INIStore", inINIStoreCD, inThrowKeywordNotFoundException)
        {
            m_ThrowGenerationNotFoundException = inThrowGenerationNotFoundException;
            m_AppName = inAppName;
            m_OwnerID = inOwnerID;
            m_INIStoreCD = inINIStoreCD.ToUpper();
            m_TBLINIStore = null;
            m_GenerationNotFound = true;

            Refresh();
        }

        /// <summary>
        /// Copied from INIStoreCentral when the instance is created, so later central changes do
        /// not reach this instance.
        /// </summary>
        private int m_DelayRefreshTimeSeconds = INIStoreCentral.DelayRefreshTimeSeconds;
        public int DelayRefreshTimeSeconds { get { return m_DelayRefreshTimeSeconds; } set { m_DelayRefreshTimeSeconds = value; } }
        private UTCDateTime m_NextRefreshTime;
        private const string c_DelayRefreshMutexString = "lorrevia.com.Bridge.Common.INIStore.DelayRefresh.";
        /// <summary>
        /// Refreshes only after m_NextRefreshTime has passed. The check runs again once the
        /// WaitMutex for this owner and code is obtained, so a caller that arrives after another
        /// has moved the time forward returns false. Example: with 120 seconds, a refresh at t sets
        /// the next time to t+120s, and calls up to and including t+120s return false.
        /// </summary>
        public bool DelayRefresh()
        {
            UTCDateTime now = UTCDateTime.NowDateTime;

            if (!doCheckDelayRefresh(now)) return false;
            using (WaitMutex m = new WaitMutex(c_DelayRefreshMutexString + m_OwnerID + "." + m_INIStoreCD))
            {
                if (!doCheckDelayRefresh(now)) return false;
                // Set before Refresh runs, so a Refresh that throws still starts a new interval.
                m_NextRefreshTime = new UTCDateTime(now.DateTime.AddSeconds(m_DelayRefreshTimeSeconds));
                return Refresh();
            }
        }
        private bool doCheckDelayRefresh(UTCDateTime inNow)
        {
            if ((m_NextRefreshTime != null) && (m_NextRefreshTime.DateTime >= inNow.DateTime)) return false;
            return true;
        }

        /// <summary>
        /// Returns true when the store loses its generation, or when a generation is found for the
        /// first time or with a different INIStoreID or UpdateCount. Only in those found cases are
        /// the lines reloaded into the base. INIRecordStrings is replaced on every call and is null
        /// while no generation exists.
        /// </summary>
        public bool Refresh()
        {
            bool w_GenerationNotFound;
            TBLINIStore w_TBLINIStore;
            string[] w_INIRecordStrings;
            doRefresh_DB(out w_GenerationNotFound, out w_TBLINIStore, out w_INIRecordStrings);
            INIRecordStrings = w_INIRecordStrings;

            if (w_GenerationNotFound)
            {
                // Only the first row read is kept here, so m_TBLINIStore is set even when the
                // store has no row or no generation.
                if (m_TBLINIStore == null) m_TBLINIStore = w_TBLINIStore;
                if (w_GenerationNotFound == m_GenerationNotFound) return false;
                m_GenerationNotFound = w_GenerationNotFound;
                return true;
            }

            if ((!m_GenerationNotFound) && (w_TBLINIStore.INIStoreID == m_TBLINIStore.INIStoreID) && (w_TBLINIStore.UpdateCount == m_TBLINIStore.UpdateCount))
            {
                m_GenerationNotFound = w_GenerationNotFound;
                return false;
            }
            m_TBLINIStore = w_TBLINIStore;
            m_GenerationNotFound = w_GenerationNotFound;
            if (w_INIRecordStrings != null) LoadINIRecordStrings(w_INIRecordStrings);
            return true;
        }

        /// <summary>
        /// A missing row becomes a new TBLINIStore for the owner and code, and an empty
        /// CurrentINIDataID means no generation.
        /// </summary>
        private void doRefresh_DB(out bool outGenerationNotFound, out TBLINIStore outTBLINIStore, out string[] outINIRecordStrings)
        {
            using (StoreDBConnect c = new StoreDBConnect(m_AppName))
            {
                outTBLINIStore = TBLINIStore.FindTBLINIStore(c, m_OwnerID, m_INIStoreCD);
                if (outTBLINIStore == null) outTBLINIStore = new TBLINIStore(m_OwnerID, m_INIStoreCD);
                if (outTBLINIStore.CurrentINIDataID.Length == 0)
                {
                    if (m_ThrowGenerationNotFoundException) throw new UserException("INIStore Not Found Generation:" + m_INIStoreCD);
                    outGenerationNotFound = true;
                    outINIRecordStrings = null;
                    return;
                }
                outGenerationNotFound = false;
                TBLINIData w_TBLINIData = TBLINIData.GetTBLINIData(outTBLINIStore.CurrentINIDataID, c);
                // Saved text ends every line with System.Environment.NewLine, so this split yields
                // a trailing empty line: saved a and b come back as a, b and an empty string.
                outINIRecordStrings = w_TBLINIData.INIData.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.None);
            }
        }

        public void Save(string inSystemCD) => Save_INIStrings(SaveINIRecordStrings(inSystemCD));

        public void Save_INIStrings(string[] inINIStrings)
        {
            System.Text.StringBuilder w_SB = new System.Text.StringBuilder();
            foreach (string s in inINIStrings) w_SB.Append(s + System.Environment.NewLine);
            doSave_DB(w_SB.ToString());
            m_GenerationNotFound = false;
        }

        private void doSave_DB(string inINIData)
        {
            using (StoreDBConnect c = new StoreDBConnect(m_AppName))
            {
                c.BeginTransaction();
                m_TBLINIStore.SaveAsNewGeneration(c, inINIData);
                c.CommitTransaction();
            }
        }
    }
}
