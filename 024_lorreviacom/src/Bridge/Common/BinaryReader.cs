/*
 * Reads a file forward in chunks of a size the caller picks, optionally through a GZip
 * decompressor. Every constructor calls doOpen, which hands Release to the base class, opens the
 * file read-only with the given sharing mode, seeks to the start offset and, when compression is
 * on, wraps the file stream in a GZipStream. Each Read call fills a reused buffer, copies the
 * bytes actually returned into a new Binary array and counts the chunk. A read that returns zero
 * bytes sets EOF; after that Binary is null and Read keeps returning false.
 */
using System.IO;
using System.IO.Compression;

namespace lorrevia.com.Bridge.Common {

    public class BinaryReader : DisposeBase {

        private string m_FilePath;
        public string FilePath { get { return m_FilePath; } }

        private bool m_Compress;
        public bool Compress { get { return m_Compress; } }

        private FileShare m_FileShare;
        public FileShare FileShare { get { return m_FileShare; } }

        private Stream m_Stream;
        private FileStream m_FileStream;
        private GZipStream m_GZipStream;

        private bool m_EOF;
        public bool EOF { get { return m_EOF; } }

        private long m_FileLength;
        public long FileLength { get { return m_FileLength; } }

        /// <summary>
        /// Reads and moves the raw file stream, so with compression on this is an offset into the
        /// compressed bytes, not into the decompressed data.
        /// </summary>
        public long Position {
            get { return m_FileStream.Position; }
            set { m_FileStream.Position = value; }
        }

        private byte[] m_Buffer;

        private int m_Count;
        public int Count { get { return m_Count; } }

        private byte[] m_Binary;
        /// <summary>
        /// Holds the chunk from the last successful Read; it is null before the first Read and
        /// again once EOF is set.
        /// </summary>
        public byte[] Binary { get { if (m_EOF) return null; else return m_Binary; } }

        public BinaryReader(string inFilePath) {
            this.doOpen(inFilePath, 0, FileShare.Read, false);
        }

        public BinaryReader(string inFilePath, long inPosision) {
            doOpen(inFilePath, inPosision, FileShare.Read, false);
        }

        public BinaryReader(string inFilePath, FileShare inFileShare) {
            doOpen(inFilePath, 0, inFileShare, false);
        }

        public BinaryReader(string inFilePath, long inPosision, FileShare inFileShare) {
            doOpen(inFilePath, inPosision, inFileShare, false);
        }

        public BinaryReader(string inFilePath, FileShare inFileShare, bool inCompress) {
            doOpen(inFilePath, 0, inFileShare, inCompress);
        }

        public BinaryReader(string inFilePath, long inPosision, FileShare inFileShare, bool inCompress) {
            doOpen(inFilePath, inPosision, inFileShare, inCompress);
        }

        #region Release

        /// <summary>
        /// The position is applied before the GZip wrapper is built, so a compressed read starts
        /// decoding at that byte offset of the file.
        /// </summary>
        private void doOpen(string inFilePath, long inPosision, FileShare inFileShare, bool inCompress) {
            AddRelease(new ReleaseMethod(Release));

            this.m_Compress = inCompress;

            m_FilePath = inFilePath;
            m_FileShare = inFileShare;

            m_FileStream = new FileStream(m_FilePath, FileMode.Open, FileAccess.Read, m_FileShare);
            m_FileLength = m_FileStream.Length;
            m_FileStream.Position = inPosision;

            m_Stream = m_FileStream;
            if ( this.m_Compress ) {
                m_GZipStream = new GZipStream(m_Stream, CompressionMode.Decompress);
                m_Stream = m_GZipStream;
            }
            m_Count = 0;
            m_EOF = false;
            m_Binary = null;
        }

        /// <summary>
        /// Closes m_Stream, which is the GZip wrapper or the file stream itself, then closes each
        /// concrete stream and clears its field.
        /// </summary>
        private void Release() {
            this.m_Stream.Close();

            if (this.m_GZipStream != null) {
                this.m_GZipStream.Close();
                this.m_GZipStream.Dispose();
                this.m_GZipStream = null;
            }

            if ( m_FileStream != null ) {
                m_FileStream.Close();
                m_FileStream.Dispose();
                m_FileStream = null;
            }
        }

        #endregion

        /// <summary>
        /// Read from original file.
        /// </summary>
        /// <param name="inReadSize"></param>
        /// <returns></returns>
        public bool Read(int inReadSize) {

            // A size below 1 throws before any state changes.
            if (inReadSize < 1)
                throw new UserException("bunaryreader read method interface error -- readsize invalid");

            if (m_EOF)
                return false;

            // The buffer is replaced only when a larger size is asked for; smaller reads reuse it.
            if (m_Buffer == null)
                m_Buffer = new byte[inReadSize];
            else if (m_Buffer.Length < inReadSize)
                m_Buffer = new byte[inReadSize];

            // Stream.Read may return fewer bytes than asked, so lReadCount sizes the chunk; for
            // example asking 4096 with 1000 bytes left gives a 1000-byte Binary.
            long lReadCount = m_Stream.Read(m_Buffer, 0, inReadSize);
            if (lReadCount == 0) {
                m_Binary = new byte[0];
                m_EOF = true;
                return false;
            }

            // A new array per chunk keeps a Binary the caller holds from being overwritten when
            // the next Read refills m_Buffer.
            m_Binary = new byte[lReadCount];
            System.Array.Copy(m_Buffer, m_Binary, lReadCount);
            m_EOF = false;
            m_Count++;

            return true;
        }
    }
}
