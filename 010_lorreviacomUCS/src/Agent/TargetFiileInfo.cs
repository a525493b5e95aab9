/*
 * Wraps one queue file together with the result of MNTBase.IsMonitorFile, which runs once in the
 * constructor. Callers can then filter by IsMonitorFile and read the time stamp that check
 * produced without running it again.
 */
using System.IO;
using System.Security.Cryptography;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Agent
{
    public class TargetFiileInfo
    {
        #region フィールド

        private bool m_IsMonitorFile;

        private FileInfo m_FileInfo;

        private UTCDateTime m_FileStamp;

        #endregion

        #region プロパティ

        public bool IsMonitorFile
        {
            get
            {
                return m_IsMonitorFile;
            }
        }
        public FileInfo FileInfo
        {
            get
            {
                return m_FileInfo;
            }
        }
        public UTCDateTime FileStamp
        {
            get
            {
                return m_FileStamp;
            }
        }

        #endregion

        #region 一般メソッド

        public TargetFiileInfo(FileInfo inFileinfo)
        {
            // 初期化
            m_FileInfo = inFileinfo;
            // The stamp is filled through the out parameter; QueueWorker reads FileStamp only for
            // entries whose IsMonitorFile is true.
            m_IsMonitorFile = MNTBase.IsMonitorFile(m_FileInfo, out m_FileStamp);
        }

        #endregion

    }

}
