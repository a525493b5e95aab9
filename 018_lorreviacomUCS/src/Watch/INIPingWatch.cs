/*
 * Holds the ping-check settings read from UCSPingWatch.ini (buffer size, TTL and fragment flag) on
 * top of what INIEndpointBase handles. Each setter marks its field updated only when the value
 * actually changes. SaveData writes back just the marked keys, and ClearUpdate resets the marks.
 * Each override calls the base version first, so the shared settings go through the same step.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIPingWatch : INIEndpointBase
    {
        public const string c_FileName = "UCSPingWatch.ini";

        private const string c_BufferSizeBytes = "BufferSizeBytes";
        private int m_BufferSizeBytes;
        public int BufferSizeBytes
        {
            get { return m_BufferSizeBytes; }
            set
            {
                if (m_BufferSizeBytes != value)
                {
                    m_BufferSizeBytes = value;
                    m_UpdatedBufferSizeBytes = true;
                }
            }
        }
        private bool m_UpdatedBufferSizeBytes;

        private const string c_TTL = "TTL";
        private int m_TTL;
        public int TTL
        {
            get { return m_TTL; }
            set
            {
                if (m_TTL != value)
                {
                    m_TTL = value;
                    m_UpdatedTTL = true;
                }
            }
        }
        private bool m_UpdatedTTL;

        private const string c_Fragment = "Fragment";
        private bool m_Fragment;
        public bool Fragment
        {
            get { return m_Fragment; }
            set
            {
                if (m_Fragment != value)
                {
                    m_Fragment = value;
                    m_UpdatedFragment = true;
                }
            }
        }
        private bool m_UpdatedFragment;

        /// <summary>
        /// Overrides the base default so that this watch allows up to 10 instances per thread.
        /// </summary>
        protected override int GetDefaultMaxInstanceCountPerThread()
        {
            return 10;
        }

        public INIPingWatch()
            : base(c_FileName)
        {
        }

        protected override void Load()
        {
            base.Load();
            // Values go straight into the fields and bypass the setters, so loading never marks
            // anything updated; 32, 255 and true are the defaults passed in.
            m_BufferSizeBytes = INIFile[c_BufferSizeBytes].GetIntSingleValue(32);
            m_TTL = INIFile[c_TTL].GetIntSingleValue(255);
            m_Fragment = INIFile[c_Fragment].GetBoolSingleValue(true);
        }

        protected override void ClearUpdate()
        {
            base.ClearUpdate();
            m_UpdatedBufferSizeBytes = false;
            m_UpdatedTTL = false;
            m_UpdatedFragment = false;
        }

        protected override void SaveData()
        {
            base.SaveData();
            // Unchanged keys are not written, so values that were never set through a setter keep
            // their existing form in the file.
            if (m_UpdatedBufferSizeBytes)
            {
                INIFile[c_BufferSizeBytes].SetIntSingleValue(m_BufferSizeBytes);
            }
            if (m_UpdatedTTL)
            {
                INIFile[c_TTL].SetIntSingleValue(m_TTL);
            }
            if (m_UpdatedFragment)
            {
                INIFile[c_Fragment].SetBoolSingleValue(m_Fragment);
            }
        }
    }
}
