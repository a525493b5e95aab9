/*
 * Reads a file in chunks of a size the caller chooses, optionally decompressing it as GZip along
 * the way. Every constructor passes through doOpen, which opens the file read-only with the given
 * sharing, seeks to the start position, and stacks a GZipStream on top when compression is
 * requested. Read then fills Binary from the outermost stream until that stream returns no more
 * bytes. Release is registered through the inherited AddRelease and closes the streams.
 */
using System;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ファイルをバイナリで読み込むためのクラス
    /// </summary>
    public class BinaryReader : DisposeBase
    {
        private string m_FilePath = null;
        /// <summary>
        /// 対象ファイルパス
        /// </summary>
        public string FilePath { get { return m_FilePath; } }
        private bool m_Compress = false;
        /// <summary>
        /// ファイルがGZip圧縮されているか
        /// </summary>
        public bool Compress { get { return m_Compress; } }
        /// <summary>
        /// doOpen overwrites this initial value. Constructors that take no FileShare argument pass
        /// FileShare.Read.
        /// </summary>
        private System.IO.FileShare m_FileShare = System.IO.FileShare.ReadWrite;
        /// <summary>
        /// ファイルアクセスオプション
        /// </summary>
        public System.IO.FileShare FileShare { get { return m_FileShare; } }
        /// <summary>
        /// The outermost stream that Read pulls from: the GZipStream when Compress is set,
        /// otherwise the FileStream itself.
        /// </summary>
        private System.IO.Stream m_Stream = null;
        private System.IO.FileStream m_FileStream = null;
        private System.IO.Compression.GZipStream m_GZipStream = null;
        /// <summary>
        /// ファイル終端に達したか
        /// </summary>
        public bool EOF { get { return m_EOF; } }
        private bool m_EOF = false;
        /// <summary>
        /// The file's length on disk as read at open time, so for a compressed file it is the
        /// compressed size.
        /// </summary>
        private long m_FileLength = 0;
        /// <summary>
        /// ファイルサイズ（バイト数）
        /// </summary>
        public long FileLength {  get { return m_FileLength; } }
        /// <summary>
        /// ファイルポジション
        /// </summary>
        public long Position
        {
            // Position reads and writes the FileStream, so for a compressed file it is an offset
            // into the compressed bytes, not into the decompressed data.
            get { return m_FileStream.Position; }
            set { m_FileStream.Position = value; }
        }
        /// <summary>
        /// 読み込んだ回数
        /// </summary>
        public int Count { get { return m_Count; } }
        /// <summary>
        /// 読み込んだ行
        /// </summary>
        public byte[] Binary { get { if (m_EOF) { return null; } else { return m_Binary; } } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inFilePath"></param>
        public BinaryReader(string inFilePath)
        {
            doOpen(inFilePath, 0, System.IO.FileShare.Read, false);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="inPosision"></param>
        public BinaryReader(string inFilePath, long inPosision)
        {
            doOpen(inFilePath, inPosision, System.IO.FileShare.Read, false);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="inFileShare"></param>
        public BinaryReader(string inFilePath, System.IO.FileShare inFileShare)
        {
            doOpen(inFilePath, 0, inFileShare, false);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="inPosision"></param>
        /// <param name="inFileShare"></param>
        public BinaryReader(string inFilePath, long inPosision, System.IO.FileShare inFileShare)
        {
            doOpen(inFilePath, inPosision, inFileShare, false);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="inFileShare"></param>
        public BinaryReader(string inFilePath, System.IO.FileShare inFileShare, bool inCompress)
        {
            doOpen(inFilePath, 0, inFileShare, inCompress);
        }
        public BinaryReader(string inFilePath, long inPosision, System.IO.FileShare inFileShare, bool inCompress)
        {
            doOpen(inFilePath, inPosision, inFileShare, inCompress);
        }
        /// <summary>
        /// The start position is applied to the FileStream before any GZipStream is attached, so
        /// with compression, decompression begins at that offset. Count, EOF and Binary are reset
        /// at the end.
        /// </summary>
        private void doOpen(string inFilePath, long inPosision, System.IO.FileShare inFileShare, bool inCompress)
        {
            //念のため
            AddRelease(Release);
            m_Compress = inCompress;
            m_FilePath = inFilePath;
            m_FileShare = inFileShare;
            m_FileStream = new System.IO.FileStream(m_FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, m_FileShare);
            m_FileLength = m_FileStream.Length;
            m_FileStream.Position = inPosision;
            m_Stream = m_FileStream;
            if (m_Compress)
            {
                m_GZipStream = new System.IO.Compression.GZipStream(m_Stream, System.IO.Compression.CompressionMode.Decompress);
                m_Stream = m_GZipStream;
            }
            m_Count = 0;
            m_EOF = false;
            m_Binary = null;
        }
        /// <summary>
        /// A copy of the bytes returned by the latest Read, sized to the number of bytes actually
        /// read.
        /// </summary>
        private byte[] m_Binary = null;
        private int m_Count = 0;
        /// <summary>
        /// Reusable read buffer. It grows to the largest size requested so far and never shrinks.
        /// </summary>
        private byte[] m_Buffer = null;
        /// <summary>
        /// なんか戻るならTrue
        /// </summary>
        public bool Read(int inReadSize)
        {
            // Sizes below 1 are rejected before anything is read.
            if (inReadSize < 1)
            {
                throw new UserException("bunaryreader read method interface error -- readsize invalid");
            }
            if (m_EOF)
            {
                return false;
            }
            if (m_Buffer == null)
            {
                m_Buffer = new byte[inReadSize];
            }
            else
            {
                if (m_Buffer.Length < inReadSize)
                {
                    m_Buffer = new byte[inReadSize];
                }
            }
            // The stream may return fewer bytes than requested, so Binary takes the actual count,
            // and only a return of 0 marks end of file. Example: Read(4096) on a 10000-byte
            // uncompressed file yields 4096, 4096 and then 1808 bytes, and the next call returns
            // false with EOF set and Count at 3.
            long l_Length = m_Stream.Read(m_Buffer, 0, inReadSize);
            if (l_Length == 0)
            {
                m_Binary = new byte[0];
                m_EOF = true;
                return false;
            }
            m_Binary = new byte[l_Length];
            Array.Copy(m_Buffer, m_Binary, l_Length);
            m_EOF = false;
            m_Count++;
            return true;
        }
        /// <summary>
        /// 破棄処理
        /// </summary>
        private void Release()
        {
            // m_Stream is either the GZipStream or the FileStream, so closing it first shuts the
            // outermost layer. Each stream is then closed and disposed, and its field is cleared.
            m_Stream.Close();
            if (m_GZipStream != null)
            {
                m_GZipStream.Close();
                m_GZipStream.Dispose();
                m_GZipStream = null;
            }
            if (m_FileStream != null)
            {
                m_FileStream.Close();
                m_FileStream.Dispose();
                m_FileStream = null;
            }
        }
    }
}
