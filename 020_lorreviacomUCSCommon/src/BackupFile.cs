/*
 * Holds one entry of a backup list: a file's name, byte size and UTC last-write time, either taken
 * from a FileInfo when backing up or parsed back from a three-field CSV line when a saved list is
 * read. CSVString is the round trip between the two: its getter writes the three fields in that
 * order, and the private setter, reachable only through the string constructor, reads them back by
 * the same positions.
 */
using lorrevia.com.Bridge.Common;
using System.IO;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// HiPS-UCS1 BackupFile
    /// </summary>
    public class BackupFile
    {
        private string m_FileName;
        /// <summary>
        /// FileName
        /// </summary>
        public string FileName
        { get { return m_FileName; } }

        private long m_FileSize;
        /// <summary>
        /// FileSize
        /// </summary>
        public long FileSize
        { get { return m_FileSize; } }

        private UTCDateTime m_LastWriteTime;
        /// <summary>
        /// LastWriteTime
        /// </summary>
        public UTCDateTime LastWriteTime
        { get { return m_LastWriteTime; } }

        /// <summary>
        /// construct method
        /// </summary>
        /// <param name="inFileInfo">System.IO.FileInfo</param>
        public BackupFile(System.IO.FileInfo inFileInfo)
        {
            this.m_FileName = inFileInfo.Name;
            this.m_FileSize = inFileInfo.Length;
            // The recorded time is later compared with the backup copy and the target file, and
            // those comparisons also read LastWriteTimeUtc.
            this.m_LastWriteTime = new UTCDateTime(inFileInfo.LastWriteTimeUtc, false, true);
        }

        /// <summary>
        /// construct method
        /// </summary>
        /// <param name="inCSVString">inCSVString</param>
        public BackupFile(string inCSVString)
        { this.CSVString = inCSVString; }

        /// <summary>
        /// CSVString
        /// </summary>
        public string CSVString
        {
            get
            {
                CSV csv = new CSV(3);
                csv[0] = this.m_FileName;
                csv[1] = this.m_FileSize.ToString();
                csv[2] = this.m_LastWriteTime.SaveDateTimeWithMillisec;
                return csv.Plain;
            }
            private set
            {
                CSV csv = new CSV(value, CSV.StringStyle.Standard);
                this.m_FileName = csv[0];
                // long.Parse throws on a size field that is not a whole number, so one malformed
                // line makes the string constructor fail.
                this.m_FileSize = long.Parse(csv[1]);
                this.m_LastWriteTime = new UTCDateTime(csv[2]);
            }
        }
    }
}
