/*
 * Keeps one owner's relay progress in an INI file in the relay's owner folder: last time, last
 * message create time and sequence, last message ID and last relay time number. The constructor
 * opens the file and loads every value, then clears the per-field updated flags. Each setter
 * raises its flag only when the new value differs from the held one. Save copies only the flagged
 * values into the INIFile, saves it with the system code and clears the flags again, so keys that
 * were never changed are left as they were read.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    public class INIOwnerInstance
    {
        /// <summary>
        /// Prefix + "*" + extension gives "UCSRelaySRV_Instance_*.ini", a pattern that matches
        /// every owner's instance file.
        /// </summary>
        static public string FileNameMask { get { return c_FileNamePrefix + "*" + c_FileNameExtension; } }


        private const string c_FileNamePrefix = "UCSRelaySRV_Instance_";
        private const string c_FileNameExtension = ".ini";
        private INIFile m_INIFile = null;
        public INIFile INIFile { get { return m_INIFile; } }
        public string OwnerCD { get; private set; }

        private const string c_LastTime = "LastTime";
        private UTCDateTime m_LastTime = null;
        public UTCDateTime LastTime
        {
            get { return m_LastTime; }
            set
            {
                if (m_LastTime != value)
                {
                    m_LastTime = value;
                    m_UpdatedLastTime = true;
                }
            }
        }
        private bool m_UpdatedLastTime = false;

        private const string c_LastMessageCreateTime = "LastMessageCreateTime";
        private UTCDateTime m_LastMessageCreateTime = null;
        public UTCDateTime LastMessageCreateTime
        {
            get { return m_LastMessageCreateTime; }
            set

            {
                if (m_LastMessageCreateTime != value)
                {
                    m_LastMessageCreateTime = value;
                    m_UpdatedLastMessageCreateTime = true;
                }
            }
        }
        private bool m_UpdatedLastMessageCreateTime = false;

        private const string c_LastMessageCreateSequence = "LastMessageCreateSequence";
        private int m_LastMessageCreateSequence = 0;
        public int LastMessageCreateSequence
        {
            get { return m_LastMessageCreateSequence; }
            set
            {
                // Assigning the value already held leaves the flag down, so Save does not write
                // this key.
                if (m_LastMessageCreateSequence != value)
                {
                    m_LastMessageCreateSequence = value;
                    m_UpdatedLastMessageCreateSequence = true;
                }
            }
        }
        private bool m_UpdatedLastMessageCreateSequence = false;

        private const string c_LastMessageID = "LastMessageID";
        private string m_LastMessageID = null;
        public string LastMessageID
        {
            get { return m_LastMessageID; }
            set
            {
                if (m_LastMessageID != value)
                {
                    m_LastMessageID = value;
                    m_UpdatedLastMessageID = true;
                }
            }
        }
        private bool m_UpdatedLastMessageID = false;

        private const string c_LastRelayTimeNumber = "LastRelayTimeNumber";
        private long m_LastRelayTimeNumber = 0;
        public long LastRelayTimeNumber
        {
            get { return m_LastRelayTimeNumber; }
            set
            {
                if (m_LastRelayTimeNumber != value)
                {
                    m_LastRelayTimeNumber = value;
                    m_UpdatedLastRelayTimeNumber = true;
                }
            }
        }
        private bool m_UpdatedLastRelayTimeNumber = false;


        /// <summary>
        /// For owner "ABC" the file is "UCSRelaySRV_Instance_ABC.ini" under INIRelaySRV's
        /// OwnerFolderPath.
        /// </summary>
        internal INIOwnerInstance(string inOwnerCD)
        {
            OwnerCD = inOwnerCD;

            var INIFN = c_FileNamePrefix + OwnerCD + c_FileNameExtension;
            var relay = INIRelaySRV.GetInstance();
            m_INIFile = new INIFile(relay.OwnerFolderPath, INIFN, false, false);
            // Loading must come after the INIFile exists, because doLoad reads every key through
            // it.
            doLoad();
        }

        private void doLoad()
        {
            // Keys missing from the file fall back to JsonBase.PointTime for both times, -1 for
            // the sequence (not the field's initial 0), an empty string for the ID and 0 for the
            // relay time number.
            m_LastTime = m_INIFile[c_LastTime].GetUTCDateTimeSingleValue(JsonBase.PointTime);
            m_LastMessageCreateTime = m_INIFile[c_LastMessageCreateTime].GetUTCDateTimeSingleValue(JsonBase.PointTime);
            m_LastMessageCreateSequence= m_INIFile[c_LastMessageCreateSequence].GetIntSingleValue(-1);
            m_LastMessageID = m_INIFile[c_LastMessageID].GetStringSingleValue(string.Empty);
            m_LastRelayTimeNumber = m_INIFile[c_LastRelayTimeNumber].GetLongSingleValue(0);
            // Loaded values match the file, so their flags are cleared; otherwise the first Save
            // would write them all back.
            doClearUpdate();
        }
        private void doClearUpdate()
        {
            m_UpdatedLastTime = false;
            m_UpdatedLastMessageCreateTime= false;
            m_UpdatedLastMessageCreateSequence= false;
            m_UpdatedLastMessageID = false;
            m_UpdatedLastRelayTimeNumber= false;
        }
        public void Save()
        {
            // Only the values flagged by their setters since the last load or save are copied into
            // the INIFile.
            if (m_UpdatedLastTime) m_INIFile[c_LastTime].SetUTCDateTimeSingleValue(m_LastTime);
            if (m_UpdatedLastMessageCreateTime) m_INIFile[c_LastMessageCreateTime].SetUTCDateTimeSingleValue(m_LastMessageCreateTime);
            if (m_UpdatedLastMessageCreateSequence) m_INIFile[c_LastMessageCreateSequence].SetIntSingleValue(m_LastMessageCreateSequence);
            if (m_UpdatedLastMessageID) m_INIFile[c_LastMessageID].SetStringSingleValue(m_LastMessageID);
            if (m_UpdatedLastRelayTimeNumber) m_INIFile[c_LastRelayTimeNumber].SetLongSingleValue(m_LastRelayTimeNumber);

            // The flags are cleared only after this call returns, so if it throws they stay set
            // and the next Save writes the same keys again.
            m_INIFile.Save(UCSEnvironments.SystemCD);
            doClearUpdate();
        }
    }
}
