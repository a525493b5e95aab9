/*
 * Loads bridge-wide runtime settings from a persisted INI record store and keeps one shared
 * INIRefreshValues instance, which is rebuilt when the current time moves into a new refresh slot.
 * Callers read INIInstance. Its getter compares a time key taken from UTCDateTime against the key
 * stored at load. When they differ, it builds and parses a fresh instance under a process-wide
 * named mutex and then publishes it to the static field. The Set methods change the instance in
 * memory, write the matching record, and save the store under the same mutex name.
 * Maintenance_Owner, Holidays and INIBillingAttribute convert between a CSV string and typed
 * fields in both directions; UCSOwnerValue only parses.
 */
using System;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    public class INIRefreshValues
    {

        /// <summary>
        /// Shared instance handed out by INIInstance. It is null until the first read, and each
        /// refresh replaces it with a fully loaded new instance.
        /// </summary>
        private static INIRefreshValues s_INIRefreshValues;

        //[RecordStore Name]
        private const string c_AppName = "BRGINIRefresh";
        private const string c_StoreName = "RefreshValues";

        //[Record Format]
        //[RecordName]Param1[,ParamN]

        private INIStore m_INIStore;

        // Keywords
        
        private const string c_General_RefreshInterval = "General_RefreshInterval";
        
        /// <summary>
        /// The values are the interval in minutes. doGetLoadYYYYMMDDhhmm only tests for
        /// Interval_1minute, so any other number read from the store, such as 5, behaves as the
        /// ten-minute mode.
        /// </summary>
        public enum General_RefreshIntervalCode
        {
            Interval_10minutes = 10,
            Interval_1minute = 1
        }
        /// <summary>
        /// Time key computed at load, which CheckRefresh compares against. It is 12 or 11
        /// characters long, depending on the interval in force when it was computed.
        /// </summary>
        private string m_LoadYYYYMMDDhhmm;

        private const string c_Maintenance_Owners = "Maintenance_Owners";

        private const string c_UCSOwnerValues = "UCSOwnerValues";

        private const string c_Twilio_CallBack_1st_FQDN = "Twilio_CallBack_1st_FQDN";
        private const string c_Twilio_CallBack_1st_Port = "Twilio_CallBack_1st_Port";
        private const string c_Twilio_CallBack_2nd_FQDN = "Twilio_CallBack_2nd_FQDN";
        private const string c_Twilio_CallBack_2nd_Port = "Twilio_CallBack_2nd_Port";

        private const string c_WebApp_InMaintenance = "WebApp_InMaintenance";
        private bool m_WebApp_InMaintenance;
        private const string c_WebApp_InMaintenance_Start = "WebApp_InMaintenance_Start";
        private const string c_WebApp_InMaintenance_End = "WebApp_InMaintenance_End";
        private const string c_WebApp_MaintenanceMessage = "WebApp_MaintenanceMessage";
        private string m_WebApp_MaintenanceMessage;
        private const string c_AllWebSite = "@ALL";
        private const string c_WebApp_MaintenanceSiteNames = "WebApp_MaintenanceSiteNames";


        private const string c_Server_Service_AutoStartList = "Server_Service_AutoStartList";
        private const string c_Server_Service_DelaySeconds = "Server_Service_DelaySeconds";
        private const string c_Server_Service_WaitSeconds = "Server_Service_WaitSeconds";
        private const string c_Server_Service_IntervalSeconds = "Server_Service_IntervalSeconds";

        /// <summary>
        /// Returns the raw record strings of the store for editing. When the store does not exist
        /// yet, it runs doLoad against the empty store, saves it under the bridge system code, and
        /// opens a new instance, so the strings come from what was just saved. The shared instance
        /// is not touched.
        /// </summary>
        public static string[] GetINIStrings()
        {
            INIRefreshValues l_INIRefreshValues = new INIRefreshValues();
            if (l_INIRefreshValues.m_INIStore.StoreCDNotFound)
            {
                l_INIRefreshValues.doLoad(UTCDateTime.NowDateTime);
                l_INIRefreshValues.m_INIStore.Save(BRGEnvironments.BridgeSystemCD);
                l_INIRefreshValues = new INIRefreshValues();
            }
            return l_INIRefreshValues.m_INIStore.INIRecordStrings;
        }

        /// <summary>
        /// Writes the given strings through a fresh store object. The shared instance keeps its old
        /// values until the refresh key changes and INIInstance reloads.
        /// </summary>
        public static void SaveINIStrings(string[] inINIStrings)
        {
            new INIRefreshValues().m_INIStore.Save_INIStrings(inINIStrings);
        }

        /// <summary>
        /// Each call creates a new WaitMutex with the same name and the Process range, and the
        /// using blocks dispose it at their end. INIInstance loading and doSave both take this
        /// name.
        /// </summary>
        private static WaitMutex doGetMutex()
        {
            return new WaitMutex("lorrevia.com.Bridge.Common.INIRefreshValues.GetInstance", WaitMutex.MutexRangeCode.Process);
        }

        /// <summary>
        /// Double-checked refresh. The cheap check runs without the mutex, and it is repeated
        /// inside the mutex so that a caller who waited while another thread reloaded does not load
        /// again. The new instance is fully loaded before it is assigned, so a reader gets either
        /// the old instance or the complete new one. Both checks use the time captured before
        /// waiting.
        /// </summary>
        public static INIRefreshValues INIInstance
        {
            get
            {
                UTCDateTime l_UtcDateTimeNow = UTCDateTime.NowDateTime;
                if (doRefresh(l_UtcDateTimeNow))
                {
                    using (doGetMutex())
                    {
                        if (doRefresh(l_UtcDateTimeNow))
                        {
                            INIRefreshValues l_INIRefreshValues = new INIRefreshValues();
                            l_INIRefreshValues.doLoad(l_UtcDateTimeNow);
                            s_INIRefreshValues = l_INIRefreshValues;
                        }
                    }
                }
                return s_INIRefreshValues;
            }
        }

        /// <summary>
        /// True when nothing has been loaded yet, or when the key for the current time differs from
        /// the key of the loaded instance.
        /// </summary>
        private static bool doRefresh(UTCDateTime inNow)
        {
            if (s_INIRefreshValues == null) return true;
            return s_INIRefreshValues.CheckRefresh(inNow);
        }

        /// <summary>
        /// Private, so instances come only from INIInstance, GetINIStrings and SaveINIStrings. The
        /// constructor opens the store but parses nothing; doLoad does that.
        /// </summary>
        private INIRefreshValues()
        {
            m_INIStore = doINIStoreCreate();
        }

        private INIStore doINIStoreCreate()
        {
            // The store is identified by the application name, the owner ID derived from the
            // bridge system code, and the store name.
            return new INIStore(c_AppName, Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false, false);
        }

        /// <summary>
        /// Reads each keyword, with a default for missing records. General_RefreshInterval must be
        /// set first, because doGetLoadYYYYMMDDhhmm reads it to choose the key length. Reversed,
        /// the key would use the enum default 0 on a fresh instance and so always take the
        /// 11-character form.
        /// </summary>
        private void doLoad(UTCDateTime inNow)
        {
            // General
            General_RefreshInterval = (General_RefreshIntervalCode)m_INIStore[c_General_RefreshInterval].GetIntSingleValue((int)General_RefreshIntervalCode.Interval_10minutes);
            m_LoadYYYYMMDDhhmm = doGetLoadYYYYMMDDhhmm(inNow);
            List<Maintenance_Owner> l_Maintenance_Owners = new List<Maintenance_Owner>();
            // Each parameter of the record is one owner in CSV form. A malformed one throws from
            // the Maintenance_Owner constructor and aborts the load, and INIInstance then keeps
            // the previous shared instance.
            foreach (string l_CSVString in m_INIStore[c_Maintenance_Owners].Params)
            {
                l_Maintenance_Owners.Add(new Maintenance_Owner(l_CSVString));
            }
            Maintenance_Owners = l_Maintenance_Owners.ToArray();

            List<UCSOwnerValue> l_UCSOwnerValues = new List<UCSOwnerValue>();
            // UCSOwnerValue validates the owner code and its numbers and throws UserException on
            // bad input, which likewise aborts the load.
            foreach (string l_CSVString in m_INIStore[c_UCSOwnerValues].Params)
            {
                l_UCSOwnerValues.Add(new UCSOwnerValue(l_CSVString));
            }
            UCSOwnerValues = l_UCSOwnerValues.ToArray();

            Twilio_CallBack_1st_FQDN = m_INIStore[c_Twilio_CallBack_1st_FQDN].GetStringSingleValue(string.Empty);
            // -1 marks a missing port, and an empty string marks a missing host name.
            Twilio_CallBack_1st_Port = m_INIStore[c_Twilio_CallBack_1st_Port].GetIntSingleValue(-1);
            Twilio_CallBack_2nd_FQDN = m_INIStore[c_Twilio_CallBack_2nd_FQDN].GetStringSingleValue(string.Empty);
            Twilio_CallBack_2nd_Port = m_INIStore[c_Twilio_CallBack_2nd_Port].GetIntSingleValue(-1);

            m_WebApp_InMaintenance = m_INIStore[c_WebApp_InMaintenance].GetBoolSingleValue(false);
            // A missing start or end defaults to the minimum or maximum time, so without stored
            // bounds only the flag decides WebApp_InMaintenance.
            WebApp_InMaintenance_Start = m_INIStore[c_WebApp_InMaintenance_Start].GetUTCDateTimeSingleValue(UTCDateTime.MinDateTime);
            WebApp_InMaintenance_End = m_INIStore[c_WebApp_InMaintenance_End].GetUTCDateTimeSingleValue(UTCDateTime.MaxDateTime);

            m_WebApp_MaintenanceMessage = m_INIStore[c_WebApp_MaintenanceMessage].GetStringSingleValue(string.Empty);
            WebApp_MaintenanceSiteNames = m_INIStore[c_WebApp_MaintenanceSiteNames].Params;
            // An empty list becomes a single "@ALL", so after a load CheckInMaintenance never sees
            // an empty list.
            if (WebApp_MaintenanceSiteNames.Length == 0) WebApp_MaintenanceSiteNames = new string[] { c_AllWebSite };

            doAutoStart(m_INIStore[c_Server_Service_AutoStartList].Params);

            Server_Service_DelaySeconds = m_INIStore[c_Server_Service_DelaySeconds].GetIntSingleValue(200);
            Server_Service_WaitSeconds = m_INIStore[c_Server_Service_WaitSeconds].GetIntSingleValue(240);
            Server_Service_IntervalSeconds = m_INIStore[c_Server_Service_IntervalSeconds].GetIntSingleValue(10);
        }

        /// <summary>
        /// With no stored entries, the list holds one member built from ",True", whose first CSV
        /// field is empty. Otherwise it holds one member per entry, in stored order.
        /// </summary>
        private void doAutoStart(string[] inCSVStrings)
        {
            if (inCSVStrings.Length == 0)
            {
                Server_Service_AutoStart_Members = new AutoStartMember[] { new AutoStartMember(",True") };
                return;
            }
            Server_Service_AutoStart_Members = new AutoStartMember[inCSVStrings.Length];
            for (int i=0;i< inCSVStrings.Length;i++) Server_Service_AutoStart_Members[i] = new AutoStartMember(inCSVStrings[i]);
        }

        /// <summary>
        /// Persists the whole store under the bridge system code while the shared mutex name is
        /// held.
        /// </summary>
        private void doSave()
        {
            using (doGetMutex())
            {
                m_INIStore.Save(BRGEnvironments.BridgeSystemCD);
            }
        }


        public General_RefreshIntervalCode General_RefreshInterval
        {
            get;
            private set;
        }

        /// <summary>
        /// Changes the interval in memory and in the store, then saves. m_LoadYYYYMMDDhhmm is not
        /// recomputed, so its length no longer matches. Switching from ten minutes to one compares
        /// an 11-character key against 12-character ones, they never match, and the next
        /// INIInstance read reloads. The reverse switch also reloads.
        /// </summary>
        public void SetGeneral_RefreshInterval(General_RefreshIntervalCode inGeneral_RefreshInterval)
        {
            General_RefreshInterval = inGeneral_RefreshInterval;
            m_INIStore[c_General_RefreshInterval].SetIntSingleValue((int)General_RefreshInterval);
            doSave();
        }

        /// <summary>
        /// Returns the refresh key, not a full time. In ten-minute mode it is 11 characters and
        /// ends with the tens digit of the minute.
        /// </summary>
        public string LoadTime
        {
            get
            {
                return m_LoadYYYYMMDDhhmm;
            }
        }

        /// <summary>
        /// Worked example in ten-minute mode: keys are the first 11 characters, so minutes 37 and
        /// 39 of the same hour share the digit 3 and the result is false. At minute 40 the digit
        /// becomes 4 and the result is true. Slots follow clock boundaries, so an instance loaded
        /// at minute 39 is stale one minute later.
        /// </summary>
        public bool CheckRefresh(UTCDateTime inNow)
        {
            string l_LoadYYYYMMDDhhmm = doGetLoadYYYYMMDDhhmm(inNow);
            if (m_LoadYYYYMMDDhhmm == l_LoadYYYYMMDDhhmm) return false;
            return true;
        }

        /// <summary>
        /// Takes a prefix of SaveDateTime, relying on it starting with year, month, day, hour and
        /// minute digits as the inline notes show. String.Substring throws
        /// ArgumentOutOfRangeException if the string is shorter than the prefix.
        /// </summary>
        private string doGetLoadYYYYMMDDhhmm(UTCDateTime inNow)
        {
            if (General_RefreshInterval == General_RefreshIntervalCode.Interval_1minute)
            {
                return inNow.SaveDateTime.Substring(0, 12); //YYYYMMDDhhmm
            }
            return inNow.SaveDateTime.Substring(0, 11); //YYYYMMDDhhm (10 minutes)
        }

        // [Maintenance_Owners] # for System's The gate to call API
        //   |---Code ---|Web|API|Ag |Cond| LB| St|
        // (Hash String1),True,True,True,True,True,True
        //

        public Maintenance_Owner[] Maintenance_Owners
        {
            get;
            set;
        }

        private delegate bool Func_CheckInMaintenanceOwner(Maintenance_Owner inMaintenance_Owner);
        /// <summary>
        /// Shared lookup for the six ID checks. It returns false when there are no owners or none
        /// matches the ID; otherwise it returns whichever flag the delegate reads.
        /// </summary>
        private bool doCheckInMaintenance_OwnerID(string inOwnerID, Func_CheckInMaintenanceOwner inFunc_CheckInMaintenanceOwner)
        {
            if (Maintenance_Owners.Length == 0) return false;
            Maintenance_Owner l_Maintenance_Owner = GetMaintenance_OwnerID(inOwnerID);
            if (l_Maintenance_Owner == null) return false;
            return inFunc_CheckInMaintenanceOwner(l_Maintenance_Owner);
        }

        /// <summary>
        /// Each wrapper in this group passes a delegate that reads one flag of the matched owner.
        /// </summary>
        public bool CheckInMaintenance_OwnerID_Web(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_Web; });
        }

        public bool CheckInMaintenance_OwnerID_API(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_API; });
        }

        public bool CheckInMaintenance_OwnerID_Agent4CU(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_Agent4CU; });
        }
        public bool CheckInMaintenance_OwnerID_Condition4CU(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_Condition4CU; });
        }

        public bool CheckInMaintenance_OwnerID_LB4Agent4CU(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_LB4Agent4CU; });
        }

        public bool CheckInMaintenance_OwnerID_Stats(string inOwnerID)
        {
            return doCheckInMaintenance_OwnerID(inOwnerID, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_Stats; });
        }

        /// <summary>
        /// Linear search. With duplicate IDs the first entry wins, and null means there is no
        /// entry.
        /// </summary>
        public Maintenance_Owner GetMaintenance_OwnerID(string inOwnerID)
        {
            if (Maintenance_Owners.Length == 0) return null;
            foreach (Maintenance_Owner l_Maintenance_Owner in Maintenance_Owners)
            {
                if (l_Maintenance_Owner.OwnerID == inOwnerID) return l_Maintenance_Owner;
            }
            return null;
        }

        /// <summary>
        /// Same as the ID variant, but it matches on OwnerCD, the code stored in the CSV, instead
        /// of the derived ID.
        /// </summary>
        private bool doCheckInMaintenance_OwnerCD(string inOwnerCD, Func_CheckInMaintenanceOwner inFunc_CheckInMaintenanceOwner)
        {
            if (Maintenance_Owners.Length == 0) return false;
            Maintenance_Owner l_Maintenance_Owner = GetMaintenance_OwnerCD(inOwnerCD);
            if (l_Maintenance_Owner == null) return false;
            return inFunc_CheckInMaintenanceOwner(l_Maintenance_Owner);
        }

        public bool CheckInMaintenance_OwnerCD_Web(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_Web; });
        }

        public bool CheckInMaintenance_OwnerCD_API(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_API; });
        }

        public bool CheckInMaintenance_OwnerCD_Agent4CU(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_Agent4CU; });
        }
        public bool CheckInMaintenance_OwnerCD_Condition4CU(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_Condition4CU; });
        }

        public bool CheckInMaintenance_OwnerCD_LB4Agent4CU(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_LB4Agent4CU; });
        }

        public bool CheckInMaintenance_OwnerCD_Stats(string inOwnerCD)
        {
            return doCheckInMaintenance_OwnerCD(inOwnerCD, delegate (Maintenance_Owner inMaintenande_Owner) { return inMaintenande_Owner.InMaintenance_Stats; });

        }

        /// <summary>
        /// Linear search on OwnerCD. The first match wins, and null is returned when none matches.
        /// </summary>
        public Maintenance_Owner GetMaintenance_OwnerCD(string inOwnerCD)
        {
            if (Maintenance_Owners.Length == 0) return null;
            foreach (Maintenance_Owner l_Maintenance_Owner in Maintenance_Owners)
            {
                if (l_Maintenance_Owner.OwnerCD == inOwnerCD) return l_Maintenance_Owner;
            }
            return null;
        }

        /// <summary>
        /// An owner with every flag off is removed rather than stored, so the record lists only
        /// owners with at least one flag set. Otherwise an existing entry with the same ID has its
        /// six flags overwritten in place and keeps its own OwnerCD, or the new owner is appended.
        /// Either way, the full list is rewritten and saved.
        /// </summary>
        public void SetMaintenanceOwner(Maintenance_Owner inMaintenance_Owner)
        {
            if (inMaintenance_Owner.AllOff)
            {
                doRemoveMaintenanceOwner(inMaintenance_Owner.OwnerID);
                return;
            }

            Maintenance_Owner l_Maintenance_Owner = GetMaintenance_OwnerID(inMaintenance_Owner.OwnerID);
            if (l_Maintenance_Owner == null)
            {
                // A new array replaces the old one, so code still holding the old array keeps
                // seeing the previous list.
                List<Maintenance_Owner> l_Maintenance_Owners = new List<Maintenance_Owner>(Maintenance_Owners);
                l_Maintenance_Owners.Add(inMaintenance_Owner);
                Maintenance_Owners = l_Maintenance_Owners.ToArray();
            }
            else
            {
                l_Maintenance_Owner.InMaintenance_Web = inMaintenance_Owner.InMaintenance_Web;
                l_Maintenance_Owner.InMaintenance_API = inMaintenance_Owner.InMaintenance_API;
                l_Maintenance_Owner.InMaintenance_Agent4CU = inMaintenance_Owner.InMaintenance_Agent4CU;
                l_Maintenance_Owner.InMaintenance_Condition4CU = inMaintenance_Owner.InMaintenance_Condition4CU;
                l_Maintenance_Owner.InMaintenance_LB4Agent4CU = inMaintenance_Owner.InMaintenance_LB4Agent4CU;
                l_Maintenance_Owner.InMaintenance_Stats = inMaintenance_Owner.InMaintenance_Stats;
            }

            doSaveMaintenanceOwners();
        }

        /// <summary>
        /// Rebuilds the record from the current array in order, one CSV string per owner, replacing
        /// all previous parameters.
        /// </summary>
        private void doSaveMaintenanceOwners()
        {
            string[] l_Ss = new string[Maintenance_Owners.Length];
            for (int i = 0; i < l_Ss.Length; i++) l_Ss[i] = Maintenance_Owners[i].CSVString;
            m_INIStore[c_Maintenance_Owners].Params = l_Ss;
            doSave();
        }

        /// <summary>
        /// Drops every entry with this ID, duplicates included, and saves even when nothing
        /// matched.
        /// </summary>
        private void doRemoveMaintenanceOwner(string inOwmerID)
        {
            List<Maintenance_Owner> l_Maintenance_Owners = new List<Maintenance_Owner>();
            foreach (Maintenance_Owner l_Maintenance_Owner in Maintenance_Owners)
            {
                if (l_Maintenance_Owner.OwnerID == inOwmerID) continue;
                l_Maintenance_Owners.Add(l_Maintenance_Owner);
            }
            Maintenance_Owners = l_Maintenance_Owners.ToArray();

            doSaveMaintenanceOwners();
        }

        public UCSOwnerValue[] UCSOwnerValues
        {
            get;
            private set;
        }

        /// <summary>
        /// Falls back to a new value built from the owner code alone, so both numbers take the
        /// INISystemValues defaults. That object is not added to UCSOwnerValues. The constructor
        /// throws UserException when Code_OwnerCD.Check_All does not report OK for the code.
        /// </summary>
        public UCSOwnerValue GetUCSOwnerValue(string inOwnerCD)
        {
            foreach (UCSOwnerValue l_UCSOwnerValue in UCSOwnerValues)
            {
                if (l_UCSOwnerValue.OwnerCD == inOwnerCD) return l_UCSOwnerValue;
            }
            return new UCSOwnerValue(inOwnerCD);
        }

        public string Twilio_CallBack_1st_FQDN
        {
            get;
            private set;
        }

        public int Twilio_CallBack_1st_Port
        {
            get;
            private set;
        }

        public string Twilio_CallBack_2nd_FQDN
        {
            get;
            private set;
        }

        public int Twilio_CallBack_2nd_Port
        {
            get;
            private set;
        }

        /// <summary>
        /// The getter is true only when the stored flag is on and the current time lies within
        /// start and end, both ends included. The setter updates the flag and its record without
        /// calling doSave; SetWebApp_InMaintenance is the variant that also saves.
        /// </summary>
        public bool WebApp_InMaintenance
        {
            get
            {
                if (!m_WebApp_InMaintenance) return false;
                UTCDateTime l_UtcDateTimeNow = UTCDateTime.NowDateTime;
                if (WebApp_InMaintenance_Start.DateTime > l_UtcDateTimeNow.DateTime) return false;
                if (WebApp_InMaintenance_End.DateTime < l_UtcDateTimeNow.DateTime) return false;
                return true;
            }
            set
            {
                m_WebApp_InMaintenance = value;
                m_INIStore[c_WebApp_InMaintenance].SetBoolSingleValue(m_WebApp_InMaintenance);
            }
        }

        public void SetWebApp_InMaintenance(bool inEnable)
        {
            m_WebApp_InMaintenance = inEnable;
            m_INIStore[c_WebApp_InMaintenance].SetBoolSingleValue(m_WebApp_InMaintenance);
            doSave();
        }

        public UTCDateTime WebApp_InMaintenance_Start
        {
            get;
            private set;
        }

        public UTCDateTime WebApp_InMaintenance_End
        {
            get;
            private set;
        }

        /// <summary>
        /// The setter writes the record but does not save the store.
        /// </summary>
        public string WebApp_MaintenanceMessage
        {
            get
            {
                return m_WebApp_MaintenanceMessage;
            }
            set
            {
                m_WebApp_MaintenanceMessage = value;
                m_INIStore[c_WebApp_MaintenanceMessage].SetStringSingleValue(m_WebApp_MaintenanceMessage);
            }
        }

        public string[] WebApp_MaintenanceSiteNames
        {
            get;
            private set;
        }

        public bool CheckInMaintenance(string inWebSiteName)
        {
            if (!WebApp_InMaintenance) return false;
            // After doLoad the list always has at least one entry, so this check does not fire for
            // a loaded instance.
            if (WebApp_MaintenanceSiteNames.Length == 0) return false;
            if (String.Compare(WebApp_MaintenanceSiteNames[0], c_AllWebSite, true) == 0) return true;
            foreach (string l_MaintenanceSiteName in WebApp_MaintenanceSiteNames)
            {
                if (CheckMethod.RegularExpression(inWebSiteName, l_MaintenanceSiteName, true)) return true;
            }
            return false;
        }


        public AutoStartMember[] Server_Service_AutoStart_Members
        {
            get;
            private set;
        }

        public int Server_Service_DelaySeconds
        {
            get;
            private set;
        }

        public int Server_Service_WaitSeconds
        {
            get;
            private set;
        }

        public int Server_Service_IntervalSeconds
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Holds one owner's maintenance flags, one per area. Both constructors derive OwnerID from
    /// OwnerCD through Code_OwnerCD.GetID, and neither property has a public setter, so the two
    /// stay consistent.
    /// </summary>
    public class Maintenance_Owner
    {
        public string OwnerID
        {
            get;
            private set;
        }

        public string OwnerCD
        {
            get;
            private set;
        }

        public bool InMaintenance_Web
        {
            get;
            set;
        }

        public bool InMaintenance_API
        {
            get;
            set;
        }

        public bool InMaintenance_Agent4CU
        {
            get;
            set;
        }

        public bool InMaintenance_Condition4CU
        {
            get;
            set;
        }

        public bool InMaintenance_LB4Agent4CU
        {
            get;
            set;
        }

        public bool InMaintenance_Stats
        {
            get;
            set;
        }

        /// <summary>
        /// True only when all six flags are false. SetMaintenanceOwner uses it to delete the owner
        /// instead of storing a row with every flag off.
        /// </summary>
        public bool AllOff
        {
            get
            {
                if (InMaintenance_Web) return false;
                if (InMaintenance_API) return false;
                if (InMaintenance_Agent4CU) return false;
                if (InMaintenance_Condition4CU) return false;
                if (InMaintenance_LB4Agent4CU) return false;
                if (InMaintenance_Stats) return false;
                return true;
            }
        }

        public Maintenance_Owner(string inOwnerCD, bool inWeb, bool inAPI, bool inAgent4CU, bool inCondition4CU, bool inLB4Agent4CU, bool inStats)
        {
            OwnerCD = inOwnerCD;
            OwnerID = Code_OwnerCD.GetID(OwnerCD);
            InMaintenance_Web = inWeb;
            InMaintenance_API = inAPI;
            InMaintenance_Agent4CU = inAgent4CU;
            InMaintenance_Condition4CU = inCondition4CU;
            InMaintenance_LB4Agent4CU = inLB4Agent4CU;
            InMaintenance_Stats = inStats;
        }

        public Maintenance_Owner(string inCSVString)
        {
            CSVString = inCSVString;
        }

        /// <summary>
        /// Seven fields in fixed order: the code, then Web, API, Agent4CU, Condition4CU,
        /// LB4Agent4CU and Stats. bool.ToString writes "True" or "False", which Boolean.Parse reads
        /// back; any other text in a flag field throws FormatException.
        /// </summary>
        public string CSVString
        {
            get
            {
                CSV l_CSV = new CSV(7);
                l_CSV[0] = OwnerCD;
                l_CSV[1] = InMaintenance_Web.ToString();
                l_CSV[2] = InMaintenance_API.ToString();
                l_CSV[3] = InMaintenance_Agent4CU.ToString();
                l_CSV[4] = InMaintenance_Condition4CU.ToString();
                l_CSV[5] = InMaintenance_LB4Agent4CU.ToString();
                l_CSV[6] = InMaintenance_Stats.ToString();
                return l_CSV.Plain;
            }
            private set
            {
                CSV l_CSV = new CSV(value, CSV.StringStyle.Plain);
                OwnerCD = l_CSV[0];
                OwnerID = Code_OwnerCD.GetID(OwnerCD);
                InMaintenance_Web = Boolean.Parse(l_CSV[1]);
                InMaintenance_API = Boolean.Parse(l_CSV[2]);
                InMaintenance_Agent4CU = Boolean.Parse(l_CSV[3]);
                InMaintenance_Condition4CU = Boolean.Parse(l_CSV[4]);
                InMaintenance_LB4Agent4CU = Boolean.Parse(l_CSV[5]);
                InMaintenance_Stats = Boolean.Parse(l_CSV[6]);
            }
        }
    }

    /// <summary>
    /// Per-owner overrides. Field 0 is the owner code, field 1 is MaximumNotificationPerMinutes and
    /// field 2 is MinimumHeartBeatWatchMunutes. Missing numbers fall back to values from
    /// INISystemValues.
    /// </summary>
    public class UCSOwnerValue
    {
        public string OwnerCD
        {
            get;
            internal set;
        }

        public int MaximumNotificationPerMinutes
        {
            get;
            internal set;
        }


        public int MinimumHeartBeatWatchMunutes
        {
            get;
            internal set;
        }


        internal UCSOwnerValue(string inCSVString)
        {
            CSV l_CSV = new CSV(inCSVString, CSV.StringStyle.Plain);

            OwnerCD = doGetOwnerCD(l_CSV);

            MaximumNotificationPerMinutes = doGetInt("MaximumNotificationPerMinutes", l_CSV, 1, UCS.Central.INISystemValues.INIInstance.SkipMessage_MaximumCountPerMinutes);
            MinimumHeartBeatWatchMunutes = doGetInt("MinimumHeartBeatWatchMunutes", l_CSV, 2, UCS.Central.INISystemValues.INIInstance.Node_HeartBeatWatchMinimumMinutes);
        }

        /// <summary>
        /// Throws UserException when the CSV has no items or Check_All does not return OK. The
        /// OwnerCD kept is the l_Name value that Check_All hands back through its out parameter.
        /// </summary>
        private string doGetOwnerCD(CSV inCSV)
        {
            if (inCSV.Items.Length == 0) throw new UserException("RefreshValues Error/UCSOwnerValues[Invalid ItemLength]");
            string l_OwnerCD = inCSV[0];
            string l_Name;
            if (Code_OwnerCD.Check_All(l_OwnerCD, out l_Name) != Code_OwnerCD.CheckResultCode.OK) throw new UserException("RefreshValues Error/UCSOwnerValues[Invalid OwnerCD]" + l_OwnerCD);
            return l_Name;
        }

        /// <summary>
        /// A missing index or empty text gives inDefault, which skips the range check. Otherwise
        /// the value must parse as Int32 and be at least 2. For example, a second field of 1 or of
        /// letters throws UserException, while 5 gives 5.
        /// </summary>
        private int doGetInt(string inTitle, CSV inCSV, int inIndex, int inDefault)
        {
            if (inCSV.Items.Length <= inIndex) return inDefault;
            string l_Value = inCSV[inIndex];
            if (String.IsNullOrEmpty(l_Value)) return inDefault;
            int l_IntValue;
            if (!Int32.TryParse(l_Value, out l_IntValue)) throw new UserException("RefreshValues Error/UCSOwnerValues[Invalid " + inTitle + "]" + l_Value);
            if (l_IntValue < 2) throw new UserException("RefreshValues Error/UCSOwnerValues[Invalid " + inTitle + "]" + l_Value);
            return l_IntValue;
        }
    }

    /// <summary>
    /// A holiday name followed by any number of MMDD strings. A three-field record yields a name
    /// and two MMDDs, and a one-field record yields an empty MMDDs array.
    /// </summary>
    public class Holidays
    {
        public string HolidayName
        {
            get;
            set;
        }

        public string[] MMDDs
        {
            get;
            set;
        }

        public Holidays(string inCSVString)
        {
            CSVString = inCSVString;
        }

        public string CSVString
        {
            get
            {
                CSV l_CSV = new CSV(MMDDs.Length + 1);
                l_CSV[0] = HolidayName;
                for (int i = 0; i < MMDDs.Length; i++)
                {
                    l_CSV[i + 1] = MMDDs[i];
                }
                return l_CSV.Plain;
            }
            private set
            {
                CSV l_CSV = new CSV(value, CSV.StringStyle.Plain);
                HolidayName = l_CSV[0];
                MMDDs = new string[l_CSV.Items.Length - 1];
                for (int i = 0; i < MMDDs.Length; i++)
                {
                    MMDDs[i] = l_CSV[i + 1];
                }
            }
        }
    }

    public class INIBillingAttribute
    {
        public BillingAttributeTypeCode BillingAttributeType
        {
            get;
            private set;
        }

        public bool AllowAutoCD
        {
            get;
            private set;
        }

        public string AutoCD_Prefix
        {
            get;
            private set;
        }

        public string AutoCD_Prefix_Trial
        {
            get;
            private set;
        }

        public bool DateLimitation_1st
        {
            get;
            private set;
        }

        public bool DateLimitation_1st_Trial
        {
            get;
            private set;
        }

        public bool DateLimitation_Last
        {
            get;
            private set;
        }

        public bool DateLimitation_Last_Trial
        {
            get;
            private set;
        }
        public int TrialDays
        {
            get;
            private set;
        }

        /// <summary>
        /// Defaults for a new attribute: auto codes are not allowed, both prefixes are empty, no
        /// date limitation is set, and TrialDays is -1.
        /// </summary>
        public INIBillingAttribute(BillingAttributeTypeCode inBillingAttributeType)
        {
            BillingAttributeType = inBillingAttributeType;
            AllowAutoCD = false;
            AutoCD_Prefix = string.Empty;
            AutoCD_Prefix_Trial = string.Empty;
            DateLimitation_1st = false;
            DateLimitation_1st_Trial = false;
            DateLimitation_Last = false;
            DateLimitation_Last_Trial = false;
            TrialDays = -1;
        }

        public INIBillingAttribute(string inCSVString)
        {
            CSVString = inCSVString;
        }

        /// <summary>
        /// Nine fields in the order written below, which the setter reads back by the same indexes.
        /// Boolean.Parse and Int32.Parse throw FormatException on text that does not parse.
        /// </summary>
        public string CSVString
        {
            get
            {
                CSV l_CSV = new CSV(9);
                l_CSV[0] = BillingAttributeType.ToString();
                l_CSV[1] = AllowAutoCD.ToString();
                l_CSV[2] = AutoCD_Prefix;
                l_CSV[3] = AutoCD_Prefix_Trial;
                l_CSV[4] = DateLimitation_1st.ToString();
                l_CSV[5] = DateLimitation_1st_Trial.ToString();
                l_CSV[6] = DateLimitation_Last.ToString();
                l_CSV[7] = DateLimitation_Last_Trial.ToString();
                l_CSV[8] = TrialDays.ToString();
                return l_CSV.Plain;
            }
            private set
            {
                CSV l_CSV = new CSV(value, CSV.StringStyle.Plain);
                BillingAttributeType = EnumMethod.Parse<BillingAttributeTypeCode>(l_CSV[0]);
                AllowAutoCD = Boolean.Parse(l_CSV[1]);
                AutoCD_Prefix = l_CSV[2];
                AutoCD_Prefix_Trial = l_CSV[3];
                DateLimitation_1st = Boolean.Parse(l_CSV[4]);
                DateLimitation_1st_Trial = Boolean.Parse(l_CSV[5]);
                DateLimitation_Last = Boolean.Parse(l_CSV[6]);
                DateLimitation_Last_Trial = Boolean.Parse(l_CSV[7]);
                TrialDays = Int32.Parse(l_CSV[8]);
            }
        }
    }
}
