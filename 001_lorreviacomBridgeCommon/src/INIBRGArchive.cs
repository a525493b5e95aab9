namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// BRGArchive.ini: which archive writer ZIPArchive.GetZIPArchive builds and the block size the
    /// ORG writer reads and encrypts at a time. The file is read on every access, so a changed
    /// setting applies to the next archive without a restart.
    /// </summary>
    public static class INIBRGArchive
    {
        #region == Constants ==

        public const string c_FileName = "BRGArchive.ini";

        private const string c_CreateArchiveType = "CreateArchiveType";
        private const string c_OriginalBufferSizeBytes = "OriginalBufferSizeBytes";

        #endregion

        /// <summary>
        /// Archive writer: Original is the ORG layout of ORGArchive, Ionic a standard ZIP file
        /// written by DotNetZip.
        /// </summary>
        public enum ArchiveTypeCode : int
        {
            Original = 100,
            Ionic = 200
        }

        #region == Properties ==

        /// <summary>
        /// Archive type to create (default Ionic)
        /// </summary>
        public static ArchiveTypeCode CreateArchiveType
        {
            get { return (ArchiveTypeCode)doGetINIFile()[c_CreateArchiveType].GetIntSingleValue((int)ArchiveTypeCode.Ionic); }
        }

        /// <summary>
        /// Bytes the ORG writer reads and encrypts at a time (default 1 MB)
        /// </summary>
        public static int OriginalBufferSizeBytes
        {
            get { return doGetINIFile()[c_OriginalBufferSizeBytes].GetIntSingleValue(1024 * 1024); }
        }

        #endregion

        /// <summary>
        /// A missing file gives the defaults; it is not created.
        /// </summary>
        private static INIFile doGetINIFile()
        {
            return new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);
        }
    }
}
