/*
 * Serves holiday lists per year from a persisted INI store. Each record's keyword is the key that
 * GetHolidays looks up, and each non-empty parameter is one Holidays CSV string. INIInstance loads
 * a single shared instance once, under a process-wide named mutex. After that it changes only
 * through Reload, which reopens the store and reparses, or Refresh, which reparses only when the
 * store's Refresh returns true.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace lorrevia.com.Bridge.Common
{
    public class INICalendar
    {
        private static INICalendar s_INICalendar;

        //[RecordStore Name]
        private const string c_AppName = "BRGStoreCom";
        private const string c_StoreName = "CALENDARVALUES";

        //[Record Format]
        //[RecordName]*Param1[,ParamN]

        private INIStore m_INIStore;
        /// <summary>
        /// Replaced as a whole by doLoadHolidays, only after the new dictionary is fully built.
        /// </summary>
        public Dictionary<string, Holidays[]> m_HolidaysDictionary;

        /// <summary>
        /// If the store is absent, it is parsed, saved and reopened before its strings are
        /// returned.
        /// </summary>
        public static string[] GetINIStrings()
        {
            INICalendar l_INICalendar = new INICalendar();
            if (l_INICalendar.m_INIStore.StoreCDNotFound)
            {
                l_INICalendar.doLoadHolidays();
                l_INICalendar.m_INIStore.Save(BRGEnvironments.BridgeSystemCD);
                l_INICalendar = new INICalendar();
            }
            return l_INICalendar.m_INIStore.INIRecordStrings;
        }

        public static void SaveINIStrings(string[] inINIStrings)
        {
            new INICalendar().m_INIStore.Save_INIStrings(inINIStrings);
        }

        public static INICalendar INIInstance
        {
            get
            {
                if (s_INICalendar == null)
                {
                    using (new WaitMutex("lorrevia.com.Bridge.Common.INICalendar.GetInstance", WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_INICalendar == null)
                        {
                            INICalendar l_INICalendar = new INICalendar();
                            l_INICalendar.doLoadHolidays();
                            s_INICalendar = l_INICalendar;
                        }
                    }
                }
                return s_INICalendar;
            }
        }

        public static INICalendar GetInstance()
        {
            return INIInstance;
        }

        private INICalendar()
        {
            m_INIStore = doINIStoreCreate();
        }

        public void Reload()
        {
            m_INIStore = doINIStoreCreate();
            doLoadHolidays();
        }

        private INIStore doINIStoreCreate()
        {
            return new INIStore(c_AppName, Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false, false);
        }

        public void Refresh()
        {
            if (!m_INIStore.Refresh()) return;
            doLoadHolidays();
        }

        /// <summary>
        /// A year with no record returns an empty array, never null.
        /// </summary>
        public Holidays[] GetHolidays(string inYYYY)
        {
            Holidays[] l_Holidays;
            if (m_HolidaysDictionary.TryGetValue(inYYYY, out l_Holidays)) return l_Holidays;
            return new Holidays[] { };
        }

        /// <summary>
        /// Empty parameters are skipped. If INIRecords yields the same keyword twice,
        /// Dictionary.Add throws ArgumentException and the previous dictionary stays in place.
        /// </summary>
        private void doLoadHolidays()
        {
            Dictionary<string, Holidays[]> l_HolidaysDictionary = new Dictionary<string, Holidays[]>();

            foreach (INIRecord l_INIRecord in m_INIStore.INIRecords)
            {
                List<Holidays> l_Holidayses = new List<Holidays>();
                foreach (string l_CSVString in l_INIRecord.Params)
                {
                    if (String.IsNullOrEmpty(l_CSVString)) continue;
                    l_Holidayses.Add(new Holidays(l_CSVString));
                }
                l_HolidaysDictionary.Add(l_INIRecord.Keyword, l_Holidayses.ToArray());
            }
            m_HolidaysDictionary = l_HolidaysDictionary;
        }
    }
}
