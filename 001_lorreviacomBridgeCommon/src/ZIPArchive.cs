/*
 * Abstract base for building archives. It holds the output path, compatibility level, compression
 * level, password and a work folder made on demand, and declares the save, add and lookup
 * operations that subclasses carry out. Every constructor chains to the four-argument one, with
 * defaults of an empty path, BridgeStandard, Default compression and an empty password. The static
 * GetZIPArchive overloads read INIBRGArchive.CreateArchiveType on each call. They return an
 * ORGArchive when it is Original and an IonicArchive otherwise, passing their arguments through
 * unchanged.
 */
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    public abstract class ZIPArchive:DisposeBase
    {
        /// <summary>
        /// In IonicArchive this sets name encoding, encryption method and Zip64 use. Any value
        /// other than JapaneseStandard or BridgeStandard is handled the same way as Neutral.
        /// </summary>
        public enum CompatibilityTypeCode
        {
            JapaneseStandard = 100,

            BridgeStandard = 500,

            Neutral = 9999
        }
        /// <summary>
        /// IonicArchive maps these by member, so any other value cast to this type gets the library
        /// default level.
        /// </summary>
        public enum CompressLevelCode
        {
            None = 0,

            BestSpeed = 1,

            Default = 6,

            BestCompression = 9
        }

        /// <description>圧縮開始前に発生するイベント</description>
        public ZIPStartEventHandler ZIPStartEvent = null;
        /// <description>圧縮ファイル登録前に発生するイベント</description>
        public ZIPBeforeEntryEventHandler ZIPBeforeEntryEvent = null;
        /// <description>圧縮時発生するイベント</description>
        public ZIPEntryEventHandler ZIPEntryEvent = null;
        /// <description>圧縮終了時に発生するイベント</description>
        public ZIPCompleteEventHandler ZIPCompleteEvent = null;

        #region ZIPファイルパス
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
                // The first read creates a folder named BRGArchive plus a GUID under the system
                // temp path and keeps it. Because this getter never returns null, reading it
                // always leaves a folder on disk.
                if (m_TempFileFolderPath == null)
                {
                    m_TempFileFolderPath = Path.Combine(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).TempFolderPath, "BRGArchive" + GUID.GetGUID());
                    Directory.CreateDirectory(m_TempFileFolderPath);
                }
                return m_TempFileFolderPath;
            }
            // An assigned path is not created here, but doRelease deletes it on release.
            set { m_TempFileFolderPath = value; }
        }
        #endregion
        #region 互換性確保レベル
        /// <summary>
        /// Set only by the constructor and read-only afterwards, as is the compression level below.
        /// </summary>
        private CompatibilityTypeCode m_CompatibilityLevel;
        public CompatibilityTypeCode CompatibilityLevel
        {
            get { return m_CompatibilityLevel; }
        }
        #endregion
        #region 圧縮率
        private CompressLevelCode m_CompressLevel;
        public CompressLevelCode CompressLevel
        {
            get { return m_CompressLevel; }
        }
        #endregion
        #region ZIPパスワード
        /// <summary>
        /// The shorter constructors pass an empty string, which IonicArchive reads as no
        /// encryption.
        /// </summary>
        private string m_Password = null;
        public string Password
        {
            get { return m_Password; }
        }
        #endregion
        #region 
        public bool HMACMode
        {
            get;
            private set;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// With an empty path, IonicArchive keeps the archive in memory until SaveAs gives it a
        /// path.
        /// </summary>
        internal ZIPArchive()
            : this(string.Empty, CompatibilityTypeCode.BridgeStandard, CompressLevelCode.Default, string.Empty)
        {
        }
        internal ZIPArchive(CompatibilityTypeCode inCompatibilityLevel)
            : this(string.Empty, inCompatibilityLevel, CompressLevelCode.Default, string.Empty)
        {
        }
        internal ZIPArchive(CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel)
            : this(string.Empty, inCompatibilityLevel, inCompressLevel, string.Empty)
        {
        }
        internal ZIPArchive(CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel, string inPassword)
            : this(string.Empty, inCompatibilityLevel, inCompressLevel, inPassword)
        {
        }
        /// <summary>
        /// The path-only form keeps BridgeStandard, Default compression and no password.
        /// </summary>
        internal ZIPArchive(string inZIPFilePath)
            : this(inZIPFilePath, CompatibilityTypeCode.BridgeStandard, CompressLevelCode.Default, string.Empty)
        {
        }
        internal ZIPArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel)
            : this(inZIPFilePath, inCompatibilityLevel, CompressLevelCode.Default, string.Empty)
        {
        }
        internal ZIPArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel)
            : this(inZIPFilePath, inCompatibilityLevel, inCompressLevel, string.Empty)
        {
        }
        internal ZIPArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel, string inPassword)
            : base()
        {
            // Registers the work-folder cleanup. IonicArchive adds its own release step after this
            // constructor returns.
            AddRelease(doRelease);

            m_ZIPFilePath = inZIPFilePath;
            m_CompatibilityLevel = inCompatibilityLevel;
            m_CompressLevel = inCompressLevel;
            m_Password = inPassword;
        }

        /// <summary>
        /// Deletes the work folder only if it was generated or assigned and still exists.
        /// </summary>
        private void doRelease() {
            if (m_TempFileFolderPath != null && Directory.Exists(m_TempFileFolderPath))
            {
                FileControl.DeleteFolder(m_TempFileFolderPath);
            }
        }

        #endregion

        /**
         * ZIPファイルを保存
         */
        public abstract bool Save();
        /**
         * ZIPファイルを名前を付けて保存
         */
        public abstract bool SaveAs(string inZIPFilePath);
        /**
         * ファイルを登録
         */
        public abstract void AddFileAsEntryName(string inEntryName, string inFilePath);
        /**
         * ファイルを登録
         */
        public abstract void AddFileAsEntryName(string inEntryName, FileInfo inFileInfo);
        /**
         * ファイルを追加
         */
        public abstract void AddFile(string inFilePath);
        /**
         * ファイルを追加
         */
        public abstract void AddFile(FileInfo inFileInfo);
        /**
         * フォルダを追加
         */
        public abstract void AddFolder(string inFolderPath);
        /**
         * フォルダを追加
         */
        public abstract void AddFolder(DirectoryInfo inDirectoryInfo);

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
         * 設定がＯＲＧの場合はＯＲＧ圧縮、それ以外の場合はＩｏｎｉｃＺｉｐ圧縮を返す
         */
        public static ZIPArchive GetZIPArchive()
        {
            // The setting is read anew on each call, so a change to CreateArchiveType affects only
            // archives created afterwards. Any value other than Original gives IonicArchive.
            if (INIBRGArchive.CreateArchiveType == INIBRGArchive.ArchiveTypeCode.Original) return new ORGArchive();
            else return new IonicArchive();
        }

        /**
         * 設定がＯＲＧの場合はＯＲＧ圧縮、それ以外の場合はＩｏｎｉｃＺｉｐ圧縮を返す
         */
        public static ZIPArchive GetZIPArchive(CompatibilityTypeCode inCompatibilityLevel)
        {
            // The compatibility level reaches either implementation unchanged. Compression stays
            // Default and the password stays empty.
            if (INIBRGArchive.CreateArchiveType == INIBRGArchive.ArchiveTypeCode.Original) return new ORGArchive(inCompatibilityLevel);
            else return new IonicArchive(inCompatibilityLevel);
        }

        /**
         * 設定がＯＲＧの場合はＯＲＧ圧縮、それ以外の場合はＩｏｎｉｃＺｉｐ圧縮を返す
         */
        public static ZIPArchive GetZIPArchive(CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel)
        {
            if (INIBRGArchive.CreateArchiveType == INIBRGArchive.ArchiveTypeCode.Original) return new ORGArchive(inCompatibilityLevel, inCompressLevel);
            else return new IonicArchive(inCompatibilityLevel, inCompressLevel);
        }

        /**
         * 設定がＯＲＧの場合はＯＲＧ圧縮、それ以外の場合はＩｏｎｉｃＺｉｐ圧縮を返す
         */
        public static ZIPArchive GetZIPArchive(CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel, string inPassword)
        {
            if (INIBRGArchive.CreateArchiveType == INIBRGArchive.ArchiveTypeCode.Original) return new ORGArchive(inCompatibilityLevel, inCompressLevel, inPassword);
            else return new IonicArchive(inCompatibilityLevel, inCompressLevel, inPassword);
        }


        /**
         * 設定がＯＲＧの場合はＯＲＧ圧縮、それ以外の場合はＩｏｎｉｃＺｉｐ圧縮を返す
         */
        public static ZIPArchive GetZIPArchive(string inZIPFilePath)
        {
            // In IonicArchive an existing file at this path is opened and added to, while a
            // missing one becomes the target of Save.
            if (INIBRGArchive.CreateArchiveType == INIBRGArchive.ArchiveTypeCode.Original) return new ORGArchive(inZIPFilePath);
            else return new IonicArchive(inZIPFilePath);
        }
        /**
         * 設定がＯＲＧの場合はＯＲＧ圧縮、それ以外の場合はＩｏｎｉｃＺｉｐ圧縮を返す
         */
        public static ZIPArchive GetZIPArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel)
        {
            if (INIBRGArchive.CreateArchiveType == INIBRGArchive.ArchiveTypeCode.Original) return new ORGArchive(inZIPFilePath, inCompatibilityLevel);
            else return new IonicArchive(inZIPFilePath, inCompatibilityLevel);
        }

        /**
         * 設定がＯＲＧの場合はＯＲＧ圧縮、それ以外の場合はＩｏｎｉｃＺｉｐ圧縮を返す
         */
        public static ZIPArchive GetZIPArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel)
        {
            if (INIBRGArchive.CreateArchiveType == INIBRGArchive.ArchiveTypeCode.Original) return new ORGArchive(inZIPFilePath, inCompatibilityLevel, inCompressLevel);
            else return new IonicArchive(inZIPFilePath, inCompatibilityLevel, inCompressLevel);
        }

        /**
         * 設定がＯＲＧの場合はＯＲＧ圧縮、それ以外の場合はＩｏｎｉｃＺｉｐ圧縮を返す
         */
        public static ZIPArchive GetZIPArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel, string inPassword)
        {
            // In IonicArchive the password applies only when it is not empty, and the
            // compatibility level picks its encryption method.
            if (INIBRGArchive.CreateArchiveType == INIBRGArchive.ArchiveTypeCode.Original) return new ORGArchive(inZIPFilePath, inCompatibilityLevel, inCompressLevel, inPassword);
            else return new IonicArchive(inZIPFilePath, inCompatibilityLevel, inCompressLevel, inPassword);
        }
    }
}
