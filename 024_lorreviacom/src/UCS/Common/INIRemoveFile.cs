using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// One "other files" removal setting of the condition service, kept in the INI files as one
    /// CSV line: Enable, FolderPath, FileMask, WatchSubFolder, RemoveSubFolder, KeepLimitHours.
    /// </summary>
    public class INIRemoveFile
    {
        private bool m_Enable;
        private string m_FolderPath;
        private string m_FileMask;
        private bool m_WatchSubFolder;
        private bool m_RemoveSubFolder;
        private int m_KeepLimitHours;

        /// <summary>
        /// Whether the folder is cleaned
        /// </summary>
        public bool Enable { get { return m_Enable; } set { m_Enable = value; } }
        /// <summary>
        /// Folder to clean
        /// </summary>
        public string FolderPath { get { return m_FolderPath; } set { m_FolderPath = value; } }
        /// <summary>
        /// Mask of the files removed (Windows wildcards)
        /// </summary>
        public string FileMask { get { return m_FileMask; } set { m_FileMask = value; } }
        /// <summary>
        /// Whether the sub folders are cleaned too
        /// </summary>
        public bool WatchSubFolder { get { return m_WatchSubFolder; } set { m_WatchSubFolder = value; } }
        /// <summary>
        /// Whether emptied sub folders are removed
        /// </summary>
        public bool RemoveSubFolder { get { return m_RemoveSubFolder; } set { m_RemoveSubFolder = value; } }
        /// <summary>
        /// Files newer than this many hours are kept
        /// </summary>
        public int KeepLimitHours { get { return m_KeepLimitHours; } set { m_KeepLimitHours = value; } }

        /// <summary>
        /// Reads one setting from its CSV line.
        /// </summary>
        public INIRemoveFile(string inCSVString)
        {
            this.CSVString = inCSVString;
        }

        /// <summary>
        /// The setting as one CSV line; missing trailing items take their defaults.
        /// </summary>
        public string CSVString
        {
            get
            {
                CSV l_CSV = new CSV(6);
                l_CSV[0] = m_Enable.ToString();
                l_CSV[1] = m_FolderPath;
                l_CSV[2] = m_FileMask;
                l_CSV[3] = m_WatchSubFolder.ToString();
                l_CSV[4] = m_RemoveSubFolder.ToString();
                l_CSV[5] = m_KeepLimitHours.ToString();
                return l_CSV.Plain;
            }
            set
            {
                doClear();
                CSV l_CSV = new CSV(value);
                if (l_CSV.Items.Length < 1)
                {
                    return;
                }
                m_Enable = bool.Parse(l_CSV[0]);
                if (l_CSV.Items.Length < 2)
                {
                    return;
                }
                m_FolderPath = l_CSV[1];
                if (l_CSV.Items.Length < 3)
                {
                    return;
                }
                m_FileMask = l_CSV[2];
                if (l_CSV.Items.Length < 4)
                {
                    return;
                }
                m_WatchSubFolder = bool.Parse(l_CSV[3]);
                if (l_CSV.Items.Length < 5)
                {
                    return;
                }
                m_RemoveSubFolder = bool.Parse(l_CSV[4]);
                if (l_CSV.Items.Length < 6)
                {
                    return;
                }
                m_KeepLimitHours = int.Parse(l_CSV[5]);
            }
        }

        private void doClear()
        {
            m_Enable = false;
            m_FolderPath = string.Empty;
            m_FileMask = "*.*";
            m_WatchSubFolder = false;
            m_RemoveSubFolder = false;
            m_KeepLimitHours = 24;
        }
    }
}
