/*
 * Loads an INI file from disk into the record store inherited from INIBase and writes it back,
 * keeping rotating numbered backups. Every constructor picks a folder and flags and then calls
 * Load, which checks the name, chooses between a machine-specific file and the plain one, and
 * parses the lines while holding the mutex named by MutexString. Reload, Refresh, Save, SaveAs and
 * Delete take the same mutex and act on the path held in m_INIAttribute, so that field decides
 * which file they read, compare, overwrite or remove. Saving and deleting first copy the existing
 * file into a Backup subfolder, which holds at most MaxBackupCount copies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// ファイルシステム上のINIファイルの削除、作成、読込、保存を扱います。
    /// </summary>
    public class INIFile : INIBase {
        //------------------------------------------------------------------------------------
        private const string c_ClassName = "INIFile";
        //------------------------------------------------------------------------------------
        private INIAttribute m_INIAttribute;
        /// <summary>
        /// Set by Load from the constructor argument and read by doLoad on every load, so changing
        /// it through the property also changes what later Reload and Refresh calls do with a
        /// missing file.
        /// </summary>
        private bool m_ThrowFileNotFoundException;
        //------------------------------------------------------------------------------------
        //--プロパティ
        //------------------------------------------------------------------------------------
        /// <summary>
        /// 対象INIファイル属性情報を返します。
        /// </summary>
        public INIAttribute INIAttribute {
            get { return m_INIAttribute; }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// 対象INIファイルのパスを返します。
        /// </summary>
        public string INIFilePath {
            // Holds whichever file Load picked. This can be the machine-prefixed name rather than
            // the name given to the constructor, and it changes after SaveAs.
            get { return m_INIAttribute.FilePath; }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// 対象INIファイルのファイル名を返します。
        /// </summary>
        public string INIFileName {
            get { return m_INIAttribute.FileName; }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// 存在しないファイルを指定したときの動作を定義します。
        /// </summary>
        public bool ThrowFileNotFoundException {
            get { return m_ThrowFileNotFoundException; }
            set { m_ThrowFileNotFoundException = value; }
        }
        //------------------------------------------------------------------------------------
        //--コンストラクタ
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ファイルシステム上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inFileName">指定ファイル名を指定します。既存ファイルも可能。</param>
        public INIFile(string inFileName)
            : base(c_ClassName, inFileName, true) {
            // Without a folder argument the file is looked up in the application base directory.
            // The one flag goes both to the base class and to Load, so it controls the
            // missing-file check here as well as the base class's third argument, which the
            // four-argument constructors fill with the keyword-not-found flag.
            this.Load(System.AppDomain.CurrentDomain.BaseDirectory, inFileName, true);
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ファイルシステム上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inFileName">指定ファイル名を指定します。既存ファイルも可能。</param>
        /// <param name="inThrowNotFoundException">存在しない場合に例外が発生します。</param>
        public INIFile(string inFileName, bool inThrowNotFoundException)
            : base(c_ClassName, inFileName, inThrowNotFoundException) {
            // As above, one flag serves both the base class and the missing-file check in Load.
            this.Load(System.AppDomain.CurrentDomain.BaseDirectory, inFileName, inThrowNotFoundException);
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ファイルシステム上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inFileName">指定ファイル名を指定します。既存ファイルも可能。</param>
        /// <param name="inThrowFileNotFoundException">INIファイルが存在しない場合に例外が発生します。</param>
        /// <param name="inThrowKeywordNotFoundException">INIファイル内のキーワードが存在しない場合に例外が発生します。</param>
        public INIFile(string inFileName, bool inThrowFileNotFoundException, bool inThrowKeywordNotFoundException)
            : base(c_ClassName, inFileName, inThrowKeywordNotFoundException) {
            // Here the two flags are separate: the keyword flag goes to the base class and the
            // file flag goes to Load.
            this.Load(System.AppDomain.CurrentDomain.BaseDirectory, inFileName, inThrowFileNotFoundException);
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ファイルシステム上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inFolderPath">指定ファイルのフォルダパスを指定します。既存ファイルも可能。</param>
        /// <param name="inFileName">指定ファイル名を指定します。既存ファイルも可能。</param>
        public INIFile(string inFolderPath, string inFileName)
            : base(c_ClassName, inFileName, true) {
            // True is passed as the file flag, so a missing file makes doLoad throw UserException.
            this.Load(inFolderPath, inFileName, true);
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ファイルシステム上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inFolderPath">指定ファイルのフォルダパスを指定します。既存ファイルも可能。</param>
        /// <param name="inFileName">指定ファイル名を指定します。既存ファイルも可能。</param>
        /// <param name="inThrowNotFoundException">存在しない場合に例外が発生します。</param>
        public INIFile(string inFolderPath, string inFileName, bool inThrowNotFoundException)
            : base(c_ClassName, inFileName, inThrowNotFoundException) {
            this.Load(inFolderPath, inFileName, inThrowNotFoundException);
        }
        //-------------------------------------------------------------------------------------
        /// <summary>
        /// ファイルシステム上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inFolderPath">指定ファイルのフォルダパスを指定します。既存ファイルも可能。</param>
        /// <param name="inFileName">指定ファイル名を指定します。既存ファイルも可能。</param>
        /// <param name="inThrowFileNotFoundException">INIファイルが存在しない場合に例外が発生します。</param>
        /// <param name="inThrowKeywordNotFoundException">INIファイル内のキーワードが存在しない場合に例外が発生します。</param>
        public INIFile(string inFolderPath, string inFileName, bool inThrowFileNotFoundException, bool inThrowKeywordNotFoundException)
            : base(c_ClassName, inFileName, inThrowKeywordNotFoundException) {
            this.Load(inFolderPath, inFileName, inThrowFileNotFoundException);
        }
        //-------------------------------------------------------------------------------------
        /// <summary>
        /// ファイルシステム上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inBRGEnvironments">BRGEnvironments</param>
        /// <param name="inFileName">指定ファイル名を指定します。既存ファイルも可能。</param>
        /// <param name="inThrowFileNotFoundException">INIファイルが存在しない場合に例外が発生します。</param>
        /// <param name="inThrowKeywordNotFoundException">INIファイル内のキーワードが存在しない場合に例外が発生します。</param>
        public INIFile(BRGEnvironments inBRGEnvironments, string inFileName, bool inThrowFileNotFoundException, bool inThrowKeywordNotFoundException)
            : base(c_ClassName, inFileName, inThrowKeywordNotFoundException) {
            // The folder comes from INIFileFolderPath of the given environment instead of the base
            // directory.
            this.Load(inBRGEnvironments.INIFileFolderPath, inFileName, inThrowFileNotFoundException);
        }
        //------------------------------------------------------------------------------------
        //渡されたコンフィグファイル名（パスあり）からコンフィグ情報を取得して、
        //まずは必要なコンフィグ要素について属性情報のセットまでを行う
        private void Load(string inFolderPath, string inFileName, bool inThrowFileNotFoundException) {
            // The name is checked before any mutex or file access. A rejected name throws
            // UserException and leaves every field unset.
            if (!CheckMethod.CheckFileName_InvalidChar(inFileName)) {
                throw new UserException("Invalid FileName:" + inFileName);
            }
            //ロック開始
            using (new WaitMutex(this.MutexString, 100)) {
                //パラメータをそのまま、各プロパティにセット
                m_ThrowFileNotFoundException = inThrowFileNotFoundException;
                // The result may point at the machine-prefixed copy instead of the given name; see
                // GetINIAttribute.
                m_INIAttribute = this.GetINIAttribute(inFolderPath, inFileName);
                //キーワードと値をsetで展開 
                this.doLoad();
            }
        }
        /// <summary>
        /// A per-machine copy wins: with machine name PC01 and file app.ini, this first tries
        /// PC01_app.ini in the same folder and falls back to app.ini only when that copy is absent.
        /// The fallback is returned even when app.ini does not exist either, and doLoad decides
        /// what a missing file means.
        /// </summary>
        private INIAttribute GetINIAttribute(string inFolderPath, string inFileName) {
            //PC名＿INIファイル名
            string l_FileName = Environment.MachineName + "_" + inFileName;
            INIAttribute l_INIAttribute = new INIAttribute(inFolderPath, l_FileName);
            if (l_INIAttribute.Exists) {
                return l_INIAttribute;
            }
            return new INIAttribute(inFolderPath, inFileName);
        }
        /// <summary>
        /// Callers already hold the mutex. When the file is missing, this either throws
        /// UserException with the path or, if m_ThrowFileNotFoundException is false, passes an
        /// empty line array to LoadINIRecordStrings, so a missing file then loads like an empty
        /// one.
        /// </summary>
        private void doLoad() {
            string[] l_Lines;
            if (m_INIAttribute.Exists) {
                l_Lines = this.doReadINIFile();
            }
            else {
                if (m_ThrowFileNotFoundException) {
                    throw new UserException("INIFile Not Found!" + Environment.NewLine + m_INIAttribute.FilePath);
                }
                l_Lines = new string[0];//空配列
            }
            this.LoadINIRecordStrings(l_Lines);
        }
        /// <summary>
        /// Reads with Shift_JIS and FileShare.Read, collecting Line after each successful Read. The
        /// save methods in this class write with UTF8.
        /// </summary>
        private string[] doReadINIFile() {
            List<string> l_Lines = new List<string>();
            using (TextReader l_Reader = new TextReader(m_INIAttribute.FilePath, FileShare.Read, TextEncode.Shift_JIS)) {
                while (l_Reader.Read()) {
                    l_Lines.Add(l_Reader.Line);
                }
                return l_Lines.ToArray();
            }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// ディスク上のファイルを再度読み込みます。
        /// </summary>
        public void Reload() {
            //ロック開始
            using (new WaitMutex(this.MutexString, 100)) {
                // Reloads the path already held in m_INIAttribute. The machine-prefixed lookup is
                // not repeated, so a per-machine file created after construction is not picked up
                // here.
                this.doLoad();
            }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタで作成したファイルのインスタンスとディスク上のファイルを比較します。
        /// </summary>
        public bool Refresh() {
            // Returns true only when it reloaded. The first comparison runs without the mutex so
            // that an unchanged file returns at once; it is repeated inside the lock because the
            // file may change between the two checks.
            INIAttribute l_NewINIAttribute = new INIAttribute(m_INIAttribute.FilePath);
            if (this.SameFileCheck(l_NewINIAttribute)) {
                return false;
            }
            //ロック開始
            using (new WaitMutex(this.MutexString, 100)) {
                //初めと終わりにINIAttributeを成立させることでできるだけ最新にする
                l_NewINIAttribute = new INIAttribute(m_INIAttribute.FilePath);
                if (this.SameFileCheck(l_NewINIAttribute)) {
                    // The fresh attribute is kept even when nothing changed, so the next
                    // comparison starts from the newest size and time.
                    m_INIAttribute = l_NewINIAttribute;
                    return false;
                }
                m_INIAttribute = l_NewINIAttribute;
                // The attribute is replaced before doLoad, so doLoad's existence test sees the
                // current state. A file deleted since the last load then throws or loads empty,
                // depending on m_ThrowFileNotFoundException.
                this.doLoad();//loadした結果をクラスに

                return true;
            }
        }
        //ファイル同一チェック
        private bool SameFileCheck(INIAttribute inINIAttribute) {
            // Paths are compared ignoring case, and a different path always counts as changed.
            // When both are missing they count as the same; when only one exists they count as
            // changed; when both exist, size and UTC last write time must both match. For example,
            // the same path with sizes 120 and 120 but different timestamps returns false.
            if (string.Compare(m_INIAttribute.FilePath, inINIAttribute.FilePath, true) != 0) {
                return false;
            }
            if (m_INIAttribute.Exists) {
                if (!inINIAttribute.Exists) {
                    return false;
                }
            }
            else {
                if (inINIAttribute.Exists) {
                    return false;
                }
                return true;
            }
            if (m_INIAttribute.FileSize != inINIAttribute.FileSize) {
                return false;
            }
            if (m_INIAttribute.FileLastUpdateTimeUTC != inINIAttribute.FileLastUpdateTimeUTC) {
                return false;
            }

            return true;
        }
        //------------------------------------------------------------------------------------
        //コンフィグファイルを削除する。
        public bool Delete() {
            //ロック開始
            using (new WaitMutex(this.MutexString, 100)) {
                // Backup runs first, so a copy is kept when MaxBackupCount is above 0; Backup
                // itself returns quietly when the file is absent. Delete returns false when no
                // file existed and true after removing one, and it leaves m_INIAttribute
                // unchanged.
                this.Backup(m_INIAttribute.FilePath);
                FileInfo l_File = new FileInfo(m_INIAttribute.FilePath);
                if (!l_File.Exists) {
                    return false;
                }
                l_File.Delete();
                return true;
            }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// INIファイルを対象INIファイル名に新規作成します。保存対象ファイルが存在する場合は例外が発生します。
        /// </summary>
        /// <param name="inSystemCD">システムCD</param>
        public void SaveAsNewFile(string inSystemCD) {
            // Writes to the path the instance already holds.
            this.SaveAsNewFile(inSystemCD, m_INIAttribute.FilePath);
        }
        //-------------------------------------------------------------------------------------
        /// <summary>
        /// INIファイルを指定されたファイルパスに新規作成します。保存対象ファイルが存在する場合は例外が発生します。
        /// </summary>
        /// <param name="inSystemCD">システムCD</param>
        /// <param name="inSaveFilePath">保存対象INIファイルパス</param>
        public void SaveAsNewFile(string inSystemCD, string inSaveFilePath) {
            //出力用文字列レコードリストを作成
            string[] l_Strings = this.SaveINIRecordStrings(inSystemCD);
            //出力
            using (TextWriter l_Writer = new TextWriter(inSaveFilePath, FileShare.Read, FileMode.CreateNew, Encoding.UTF8)) {
                // Unlike doSave, this path takes no mutex, makes no backup, opens with
                // FileMode.CreateNew instead of Create, and leaves m_INIAttribute pointing at its
                // old path.
                foreach (string l_String in l_Strings) { l_Writer.Write(l_String); }
            }
        }
        //-------------------------------------------------------------------------------------
        /// <summary>
        /// クラスのデータをコンストラクタで指定した対象INIファイルに保存します。
        /// </summary>
        /// <param name="inSystemCD">システムCD</param>
        public void Save(string inSystemCD) {
            //ロック開始
            using (new WaitMutex(this.MutexString, 100)) {
                // Writes to the current path held in m_INIAttribute, which SaveAs may have moved.
                this.doSave(inSystemCD, m_INIAttribute.FilePath);
            }
        }
        //-------------------------------------------------------------------------------------
        /// <summary>
        /// クラスのデータを指定対象INIファイルに保存します。
        /// </summary>
        /// <param name="inSystemCD">システムCD</param>
        /// <param name="inSaveFilePath">保存対象INIファイルパス</param>
        public void SaveAs(string inSystemCD, string inSaveFilePath) {
            //ロック開始
            using (new WaitMutex(this.MutexString, 100)) {
                //ファイル名を更新
                this.INIDataName = Path.GetFileName(inSaveFilePath);
                //保存
                this.doSave(inSystemCD, inSaveFilePath);
            }
        }
        //-------------------------------------------------------------------------------------
        private void doSave(string inSystemCD, string inSaveFilePath) {
            //出力用文字列レコードリストを作成
            string[] l_Strings = this.SaveINIRecordStrings(inSystemCD);
            //保存先のBackup
            this.Backup(inSaveFilePath);
            //出力
            using (TextWriter l_Writer = new TextWriter(inSaveFilePath, FileShare.Read, FileMode.Create, Encoding.UTF8)) {
                // SaveINIRecordStrings renders the records before Backup and the overwrite, so a
                // failure while rendering leaves both the file and its backups untouched.
                // FileMode.Create truncates any existing file.
                foreach (string l_String in l_Strings) {
                    l_Writer.Write(l_String);
                }
            }
            // Rebuilding the attribute from the written path means Refresh does not treat this
            // save as an outside change. After SaveAs it also moves Save, Reload, Refresh and
            // Delete onto the new file.
            m_INIAttribute = new INIAttribute(inSaveFilePath);
        }
        //--------------------------------------------------------------------------------
        //Backup
        //--------------------------------------------------------------------------------
        private int m_MaxBackupCount = 10;
        //--------------------------------------------------------------------------------
        ///<summary>保存時に旧ファイルをBackup(同一ファイル名+"Backup"サブフォルダー)するファイル数を指定。0指定はBackupしない。</summary>
        public int MaxBackupCount {
            get { return m_MaxBackupCount; }
            set {
                // Accepts 0 to 1000 inclusive, and 0 turns Backup off. Backup1 only hands out
                // sequence numbers 0 to 998.
                if (value < 0) {
                    throw new UserException("MaxBackupCount is invalid(Minimum Count=0)");
                }
                if (value > 1000) {
                    throw new UserException("MaxBackupCount is over(Maximum Count=1000)");
                }
                m_MaxBackupCount = value;
            }
        }
        //--------------------------------------------------------------------------------
        private void Backup(string inSaveFilePath) {
            // Copies the file that is about to be overwritten or deleted into a Backup folder
            // beside it, creating that folder if needed. Nothing happens when backups are off or
            // the file does not exist.
            if (m_MaxBackupCount == 0) {
                return;
            }
            FileInfo l_FI1 = new FileInfo(inSaveFilePath);
            if (!l_FI1.Exists) {
                return;
            }
            DirectoryInfo l_BackupFolder = new DirectoryInfo(Path.Combine(l_FI1.Directory.FullName, "Backup"));
            if (!l_BackupFolder.Exists) {
                l_BackupFolder.Create();
            }
            FileInfo[] l_FI2a = l_BackupFolder.GetFiles();
            string l_FI1Name = l_FI1.Name.ToLower();
            List<FileInfo> l_FI2sUo = new List<FileInfo>();
            foreach (FileInfo l_FI2 in l_FI2a) {
                // A backup of app.ini counts only when its name is exactly three characters
                // longer, starts with app.ini ignoring case, and CheckMethod.IsSuji accepts the
                // three-character tail, as in app.ini007. Any other file in the folder is ignored
                // and never deleted.
                if (l_FI2.Name.Length == l_FI1Name.Length + 3 && l_FI2.Name.ToLower().StartsWith(l_FI1Name) &&
                    CheckMethod.IsSuji(l_FI2.Name.Substring(l_FI1Name.Length))) {
                    l_FI2sUo.Add(l_FI2);
                }
            }
            // The list is ordered by FileControl.FileCompareDescending, and Backup2 deletes from
            // index MaxBackupCount - 1 onward in this order, so that comparer decides which copies
            // survive.
            l_FI2sUo.Sort(new Comparison<FileInfo>(FileControl.FileCompareDescending));
            // With fewer copies than the limit, one is simply added; otherwise Backup2 trims the
            // list first.
            if (l_FI2sUo.Count < m_MaxBackupCount) {
                this.Backup1(l_FI1, l_BackupFolder, l_FI2sUo);
                return;
            }
            this.Backup2(l_FI1, l_BackupFolder, l_FI2sUo);
        }
        private void Backup1(FileInfo fi1, DirectoryInfo inBackupFolder, List<FileInfo> fi2List) {
            //枝番は999まで（3桁）
            string l_FileName = Path.Combine(inBackupFolder.FullName, fi1.Name);
            // Uses the lowest free sequence from 0 to 998, padded to three digits: with app.ini000
            // and app.ini002 present, the new copy becomes app.ini001. If all 999 numbers are
            // taken, no copy is made and no error is raised.
            for (int l_SEQ = 0; l_SEQ < 999; l_SEQ++) {
                if (this.CheckBackupNumber(l_SEQ, fi2List)) {
                    fi1.CopyTo(l_FileName + l_SEQ.ToString("000"));
                    return;
                }
            }
            return;
        }
        private bool CheckBackupNumber(int inSEQ, List<FileInfo> fi2List) {
            foreach (FileInfo fi2 in fi2List) {
                // The last three characters are the sequence number. This parse relies on Backup
                // passing only names whose tail IsSuji accepted.
                int l_SEQ = int.Parse(fi2.Name.Substring(fi2.Name.Length - 3, 3));
                if (inSEQ == l_SEQ) {
                    return false;
                }
            }
            return true;
        }
        private void Backup2(FileInfo fi1, DirectoryInfo inBackupFolder, List<FileInfo> fi2List) {
            int l_Count = fi2List.Count;
            // Deletes and removes the entry at index MaxBackupCount - 1 once for each index from
            // there to the end. With MaxBackupCount 10 and 12 copies, i runs 9, 10 and 11, which
            // leaves 9 copies, and Backup1 then brings the total back to 10.
            for (int i = m_MaxBackupCount - 1; i < l_Count; i++) {
                fi2List[m_MaxBackupCount - 1].Delete();
                fi2List.Remove(fi2List[m_MaxBackupCount - 1]);
            }
            this.Backup1(fi1, inBackupFolder, fi2List);
        }
    }
}
