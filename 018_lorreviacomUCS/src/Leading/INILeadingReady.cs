using System.IO;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Leading
{
    /// <summary>
    /// Ready signal of the leading service: a standby file
    /// UTC&lt;yyyyMMddHHmmss&gt;_&lt;unique code&gt;.ucsstandbycnt_ready in the pool folder. The other
    /// UCS services start only while it is there.
    /// </summary>
    public class INILeadingReady
    {
        /// <summary>
        /// Extension of the standby file
        /// </summary>
        public const string c_FileExtension = ".ucsstandbycnt_ready";

        /// <summary>
        /// True when a standby file is in the pool folder.
        /// </summary>
        public static bool Ready
        {
            get
            {
                foreach (FileInfo l_FileInfo in new DirectoryInfo(INISystem.PoolFolderPath).GetFiles("UTC*" + c_FileExtension))
                {
                    if (CheckMethod.RegularExpression(l_FileInfo.Name, "^UTC[0-9]{14,14}_[0-9A-F]{32,32}\\" + c_FileExtension + "$", true)) return true;
                }
                return false;
            }
        }
    }
}
