/*
 * Writes bytes to a file, through GZip compression when asked. doOpen opens the file write-only
 * and points m_Stream either at it or at a GZipStream wrapped around it, and Write always goes
 * through m_Stream. Release closes the streams and is handed to AddRelease.
 */
using System.IO;
using System.IO.Compression;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Writes bytes to a file, optionally GZip compressed. Counterpart of BinaryReader.
    /// </summary>
    public class BinaryWriter : DisposeBase
    {
        private Stream m_Stream;
        private FileStream m_FileStream;
        private GZipStream m_GZipStream;

        public BinaryWriter(string inFilePath, FileShare inFileShare, FileMode inFileMode)
        {
            // false writes the bytes uncompressed.
            doOpen(inFilePath, inFileShare, inFileMode, false);
        }

        public BinaryWriter(string inFilePath, FileShare inFileShare, FileMode inFileMode, bool inCompress)
        {
            doOpen(inFilePath, inFileShare, inFileMode, inCompress);
        }

        #region Release

        private void doOpen(string inFilePath, FileShare inFileShare, FileMode inFileMode, bool inCompress)
        {
            // Registered before the file is opened, so if the FileStream constructor throws,
            // Release finds null fields and skips them.
            AddRelease(new ReleaseMethod(Release));

            m_FileStream = new FileStream(inFilePath, inFileMode, FileAccess.Write, inFileShare);
            m_Stream = m_FileStream;
            if (inCompress)
            {
                m_GZipStream = new GZipStream(m_FileStream, CompressionMode.Compress);
                m_Stream = m_GZipStream;
            }
        }

        private void Release()
        {
            // The GZip stream first: closing it writes its last block into the file.
            if (m_GZipStream != null)
            {
                m_GZipStream.Close();
                m_GZipStream = null;
            }
            // Closing the GZipStream also closes the file stream beneath it, and a second Close on
            // a stream does nothing.
            if (m_FileStream != null)
            {
                m_FileStream.Close();
                m_FileStream = null;
            }
        }

        #endregion

        /// <summary>
        /// Write to the file.
        /// </summary>
        /// <param name="inBytes"></param>
        public void Write(byte[] inBytes)
        {
            m_Stream.Write(inBytes, 0, inBytes.Length);
        }
    }
}
