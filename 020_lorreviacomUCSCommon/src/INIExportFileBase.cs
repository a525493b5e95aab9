/*
 * Builds and reads an export file that bundles the settings folder's .ini files. Export encodes
 * each file with CryptoP2 under the web-service password, and Save writes those strings together
 * with a file ID, file version, UCS version and a password-derived hash. Reload and Refresh fill
 * the fields from the INI file, falling back to the subclass defaults. Import checks those fields
 * in order; if they pass, ImportINIFileStrings decodes the attachments, deletes the current
 * import-target files, and writes each decoded file back into the settings folder or, for names
 * outside the target list, into a new temporary folder returned to the caller.
 */
using lorrevia.com.UCS.Watch;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BRGCommon = lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// HiPS-UCS1 INIExportFileBase
    /// </summary>
    public abstract class INIExportFileBase
    {
        private string m_FilePath;
        /// <summary>
        /// FilePath
        /// </summary>
        public string FilePath
        {
            get { return this.m_FilePath; }
            // Assigning the path reloads at once, so the fields reflect the file at the latest
            // path; the value must include the file name, since Reload splits it into folder and
            // name.
            set
            {
                this.m_FilePath = value;
                this.Reload();
            }
        }

        private BRGCommon.INIFile m_INIFile;
        /// <summary>
        /// INIFile
        /// </summary>
        public BRGCommon.INIFile INIFile
        {
            get { return this.m_INIFile; }
            protected set { this.m_INIFile = value; }
        }

        /// <summary>
        /// DefaultFileName
        /// </summary>
        public abstract string DefaultFileName { get; }

        /// <summary>
        /// FileIDValue
        /// </summary>
        protected abstract string FileIDValue { get; }

        /// <summary>
        /// const FileID
        /// </summary>
        private const string c_FileID = @"FileID";
        private string m_FileID;
        /// <summary>
        /// FileID
        /// </summary>
        public string FileID { get { return this.m_FileID; } }

        /// <summary>
        /// DefaultFileVersion
        /// </summary>
        protected abstract string DefaultFileVersion { get; }

        /// <summary>
        /// CurrentFileVersion
        /// </summary>
        protected abstract string CurrentFileVersion { get; }

        /// <summary>
        /// const FileVersion
        /// </summary>
        private const string c_FileVersion = @"FileVersion";
        private string m_FileVersion;
        /// <summary>
        /// FileVersion
        /// </summary>
        public string FileVersion { get { return this.m_FileVersion; } }

        /// <summary>
        /// DefaultUCSVersion
        /// </summary>
        protected abstract string DefaultUCSVersion { get; }

        /// <summary>
        /// const UCSVersion
        /// </summary>
        private const string c_UCSVersion = @"UCSVersion";
        private string m_UCSVersion;
        /// <summary>
        /// UCSVersion
        /// </summary>
        public string UCSVersion { get { return this.m_UCSVersion; } }

        /// <summary>
        /// const HashValue
        /// </summary>
        private const string c_HashValue = @"HashValue";
        private string m_HashValue;
        /// <summary>
        /// HashValue
        /// </summary>
        public string HashValue { get { return this.m_HashValue; } }

        /// <summary>
        /// const AttachmentINIFiles
        /// </summary>
        private const string c_AttachmentINIFiles = @"AttachmentINIFiles";
        private string[] m_AttachmentINIFiles;
        /// <summary>
        /// AttachmentINIFiles
        /// </summary>
        public string[] AttachmentINIFiles
        {
            get { return this.m_AttachmentINIFiles; }
            set { this.m_AttachmentINIFiles = value; }
        }

        /// <summary>
        /// construct method
        /// </summary>
        public INIExportFileBase()
        { }

        /// <summary>
        /// Reload
        /// </summary>
        public virtual void Reload()
        {
            // The INIFile is replaced with a new one for the folder and name taken from
            // m_FilePath, and then the fields are re-read.
            this.m_INIFile = new BRGCommon.INIFile(Path.GetDirectoryName(this.m_FilePath), Path.GetFileName(this.m_FilePath), false, false);
            this.doLoad();
        }

        /// <summary>
        /// Refresh
        /// </summary>
        /// <returns>true：Refresh success, false　： no update</returns>
        public virtual bool Refresh()
        {
            // Fields are re-read only when INIFile.Refresh returns true; otherwise they keep their
            // values and false is returned.
            if (this.INIFile.Refresh())
            {
                this.doLoad();
                return true;
            }
            else
            { return false; }
        }

        private void doLoad()
        {
            // Missing keys take the subclass defaults, so a file with no FileID still reads as
            // FileIDValue and passes that check in Import, while a missing HashValue reads as
            // empty.
            this.m_FileID = this.INIFile[c_FileID].GetStringSingleValue(this.FileIDValue);
            this.m_FileVersion = this.INIFile[c_FileVersion].GetStringSingleValue(this.DefaultFileVersion);
            this.m_UCSVersion = this.INIFile[c_UCSVersion].GetStringSingleValue(this.DefaultUCSVersion);
            this.m_HashValue = this.INIFile[c_HashValue].GetStringSingleValue(string.Empty);
            // AttachmentINIFiles holds the encoded files exactly as stored, one per parameter.
            this.m_AttachmentINIFiles = this.INIFile[c_AttachmentINIFiles].Params;
        }

        /// <summary>
        /// GetHashValue
        /// </summary>
        /// <returns>hash value</returns>
        private string GetHashValue()
        {
            // Base64 of the SHA-256 of the UTF-8 web-service password; the value stored by Save
            // matches the one computed in Import only when both sides use the same password.
            return BRGCommon.ConvertMethod.Byte2Base64(BRGCommon.ConvertMethod.GetSHA256_UTF8(INIAgentENV.WebServicePassword));
        }

        /// <summary>
        /// Save
        /// </summary>
        public virtual void Save()
        {
            // Identity and version fields are overwritten with this build's values rather than the
            // loaded ones, so a saved file carries FileIDValue, CurrentFileVersion and
            // Version.VersionFixString.
            this.m_FileID = this.FileIDValue;
            this.INIFile[c_FileID].SetStringSingleValue(this.m_FileID);
            this.m_FileVersion = this.CurrentFileVersion;
            this.INIFile[c_FileVersion].SetStringSingleValue(this.m_FileVersion);
            this.m_UCSVersion = Version.VersionFixString;
            this.INIFile[c_UCSVersion].SetStringSingleValue(this.m_UCSVersion);

            this.m_HashValue = this.GetHashValue();
            this.INIFile[c_HashValue].SetStringSingleValue(this.m_HashValue);

            // Whatever AttachmentINIFiles holds is written, so Export or the setter must fill it
            // before Save.
            this.INIFile[c_AttachmentINIFiles].Params = this.m_AttachmentINIFiles;
            this.INIFile.Save(UCSEnvironments.SystemCD);
        }

        /// <summary>
        /// Import
        /// </summary>
        /// <returns>Import Result</returns>
        public INIFileImportResult Import()
        {
            // The exclude-folder path is discarded here.
            string outExcludeFileFolderPath;
            return Import(out outExcludeFileFolderPath);
        }

        /// <summary>
        /// Import
        /// </summary>
        /// <param name="outExcludeFileFolderPath">outExcludeFileFolderPath</param>
        /// <returns>Import Result</returns>
        public INIFileImportResult Import(out string outExcludeFileFolderPath)
        {
            // Set to null first so every early return leaves it null; only ImportINIFileStrings
            // creates the folder.
            outExcludeFileFolderPath = null;
            // Checks run in this order and the first failure is returned, before any file is
            // touched.
            if (this.m_FileID != this.FileIDValue)
            { return INIFileImportResult.InvalidFileID; }

            int readFileVersion;
            if (!int.TryParse(this.m_FileVersion, out readFileVersion))
            { return INIFileImportResult.InvalidFileVersion; }
            // For example, "010600" parses to 10600; a file version above CurrentFileVersion, or
            // one that is not an integer, is rejected as InvalidFileVersion.
            if (readFileVersion > int.Parse(this.CurrentFileVersion))
            { return INIFileImportResult.InvalidFileVersion; }

            int readUCSVersion;
            if (!int.TryParse(this.m_UCSVersion, out readUCSVersion))
            { return INIFileImportResult.InvalidUCSVersion; }
            // A file written by a newer UCS build than Version.VersionInt is refused with its own
            // result, UpperLevelUCSVersion.
            if (readUCSVersion > Version.VersionInt)
            { return INIFileImportResult.UpperLevelUCSVersion; }

            // The hash is required only from file version 10600 upward, so files with a lower
            // version skip this check.
            if (readFileVersion >= 10600)
            {
                if (this.m_HashValue != this.GetHashValue())
                { return INIFileImportResult.InvalidHashValue; }
            }

            return ImportINIFileStrings(this.m_AttachmentINIFiles, out outExcludeFileFolderPath);
        }

        /// <summary>
        /// ImportINIFileStrings
        /// </summary>
        /// <param name="inAttachmentINIFiles">inAttachmentINIFiles</param>
        /// <returns>Import Result</returns>
        public static INIFileImportResult ImportINIFileStrings(string[] inAttachmentINIFiles)
        {
            string outExcludeFileFolderPath;
            return ImportINIFileStrings(inAttachmentINIFiles, out outExcludeFileFolderPath);
        }

        /// <summary>
        /// ImportINIFileStrings
        /// </summary>
        /// <param name="inAttachmentINIFiles">inAttachmentINIFiles</param>
        /// <param name="outExcludeFileFolderPath">outExcludeFileFolderPath</param>
        /// <returns>Import Result</returns>
        public static INIFileImportResult ImportINIFileStrings(string[] inAttachmentINIFiles, out string outExcludeFileFolderPath)
        {
            // Attachments are decoded with a CryptoP2 keyed by the same password Export used.
            BRGCommon.CryptoP2 cryptoP2 = new BRGCommon.CryptoP2(INIAgentENV.WebServicePassword);

            // Every call creates a new GUID-named folder under the temp folder, including a call
            // that later returns DecodeError, and its path is handed to the caller.
            outExcludeFileFolderPath = Path.Combine(UCSEnvironments.BRGEnvironments.TempFolderPath, BRGCommon.GUID.GetGUID());
            Directory.CreateDirectory(outExcludeFileFolderPath);

            // Every attachment is decoded once before anything is deleted, so an attachment that
            // cannot be decoded leaves the current settings files in place.
            foreach (string inEncodeString in inAttachmentINIFiles)
            {
                try
                { cryptoP2.Decode(inEncodeString); }
                catch (BRGCommon.DecodeException)
                { return INIFileImportResult.DecodeError; }
            }

            // All import-target files already in the settings folder are then deleted, so the set
            // after import is exactly what the export file carries.
            DeleteImportINIFiles();

            // These flags record whether the import carried UCSWatchSRV.ini and UCSWatchTasks.ini,
            // so the conversion below runs only when the first is present without the second.
            bool watchSRVConfigOld = false;
            bool watchTasksConfig = false;

            foreach (string inEncodeString in inAttachmentINIFiles)
            {
                try
                {
                    // Each decoded file is written into either the settings folder or the exclude
                    // folder, and its returned name, compared ignoring case, sets the two flags.
                    string iniFileName = doDecodeINIFile(cryptoP2, UCSEnvironments.BRGEnvironments.INIFileFolderPath, outExcludeFileFolderPath, inEncodeString);
                    if (string.Compare(iniFileName, @"UCSWatchSRV.ini", true) == 0)
                    { watchSRVConfigOld = true; }

                    if (string.Compare(iniFileName, @"UCSWatchTasks.ini", true) == 0)
                    { watchTasksConfig = true; }
                }
                catch (BRGCommon.DecodeException)
                { return INIFileImportResult.DecodeError; }
                catch
                { throw; }
            }

            // UCSWatchSRV.ini is not an import target, so it was written into the exclude folder;
            // INIWatchSRV is given that folder, where the file now is.
            if (watchSRVConfigOld && (!watchTasksConfig))
            {
                // new UCSWatchSRV.ini -> UCSWatchTasks.ini
                INIWatchSRV iNIWatchSRV = new INIWatchSRV(outExcludeFileFolderPath);
            }

            return INIFileImportResult.Success;
        }

        /// <summary>
        /// decode INIFile
        /// </summary>
        /// <param name="inCryptoP2">inCryptoP2</param>
        /// <param name="inFolderPath">inFolderPath</param>
        /// <param name="inExcludeFileFolderPath">inExcludeFileFolderPath</param>
        /// <param name="inEncodeString">inEncodeString</param>
        /// <returns>ini file name</returns>
        private static string doDecodeINIFile(BRGCommon.CryptoP2 inCryptoP2, string inFolderPath, string inExcludeFileFolderPath, string inEncodeString)
        {
            // The decoded text is a BSTRX whose item 0 is the file name and whose later items are
            // the file's lines, the layout EncodeINIFile produces.
            BRGCommon.BSTRX bSTRX = new BRGCommon.BSTRX(inCryptoP2.Decode(inEncodeString), BRGCommon.BSTRX.StringStyle.Plain);
            if (bSTRX.Items.Length < 1)
            {
                // An attachment that decodes to no items at all is refused.
                throw new BRGCommon.UserException(@"EncodeString Format Error : Item Count Zero");
            }

            string iniFileName = bSTRX[0];
            // The name must be a bare file name: for example, "sub\a.ini" fails because
            // Path.GetFileName returns "a.ini", and "." or ".." are refused, so the path combined
            // below stays directly in the chosen folder.
            if (string.IsNullOrEmpty(iniFileName)
                || (iniFileName != Path.GetFileName(iniFileName))
                || (iniFileName == @".")
                || (iniFileName == @".."))
            {
                throw new BRGCommon.UserException(@"EncodeString Format Error : Invalid File Name");
            }

            string outFilePath = null;
            // Import-target names go into the settings folder; every other decoded file goes into
            // the exclude folder instead.
            if (CheckImportFile(bSTRX[0]))
            { outFilePath = Path.Combine(inFolderPath, bSTRX[0]); }
            else
            { outFilePath = Path.Combine(inExcludeFileFolderPath, bSTRX[0]); }

            // FileMode.Create replaces any existing file, and FileShare.None keeps others from
            // opening it while it is written in UTF-8.
            using (BRGCommon.TextWriter txtWriter = new BRGCommon.TextWriter(outFilePath, FileShare.None, FileMode.Create, Encoding.UTF8))
            {
                for (int i = 1; i < bSTRX.Items.Length; i++)
                { txtWriter.Write(bSTRX.Items[i]); }
            }

            return bSTRX[0];
        }

        /// <summary>
        /// DeleteImportINIFiles
        /// </summary>
        public static void DeleteImportINIFiles()
        {
            // Only .ini files that CheckImportFile accepts are deleted; any other .ini in the
            // settings folder is kept.
            FileInfo[] fileInfos = BRGCommon.FileControl.GetFileInfosWithWildCard(UCSEnvironments.BRGEnvironments.INIFileFolderPath, @"*.ini");
            foreach (FileInfo fileInfo in fileInfos)
            {
                if (CheckImportFile(fileInfo.Name))
                { fileInfo.Delete(); }
            }
        }

        /// <summary>
        /// const TargetFileNames
        /// </summary>
        private static readonly string[] s_TargetFileNames = {
            @"UCSWatchTasks.ini"
            ,@"UCSConditionSRV_RemoveFile.ini"
            ,@"UCSCPUBusyWatch.ini"
            ,@"UCSDiskBusyWatch.ini"
            ,@"UCSDiskSpaceWatch.ini"
            ,@"UCSHttpWatch.ini"
            ,@"UCSLeadingNotification.ini"
            ,@"UCSMemoryWatch.ini"
            ,@"UCSNetworkBusyWatch.ini"
            ,@"UCSPingWatch.ini"
            ,@"UCSProcessWatch.ini"
            ,@"UCSServiceWatch.ini"
            ,@"UCSSQLServerWatch.ini"
            ,@"UCSWatchEventLogFilter.ini"
            ,@"UCSWatchSRV_EventLog.ini"
            ,@"UCSTextLogWatch.ini"
            ,@"UCSTCPPortWatch.ini"
            ,@"UCSPerformanceMonitorWatch.ini"
        };

        /// <summary>
        /// const TargetFileName_Mask
        /// </summary>
        private static readonly string[] s_TargetFileName_Mask = {
            @"UCSTextLogWatch_[0-9A-F]{32,32}\.ini$"
        };

        /// <summary>
        /// CheckImportFile
        /// </summary>
        /// <param name="inFileName">file name</param>
        /// <returns>true : import target</returns>
        public static bool CheckImportFile(string inFileName)
        {
            foreach (string targetFileName in s_TargetFileNames)
            {
                // Fixed names match ignoring case; for example, "ucswatchtasks.ini" is a target.
                if (string.Compare(inFileName, targetFileName, true) == 0)
                { return true; }
            }
            foreach (string targetFileName in s_TargetFileName_Mask)
            {
                // The pattern accepts names such as UCSTextLogWatch_ followed by exactly 32
                // hexadecimal digits and .ini.
                if (BRGCommon.CheckMethod.RegularExpression(inFileName, targetFileName, true))
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// ExportINIFile
        /// </summary>
        public void Export()
        { this.m_AttachmentINIFiles = ExportINIFileStrings(); }

        /// <summary>
        /// ExportINIFileStrings
        /// </summary>
        /// <returns>ExportINIFileStrings</returns>
        public static string[] ExportINIFileStrings()
        {
            // Every .ini in the settings folder is encoded, not only import targets, so on import
            // the non-target ones end up in the exclude folder.
            BRGCommon.CryptoP2 cryptoP2 = new BRGCommon.CryptoP2(INIAgentENV.WebServicePassword);
            List<string> temp = new List<string>();

            FileInfo[] fileInfos = BRGCommon.FileControl.GetFileInfosWithWildCard(UCSEnvironments.BRGEnvironments.INIFileFolderPath, @"*.ini");
            foreach (FileInfo fileInfo in fileInfos)
            { temp.Add(EncodeINIFile(cryptoP2, fileInfo)); }

            return temp.ToArray();
        }

        /// <summary>
        /// EncodeINIFile
        /// </summary>
        /// <param name="inCryptoP2">inCryptoP2</param>
        /// <param name="inFileInfo">inFileInfo</param>
        /// <returns>EncodeINIFile</returns>
        private static string EncodeINIFile(BRGCommon.CryptoP2 inCryptoP2, FileInfo inFileInfo)
        {
            // The file is opened with FileShare.Read and read as UTF-8, the encoding
            // doDecodeINIFile writes back.
            using (BRGCommon.TextReader txtReader = new BRGCommon.TextReader(inFileInfo.FullName, FileShare.Read, Encoding.UTF8))
            {
                BRGCommon.BSTRX bSTRX = new BRGCommon.BSTRX();
                // Item 0 is the name and each following item is one line read, so an empty file
                // encodes as the name alone, which doDecodeINIFile still accepts.
                bSTRX.ItemList.Add(inFileInfo.Name);
                while (txtReader.Read())
                { bSTRX.ItemList.Add(txtReader.Line); }
                return inCryptoP2.Encode(bSTRX.Plain);
            }
        }
    }

    /// <summary>
    /// INIFileImportResult
    /// </summary>
    public enum INIFileImportResult
    {
        /// <summary>
        /// Success
        /// </summary>
        Success = 100,

        /// <summary>
        /// InvalidFileID
        /// </summary>
        InvalidFileID = 200,

        /// <summary>
        /// InvalidFileVersion
        /// </summary>
        InvalidFileVersion = 210,

        /// <summary>
        /// InvalidUCSVersion
        /// </summary>
        InvalidUCSVersion = 220,

        /// <summary>
        /// UpperLevelUCSVersion
        /// </summary>
        UpperLevelUCSVersion = 221,

        /// <summary>
        /// InvalidHashValue
        /// </summary>
        InvalidHashValue = 230,

        /// <summary>
        /// DecodeError
        /// </summary>
        DecodeError = 300
    }
}
