/*
 * Reads flat text line by line, either from an embedded assembly resource or from a file opened
 * for read with a chosen share mode. The constructors open the streams immediately and register
 * doRelease with the disposal base, which closes the reader and its underlying stream. The caller
 * calls Read repeatedly until it returns false and reads Line after each successful call. The
 * static helpers wrap open, ReadToEnd and dispose in one call.
 */
using System.IO;
using System.Text;
using System.Reflection;

namespace lorrevia.com.Bridge.Common
{
	//Serializeのないフラットファイル処理用

	public class TextReader : DisposeBase
	{
		/// <summary>
		/// True only when constructed from an assembly resource. In that case the file path, mode
		/// and share fields stay unset.
		/// </summary>
		private bool				m_ResourceReader = false;
		private Stream				m_rs = null;
		private FileStream			m_fs = null;
		private StreamReader		m_strm = null;
		private bool				m_EOF;
		private string				m_Line;
		private long				m_FileLength;
		/// <summary>
		/// Number of lines successfully read so far. It does not count the final call that hits the
		/// end of the stream.
		/// </summary>
		private int					m_Count;
		private string  			m_FilePath;
		private string  			m_FileName;
		private FileMode			m_FileMode;
		private FileAccess			m_FileAccess;
		private FileShare			m_FileShare;
		private Encoding			m_Encoding;

		//***************************************************************
		// Static
		//***************************************************************

		//DLL　TEXT読み込み
		public static string ReadToEnd(Assembly inAssembly, string inResourceName, Encoding inEncoding)
		{
			using (TextReader objReader = new TextReader(inAssembly, inResourceName, inEncoding))
			{
				return objReader.ReadToEnd();
			}
		}
		//ロック付ファイル読み込み
		public static string ReadToEnd(string	inFilePath, FileShare inFileShare, Encoding inEncoding)
		{
			using (TextReader objReader = new TextReader(inFilePath, inFileShare, inEncoding))
			{
				return objReader.ReadToEnd();
			}
		}

		//***************************************************************
		// 初期化
		//***************************************************************

		//ResourceReader

		public TextReader(Assembly inAssembly, string inResourceName, Encoding inEncoding)
		{
			m_ResourceReader = true;
			m_Encoding = inEncoding;
			AddRelease(new ReleaseMethod(doRelease));
			// GetManifestResourceStream returns null for an unknown name, and the next line then
			// throws.
			m_rs = inAssembly.GetManifestResourceStream(inResourceName);
			m_FileLength = m_rs.Length;
			m_strm = new StreamReader(m_rs, inEncoding);
		}

		//FileReader
		//ノーロック
		public TextReader(string	inFilePath, Encoding inEncoding)
		{
			m_FilePath = inFilePath;
			m_FileMode = FileMode.Open;
			m_FileAccess = FileAccess.Read;
			// Other processes may still read the file, but not write it, while this reader holds
			// it open.
			m_FileShare = FileShare.Read;
			m_Encoding = inEncoding;
			doOpen();
		}
		private void doOpen()
		{
			AddRelease(new ReleaseMethod(doRelease));
			m_FileName = Path.GetFileName(m_FilePath);											//ファイル名(拡張子付)
			m_fs = new FileStream(m_FilePath, m_FileMode, m_FileAccess, m_FileShare);
			m_strm = new StreamReader(m_fs, m_Encoding);
			m_FileLength = m_fs.Length;
		}
		//ファイルロック付
		public TextReader(string	inFilePath, FileShare inFileShare, Encoding inEncoding)
		{
			m_FilePath = inFilePath;
			m_FileMode = FileMode.Open;
			m_FileAccess = FileAccess.Read;
			m_FileShare = inFileShare;
			m_Encoding = inEncoding;
			doOpen();
		}

		//解放
		private void doRelease()
		{
			// The StreamReader is closed first, then whichever underlying stream exists, and each
			// field is nulled so a repeated release does nothing.
			if (m_strm!=null)
			{
				m_strm.Close();
				m_strm.Dispose();
				m_strm = null;
			}
			if (m_fs!=null)
			{
				m_fs.Close();
				m_fs.Dispose();
				m_fs = null;
			}
			if (m_rs!=null)
			{
				m_rs.Close();
				m_rs.Dispose();
				m_rs = null;
			}
		}

		public bool EOF					{get {return m_EOF;}}
		public long FileLength			{get {return m_FileLength;}}

		protected string ReadToEnd()
		{
			return m_strm.ReadToEnd();
		}

		//1行ずつ読み込み
		public bool Read()
		{
			// ReadLine returns null only at end of stream, so an empty line still counts as a
			// line.
			m_Line = m_strm.ReadLine();
			//EOF
			if (m_Line==null)
			{
				m_EOF = true;
				return false;
			}
			//ノーマル
			m_EOF = false;
			m_Count++;
			return true;
		}
		public string Line
		{
			get
			{
				// Before the first Read, EOF is false and Line returns null rather than throwing.
				if (EOF)
					throw new UserException("this file is EOF!");
				return m_Line;
			}
		}
		public int Count				{get {return m_Count;}}

		public bool		ResourceReader	{get {return m_ResourceReader;}}
		public string	FilePath		{get {return m_FilePath;}}
		public string	FileName		{get {return m_FileName;}}
		public FileMode FileMode		{get {return m_FileMode;}}
		public FileAccess FileAccess	{get {return m_FileAccess;}}
		public FileShare FileShare		{get {return m_FileShare;}}
		public Encoding Encoding		{get {return m_Encoding;}}
	}
}
