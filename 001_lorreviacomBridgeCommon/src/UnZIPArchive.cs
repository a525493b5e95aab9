/*
 * Base class for extracting archives. It keeps the source path, the password and a work folder,
 * and leaves listing, lookup and extraction to subclasses. The password is an empty string when
 * none is given. GetUnZIPArchive picks UnORGArchive when ORGRec_ID.CheckID accepts the path and
 * UnIonicArchive otherwise. Both constructors register doRelease, which deletes the work folder
 * when the object is released.
 */
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    public abstract class UnZIPArchive:DisposeBase
    {
        /// <summary>
        /// These are plain public delegate fields, so callers assign or replace handlers directly.
        /// Null means no handler.
        /// </summary>
        public UnZIPStartEventHandler UnZIPStartEvent = null;
        public UnZIPBeforeEntryEventHandler UnZIPBeforeEntryEvent = null;
        public UnZIPEntryEventHandler UnZIPEntryEvent = null;
        public UnZIPCompleteEventHandler UnZIPCompleteEvent = null;

        #region 抽出元ZIPファイルパス
        private string m_ZIPFilePath = null;
        public string ZIPFilePath
        {
            get { return m_ZIPFilePath; }
            protected set { m_ZIPFilePath = value; }
        }
        #endregion
        #region 作業用一時フォルダ
        private string m_TempFileFolderPath = null;
        public string TempFileFolderPath
        {
            get
            {
                // The first read with no folder set creates a folder named BRGArchive plus a GUID
                // under the system temp folder. Later reads return the same path.
                if (m_TempFileFolderPath == null)
                {
                    m_TempFileFolderPath = Path.Combine(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).TempFolderPath, "BRGArchive" + GUID.GetGUID());
                    Directory.CreateDirectory(m_TempFileFolderPath);
                }
                return m_TempFileFolderPath;
            }
            // A path set here is not created by this class, but it is deleted on release like a
            // generated one.
            set { m_TempFileFolderPath = value; }
        }
        #endregion
        #region ZIPパスワード
        private string m_Password = null;
        public string Password
        {
            get { return m_Password; }
        }
        #endregion

        internal UnZIPArchive(string inZIPFilePath)
            : base()
        {
            AddRelease(doRelease);

            m_ZIPFilePath = inZIPFilePath;
            m_Password = string.Empty;
        }
        internal UnZIPArchive(string inZIPFilePath, string inPassword)
            : base()
        {
            AddRelease(doRelease);

            m_ZIPFilePath = inZIPFilePath;
            m_Password = inPassword;
        }

        /**
         * 抽出
         */
        public abstract bool UnZIP(string inExtractFolderPath);
        /**
         * 全項目取得
         */
        public abstract ZIPEntry[] GetZIPEntries();
        /**
         * 項目存在比較
         */
        public abstract bool ContainsZIPEntry(string inEntryName);
        /**
         * 項目取得
         */
        public abstract ZIPEntry GetZIPEntry(string inEntryName);
        /**
         * 抽出
         */
        public abstract bool ExtractFile(string inEntryName, string inExtractFolderPath);

        /**
         * ＯＲＧファイルの場合はＯＲＧ展開、それ以外の場合はＩｏｎｉｃＺｉｐ展開を返す
         */
        public static UnZIPArchive GetUnZIPArchive(string inZIPFilePath)
        {
            // The choice depends on the file itself, and the path is passed on unchanged.
            if (ORGRec_ID.CheckID(inZIPFilePath)) return new UnORGArchive(inZIPFilePath);
            else return new UnIonicArchive(inZIPFilePath);
        }

        /**
         * ＯＲＧファイルの場合はＯＲＧ展開、それ以外の場合はＩｏｎｉｃＺｉｐ展開を返す
         */
        public static UnZIPArchive GetUnZIPArchive(string inZIPFilePath, string inPassword)
        {
            if (ORGRec_ID.CheckID(inZIPFilePath)) return new UnORGArchive(inZIPFilePath, inPassword);
            else return new UnIonicArchive(inZIPFilePath, inPassword);
        }

        /// <summary>
        /// Removes the work folder only if one was generated or assigned and it still exists. An
        /// instance that never read or set TempFileFolderPath deletes nothing.
        /// </summary>
        private void doRelease() {
            if (m_TempFileFolderPath != null && Directory.Exists(m_TempFileFolderPath))
            {
                FileControl.DeleteFolder(m_TempFileFolderPath);
            }
        }
    }
}
