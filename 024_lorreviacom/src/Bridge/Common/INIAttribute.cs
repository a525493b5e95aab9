using System;
using System.IO;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// INIファイルの情報を持つクラス
	/// </summary>
	public class INIAttribute {
		//
		//	Instance member field
		//
		private string m_FileName;
		private string m_FilePath;
		private bool m_Exists;
		private long m_FileSize;
		private DateTime m_FileLastUpdateTimeUTC;
		
		//
		//	Instance Member property
		//
		
		/// <summary>
		/// ファイル名
		/// </summary>
		public string FileName{get{return m_FileName;}}
		/// <summary>
		/// フルパス
		/// </summary>
		public string FilePath{get{return m_FilePath;}}
		/// <summary>
		/// ファイル存在
		/// </summary>
		public bool Exists{get{return m_Exists;}}
		/// <summary>
		/// ファイルサイズ(存在しない場合には-1)
		/// </summary>
		public long FileSize{get{return m_FileSize;}}
		/// <summary>
		/// ファイル最終更新日時(UTC)
		/// </summary>
		public DateTime FileLastUpdateTimeUTC{get{return m_FileLastUpdateTimeUTC;}}
		
		//
		//	Constructor
		//
		/// <summary>
		/// フォルダとファイル名で指定
		/// </summary>
		/// <param name="inFolderPath"></param>
		/// <param name="inFileName"></param>
		public INIAttribute(string inFolderPath , string inFileName) {
			m_FileName = inFileName;
			Load(Path.Combine(inFolderPath , inFileName));
		}

		/// <summary>
		/// パスで指定
		/// </summary>
		/// <param name="inFilePath"></param>
		public INIAttribute(string inFilePath) {
			m_FileName = Path.GetFileName(inFilePath);
			Load(inFilePath);
		}

		/// <summary>
		/// Only a snapshot taken at construction; the properties do not follow later changes to the
		/// file.
		/// </summary>
		private void Load(string inFilePath) {
			FileInfo fileInfo = new FileInfo(inFilePath);
			m_FilePath = fileInfo.FullName;
			m_Exists = fileInfo.Exists;
			if (fileInfo.Exists) {
				m_FileSize = fileInfo.Length;
				m_FileLastUpdateTimeUTC = fileInfo.LastWriteTimeUtc;
			} else {
				// -1 and MinValue mark a missing file, since an existing file can have a size of
				// 0.
				m_FileSize = -1;
				m_FileLastUpdateTimeUTC = DateTime.MinValue;
			}
		}
	}
}
