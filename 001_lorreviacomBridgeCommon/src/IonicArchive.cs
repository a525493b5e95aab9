/*
 * Builds and writes ZIP archives through the DotNetZip ZipFile type, as the IonicZip form of
 * ZIPArchive. Every constructor ends in doInitialize, which turns the base class's compatibility
 * level, compression level, password and path into ZipFile settings, and either opens an existing
 * file or starts an empty archive. The add methods queue files under entry names and refuse names
 * already present. Nothing is written until Save or SaveAs. During a save the library raises
 * SaveProgress, which doSaveProgress passes on to the ZIP* handler fields and uses to set
 * m_IsCompleted, the flag that both save methods return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using Ionic.Zip;
using Ionic.Zlib;

namespace lorrevia.com.Bridge.Common
{
    public class IonicArchive:ZIPArchive
    {
        #region メンバー
        /// <summary>
        /// Entry name, 1-based position and entry count are caught at each before-entry event. The
        /// byte-progress events that follow reuse them, and the complete event reuses the total.
        /// </summary>
        private string m_SaveFileZIPLocation = null;
        private int m_SaveEntriesNumber = 0;
        private int m_SaveEntriesTotal = 0;
        private ZipFile m_ZIPFile = null;

        /// <summary>
        /// Set true only by the Saving_Completed progress event and reset at the start of each
        /// save, so it tells whether the last save ran to its end.
        /// </summary>
        private bool m_IsCompleted;
        #endregion

        #region コンストラクタ
        internal IonicArchive()
            : base()
        {
            doInitialize();
        }
        internal IonicArchive(CompatibilityTypeCode inCompatibilityLevel)
            : base(inCompatibilityLevel)
        {
            doInitialize();
        }
        internal IonicArchive(CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel)
            : base(inCompatibilityLevel, inCompressLevel)
        {
            doInitialize();
        }
        internal IonicArchive(CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel, string inPassword)
            : base(inCompatibilityLevel, inCompressLevel, inPassword)
        {
            doInitialize();
        }
        internal IonicArchive(string inZIPFilePath)
            : base(inZIPFilePath)
        {
            doInitialize();
        }
        internal IonicArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel)
            : base(inZIPFilePath, inCompatibilityLevel)
        {
            doInitialize();
        }
        internal IonicArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel)
            : base(inZIPFilePath, inCompatibilityLevel, inCompressLevel)
        {
            doInitialize();
        }
        internal IonicArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel, string inPassword)
            : base(inZIPFilePath, inCompatibilityLevel, inCompressLevel, inPassword)
        {
            doInitialize();
        }

        private void doInitialize()
        {
            // Registers disposal of the ZipFile with the base dispose mechanism, next to the
            // work-folder cleanup that ZIPArchive registers in its own constructor.
            AddRelease(doRelease);

            Encoding lTextEncoding;
            EncryptionAlgorithm lEncryption;
            Zip64Option lZip64Option;
            // Maps the compatibility level to name encoding, encryption method and Zip64 use.
            // JapaneseStandard gives Shift-JIS names, PkzipWeak and no Zip64. BridgeStandard gives
            // UTF-8, WinZip AES-256 and Zip64 as needed. Any other level, such as Neutral, gives
            // UTF-8, PkzipWeak and Zip64 as needed.
            if (CompatibilityLevel == CompatibilityTypeCode.JapaneseStandard)
            {
                lTextEncoding = System.Text.Encoding.GetEncoding("shift-jis");
                lEncryption = EncryptionAlgorithm.PkzipWeak;
                lZip64Option = Zip64Option.Never;
            }
            else if (CompatibilityLevel == CompatibilityTypeCode.BridgeStandard)
            {
                lTextEncoding = System.Text.Encoding.UTF8;
                lEncryption = EncryptionAlgorithm.WinZipAes256;
                lZip64Option = Zip64Option.AsNecessary;
            }
            else
            {
                lTextEncoding = System.Text.Encoding.UTF8;
                lEncryption = EncryptionAlgorithm.PkzipWeak;
                lZip64Option = Zip64Option.AsNecessary;
            }

            // read
            if (ZIPFilePath.Length == 0)
            {
                // With no path the archive is unnamed and exists only in memory. Save rejects it,
                // so only SaveAs can write it.
                m_ZIPFile = new ZipFile(lTextEncoding);
            }
            else if (File.Exists(ZIPFilePath))
            {
                // An existing file is read with the chosen encoding, so its entries are kept and
                // later additions are added to them when saved.
                m_ZIPFile = ZipFile.Read(ZIPFilePath, new ReadOptions { Encoding = lTextEncoding });
            }
            else
            {
                // A path to a missing file starts an empty archive and sets its Name, which is
                // where the plain ZipFile.Save call in Save writes.
                m_ZIPFile = new ZipFile(lTextEncoding);
                m_ZIPFile.Name = ZIPFilePath;
            }

            m_ZIPFile.UseZip64WhenSaving = lZip64Option;
            // Lets names that the chosen encoding cannot represent be stored as Unicode. The
            // Shift-JIS case keeps its encoding for every name.
            if (CompatibilityLevel != CompatibilityTypeCode.JapaneseStandard)
            {
                m_ZIPFile.UseUnicodeAsNecessary = true;
            }

            // Maps by enum member. A value other than the three tested here falls back to the
            // library default level.
            if (CompressLevel == CompressLevelCode.None)
            {
                m_ZIPFile.CompressionLevel = CompressionLevel.None;
            }
            else if (CompressLevel == CompressLevelCode.BestSpeed)
            {
                m_ZIPFile.CompressionLevel = CompressionLevel.BestSpeed;
            }
            else if (CompressLevel == CompressLevelCode.BestCompression)
            {
                m_ZIPFile.CompressionLevel = CompressionLevel.BestCompression;
            }
            else
            {
                m_ZIPFile.CompressionLevel = CompressionLevel.Default;
            }

            // Encryption is set only when a password was given. An empty password leaves entries
            // unencrypted whatever the compatibility level.
            if (Password.Length != 0)
            {
                m_ZIPFile.Encryption = lEncryption;
                m_ZIPFile.Password = Password;
            }

            // Extraction through this ZipFile replaces files that already exist without asking.
            m_ZIPFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;

            // イベント追加
            m_ZIPFile.SaveProgress += new EventHandler<SaveProgressEventArgs>(this.doSaveProgress);

            // 初期化
            m_IsCompleted = false;
        }

        private void doRelease()
        {
            m_ZIPFile.Dispose();
        }
        #endregion

        #region 圧縮クラス固有メソッド
        /**
         * ZIPファイルを保存
         */
        public override bool Save()
        {
            // 初期化
            m_IsCompleted = false;

            // ZIPファイルパスが登録されていない場合は例外
            if (ZIPFilePath.Length == 0)
            {
                // Checked before anything is written, so an archive built without a path fails
                // here rather than inside the library.
                throw new UserException("ZIP File Path Error");
            }

            // The progress handler runs during this call, so m_IsCompleted is already final when
            // it returns.
            m_ZIPFile.Save();

            return m_IsCompleted;
        }
        /**
         * ZIPファイルを名前を付けて保存
         */
        public override bool SaveAs(string inZIPFilePath)
        {
            // 初期化
            m_IsCompleted = false;

            // 一時フォルダ保存項目設定している場合
            if (TempFileFolderPath != null)
            {
                // Reading TempFileFolderPath creates the work folder on first use when none was
                // set, so this condition holds and the library stages its temporary output there.
                m_ZIPFile.TempFileFolder = TempFileFolderPath;
            }
            // m_IsCompleted decides both the return value and whether ZIPFilePath switches to the
            // new path. Once it has switched, a later Save passes its empty-path check.
            m_ZIPFile.Save(inZIPFilePath);

            // 処理結果が失敗した場合
            if (m_IsCompleted == false) return false;

            // ZIPファイルパスを設定
            ZIPFilePath = inZIPFilePath;

            return true;
        }
        #endregion

        #region 圧縮メソッド
        /**
         * ファイルを項目名指定で追加
         */
        public override void AddFileAsEntryName(string inEntryName, string inFilePath)
        {
            AddFileAsEntryName(inEntryName, new FileInfo(inFilePath));
        }
        /**
         * ファイルを項目名指定で追加
         */
        public override void AddFileAsEntryName(string inEntryName, FileInfo inFileInfo)
        {
            // 項目存在比較
            if (ContainsZIPEntry(inEntryName))
            {
                // A duplicate name is rejected with a UserException instead of replacing the
                // existing entry.
                throw new UserException("The specified entry name already exists:" + inEntryName);
            }

            // The file is opened only while its entry is written during a save. The entry name is
            // used exactly as given.
            m_ZIPFile.AddEntry(inEntryName, (name) => inFileInfo.OpenRead(), (name, stream) => stream.Dispose());
        }
        /**
         * ファイルを追加
         */
        public override void AddFile(string inFilePath)
        {
            AddFile(new FileInfo(inFilePath));
        }
        /**
         * ファイルを追加
         */
        public override void AddFile(FileInfo inFileInfo)
        {
            // An empty root places the file at the top level of the archive under its own file
            // name.
            doAddFile(string.Empty, inFileInfo);
        }
        private void doAddFile(string inRoot, FileInfo inFileInfo)
        {
            string lEntryName;
            // Builds the name the library will give the entry, so the duplicate check tests the
            // same name that AddFile creates. For example, root "docs/a" and file "x.txt" give
            // "docs/a/x.txt".
            if (inRoot.Length == 0) lEntryName = inFileInfo.Name;
            else lEntryName = inRoot + "/" + inFileInfo.Name;

            // 項目存在比較
            if (m_ZIPFile[lEntryName] != null)
            {
                throw new UserException("The specified entry name already exists:" + lEntryName);
            }

            // Passing inRoot as the directory path in the archive makes the stored name match
            // lEntryName.
            m_ZIPFile.AddFile(inFileInfo.FullName, inRoot);
        }
        /**
         * フォルダを追加
         */
        public override void AddFolder(string inFolderPath)
        {
            AddFolder(new DirectoryInfo(inFolderPath));
        }
        /**
         * フォルダを追加
         */
        public override void AddFolder(DirectoryInfo inDirectoryInfo)
        {
            // The folder's own name becomes the top-level root. Adding a folder named data stores
            // entries such as data/x.txt and data/sub/y.txt.
            doAddFolder(inDirectoryInfo.Name, inDirectoryInfo);
        }
        private void doAddFolder(string inRoot, DirectoryInfo inDirectoryInfo)
        {
            // Subfolders are walked depth-first before this folder's files. Only files get
            // entries, so an empty folder adds nothing. A duplicate name anywhere throws partway
            // through, and the files added before it stay queued.
            foreach (DirectoryInfo lDirectoryInfo in inDirectoryInfo.GetDirectories())
            {
                // 再帰
                doAddFolder(inRoot + "/" + lDirectoryInfo.Name, lDirectoryInfo);
            };

            foreach (FileInfo lFileInfo in inDirectoryInfo.GetFiles())
            {
                doAddFile(inRoot, lFileInfo);
            };
        }
        #endregion

        #region 圧縮イベント
        /**
         * 圧縮進行状況
         */
        private void doSaveProgress(object sender, SaveProgressEventArgs e)
        {
            // 圧縮開始前
            if (e.EventType == ZipProgressEventType.Saving_Started)
            {
                // When a handler is set, its Cancel value is copied back to the library, which
                // stops the save if it is true. Without a handler the save goes on.
                if (ZIPStartEvent != null)
                {
                    ZIPStartEventArgs lArgs = new ZIPStartEventArgs();
                    ZIPStartEvent(this, lArgs);
                    e.Cancel = lArgs.Cancel;
                    return;
                }
            }
            // 対象項目変更中
            else if (e.EventType == ZipProgressEventType.Saving_BeforeWriteEntry)
            {
                m_SaveFileZIPLocation = e.CurrentEntry.FileName;
                // EntriesSaved counts the entries already written, so with three entries the first
                // reports 1 of 3 and the last 3 of 3.
                m_SaveEntriesNumber = e.EntriesSaved + 1;
                m_SaveEntriesTotal = e.EntriesTotal;

                if (ZIPBeforeEntryEvent != null)
                {
                    ZIPBeforeEntryEventArgs lArgs = new ZIPBeforeEntryEventArgs(m_SaveFileZIPLocation, m_SaveEntriesNumber, m_SaveEntriesTotal);
                    ZIPBeforeEntryEvent(this, lArgs);
                    e.Cancel = lArgs.Cancel;
                    return;
                }
            }
            // 圧縮保存中
            else if (e.EventType == ZipProgressEventType.Saving_EntryBytesRead)
            {
                // Reuses the name and position stored by the before-entry event that came just
                // before, and adds the bytes of this entry read so far and its total size.
                if (ZIPEntryEvent != null)
                {
                    ZIPEntryEventArgs lArgs = new ZIPEntryEventArgs(m_SaveFileZIPLocation, m_SaveEntriesNumber, m_SaveEntriesTotal, e.BytesTransferred, e.TotalBytesToTransfer);
                    ZIPEntryEvent(this, lArgs);
                    e.Cancel = lArgs.Cancel;
                    return;
                }
            }
            // 完了後
            else if (e.EventType == ZipProgressEventType.Saving_Completed)
            {
                // The handler gets the total caught at the last before-entry event. m_IsCompleted
                // is set whether or not a handler is attached.
                if (ZIPCompleteEvent != null)
                {
                    // 完了イベント
                    ZIPCompleteEvent(this, new ZIPCompleteEventArgs(m_SaveEntriesTotal));
                }

                // 処理結果を成功済みにセット
                m_IsCompleted = true;
            }
        }
        #endregion

        #region 取得
        /**
         * 全項目取得
         */
        public override ZIPEntry[] GetZIPEntries()
        {
            // Each call wraps every ZipEntry in a new IonicEntry.
            List<ZIPEntry> lZIPEntryList = new List<ZIPEntry>();

            foreach (ZipEntry lZipEntry in m_ZIPFile)
            {
                lZIPEntryList.Add(new IonicEntry(lZipEntry));
            }

            return lZIPEntryList.ToArray();
        }

        /**
         * 項目存在比較
         */
        public override bool ContainsZIPEntry(string inEntryName)
        {
            return m_ZIPFile.ContainsEntry(inEntryName);
        }

        /**
         * 項目取得
         */
        public override ZIPEntry GetZIPEntry(string inEntryName)
        {
            // Returns null instead of throwing when no entry has that name.
            if (ContainsZIPEntry(inEntryName) == false) return null;

            return new IonicEntry(m_ZIPFile[inEntryName]);
        }
        #endregion
    }
}
