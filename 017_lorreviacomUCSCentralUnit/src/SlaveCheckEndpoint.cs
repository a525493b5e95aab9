/*
 * Lets a slave UCSWatchSRV service report the state of its master as warnings in its own system
 * log. It builds on the shared SlaveCheck base, whose MasterFQDN and NTServiceBase it uses, and
 * only maps each master status to a message code.
 */
using System.ServiceProcess;
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    /// Master・Slaveの形態でUCSWatchSRVの運用を保証する為に、Slave側から確認するクラス
    /// <para>SlaveCheckEndpoint．</para>
    /// </summary>
    public class SlaveCheckEndpoint : lorrevia.com.Bridge.Common.SlaveCheck
    {
        /// <summary>
        /// Watch title passed as the last value of each slave warning.
        /// </summary>
        private string m_WatchString;       // タイトル情報（イベントログ監視）

        /// <summary>
        /// SlaveCheckEndpointオブジェクトを初期化する
        /// </summary>
        /// <param name="inNTServiceBase">NTServiceBase</param>
        /// <param name="inWatchString">タイトル情報（イベントログ監視）</param>
        public SlaveCheckEndpoint(NTServiceBase inNTServiceBase, string inWatchString)
            : base(inNTServiceBase, new INISlaveInfo())
        {
            // This form reads slave settings through INISlaveInfo; the other builds them from the
            // system code, the given INI file and the watch title.
            m_WatchString = inWatchString;
        }
        /// <summary>
        /// SlaveCheckEndpointオブジェクトを初期化する
        /// </summary>
        /// <param name="inNTServiceBase">NTServiceBase</param>
        /// <param name="inINIFile">INIFile</param>
        /// <param name="inWatchString">タイトル情報（イベントログ監視）</param>
        public SlaveCheckEndpoint(NTServiceBase inNTServiceBase, INIFile inINIFile, string inWatchString)
            : base(inNTServiceBase, new INISlaveInfo_Common(UCSEnvironments.SystemCD, inINIFile, inWatchString))
        {
            m_WatchString = inWatchString;
        }
        /// <summary>
        /// Masterがエラーの時にSlaveの記録テーブルへ書き込みをする
        /// </summary>
        /// <param name="inMasterStatusType"></param>
        public override void WriteSlaveMessage(MasterStatusTypeCode inMasterStatusType)
        {
            // A master that was not started gives 8000 with no service name; stop gives 8001 and
            // pause gives 8002, both with the service name.
            if (inMasterStatusType == MasterStatusTypeCode.NotMasterStart)
            {
                NTServiceBase.WriteWarningMessage(8000, MasterFQDN, m_WatchString);
            }
            else if (inMasterStatusType == MasterStatusTypeCode.MasterStop)
            {
                NTServiceBase.WriteWarningMessage(8001, MasterFQDN, NTServiceBase.ServiceName, m_WatchString);
            }
            else if (inMasterStatusType == MasterStatusTypeCode.MasterPause)
            {
                NTServiceBase.WriteWarningMessage(8002, MasterFQDN, NTServiceBase.ServiceName, m_WatchString);
            }
            else
            {
                // Any other master status falls back to the generic warning 8010.
                NTServiceBase.WriteWarningMessage(8010, MasterFQDN, NTServiceBase.ServiceName, m_WatchString);
            }
        }
    }
}
