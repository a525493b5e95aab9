namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// HiPS-UCS1 INIExportFile
    /// </summary>
    public class INIExportFile : INIExportFileBase
    {
        /// <summary>
        /// DefaultFileName
        /// </summary>
        public override string DefaultFileName => @"UCSExportFile.ini";

        /// <summary>
        /// FileIDValue
        /// </summary>
        protected override string FileIDValue => @"UCSEXPORTFILE";

        /// <summary>
        /// DefaultFileVersion
        /// </summary>
        protected override string DefaultFileVersion => @"010600";

        /// <summary>
        /// CurrentFileVersion
        /// </summary>
        protected override string CurrentFileVersion => @"010600";

        /// <summary>
        /// DefaultUCSVersion
        /// </summary>
        protected override string DefaultUCSVersion => @"010600";

        /// <summary>
        /// construct method
        /// </summary>
        public INIExportFile() { }

        /// <summary>
        /// construct method
        /// </summary>
        /// <param name="inFilePath">UCSExportFile path</param>
        public INIExportFile(string inFilePath)
        {
            // Assigning FilePath already reloads the file, so the Reload call after it reads the
            // same file again.
            this.FilePath = inFilePath;
            this.Reload();
        }
    }
}
