using System.IO;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// One stored file of an ORG archive: its entry name, source, length and where its bytes lie
    /// in the archive. ORGArchive fills the position, length and buffer length while saving.
    /// </summary>
    public class ORGRec_Header_FileMember
    {
        private const int c_ItemCount = 8;

        private ORGRec_Header m_Header;
        /// <summary>
        /// Header the member belongs to
        /// </summary>
        public ORGRec_Header Header { get { return m_Header; } }

        private string m_FileName;
        /// <summary>
        /// File name
        /// </summary>
        public string FileName { get { return m_FileName; } }

        private string m_RelativePath;
        /// <summary>
        /// Relative path ("/" separated, empty at the root)
        /// </summary>
        public string RelativePath { get { return m_RelativePath; } }

        /// <summary>
        /// Entry name: "path/name", or the file name alone at the root
        /// </summary>
        public string EntryName
        {
            get
            {
                if (m_RelativePath.Length == 0) return m_FileName;
                return m_RelativePath + "/" + m_FileName;
            }
        }

        private FileInfo m_FileInfo;
        /// <summary>
        /// Source file (null for a member read from an archive)
        /// </summary>
        public FileInfo FileInfo { get { return m_FileInfo; } }

        private long m_FileLength;
        /// <summary>
        /// Length of the source file
        /// </summary>
        public long FileLength { get { return m_FileLength; } }

        /// <summary>
        /// Start position in the archive
        /// </summary>
        public long ArchiveFilePosition { get; set; }

        /// <summary>
        /// Length in the archive (after compression and encryption)
        /// </summary>
        public long ArchiveFileLength { get; set; }

        /// <summary>
        /// Length of one encrypted block, which a reader decodes at a time; -1 until saved.
        /// </summary>
        public int BufferLength { get; set; }

        private ORGArchive.CompressTypeCode m_CompressType;
        /// <summary>
        /// Compress type
        /// </summary>
        public ORGArchive.CompressTypeCode CompressType { get { return m_CompressType; } }

        private ORGArchive.EncryptTypeCode m_EncryptType;
        /// <summary>
        /// Encrypt type
        /// </summary>
        public ORGArchive.EncryptTypeCode EncryptType { get { return m_EncryptType; } }

        /// <summary>
        /// A member to be stored: compress and encrypt types come from the header.
        /// </summary>
        public ORGRec_Header_FileMember(ORGRec_Header inHeader, string inFileName, string inRelativePath, FileInfo inFileInfo)
        {
            m_Header = inHeader;
            m_FileName = inFileName;
            m_RelativePath = inRelativePath;
            m_FileInfo = inFileInfo;
            m_FileLength = inFileInfo.Length;
            m_CompressType = inHeader.CompressType;
            m_EncryptType = inHeader.EncryptType;
            ArchiveFilePosition = 0;
            ArchiveFileLength = 0;
            BufferLength = -1;
        }

        /// <summary>
        /// A member read back from the header of an archive (see Plain).
        /// </summary>
        internal ORGRec_Header_FileMember(ORGRec_Header inHeader, string inPlain)
        {
            BSTRX l_BSTRX = new BSTRX(inPlain, BSTRX.StringStyle.Plain);
            if (l_BSTRX.Items.Length != c_ItemCount) throw new UserException("Invalid ORG archive file member.");

            m_Header = inHeader;
            m_FileName = l_BSTRX[0];
            m_RelativePath = l_BSTRX[1];
            m_FileInfo = null;
            m_FileLength = long.Parse(l_BSTRX[2]);
            ArchiveFilePosition = long.Parse(l_BSTRX[3]);
            ArchiveFileLength = long.Parse(l_BSTRX[4]);
            BufferLength = int.Parse(l_BSTRX[5]);
            m_CompressType = (ORGArchive.CompressTypeCode)int.Parse(l_BSTRX[6]);
            m_EncryptType = (ORGArchive.EncryptTypeCode)int.Parse(l_BSTRX[7]);
        }

        /// <summary>
        /// The member as one BSTRX item of the header.
        /// </summary>
        internal string Plain
        {
            get
            {
                BSTRX l_BSTRX = new BSTRX(c_ItemCount);
                l_BSTRX[0] = m_FileName;
                l_BSTRX[1] = m_RelativePath;
                l_BSTRX[2] = m_FileLength.ToString();
                l_BSTRX[3] = ArchiveFilePosition.ToString();
                l_BSTRX[4] = ArchiveFileLength.ToString();
                l_BSTRX[5] = BufferLength.ToString();
                l_BSTRX[6] = ((int)m_CompressType).ToString();
                l_BSTRX[7] = ((int)m_EncryptType).ToString();
                return l_BSTRX.Plain;
            }
        }
    }
}
