using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// File stored in an ORG archive
    /// </summary>
    public class ORGEntry : ZIPEntry
    {
        private ORGRec_Header_FileMember m_FileMember;

        public ORGEntry(ORGRec_Header_FileMember inFileMember)
        {
            m_FileMember = inFileMember;
        }

        /// <summary>
        /// File name including the relative path
        /// </summary>
        public override String FileName { get { return m_FileMember.EntryName; } }

        /// <summary>
        /// Uncompressed length of the file
        /// </summary>
        public override Int64 UncompressedSize { get { return m_FileMember.FileLength; } }
    }
}
