/*
 * Writes flat text files line by line through a StreamWriter over a FileStream. Write access and
 * the open mode and share settings are fixed at construction. By default the writer creates or
 * truncates the file and locks it exclusively. doOpen registers doRelease with the disposal base
 * before anything else, so whatever was opened is closed when the object is disposed. Write
 * appends a line terminator and counts lines.
 */
using System.IO;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
	//Serializeのないフラットファイル処理用
	public class TextWriter : DisposeBase
	{
		private FileStream				m_fs = null;
		private StreamWriter			m_strm = null;

		//ファイルパス
		private string  				m_FilePath;
		//ファイル名
		private string  				m_FileName;
		//オープンモード
		private FileMode				m_FileMode;
		//アクセス
		private FileAccess				m_FileAccess;
		//シェア
		private FileShare				m_FileShare;
		//エンコード
		private Encoding				m_Encoding;
		//書き込み行数
		private int						m_Count;

		//ファイル書き出し
		public TextWriter(string inFilePath, Encoding inEncoding)
		{
			m_FilePath = inFilePath;
			// Create replaces any existing file with an empty one.
			m_FileMode = FileMode.Create;
			m_FileAccess = FileAccess.Write;
			m_FileShare = FileShare.None;
			m_Encoding = inEncoding;
			doOpen();
		}

		private void doOpen()
		{
			AddRelease(new ReleaseMethod(doRelease));
			// This check comes after doRelease is registered, so a rejected instance has nothing
			// to release. Only the two-argument-mode constructor can reach it with Append.
			if (m_FileMode == FileMode.Append && m_FileShare == FileShare.None)
				throw new UserException("TextWriter Error --- Append & None!");

			m_FileName = Path.GetFileName(m_FilePath);					//ファイル名(拡張子付)
			m_fs = new FileStream(m_FilePath, m_FileMode, m_FileAccess, m_FileShare);
			m_strm = new StreamWriter(m_fs, m_Encoding);
		}
		//ファイル書き出し もっと細かく指定する必要があるなら
		//モードのみ指定
		public TextWriter(string inFilePath, FileMode inFileMode, Encoding inEncoding)
		{
			m_FilePath = inFilePath;
			m_FileMode = inFileMode;
			m_FileAccess = FileAccess.Write;
			m_FileShare = FileShare.None;
			m_Encoding = inEncoding;
			doOpen();
		}
		//モード共有指定
		public TextWriter(string inFilePath, FileShare inFileShare, FileMode inFileMode, Encoding inEncoding)
		{
			m_FilePath = inFilePath;
			m_FileMode = inFileMode;
			m_FileAccess = FileAccess.Write;
			m_FileShare = inFileShare;
			m_Encoding = inEncoding;
			doOpen();
		}

		public bool AutoFlush
		{
			get{return m_strm.AutoFlush;}
			set{m_strm.AutoFlush = value;}
		}
		//解放
		private void doRelease()
		{
			// Flush(true) asks the OS to write the FileStream's buffers to disk, then the writer
			// is closed before its underlying stream.
			if (m_fs!=null)
			{
				m_fs.Flush(true);
				if (m_strm != null)
				{
					m_strm.Close();
					m_strm.Dispose();
					m_strm = null;
				}
				m_fs.Close();
				m_fs.Dispose();
				m_fs = null;
			}
		}


		public void Write(string inLine)
		{
			m_strm.WriteLine(inLine);
			// Counts calls to Write, not bytes, and includes calls with null or empty text.
			m_Count++;
		}
		public void Flush()
		{
			m_strm.Flush();
		}
		public int		Count				{get {return m_Count;}}
		public string	FilePath			{get {return m_FilePath;}}
		public string	FileName			{get {return m_FileName;}}
		public FileMode	FileMode			{get {return m_FileMode;}}
		public FileAccess FileAccess		{get {return m_FileAccess;}}
		public FileShare FileShare			{get {return m_FileShare;}}
		public Encoding Encoding			{get {return m_Encoding;}}
		/// <summary>
		/// Reports the FileStream length, which excludes text still buffered in the StreamWriter
		/// until Flush or AutoFlush pushes it through.
		/// </summary>
		public long Length					{get {return m_fs.Length;}}
	}
}
