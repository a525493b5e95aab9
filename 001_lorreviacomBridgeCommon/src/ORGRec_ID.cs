using System;
using System.IO;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// File ID written as the last bytes of an ORG archive. UnZIPArchive tells an ORG archive from
    /// a ZIP file by this tail.
    /// </summary>
    public static class ORGRec_ID
    {
        private const string c_CurrentFileID = "=BGORG=0001";

        /// <summary>
        /// Current file ID (a new array on every call)
        /// </summary>
        public static byte[] CurrentFileID
        {
            get { return Encoding.ASCII.GetBytes(c_CurrentFileID); }
        }

        /// <summary>
        /// True when the file ends with the current file ID. A file shorter than the ID is not an
        /// ORG archive.
        /// </summary>
        public static bool CheckID(string inFilePath)
        {
            byte[] l_FileID = CurrentFileID;
            using (FileStream l_FileStream = new FileStream(inFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                if (l_FileStream.Length < l_FileID.Length) return false;

                l_FileStream.Position = l_FileStream.Length - l_FileID.Length;
                byte[] l_Tail = new byte[l_FileID.Length];
                if (l_FileStream.Read(l_Tail, 0, l_Tail.Length) != l_Tail.Length) return false;

                return CheckID(l_Tail);
            }
        }

        /// <summary>
        /// True when the bytes are the current file ID.
        /// </summary>
        internal static bool CheckID(byte[] inFileID)
        {
            byte[] l_FileID = CurrentFileID;
            if (inFileID.Length != l_FileID.Length) return false;
            for (int l_Index = 0; l_Index < l_FileID.Length; l_Index++)
            {
                if (inFileID[l_Index] != l_FileID[l_Index]) return false;
            }
            return true;
        }
    }
}
