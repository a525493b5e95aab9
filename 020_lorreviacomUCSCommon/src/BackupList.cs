/*
 * Reads and writes the BackupList.ini that sits in a backup folder, recording the folder the
 * backup came from, when it was saved, and one CSV line per backed-up file. The constructor loads
 * at once, so a new instance already reflects the file on disk. When the file is absent the list
 * starts empty and FileNotFound is set, which RestoreFiles in BackupMethod treats as an error.
 * Save stamps the current time and writes all three keys back.
 */
using lorrevia.com.Bridge.Common;
using System.Collections.Generic;
using System.IO;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// HiPS-UCS1 BackupList
    /// </summary>
    public class BackupList
    {
        /// <summary>
        /// const ini file name
        /// </summary>
        public const string c_FileName = "BackupList.ini";

        private string m_FolderPath;
        /// <summary>
        /// FolderPath
        /// </summary>
        public string FolerPath
        { get { return this.m_FolderPath; } }

        private bool m_FileNotFound;
        /// <summary>
        /// file not found
        /// </summary>
        public bool FileNotFound
        { get { return this.m_FileNotFound; } }

        private const string c_BackupFolderPath = "BackupFolderPath";
        private string m_BackupFolderPath;
        /// <summary>
        /// BackupFolderPath
        /// </summary>
        public string BackupFolderPath
        {
            get { return this.m_BackupFolderPath; }
            set { this.m_BackupFolderPath = value; }
        }

        private const string c_BackupTime = "BackupTime";
        private UTCDateTime m_BackupTime;
        /// <summary>
        /// BackupTime
        /// </summary>
        public UTCDateTime BackupTime { get { return this.m_BackupTime; } }

        private const string c_BackupFileList = "BackupFileList";
        private List<BackupFile> m_BackupFileList;
        /// <summary>
        /// BackupFileList
        /// </summary>
        public List<BackupFile> BackupFileList { get { return this.m_BackupFileList; } }

        /// <summary>
        /// construct method
        /// </summary>
        /// <param name="inFolderPath">BackupList File path</param>
        public BackupList(string inFolderPath)
        {
            this.m_FolderPath = inFolderPath;
            this.Load();
        }

        /// <summary>
        /// Load
        /// </summary>
        public void Load()
        {
            INIFile iniFile = new INIFile(this.m_FolderPath, BackupList.c_FileName, false, false);
            // FileNotFound is computed before reading and reading still goes ahead, so a missing
            // file yields the defaults below rather than an exception.
            this.m_FileNotFound = !iniFile.INIAttribute.Exists;
            // Missing keys fall back to an empty path and UTCDateTime.InitialDateTime.
            this.m_BackupFolderPath = iniFile[c_BackupFolderPath].GetStringSingleValue(string.Empty);
            this.m_BackupTime = iniFile[c_BackupTime].GetUTCDateTimeSingleValue(UTCDateTime.InitialDateTime);
            // The list is rebuilt on every Load, so entries added in memory but not saved are
            // dropped by a reload.
            this.m_BackupFileList = new List<BackupFile>();
            foreach (string inCSVString in iniFile[c_BackupFileList].ParamList)
            { this.m_BackupFileList.Add(new BackupFile(inCSVString)); }
            // Sorted by file name, so RestoreFiles walks it alongside a name-sorted file array.
            this.m_BackupFileList.Sort(this.doBackupFileCompare);
        }

        /// <summary>
        /// compare
        /// </summary>
        /// <param name="inObject1">inObject1</param>
        /// <param name="inObject2">inObject2</param>
        /// <returns>0：All items match. Other than 0 : at least one item does not match.</returns>
        private int doBackupFileCompare(object inObject1, object inObject2)
        {
            // Orders entries by string.Compare on FileName with its default culture-sensitive,
            // case-sensitive rules; equal names give 0.
            BackupFile backupFile = (BackupFile)inObject1;
            BackupFile backupFile2 = (BackupFile)inObject2;
            return string.Compare(backupFile.FileName, backupFile2.FileName);
        }

        /// <summary>
        /// Save
        /// </summary>
        public void Save()
        {
            // BackupTime is set to the moment of saving, replacing whatever Load read.
            this.m_BackupTime = UTCDateTime.NowDateTime;
            INIFile iniFile = new INIFile(this.m_FolderPath, BackupList.c_FileName, false, false);
            iniFile[c_BackupFolderPath].SetStringSingleValue(this.m_BackupFolderPath);
            iniFile[c_BackupTime].SetUTCDateTimeSingleValue(this.m_BackupTime);
            List<string> temp = new List<string>();
            foreach (BackupFile backupFile in this.m_BackupFileList)
            { temp.Add(backupFile.CSVString); }
            // Each entry becomes its CSVString, the same format BackupFile's string constructor
            // parses on the next Load.
            iniFile[c_BackupFileList].ParamList = temp;
            iniFile.Save(UCSEnvironments.SystemCD);
        }
    }
}
