using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Header of an ORG archive: file ID, the archive-wide compress and encrypt types and one
    /// member record per stored file. Binary is the form written after the member data; it is
    /// a plain BSTRX in UTF-8, so entry names are readable without the password.
    /// </summary>
    public class ORGRec_Header
    {
        private const int c_HeaderItemCount = 3;

        private byte[] m_FileID;
        /// <summary>
        /// File ID
        /// </summary>
        public byte[] FileID { get { return m_FileID; } }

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

        private List<ORGRec_Header_FileMember> m_FileMemberList;
        /// <summary>
        /// Stored files, in save order
        /// </summary>
        public List<ORGRec_Header_FileMember> FileMemberList { get { return m_FileMemberList; } }

        public ORGRec_Header(byte[] inFileID, ORGArchive.CompressTypeCode inCompressType, ORGArchive.EncryptTypeCode inEncryptType)
        {
            m_FileID = inFileID;
            m_CompressType = inCompressType;
            m_EncryptType = inEncryptType;
            m_FileMemberList = new List<ORGRec_Header_FileMember>();
        }

        /// <summary>
        /// Items: file ID (hex), compress type, encrypt type, then one BSTRX per member.
        /// </summary>
        public byte[] Binary
        {
            get
            {
                BSTRX l_BSTRX = new BSTRX(c_HeaderItemCount + m_FileMemberList.Count);
                l_BSTRX[0] = ConvertMethod.Byte2HexString(m_FileID);
                l_BSTRX[1] = ((int)m_CompressType).ToString();
                l_BSTRX[2] = ((int)m_EncryptType).ToString();
                for (int l_Index = 0; l_Index < m_FileMemberList.Count; l_Index++)
                {
                    l_BSTRX[c_HeaderItemCount + l_Index] = m_FileMemberList[l_Index].Plain;
                }
                return ConvertMethod.String2UTF8Byte(l_BSTRX.Plain);
            }
        }

        /// <summary>
        /// Reads a header written by Binary. A header of another file ID is rejected.
        /// </summary>
        internal static ORGRec_Header Parse(byte[] inBinary)
        {
            BSTRX l_BSTRX = new BSTRX(ConvertMethod.UTF8Byte2String(inBinary), BSTRX.StringStyle.Plain);
            if (l_BSTRX.Items.Length < c_HeaderItemCount) throw new UserException("Invalid ORG archive header.");

            byte[] l_FileID = ConvertMethod.HexString2Byte(l_BSTRX[0]);
            if (!ORGRec_ID.CheckID(l_FileID)) throw new UserException("Invalid ORG archive file ID.");

            ORGRec_Header l_Header = new ORGRec_Header(l_FileID, (ORGArchive.CompressTypeCode)int.Parse(l_BSTRX[1]), (ORGArchive.EncryptTypeCode)int.Parse(l_BSTRX[2]));
            for (int l_Index = c_HeaderItemCount; l_Index < l_BSTRX.Items.Length; l_Index++)
            {
                l_Header.m_FileMemberList.Add(new ORGRec_Header_FileMember(l_Header, l_BSTRX[l_Index]));
            }
            return l_Header;
        }
    }
}
