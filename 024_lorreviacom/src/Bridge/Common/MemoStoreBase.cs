/*
 * Base for a key-value memo kept in memory as a dictionary and stored as one database row
 * identified by MemoID, owner ID and use type. EncodeString flattens the dictionary into a single
 * string for storage and rebuilds it from that string on reload. Changes through the indexer,
 * Remove, Clear and ExpireTime raise m_Updated. Save writes the row unless a
 * MemoStoreBeforeSaveEvent handler cancels, and the release method registered with the dispose
 * base saves pending changes.
 */
namespace lorrevia.com.Bridge.Common
{
    public abstract class MemoStoreBase : DisposeBase
    {
        private string m_AppName;
        public string AppName { get { return m_AppName; } set { m_AppName = value; } }
        private string m_MemoID;
        public string MemoID { get { return m_MemoID; } }
        private string m_OwnerID;
        public string OwnerID { get { return m_OwnerID; } }
        private UseTypeCode m_UseType;
        public UseTypeCode UseType { get { return m_UseType; } }
        private UTCDateTime m_ExpireTime;
        public UTCDateTime ExpireTime { get { return m_ExpireTime; } set { m_ExpireTime = value; m_Updated = true; } }
        private bool m_Updated;
        /// <summary>
        /// Reading this raises MemoStoreBeforeSaveEvent, and a handler that sets Cancel makes it
        /// report false even with unsaved changes.
        /// </summary>
        public bool Updated { get { if (!BeforeSave()) return false; return m_Updated; } }
        public void ResetUpdated() => m_Updated = false;
        private bool m_NotFound;
        public bool NotFound { get { return m_NotFound; } protected set { m_NotFound = value; } }

        private System.Collections.Generic.Dictionary<string, string> m_MemoDictionary;
        protected System.Collections.Generic.Dictionary<string, string> MemoDictionary { get { return m_MemoDictionary; } }
        public MemoStoreBeforeSaveEventHandler MemoStoreBeforeSaveEvent;

        /// <summary>
        /// A new memo gets a fresh GUID, MaxDateTime as expiry and NotFound true, so its first Save
        /// inserts a row. Clear here leaves m_Updated false because the dictionary is still null.
        /// </summary>
        public MemoStoreBase(string inAppName, string inOwnerID, UseTypeCode inUseType)
        {
            AddRelease(new ReleaseMethod(doRelease));
            m_AppName = inAppName;
            m_MemoID = GUID.GetGUID();
            m_OwnerID = inOwnerID;
            m_UseType = inUseType;
            m_ExpireTime = UTCDateTime.MaxDateTime;
            m_NotFound = true;
            Clear();
        }

        /// <summary>
        /// Example: clearing three entries marks the memo changed, while clearing an empty
        /// dictionary sets m_Updated to false.
        /// </summary>
        public void Clear()
        {
            if (m_MemoDictionary == null) m_Updated = false;
            else if (m_MemoDictionary.Count == 0) m_Updated = false;
            else m_Updated = true;
            m_MemoDictionary = new System.Collections.Generic.Dictionary<string, string>();
        }

        /// <summary>
        /// Opens an existing memo by ID. If no row matches the ID, owner and use type, the memo
        /// starts empty with NotFound true.
        /// </summary>
        public MemoStoreBase(string inAppName, string inOwnerID, UseTypeCode inUseType, string inMemoID)
        {
            AddRelease(new ReleaseMethod(doRelease));
            m_AppName = inAppName;
            m_MemoID = inMemoID;
            m_OwnerID = inOwnerID;
            m_UseType = inUseType;
            m_Updated = false;
            Reload();
        }

        public string[] Keys { get { return System.Linq.Enumerable.ToArray<string>(m_MemoDictionary.Keys); } }

        /// <summary>
        /// A missing key reads as the empty string, so ContainsKey is needed to tell it apart from
        /// a stored empty value. Assigning the value already held leaves m_Updated unchanged.
        /// </summary>
        public string this[string inKey]
        {
            get { if (!m_MemoDictionary.ContainsKey(inKey)) return string.Empty; return m_MemoDictionary[inKey]; }
            set
            {
                if (m_MemoDictionary.ContainsKey(inKey))
                {
                    if (m_MemoDictionary[inKey] == value) { return; }
                    m_MemoDictionary[inKey] = value;
                    m_Updated = true;
                    return;
                }
                m_MemoDictionary.Add(inKey, value);
                m_Updated = true;
            }
        }

        /// <summary>
        /// Keys go to even positions and their values to the following odd positions of a BSTRX
        /// twice the dictionary's size, so two entries give four items. The setter replaces the
        /// dictionary without touching m_Updated, and a key that appears twice in the decoded items
        /// makes Dictionary.Add throw.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX w_BstrX = new BSTRX(m_MemoDictionary.Count * 2);
                int w_Pos = 0;
                foreach (string w_Key in m_MemoDictionary.Keys)
                {
                    w_BstrX[w_Pos] = w_Key;
                    w_BstrX[w_Pos + 1] = m_MemoDictionary[w_Key];
                    w_Pos += 2;
                }
                return w_BstrX.Base64Extension;
            }
            set
            {
                m_MemoDictionary = new System.Collections.Generic.Dictionary<string, string>();
                BSTRX w_BstrX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                for (int w_Pos = 0; w_Pos < w_BstrX.Items.Length; w_Pos += 2)
                    m_MemoDictionary.Add(w_BstrX[w_Pos], w_BstrX[w_Pos + 1]);
            }
        }

        public bool ContainsKey(string inKey) => m_MemoDictionary.ContainsKey(inKey);
        public void Remove(string inKey)
        {
            if (!m_MemoDictionary.ContainsKey(inKey)) return;
            m_MemoDictionary.Remove(inKey);
            m_Updated = true;
        }

        public void Reload()
        {
            m_Updated = false;
            doReload_DB();
        }

        private void doReload_DB()
        {
            using (StoreDBConnect c = new StoreDBConnect(m_AppName))
            {
                // The lookup matches ID, owner and use type, so a row with this ID under another
                // owner or use type counts as not found.
                TBLMemoStore w_TBLMemoStore = TBLMemoStore.FindTBLMemoStore(c, m_MemoID, m_OwnerID, m_UseType);
                if (w_TBLMemoStore == null)
                {
                    m_ExpireTime = UTCDateTime.MaxDateTime;
                    m_MemoDictionary = new System.Collections.Generic.Dictionary<string, string>();
                    m_NotFound = true;
                    return;
                }
                m_NotFound = false;
                m_ExpireTime = w_TBLMemoStore.ExpireTime;
                EncodeString = w_TBLMemoStore.MemoData;
            }
        }

        public void Cancel() => m_Updated = false;

        /// <summary>
        /// Writes whether or not m_Updated is set, unless a before-save handler cancels.
        /// </summary>
        public virtual void Save()
        {
            if (!BeforeSave()) return;
            doSave_DB();
            m_Updated = false;
        }

        private bool BeforeSave()
        {
            if (MemoStoreBeforeSaveEvent != null)
            {
                MemoStoreBeforeSaveEventArgs w_Args = new MemoStoreBeforeSaveEventArgs();
                MemoStoreBeforeSaveEvent(this, w_Args);
                if (w_Args.Cancel) return false;
            }
            return true;
        }

        private void doSave_DB()
        {
            using (StoreDBConnect c = new StoreDBConnect(m_AppName))
            {
                // A memo not yet found is inserted directly, outside a transaction, and later
                // saves take the update path.
                if (m_NotFound) { doGetInsert_DB().Insert(c); m_NotFound = false; return; }
                c.BeginTransaction();
                // Inside the transaction the row is locked by MemoID alone. If it has disappeared
                // since loading it is inserted again; otherwise every column is overwritten with
                // the in-memory state.
                TBLMemoStore w_TBLMemoStore = TBLMemoStore.GetTBLMemoStoreWithLock(m_MemoID, c);
                if (w_TBLMemoStore == null)
                {
                    w_TBLMemoStore = doGetInsert_DB();
                    w_TBLMemoStore.Insert(c);
                }
                else
                {
                    w_TBLMemoStore.OwnerID = m_OwnerID;
                    w_TBLMemoStore.UseType = m_UseType;
                    w_TBLMemoStore.ExpireTime = m_ExpireTime;
                    w_TBLMemoStore.MemoData = EncodeString;
                    w_TBLMemoStore.Update(c);
                }
                c.CommitTransaction();
            }
        }

        private TBLMemoStore doGetInsert_DB() => new TBLMemoStore() { MemoID = m_MemoID, OwnerID = m_OwnerID, UseType = m_UseType, ExpireTime = m_ExpireTime, MemoData = EncodeString };

        /// <summary>
        /// The Updated check raises the before-save event once, and Save raises it again before
        /// writing.
        /// </summary>
        private void doRelease()
        {
            if (!Updated) return;
            Save();
        }
    }

    /// <summary>
    /// Cancel starts false, so a handler must set it to true to stop a save.
    /// </summary>
    public class MemoStoreBeforeSaveEventArgs : System.EventArgs
    {
        private bool m_Cancel;
        public bool Cancel { get { return m_Cancel; } set { m_Cancel = value; } }
        public MemoStoreBeforeSaveEventArgs() => m_Cancel = false;
    }
}
