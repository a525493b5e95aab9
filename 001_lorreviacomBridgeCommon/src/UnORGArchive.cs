/*
 * Reads an ORG archive whose header sits at the end of the file. The constructor reads that header
 * once into m_Header, and every later call works from its member list. UnZIP and ExtractFile both
 * go through doExtract, which streams a member's bytes from its recorded position and decrypts
 * AES128 blocks through a CryptoP2 built from the password on first need. A GZIP member is first
 * written to a temporary file and then copied through a second reader to its target. Decode
 * failures and invalid gzip data both become ZIPArchiveBadPasswordException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Reader of the ORG layout ORGArchive writes: the header is found from the end of the file
    /// (header, big-endian header length, file ID), then each member is read back from its
    /// position, decrypted block by block and unzipped.
    /// </summary>
    public class UnORGArchive : UnZIPArchive
    {
        /// <summary>
        /// Size of the big-endian header length field that sits between the header and the file ID.
        /// </summary>
        private const int c_HeaderLengthBytes = 4;

        private ORGRec_Header m_Header;
        /// <summary>
        /// Built lazily by Crypto, so an archive whose members are all unencrypted never creates
        /// one.
        /// </summary>
        private CryptoP2 m_CryptP2;

        /// <summary>
        /// Created on first use from Password, like the writer's.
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

        internal UnORGArchive(string inZIPFilePath)
            : base(inZIPFilePath)
        {
            doInitialize();
        }

        internal UnORGArchive(string inZIPFilePath, string inPassword)
            : base(inZIPFilePath, inPassword)
        {
            doInitialize();
        }

        /// <summary>
        /// Reads the header
        /// </summary>
        private void doInitialize()
        {
            // The offsets are computed from the length of CurrentFileID, so they follow the
            // current ID.
            int l_IDLength = ORGRec_ID.CurrentFileID.Length;
            using (FileStream l_FileStream = new FileStream(ZIPFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // A file shorter than the ID plus the length field cannot hold the tail.
                if (l_FileStream.Length < l_IDLength + c_HeaderLengthBytes) throw new UserException("Invalid ORG archive:" + ZIPFilePath);

                byte[] l_LengthBytes = new byte[c_HeaderLengthBytes];
                // Example: a 10,000-byte file with an 11-byte ID has its length field at bytes
                // 9,985 to 9,988. A header length of 500 then puts the header at 9,485.
                l_FileStream.Position = l_FileStream.Length - l_IDLength - c_HeaderLengthBytes;
                doReadFully(l_FileStream, l_LengthBytes);
                int l_HeaderLength = ConvertMethod.BigEndianBytes2Int(l_LengthBytes);

                long l_HeaderPosition = l_FileStream.Length - l_IDLength - c_HeaderLengthBytes - l_HeaderLength;
                // A negative length from a damaged field, or a length larger than the space before
                // the tail, would place the header before the start of the file.
                if (l_HeaderLength < 0 || l_HeaderPosition < 0) throw new UserException("Invalid ORG archive:" + ZIPFilePath);

                byte[] l_HeaderBytes = new byte[l_HeaderLength];
                l_FileStream.Position = l_HeaderPosition;
                doReadFully(l_FileStream, l_HeaderBytes);
                // Parse checks again the file ID kept inside the header itself.
                m_Header = ORGRec_Header.Parse(l_HeaderBytes);
            }
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked, so it loops. A zero read means end of
        /// file and throws rather than leaving part of the buffer unfilled.
        /// </summary>
        private static void doReadFully(Stream inStream, byte[] inBuffer)
        {
            int l_Offset = 0;
            while (l_Offset < inBuffer.Length)
            {
                int l_Count = inStream.Read(inBuffer, l_Offset, inBuffer.Length - l_Offset);
                if (l_Count == 0) throw new UserException("Unexpected end of ORG archive.");
                l_Offset += l_Count;
            }
        }

        /// <summary>
        /// Extracts every file.
        /// </summary>
        /// <returns>false when cancelled</returns>
        public override bool UnZIP(string inExtractFolderPath)
        {
            if (UnZIPStartEvent != null)
            {
                ZIPStartEventArgs l_EventArgs = new ZIPStartEventArgs();
                UnZIPStartEvent(this, l_EventArgs);
                if (l_EventArgs.Cancel) return false;
            }

            // 1-based number for the events, counted in header order.
            int l_Number = 0;
            foreach (ORGRec_Header_FileMember l_FileMember in m_Header.FileMemberList)
            {
                l_Number++;
                // A cancel in any member ends the run without the complete event, and members
                // already written stay on disk. With duplicate entry names, the later member
                // overwrites the earlier one's file.
                if (!doExtract(l_Number, l_FileMember, inExtractFolderPath)) return false;
            }

            if (UnZIPCompleteEvent != null)
            {
                UnZIPCompleteEvent(this, new ZIPCompleteEventArgs(m_Header.FileMemberList.Count));
            }
            return true;
        }

        /// <summary>
        /// Extracts one file.
        /// </summary>
        /// <returns>false when the entry is missing or cancelled</returns>
        public override bool ExtractFile(string inEntryName, string inExtractFolderPath)
        {
            int l_Number = 0;
            foreach (ORGRec_Header_FileMember l_FileMember in m_Header.FileMemberList)
            {
                l_Number++;
                // The first member with that entry name is used. A name that matches none returns
                // false without raising any event.
                if (l_FileMember.EntryName == inEntryName) return doExtract(l_Number, l_FileMember, inExtractFolderPath);
            }
            return false;
        }

        /// <summary>
        /// Writes one member to "folder/relative path/name". The member bytes are decrypted
        /// block by block (BufferLength each); a compressed member goes through a temporary file
        /// and is unzipped from there.
        /// </summary>
        private bool doExtract(int inFileNumber, ORGRec_Header_FileMember inFileMember, string inExtractFolderPath)
        {
            if (UnZIPBeforeEntryEvent != null)
            {
                ZIPBeforeEntryEventArgs l_EventArgs = new ZIPBeforeEntryEventArgs(inFileMember.EntryName, inFileNumber, m_Header.FileMemberList.Count);
                UnZIPBeforeEntryEvent(this, l_EventArgs);
                if (l_EventArgs.Cancel) return false;
            }

            // An encrypted member cannot be read without a password.
            if (inFileMember.EncryptType == ORGArchive.EncryptTypeCode.AES128 && Password.Length == 0)
            {
                throw new ZIPArchiveBadPasswordException();
            }

            // The "/" separators of EntryName become the platform separator, and the member's
            // folder is created before writing.
            string l_FilePath = Path.Combine(inExtractFolderPath, inFileMember.EntryName.Replace('/', Path.DirectorySeparatorChar));
            FileControl.CreateFolder(Path.GetDirectoryName(l_FilePath));

            bool l_Compressed = inFileMember.CompressType == ORGArchive.CompressTypeCode.GZIP;
            // An uncompressed member is decrypted straight into its target. A compressed one is
            // decrypted into a GUID-named file under TempFileFolderPath.
            string l_RawFilePath = l_Compressed ? Path.Combine(TempFileFolderPath, GUID.GetGUID()) : l_FilePath;

            // Decrypt
            using (BinaryWriter l_StrmWriter = new BinaryWriter(l_RawFilePath, FileShare.None, FileMode.Create))
            {
                using (BinaryReader l_StrmReader = new BinaryReader(ZIPFilePath, inFileMember.ArchiveFilePosition, FileShare.Read))
                {
                    long l_Remain = inFileMember.ArchiveFileLength;
                    while (l_Remain > 0)
                    {
                        // Example: an ArchiveFileLength of 2,500,000 with a BufferLength of
                        // 1,048,576 gives reads of 1,048,576, 1,048,576 and 402,848 bytes. Each
                        // block must be read whole so it can be decoded as one unit.
                        int l_ReadSize = (int)Math.Min(inFileMember.BufferLength, l_Remain);
                        if (!l_StrmReader.Read(l_ReadSize)) throw new UserException("Unexpected end of ORG archive.");
                        // Subtracts the length actually returned, not the length asked for.
                        l_Remain -= l_StrmReader.Binary.Length;

                        if (inFileMember.EncryptType == ORGArchive.EncryptTypeCode.AES128)
                        {
                            l_StrmWriter.Write(doDecode(l_StrmReader.Binary));
                        }
                        else
                        {
                            l_StrmWriter.Write(l_StrmReader.Binary);
                        }

                        // For an uncompressed member, progress counts archive bytes against
                        // ArchiveFileLength. A compressed member reports progress only during the
                        // second pass.
                        if (!l_Compressed && !doEntryEvent(inFileNumber, inFileMember, inFileMember.ArchiveFileLength - l_Remain, inFileMember.ArchiveFileLength)) return false;
                    }
                }
            }

            // Unzip
            if (l_Compressed)
            {
                using (BinaryWriter l_StrmWriter = new BinaryWriter(l_FilePath, FileShare.None, FileMode.Create))
                {
                    using (BinaryReader l_StrmReader = new BinaryReader(l_RawFilePath, FileShare.Read, true))
                    {
                        long l_Transferred = 0;
                        try
                        {
                            // The block size is read from BRGArchive.ini at each loop test.
                            while (l_StrmReader.Read(INIBRGArchive.OriginalBufferSizeBytes))
                            {
                                l_StrmWriter.Write(l_StrmReader.Binary);
                                l_Transferred += l_StrmReader.Binary.Length;
                                // Here progress counts output bytes against the original
                                // FileLength.
                                if (!doEntryEvent(inFileNumber, inFileMember, l_Transferred, inFileMember.FileLength)) return false;
                            }
                        }
                        catch (InvalidDataException)
                        {
                            // Data decoded with a wrong password rarely passes the padding check
                            // but is no gzip stream.
                            throw new ZIPArchiveBadPasswordException();
                        }
                    }
                }
                // The temporary file is deleted only after the second pass finishes.
                File.Delete(l_RawFilePath);
            }

            return true;
        }

        /// <summary>
        /// Decodes one block; a wrong password shows as a decode failure.
        /// </summary>
        private byte[] doDecode(byte[] inBytes)
        {
            try
            {
                // On the first AES128 block, this access creates the CryptoP2.
                return Crypto.Decode(inBytes);
            }
            catch (DecodeException)
            {
                // Both decode failures map to one exception, matching what UnIonicArchive throws
                // for a wrong password.
                throw new ZIPArchiveBadPasswordException();
            }
            catch (CryptographicException)
            {
                throw new ZIPArchiveBadPasswordException();
            }
        }

        private bool doEntryEvent(int inFileNumber, ORGRec_Header_FileMember inFileMember, long inBytesTransferred, long inTotalBytesToTransfer)
        {
            // With no handler there is nothing that can cancel, so extraction continues.
            if (UnZIPEntryEvent == null) return true;

            ZIPEntryEventArgs l_EventArgs = new ZIPEntryEventArgs(inFileMember.EntryName, inFileNumber, m_Header.FileMemberList.Count, inBytesTransferred, inTotalBytesToTransfer);
            UnZIPEntryEvent(this, l_EventArgs);
            return !l_EventArgs.Cancel;
        }

        /// <summary>
        /// Returns every entry.
        /// </summary>
        public override ZIPEntry[] GetZIPEntries()
        {
            List<ZIPEntry> l_List = new List<ZIPEntry>();
            foreach (ORGRec_Header_FileMember l_Member in m_Header.FileMemberList)
            {
                l_List.Add(new ORGEntry(l_Member));
            }
            return l_List.ToArray();
        }

        /// <summary>
        /// Whether the entry exists.
        /// </summary>
        public override bool ContainsZIPEntry(string inEntryName)
        {
            // Linear scan through GetZIPEntry, which builds an ORGEntry that is then discarded.
            return GetZIPEntry(inEntryName) != null;
        }

        /// <summary>
        /// Returns the entry.
        /// </summary>
        /// <returns>null when missing</returns>
        public override ZIPEntry GetZIPEntry(string inEntryName)
        {
            foreach (ORGRec_Header_FileMember l_Member in m_Header.FileMemberList)
            {
                // With duplicate entry names the first match wins, as it does in ExtractFile.
                if (l_Member.EntryName == inEntryName) return new ORGEntry(l_Member);
            }
            return null;
        }
    }
}
