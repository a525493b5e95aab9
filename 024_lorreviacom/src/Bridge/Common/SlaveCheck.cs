using System.Threading;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Master/slave operation: a slave stands by while its master answers, and works (after one message)
    /// while the master does not.
    /// </summary>
    public abstract class SlaveCheck
    {
        public NTServiceBase NTServiceBase { get; private set; }
        public INISlaveInfo_Common INISlaveInfo { get; private set; }
        public string MasterFQDN { get { return INISlaveInfo.MasterFQDN; } }

        private bool m_SlaveMessageWritten;

        protected SlaveCheck(NTServiceBase inNTServiceBase, INISlaveInfo_Common inINISlaveInfo)
        {
            NTServiceBase = inNTServiceBase;
            INISlaveInfo = inINISlaveInfo;
        }

        /// <summary>True when this node is to work: it is no slave, or its master does not answer.</summary>
        public bool ExecCheck()
        {
            if (!INISlaveInfo.IsSlave) return true;
            if (doPingMaster())
            {
                m_SlaveMessageWritten = false;
                return false;
            }
            if (!m_SlaveMessageWritten)
            {
                WriteSlaveMessage(MasterStatusTypeCode.NotMasterStart);
                m_SlaveMessageWritten = true;
            }
            return true;
        }

        private bool doPingMaster()
        {
            PingCheck l_PingCheck = new PingCheck(MasterFQDN, INISlaveInfo.MasterPingTimeoutMilliSeconds)
            {
                BufferSize = INISlaveInfo.MasterPingBufferSizeBytes,
                Ttl = INISlaveInfo.MasterPingTTL,
                Fragment = INISlaveInfo.MasterPingFragment,
            };
            for (int l_Try = 0; l_Try <= INISlaveInfo.MasterPingRetryCount; l_Try++)
            {
                if (l_Try > 0) Thread.Sleep(INISlaveInfo.MasterPingRetryIntervalMilliSeconds);
                if (l_PingCheck.Check()) return true;
            }
            return false;
        }

        /// <summary>Writes the message for the master's state.</summary>
        public abstract void WriteSlaveMessage(MasterStatusTypeCode inMasterStatusType);
    }
}
