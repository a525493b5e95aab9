using System.IO;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    /// <summary>
    /// Settings of the relay service (UCSRelaySRV.ini): where the per-owner setting and instance
    /// files (UCSRelaySRV_Setting_&lt;OwnerCD&gt;.ini, UCSRelaySRV_Instance_&lt;OwnerCD&gt;.ini) are kept.
    /// </summary>
    public class INIRelaySRV
    {
        private static INIRelaySRV s_INIRelaySRV;

        private const string c_FileName = "UCSRelaySRV.ini";

        private const string c_OwnerFolderPath = "OwnerFolderPath";

        /// <summary>
        /// The settings, read once.
        /// </summary>
        public static INIRelaySRV GetInstance()
        {
            if (s_INIRelaySRV == null)
            {
                s_INIRelaySRV = new INIRelaySRV();
            }
            return s_INIRelaySRV;
        }

        private INIFile m_INIFile;
        private string m_OwnerFolderPath;
        private bool m_CheckExistsOwnerFolder;

        /// <summary>
        /// Folder of the per-owner files (created on first read); default
        /// &lt;UCS root&gt;/Relay.
        /// </summary>
        public string OwnerFolderPath
        {
            get
            {
                if (m_CheckExistsOwnerFolder == false)
                {
                    FileControl.CreateFolder(m_OwnerFolderPath);
                    m_CheckExistsOwnerFolder = true;
                }
                return m_OwnerFolderPath;
            }
        }

        private INIRelaySRV()
        {
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            m_OwnerFolderPath = m_INIFile[c_OwnerFolderPath].GetStringSingleValue(Path.Combine(INISystem.UCSRootFolderPath, "Relay"));
            m_CheckExistsOwnerFolder = false;
        }
    }
}
