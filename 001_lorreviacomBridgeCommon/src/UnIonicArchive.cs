/*
 * Wraps a DotNetZip ZipFile that is opened when the reader is constructed, and maps its calls onto
 * the UnZIPArchive members. UnZIP and ExtractFile extract with silent overwrite and turn
 * DotNetZip's BadPasswordException into ZIPArchiveBadPasswordException. doExtractProgress relays
 * the library's extract progress to the base's UnZIP events and hands each handler's Cancel back
 * to the library. The name, number and total it stores at the start of an entry are reused by that
 * entry's byte events. Lookups wrap ZipEntry objects in new IonicEntry instances.
 */
using System.Collections.Generic;

using Ionic.Zip;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ZIP reader backed by DotNetZip's ZipFile. Names without the UTF-8 flag are read as
    /// Shift-JIS, the encoding IonicArchive writes for JapaneseStandard; flagged names are UTF-8
    /// whatever the setting.
    /// </summary>
    public class UnIonicArchive : UnZIPArchive
    {
        #region Members
        /// <summary>
        /// Open ZIP file, set in doInitialize and disposed by doRelease.
        /// </summary>
        private ZipFile m_ZIPFile = null;

        /// <summary>
        /// Name, 1-based number and entry count of the entry being extracted, stored at
        /// Extracting_BeforeExtractEntry so the later byte events of that entry can report them.
        /// </summary>
        private string m_ExtractFileZIPLocation = null;
        private int m_ExtractEntriesNumber = 0;
        private int m_ExtractEntriesTotal = 0;

        /// <summary>
        /// Set by the Extracting_AfterExtractAll progress event, so a cancelled UnZIP returns
        /// false.
        /// </summary>
        private bool m_IsCompleted;
        #endregion

        #region Constructors
        internal UnIonicArchive(string inZIPFilePath)
            : base(inZIPFilePath)
        {
            doInitialize();
        }
        internal UnIonicArchive(string inZIPFilePath, string inPassword)
            : base(inZIPFilePath, inPassword)
        {
            doInitialize();
        }

        private void doInitialize()
        {
            AddRelease(doRelease);

            // The archive is opened here, at construction, so a missing or unreadable file fails
            // when the reader is created rather than at the first extraction.
            m_ZIPFile = ZipFile.Read(ZIPFilePath, new ReadOptions { Encoding = TextEncode.Shift_JIS });

            // An empty password means no password.
            if (Password.Length != 0)
            {
                m_ZIPFile.Password = Password;
            }

            // Also passed to each Extract call below, so files already in the target folder are
            // overwritten either way.
            m_ZIPFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;

            // Progress events
            m_ZIPFile.ExtractProgress += this.doExtractProgress;

            m_IsCompleted = false;
        }

        private void doRelease()
        {
            // The null check is needed because doRelease is registered before ZipFile.Read, which
            // leaves m_ZIPFile null if it throws.
            if (m_ZIPFile != null) m_ZIPFile.Dispose();
        }
        #endregion

        #region Extraction
        /**
         * Extract
         */
        public override bool UnZIP(string inExtractFolderPath)
        {
            // Reset so that a completed earlier UnZIP on this object cannot make a cancelled one
            // report true.
            m_IsCompleted = false;
            try
            {
                m_ZIPFile.ExtractAll(inExtractFolderPath, ExtractExistingFileAction.OverwriteSilently);
            }
            catch (BadPasswordException)
            {
                // This is the same exception type UnORGArchive throws, so callers handle a wrong
                // password alike for both layouts.
                throw new ZIPArchiveBadPasswordException();
            }
            // True only when Extracting_AfterExtractAll was raised during this ExtractAll.
            return m_IsCompleted;
        }

        /**
         * Extract
         */
        public override bool ExtractFile(string inEntryName, string inExtractFolderPath)
        {
            // Checked first because the indexer result below is used without a null check, so a
            // missing entry gives false instead of an exception.
            if (ContainsZIPEntry(inEntryName) == false) return false;

            try
            {
                m_ZIPFile[inEntryName].Extract(inExtractFolderPath, ExtractExistingFileAction.OverwriteSilently);
            }
            catch (BadPasswordException)
            {
                throw new ZIPArchiveBadPasswordException();
            }
            return true;
        }

        /**
         * Extraction progress
         */
        private void doExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            // Before extraction
            if (e.EventType == ZipProgressEventType.Extracting_BeforeExtractAll)
            {
                if (UnZIPStartEvent != null)
                {
                    ZIPStartEventArgs l_Args = new ZIPStartEventArgs();
                    UnZIPStartEvent(this, l_Args);
                    // Copying the handler's Cancel into e lets DotNetZip stop before any entry is
                    // written.
                    e.Cancel = l_Args.Cancel;
                }
            }
            // Next entry
            else if (e.EventType == ZipProgressEventType.Extracting_BeforeExtractEntry)
            {
                m_ExtractFileZIPLocation = e.CurrentEntry.FileName;
                // EntriesExtracted counts finished entries; one more is the 1-based index of the
                // entry being extracted.
                m_ExtractEntriesNumber = e.EntriesExtracted + 1;
                m_ExtractEntriesTotal = e.EntriesTotal;

                if (UnZIPBeforeEntryEvent != null)
                {
                    ZIPBeforeEntryEventArgs l_Args = new ZIPBeforeEntryEventArgs(m_ExtractFileZIPLocation, m_ExtractEntriesNumber, m_ExtractEntriesTotal);
                    UnZIPBeforeEntryEvent(this, l_Args);
                    e.Cancel = l_Args.Cancel;
                }
            }
            // Bytes written
            else if (e.EventType == ZipProgressEventType.Extracting_EntryBytesWritten)
            {
                if (UnZIPEntryEvent != null)
                {
                    ZIPEntryEventArgs l_Args = new ZIPEntryEventArgs(m_ExtractFileZIPLocation, m_ExtractEntriesNumber, m_ExtractEntriesTotal, e.BytesTransferred, e.TotalBytesToTransfer);
                    UnZIPEntryEvent(this, l_Args);
                    e.Cancel = l_Args.Cancel;
                }
            }
            // Completed
            else if (e.EventType == ZipProgressEventType.Extracting_AfterExtractAll)
            {
                if (UnZIPCompleteEvent != null)
                {
                    // Reports the total last stored at Extracting_BeforeExtractEntry.
                    UnZIPCompleteEvent(this, new ZIPCompleteEventArgs(m_ExtractEntriesTotal));
                }
                m_IsCompleted = true;
            }
        }
        #endregion

        #region Lookup
        /**
         * All entries
         */
        public override ZIPEntry[] GetZIPEntries()
        {
            List<ZIPEntry> l_ZIPEntryList = new List<ZIPEntry>();
            foreach (ZipEntry l_ZipEntry in m_ZIPFile)
            {
                l_ZIPEntryList.Add(new IonicEntry(l_ZipEntry));
            }
            return l_ZIPEntryList.ToArray();
        }

        /**
         * Entry exists
         */
        public override bool ContainsZIPEntry(string inEntryName)
        {
            return m_ZIPFile.ContainsEntry(inEntryName);
        }

        /**
         * One entry
         */
        public override ZIPEntry GetZIPEntry(string inEntryName)
        {
            if (ContainsZIPEntry(inEntryName) == false) return null;
            // Each call creates a new IonicEntry around the library's ZipEntry.
            return new IonicEntry(m_ZIPFile[inEntryName]);
        }
        #endregion
    }
}
