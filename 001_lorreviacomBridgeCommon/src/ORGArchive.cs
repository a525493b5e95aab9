/*
 * Writes a custom archive format on top of ZIPArchive. Added files and folders become member
 * records in one in-memory header, and saving appends each member's bytes to the archive file in
 * list order, followed by the serialized header, its length and the file ID. Members that are not
 * both compressed and encrypted are streamed straight into the archive. Members with both are
 * first written to a temp file, then encrypted chunk by chunk into the archive. Each member's
 * start position, stored length and buffer length are filled in during the save, so the header is
 * serialized only after every member is written, and start, before-entry and progress handlers can
 * cancel the save, making it return false.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace lorrevia.com.Bridge.Common
{

	/// <summary>
	/// Entries live only in m_Header until Save or SaveAs writes them, and every entry lookup
	/// searches that list rather than the file on disk.
	/// </summary>
	public class ORGArchive : ZIPArchive
	{

		/// <summary>
		/// Picked once per archive in doInitialize: CompressLevel None gives None, and any other
		/// level gives GZIP.
		/// </summary>
		public enum CompressTypeCode
		{
			GZIP = 100,
			None = 9999
		}

		/// <summary>
		/// Picked once per archive in doInitialize: an empty Password gives None, and any other
		/// password gives AES128.
		/// </summary>
		public enum EncryptTypeCode
		{
			AES128 = 100,
			None = 9999
		}

		/// <summary>
		/// Holds the member list that the Add methods fill and the save loop walks; its Binary form
		/// is appended after all member data.
		/// </summary>
		private ORGRec_Header m_Header;
		private CryptoP2 m_CryptP2;

		/// <summary>
		/// Built from Password on first use, so a save that never encrypts a chunk never creates a
		/// CryptoP2; after that the same instance encodes every chunk of every member.
		/// </summary>
		private CryptoP2 Crypto
		{
			get
			{
				if (m_CryptP2 == null)
				{
					m_CryptP2 = new CryptoP2(Password);
				}
				return m_CryptP2;
			}
		}

		/// <summary>
		/// Every constructor runs doInitialize after the base constructor, so the header's compress
		/// and encrypt types reflect the CompressLevel and Password the base has already set.
		/// </summary>
		internal ORGArchive()
			: base()
		{
			doInitialize();
		}

		internal ORGArchive(CompatibilityTypeCode inCompatibilityLevel)
			: base(inCompatibilityLevel)
		{
			doInitialize();
		}

		internal ORGArchive(CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel)
			: base(inCompatibilityLevel, inCompressLevel)
		{
			doInitialize();
		}

		internal ORGArchive(CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel, string inPassword)
			: base(inCompatibilityLevel, inCompressLevel, inPassword)
		{
			doInitialize();
		}

		internal ORGArchive(string inZIPFilePath)
			: base(inZIPFilePath)
		{
			doInitialize();
		}

		internal ORGArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel)
			: base(inZIPFilePath, inCompatibilityLevel)
		{
			doInitialize();
		}

		internal ORGArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel)
			: base(inZIPFilePath, inCompatibilityLevel, inCompressLevel)
		{
			doInitialize();
		}

		internal ORGArchive(string inZIPFilePath, CompatibilityTypeCode inCompatibilityLevel, CompressLevelCode inCompressLevel, string inPassword)
			: base(inZIPFilePath, inCompatibilityLevel, inCompressLevel, inPassword)
		{
			doInitialize();
		}


		/// <summary>
		/// Builds a fresh header with no members; for example a five-character password with
		/// CompressLevel None yields None compression and AES128 encryption.
		/// </summary>
		private void doInitialize()
		{

			//圧縮形式
			CompressTypeCode lCompressType;
			if (this.CompressLevel == CompressLevelCode.None)
			{
				lCompressType = CompressTypeCode.None;
			}
			else
			{
				lCompressType = CompressTypeCode.GZIP;
			}

			//暗号化形式
			EncryptTypeCode lEncryptType;
			if (this.Password.Length == 0)
			{
				lEncryptType = EncryptTypeCode.None;
			}
			else
			{
				lEncryptType = EncryptTypeCode.AES128;
			}

			//ヘッダー作成
			m_Header = new ORGRec_Header(ORGRec_ID.CurrentFileID, lCompressType, lEncryptType);
		}

		/// <summary>
		/// 保存する。
		/// </summary>
		public override bool Save()
		{
			return doSave();
		}

		/// <summary>
		/// 新規保存する。
		/// </summary>
		public override bool SaveAs(string inZIPFilePath)
		{
			// The new path is set before doSave, which reads ZIPFilePath for the empty check, the
			// delete and every append.
			this.ZIPFilePath = inZIPFilePath;
			return doSave();
		}

		/// <summary>
		/// 保存する。
		/// </summary>
		/// <returns>キャンセルしたらException以外でfalse</returns>
		private bool doSave()
		{
			//ファイル名が不明なら
			if (this.ZIPFilePath.Length == 0)
			{
				// An empty path fails before any event is raised or any file is touched.
				throw new UserException("ZIP File Path Error");
			}

			//保存開始イベント
			if (ZIPStartEvent != null)
			{
				ZIPStartEventArgs lEventArgs = new ZIPStartEventArgs();
				ZIPStartEvent(this, lEventArgs);

				// A cancel here returns before the existing file is deleted.
				if (lEventArgs.Cancel)
				{
					return false;
				}
			}

			//新規保存
			if (File.Exists(ZIPFilePath))
			{
				// Removing the old file makes the first member start at position 0, since every
				// later write appends.
				File.Delete(ZIPFilePath);
			}

			// Numbers run from 1 to the member count and are handed to the events as the entry
			// number.
			int lNumber = 0;
			foreach (ORGRec_Header_FileMember lFileMember in m_Header.FileMemberList)
			{
				lNumber++;

				//エントリー開始イベント
				if (ZIPBeforeEntryEvent != null)
				{
					ZIPBeforeEntryEventArgs lEventArgs = new ZIPBeforeEntryEventArgs(lFileMember.EntryName, lNumber, m_Header.FileMemberList.Count);
					ZIPBeforeEntryEvent(this, lEventArgs);

					if (lEventArgs.Cancel)
					{
						// A cancel or failed member from here on returns with the old file gone,
						// earlier members already appended and no header written.
						return false;
					}
				}

				//ファイル保存
				if (doFileSave(lNumber, lFileMember) == false)
				{
					return false;
				}
			}

			//ヘッダー
			Byte[] lBytes = m_Header.Binary;
			// Trailer order is header bytes, then the header length converted by
			// Int2BigEndianBytes, then the file ID, so the length and ID are the last bytes of the
			// file.
			using (BinaryWriter lStrmWriter = new BinaryWriter(ZIPFilePath, FileShare.Read, FileMode.Append))
			{
				lStrmWriter.Write(lBytes);
				lStrmWriter.Write(ConvertMethod.Int2BigEndianBytes(lBytes.Length));
				lStrmWriter.Write(ORGRec_ID.CurrentFileID);
			}

			//完了
			if (this.ZIPCompleteEvent != null)
			{
				// Reached only after every member was written, and reports the member count.
				this.ZIPCompleteEvent(this, new ZIPCompleteEventArgs(m_Header.FileMemberList.Count));
			}
			return true;
		}

		/// <summary>
		/// ファイルをZIPファイルに保存する。
		/// </summary>
		/// <param name="inFileNumber">ファイル番号</param>
		/// <param name="inFileMember">ファイル</param>
		private Boolean doFileSave(int inFileNumber, ORGRec_Header_FileMember inFileMember)
		{
			// Only members that are both GZIP and AES128 take the two-pass path; compression only,
			// encryption only or neither are streamed in one pass.
			if (inFileMember.CompressType == CompressTypeCode.None || inFileMember.EncryptType == EncryptTypeCode.None)
			{
				return doFileSave1(inFileNumber, inFileMember);
			}
			else
			{
				return doFileSave2(inFileNumber, inFileMember);
			}
		}

		/// <summary>
		/// ファイルをZIPファイルに保存する。
		/// </summary>
		/// <param name="inFileNumber">ファイル番号</param>
		/// <param name="inFileMember">ファイル</param>
		private Boolean doFileSave1(int inFileNumber, ORGRec_Header_FileMember inFileMember)
		{
			//ファイル位置
			FileInfo lZIPFile = new FileInfo(this.ZIPFilePath);
			if (lZIPFile.Exists)
			{
				// The member's data starts at the archive's current end, because the writer below
				// appends.
				inFileMember.ArchiveFilePosition = lZIPFile.Length;
			}
			else
			{
				inFileMember.ArchiveFilePosition = 0;
			}

			//圧縮
			using (BinaryWriter lStrmWriter = (inFileMember.CompressType == CompressTypeCode.GZIP)
				? new BinaryWriter(this.ZIPFilePath, FileShare.None, FileMode.Append, true)
				: new BinaryWriter(this.ZIPFilePath, FileShare.None, FileMode.Append, false))
			{
				// The writer's last argument is true only for GZIP members; the running count is
				// of source bytes read, so progress ends at the source size.
				long lTransferringSize = 0;

				using (BinaryReader lStrmReader = new BinaryReader(inFileMember.FileInfo.FullName, FileShare.Read))
				{
					// Reads the source in chunks of INIBRGArchive.OriginalBufferSizeBytes until
					// Read returns false, with each chunk's bytes in lStrmReader.Binary.
					while (lStrmReader.Read(INIBRGArchive.OriginalBufferSizeBytes))
					{
						//逐次イベント
						if (ZIPEntryEvent != null)
						{
							lTransferringSize = lTransferringSize + lStrmReader.Binary.Length;

							ZIPEntryEventArgs lEventArgs = new ZIPEntryEventArgs(inFileMember.EntryName, inFileNumber, m_Header.FileMemberList.Count, lTransferringSize, inFileMember.FileLength);
							ZIPEntryEvent(this, lEventArgs);

							if (lEventArgs.Cancel)
							{
								// Cancel leaves the bytes written so far in the archive and
								// returns false to doSave.
								return false;
							}
						}

						if (inFileMember.EncryptType == EncryptTypeCode.AES128)
						{
							Byte[] lBytesEncoded = Crypto.Encode(lStrmReader.Binary);
							// BufferLength records the encoded size of the first chunk only, since
							// -1 means not yet set.
							if (inFileMember.BufferLength == -1)
							{
								inFileMember.BufferLength = lBytesEncoded.Length;
							}
							lStrmWriter.Write(lBytesEncoded);
						}
						else
						{
							lStrmWriter.Write(lStrmReader.Binary);
						}
					}
				}
			}

			//ファイルのバイト数（圧縮後と暗号化後は変わる）
			lZIPFile.Refresh();
			// Stored length is how much the archive grew; for example position 1000 and a final
			// length of 1600 give 600, which differs from the source length once compressed or
			// encrypted.
			inFileMember.ArchiveFileLength = lZIPFile.Length - inFileMember.ArchiveFilePosition;

			//上限テキスト長（圧縮なしは変わらない）
			if (inFileMember.BufferLength == -1)
			{
				// Still -1 when nothing was encrypted or the source was empty, so the raw chunk
				// size is used.
				inFileMember.BufferLength = INIBRGArchive.OriginalBufferSizeBytes;
			}

			return true;
		}

		/// <summary>
		/// ファイルをZIPファイルに保存する。
		/// </summary>
		/// <param name="inFileNumber">ファイル番号</param>
		/// <param name="inFileMember">ファイル</param>
		private Boolean doFileSave2(int inFileNumber, ORGRec_Header_FileMember inFileMember)
		{
			// Progress here counts each pass as half of FileLength: the compress pass adds half of
			// each source chunk, and the encrypt pass adds half of each temp-file chunk on top of
			// FileLength / 2.
			long lTransferredSize = 0;

			/* 圧縮 */

			string lTempZIPFilePath = Path.Combine(TempFileFolderPath, GUID.GetGUID());

			// The first pass writes the source to a temp file named by a new GUID under
			// TempFileFolderPath, with the same true last argument that GZIP members get in
			// doFileSave1.
			using (BinaryWriter lStrmWriter = new BinaryWriter(lTempZIPFilePath, FileShare.None, FileMode.Create, true))
			{
				long lTransferringSize = 0;

				using (BinaryReader lStrmReader = new BinaryReader(inFileMember.FileInfo.FullName, FileShare.Read))
				{
					while (lStrmReader.Read(INIBRGArchive.OriginalBufferSizeBytes))
					{
						//逐次イベント
						if (ZIPEntryEvent != null)
						{
							// Halving is integer and per chunk, so a 4097-byte chunk adds 2048 and
							// the sum can fall slightly below half the source size.
							lTransferringSize = lTransferringSize + lStrmReader.Binary.Length / 2;

							ZIPEntryEventArgs lEventArgs = new ZIPEntryEventArgs(inFileMember.EntryName, inFileNumber, m_Header.FileMemberList.Count, lTransferredSize + lTransferringSize, inFileMember.FileLength);
							ZIPEntryEvent(this, lEventArgs);

							if (lEventArgs.Cancel)
							{
								return false;
							}
						}

						lStrmWriter.Write(lStrmReader.Binary);
					}
				}
			}

			//逐次イベント
			if (ZIPEntryEvent != null)
			{
				// After the compress pass, progress is set to FileLength / 2; for example 1001
				// bytes gives 500.
				lTransferredSize = lTransferredSize + inFileMember.FileLength / 2;

				ZIPEntryEventArgs lEventArgs = new ZIPEntryEventArgs(inFileMember.EntryName, inFileNumber, m_Header.FileMemberList.Count, lTransferredSize, inFileMember.FileLength);
				ZIPEntryEvent(this, lEventArgs);

				if (lEventArgs.Cancel)
				{
					return false;
				}
			}

			/* 暗号化 */

			//ファイルの保存位置
			FileInfo lZIPFile = new FileInfo(this.ZIPFilePath);
			// Position is taken only now, after the temp file is complete, since the archive
			// itself has not grown during the compress pass.
			if (lZIPFile.Exists)
			{
				inFileMember.ArchiveFilePosition = lZIPFile.Length;
			}
			else
			{
				inFileMember.ArchiveFilePosition = 0;
			}

			using (BinaryWriter lStrmWriter = new BinaryWriter(this.ZIPFilePath, FileShare.None, FileMode.Append, false))
			{
				long lTransferringSize = 0;

				// The second pass reads the temp file, so its chunk count and sizes follow that
				// file's size, not FileLength.
				using (BinaryReader lStrmReader = new BinaryReader(lTempZIPFilePath, FileShare.Read))
				{
					while (lStrmReader.Read(INIBRGArchive.OriginalBufferSizeBytes))
					{
						//逐次イベント
						if (ZIPEntryEvent != null)
						{
							// Because these halves come from temp-file bytes, progress may not
							// reach FileLength here; the event after the loop reports FileLength
							// of FileLength.
							lTransferringSize = lTransferringSize + lStrmReader.Binary.Length / 2;

							ZIPEntryEventArgs lEventArgs = new ZIPEntryEventArgs(inFileMember.EntryName, inFileNumber, m_Header.FileMemberList.Count, lTransferredSize + lTransferringSize, inFileMember.FileLength);
							ZIPEntryEvent(this, lEventArgs);

							if (lEventArgs.Cancel)
							{
								return false;
							}
						}

						//暗号化
						Byte[] lBytesEncoded = Crypto.Encode(lStrmReader.Binary);

						//上限テキスト長
						if (inFileMember.BufferLength == -1)
						{
							// Only the first encoded chunk sets BufferLength.
							inFileMember.BufferLength = lBytesEncoded.Length;
						}

						//保存
						lStrmWriter.Write(lBytesEncoded);
					}
				}
			}

			//逐次イベント
			if (ZIPEntryEvent != null)
			{
				// Reports the member as fully transferred, whatever the sums above reached.
				ZIPEntryEventArgs lEventArgs = new ZIPEntryEventArgs(inFileMember.EntryName, inFileNumber, m_Header.FileMemberList.Count, inFileMember.FileLength, inFileMember.FileLength);
				ZIPEntryEvent(this, lEventArgs);

				if (lEventArgs.Cancel)
				{
					return false;
				}
			}

			//ファイルのバイト数（圧縮と暗号化で変わる）
			lZIPFile.Refresh();
			// Length covers only the encrypted data appended in the second pass.
			inFileMember.ArchiveFileLength = lZIPFile.Length - inFileMember.ArchiveFilePosition;

			//上限テキスト長（暗号化は変わる）
			if (inFileMember.BufferLength == -1)
			{
				inFileMember.BufferLength = INIBRGArchive.OriginalBufferSizeBytes;
			}

			// The temp file is removed after the archive length and BufferLength are recorded.
			File.Delete(lTempZIPFilePath);

			return true;
		}

		/// <summary>
		/// エントリ名を指定してファイルを登録する。
		/// </summary>
		/// <param name="inEntryName">エントリ名</param>
		/// <param name="inFilePath">実ファイルパス</param>
		public override void AddFileAsEntryName(String inEntryName, String inFilePath)
		{
			AddFileAsEntryName(inEntryName, new FileInfo(inFilePath));
		}

		/// <summary>
		/// エントリ名を指定してファイルを登録する。
		/// </summary>
		/// <param name="inEntryName">エントリ名</param>
		/// <param name="inFileInfo">実ファイル</param>
		public override void AddFileAsEntryName(String inEntryName, FileInfo inFileInfo)
		{
			//エントリー名が重複する場合はエラー。
			if (ContainsZIPEntry(inEntryName))
			{
				// The check goes through ContainsZIPEntry, a case-sensitive ordinal match against
				// each member's EntryName, so names differing only in case both register.
				throw new UserException("The specified entry name already exists:" + inEntryName);
			}

			//相対パス
			String lFileName = inEntryName;		//ファイル名
			// Splitting on '/' takes the last part as the stored file name and everything before
			// its slash as the relative path: "a/b/c.txt" gives "c.txt" and "a/b", and a name
			// without '/' keeps an empty path.
			string lRelativePath = string.Empty;
			String[] lLocations = inEntryName.Split('/');
			if (lLocations.Length > 1)
			{
				lFileName = lLocations[lLocations.Length - 1];
				lRelativePath = inEntryName.Substring(0, inEntryName.Length - (lFileName.Length + 1));
			}

			//登録する
			m_Header.FileMemberList.Add(new ORGRec_Header_FileMember(m_Header, lFileName, lRelativePath, inFileInfo));
		}

		/// <summary>
		/// ZIPファイルにファイルを登録する。
		/// </summary>
		/// <param name="inFilePath">実ファイルパス</param>
		public override void AddFile(String inFilePath)
		{
			AddFile(new FileInfo(inFilePath));
		}

		/// <summary>
		/// ZIPファイルにファイルを登録する。
		/// </summary>
		/// <param name="inFileInfo">実ファイル</param>
		public override void AddFile(FileInfo inFileInfo)
		{
			// Files added directly get no relative path, so the entry name is just the file's
			// name.
			doAddFile(String.Empty, inFileInfo);
		}

		/// <summary>
		/// ファイル情報をヘッダーに登録する。
		/// </summary>
		/// <param name="inRelativePath">相対パス</param>
		/// <param name="inFileInfo">ファイル情報</param>
		private void doAddFile(String inRelativePath, FileInfo inFileInfo)
		{
			//エントリー名を取得する。
			string lEntryName;
			// With a path, "docs/sub" and "a.txt" give "docs/sub/a.txt".
			if (inRelativePath.Length == 0)
			{
				lEntryName = inFileInfo.Name;
			}
			else
			{
				lEntryName = inRelativePath + "/" + inFileInfo.Name;
			}

			//エントリー名が重複する場合はエラー。
			if (ContainsZIPEntry(lEntryName))
			{
				// A duplicate throws after any earlier files of the same AddFolder call were
				// already added to the header.
				throw new UserException("The specified entry name already exists:" + lEntryName);
			}

			m_Header.FileMemberList.Add(new ORGRec_Header_FileMember(m_Header, inFileInfo.Name, inRelativePath, inFileInfo));
		}

		/// <summary>
		/// フォルダのファイルを格納する。
		/// </summary>
		/// <param name="inFolderPath">フォルダパス</param>
		public override void AddFolder(String inFolderPath)
		{
			AddFolder(new DirectoryInfo(inFolderPath));
		}

		/// <summary>
		/// フォルダのファイルを格納する。
		/// </summary>
		/// <param name="inDirectoryInfo">フォルダ情報</param>
		public override void AddFolder(DirectoryInfo inDirectoryInfo)
		{
			// The folder's own name is the root of every entry path, so a folder named docs yields
			// entries under "docs/".
			doAddFolder(inDirectoryInfo.Name, inDirectoryInfo);
		}

		/// <summary>
		/// フォルダ内のサブフォルダを登録する。
		/// </summary>
		/// <param name="inRelativePath">基準となるフォルダからの相対パス</param>
		/// <param name="inDirectoryInfo">フォルダ</param>
		private void doAddFolder(String inRelativePath, DirectoryInfo inDirectoryInfo)
		{
			//フォルダ内のサブフォルダに対して再帰する。
			foreach (DirectoryInfo lFolder in inDirectoryInfo.GetDirectories())
			{
				// Subfolders are recursed before the folder's own files are added, which fixes the
				// order in which members are written on save.
				doAddFolder(inRelativePath + "/" + lFolder.Name, lFolder);
			}

			//フォルダ内のファイルを登録する。
			foreach (FileInfo lFile in inDirectoryInfo.GetFiles())
			{
				doAddFile(inRelativePath, lFile);
			}
		}

		//--------
		//インデックス
		//--------

		/// <summary>
		/// Entryのリストを返す。
		/// </summary>
		/// <returns>Entry配列</returns>
		public override ZIPEntry[] GetZIPEntries()
		{
			// Each call wraps every member in a new ORGEntry, in the order the save writes them.
			List<ZIPEntry> lList = new List<ZIPEntry>();

			foreach (ORGRec_Header_FileMember lMember in m_Header.FileMemberList)
			{
				lList.Add(new ORGEntry(lMember));
			}

			return lList.ToArray();
		}

		/// <summary>
		/// 目的のファイル情報があるかを確認する。
		/// </summary>
		/// <param name="inEntryName">相対パスを含むファイル名</param>
		/// <returns>あったらtrue</returns>
		public override Boolean ContainsZIPEntry(String inEntryName)
		{
			// Linear scan of the member list, stopping at the first equal name.
			foreach (ORGRec_Header_FileMember lMember in m_Header.FileMemberList)
			{
				if (lMember.EntryName == inEntryName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 目的のファイル情報を返す。
		/// </summary>
		/// <param name="inEntryName">相対パスを含むファイル名</param>
		/// <returns>なかったらnull</returns>
		public override ZIPEntry GetZIPEntry(String inEntryName)
		{
			// Returns a new wrapper for the first matching member, or null when none matches.
			foreach (ORGRec_Header_FileMember lMember in m_Header.FileMemberList)
			{
				if (lMember.EntryName == inEntryName)
				{
					return new ORGEntry(lMember);
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Exception carrying the fixed message "Bad Password".
	/// </summary>
	public class ZIPArchiveBadPasswordException : UserException
	{
		public ZIPArchiveBadPasswordException()
			: base("Bad Password")
		{
		}
	}
}
