/*
 * Tracks one watched log file between polling passes and decides, by comparing the current
 * snapshot with the previous one, whether to read the whole file, only the appended tail, or
 * nothing. NewCache handles a file seen for the first time and reads it from offset 0. MatchCache
 * first runs doSetCondition, which compares last-write ticks, size and a hash of the file, then
 * stores a condition code and a ReadRange, and finally reads according to that range. Each
 * decision is logged through the worker thread's log writer with both snapshots' properties, but a
 * 1Z result is logged only when the previous snapshot held a different, non-empty code.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class WatchCache_LogRotation1 : WatchCacheBase
    {
        #region "Constants"

        /// <summary>
        /// Condition codes stored in PointCondition, one per branch of doSetCondition; 1Z marks an
        /// unchanged file and is the only code doCheckSkipWrite can suppress.
        /// </summary>
        private const string c_PointCondition_1A = "1A";
        private const string c_PointCondition_1B = "1B";
        private const string c_PointCondition_1C = "1C";
        private const string c_PointCondition_1D = "1D";
        private const string c_PointCondition_1E = "1E";
        private const string c_PointCondition_1F = "1F";
        private const string c_PointCondition_1G = "1G";
        private const string c_PointCondition_1H = "1H";
        private const string c_PointCondition_1Z = "1Z";

        #endregion
        #region "Properties & Enums"

        /// <summary>
        /// Byte count passed to GetFileHash when FileHash was made; on the next pass doSetCondition
        /// uses the previous snapshot's value to rehash the current file over the same length, so
        /// the two hashes can be compared.
        /// </summary>
        public int FileHashLength { get; private set; }
        public byte[] FileHash { get; private set; }

        /// <summary>
        /// Set by doSetCondition and acted on by MatchCache: All reads from offset 0, Append reads
        /// from the previous file size, and None reads nothing.
        /// </summary>
        public enum ReadRangeCode
        {
            All = 100, // 全部
            Append = 200, // 追加分
            None = 300, // すべてSKIP
        }

        #endregion
        #region "Main"

        public WatchCache_LogRotation1(WorkerThread inWorkerThread, FileInfo inFileInfo)
            : base(inWorkerThread, inFileInfo)
        {
        }

        public void WriteNewEntry()
        {
            // With PointCondition cleared, EditFileProperty leaves out the condition and range
            // lines, and a later doCheckSkipWrite against this snapshot treats it as having no
            // earlier code.
            PointCondition = string.Empty;
            ReadRange = ReadRangeCode.None;
            WorkerThread.LogWriterForWTC.WriteLogInformationMessage(4000, EditFileProperty());
        }

        #endregion

        #region "for LogWriter"

        public string PointCondition { get; private set; }
        public ReadRangeCode ReadRange { get; private set; }

        public void WriteMatchEntry(string inPointCondition, ReadRangeCode inReadRange, WatchCache_LogRotation1 inBeforeWatchCache_LogRotation1)
        {
            PointCondition = inPointCondition;
            ReadRange = inReadRange;

            if (doCheckSkipWrite(inBeforeWatchCache_LogRotation1))
            {
                return;
            }

            WorkerThread.LogWriterForWTC.WriteLogInformationMessage(4010, inBeforeWatchCache_LogRotation1.EditFileProperty(), EditFileProperty());
        }

        /// <summary>
        /// Returns true only when the current code is 1Z and the previous code is empty or also 1Z.
        /// Example: previous 1B, current 1Z gives false, so the change is logged; on the next pass
        /// previous 1Z, current 1Z gives true, so nothing is logged.
        /// </summary>
        private bool doCheckSkipWrite(WatchCache_LogRotation1 inBeforeWatchCache_LogRotation1)
        {
            if (!string.IsNullOrEmpty(inBeforeWatchCache_LogRotation1.PointCondition))
            {
                if (PointCondition != inBeforeWatchCache_LogRotation1.PointCondition)
                {
                    return false;
                }
            }

            if (PointCondition == c_PointCondition_1Z)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the multi-line text used by log messages 4000 and 4010. Size, write times and
        /// hash are added only when FileFound is true.
        /// </summary>
        public string EditFileProperty()
        {
            StringBuilder myString = new StringBuilder();

            if (!string.IsNullOrEmpty(PointCondition))
            {
                myString.Append("Condition Point : ");
                myString.Append(PointCondition);
                myString.Append(Environment.NewLine);

                myString.Append("Read Range : ");
                myString.Append(ReadRange.ToString());
                myString.Append(Environment.NewLine);
            }

            myString.Append("File Exists : ");
            myString.Append(FileFound);
            myString.Append(Environment.NewLine);

            myString.Append("Folder Path : ");
            myString.Append(FolderPath);
            myString.Append(Environment.NewLine);

            myString.Append("File Name : ");
            myString.Append(FileName);
            myString.Append(Environment.NewLine);

            if (FileFound)
            {
                myString.Append("File Size : ");
                myString.Append(FileControl.EditFileSizeExtension(FileSize));
                myString.Append(Environment.NewLine);

                myString.Append("File Last Write Time(UTC) : ");
                myString.Append(LastWriteTime.ToDisplayDateTimeWithMillisec(false));
                myString.Append(Environment.NewLine);

                myString.Append("File Last Write Time(Ticks) : ");
                myString.Append(LastUpdatedTime_Ticks.ToString("#,##0"));
                myString.Append(Environment.NewLine);

                myString.Append("File Hash : ");
                myString.Append(ConvertMethod.Byte2HexString(FileHash));
                myString.Append(Environment.NewLine);

                myString.Append("File Hash Length : ");
                myString.Append(FileHashLength.ToString("#,##0"));
                myString.Append(Environment.NewLine);
            }

            return myString.ToString();
        }

        #endregion

        #region "Setting"

        public void SetFileHash()
        {
            // The hash covers the current file up to the configured hash length. The cast to int
            // limits this to sizes that fit in an int.
            SetFileHash((int)Math.Min(FileSize, (long)WorkerThread.INITextLogWatch_File.FileHashLength));
        }
        /// <summary>
        /// Stores the length together with the hash so the next pass knows how many bytes the hash
        /// covered.
        /// </summary>
        public void SetFileHash(int inFileHashSize)
        {
            FileHash = GetFileHash(FolderPath, FileName, inFileHashSize);
            FileHashLength = inFileHashSize;
        }

        #endregion

        #region "New and Match"

        /// <summary>
        /// The hash is set before WriteNewEntry so the logged properties include it; reading starts
        /// at offset 0, so a new file is always read in full.
        /// </summary>
        public override bool NewCache()
        {
            SetFileHash();
            WriteNewEntry();
            WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3000, WorkerThread.INITextLogWatch_File.INIFile.INIFileName, FilePath);
            return ReadAndWrite(FolderPath, FileSize, FileName, 0);
        }

        /// <summary>
        /// The cast requires the previous snapshot to be a WatchCache_LogRotation1; any other
        /// WatchCacheBase throws InvalidCastException. With ReadRange None the method returns true
        /// without reading.
        /// </summary>
        public override bool MatchCache(WatchCacheBase inBeforeWatchTargetFile)
        {
            doSetCondition((WatchCache_LogRotation1)inBeforeWatchTargetFile);

            if (ReadRange == ReadRangeCode.All)
            {
                WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3010, WorkerThread.INITextLogWatch_File.INIFile.INIFileName, FilePath);
                return ReadAndWrite(FolderPath, FileSize, FileName, 0);
            }
            else if (ReadRange == ReadRangeCode.Append)
            {
                WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3020, WorkerThread.INITextLogWatch_File.INIFile.INIFileName, FilePath);
                // The previous size is passed as the start offset. Example: previous 1,000 bytes,
                // now 1,500, so ReadAndWrite gets size 1,500 and offset 1,000.
                return ReadAndWrite(FolderPath, FileSize, FileName, inBeforeWatchTargetFile.FileSize);
            }

            return true;
        }

        /// <summary>
        /// Branch order matters: an older last-write time than before takes precedence over any
        /// size change (1A, nothing read), then a larger file, then an equal size, and last a
        /// smaller file.
        /// </summary>
        private void doSetCondition(WatchCache_LogRotation1 inBeforeWatchTargetFile)
        {
            if (inBeforeWatchTargetFile.LastUpdatedTime_Ticks > LastUpdatedTime_Ticks)
            {
                SetFileHash();
                WriteMatchEntry(c_PointCondition_1A, ReadRangeCode.None, inBeforeWatchTargetFile);
            }
            else if (inBeforeWatchTargetFile.FileSize < FileSize)
            {
                SetFileHash();
                byte[] fileHash;
                // Example: with a configured length of 1,024 and a previous file of 300 bytes, the
                // previous hash covers 300 bytes. The file now has 500 bytes and FileHash covers
                // 500, so the first 300 bytes are hashed again for the comparison. A match gives
                // 1B and reads only the tail; a mismatch gives 1C and reads the whole file.
                if (inBeforeWatchTargetFile.FileHashLength < WorkerThread.INITextLogWatch_File.FileHashLength)
                {
                    fileHash = GetFileHash(FolderPath, FileName, inBeforeWatchTargetFile.FileHashLength);
                }
                else
                {
                    fileHash = FileHash;
                }

                if (CheckMethod.CompareBytes(fileHash, inBeforeWatchTargetFile.FileHash))
                {
                    WriteMatchEntry(c_PointCondition_1B, ReadRangeCode.Append, inBeforeWatchTargetFile);
                }
                else
                {
                    WriteMatchEntry(c_PointCondition_1C, ReadRangeCode.All, inBeforeWatchTargetFile);
                }
            }
            else if (inBeforeWatchTargetFile.FileSize == FileSize)
            {
                // Same size but a newer write time: an identical hash leaves the choice to
                // ReadSameSizeUpdateFuture2 (1G full read, or 1H skip), and a different hash gives
                // 1F, a full read.
                if (inBeforeWatchTargetFile.LastUpdatedTime_Ticks < LastUpdatedTime_Ticks)
                {
                    SetFileHash();
                    if (CheckMethod.CompareBytes(FileHash, inBeforeWatchTargetFile.FileHash))
                    {
                        if (WorkerThread.INITextLogWatch_File.ReadSameSizeUpdateFuture2)
                        {
                            WriteMatchEntry(c_PointCondition_1G, ReadRangeCode.All, inBeforeWatchTargetFile);
                        }
                        else
                        {
                            WriteMatchEntry(c_PointCondition_1H, ReadRangeCode.None, inBeforeWatchTargetFile);
                        }
                    }
                    else
                    {
                        WriteMatchEntry(c_PointCondition_1F, ReadRangeCode.All, inBeforeWatchTargetFile);
                    }
                }
                else
                {
                    // 変更無しは、前回内容で上書き
                    FileHash = inBeforeWatchTargetFile.FileHash;
                    FileHashLength = inBeforeWatchTargetFile.FileHashLength;
                    // This branch is reached only with equal ticks and equal size, because an
                    // older time was handled first. The file is not hashed again, so the copied
                    // values carry forward unchanged.
                    WriteMatchEntry(c_PointCondition_1Z, ReadRangeCode.None, inBeforeWatchTargetFile);
                }
            }
            else
            {
                // A smaller file is always hashed again; ReadSmallSizeUpdateFuture2 then chooses
                // between 1D, which reads the whole file, and 1E, which reads nothing.
                SetFileHash();
                if (WorkerThread.INITextLogWatch_File.ReadSmallSizeUpdateFuture2)
                {
                    WriteMatchEntry(c_PointCondition_1D, ReadRangeCode.All, inBeforeWatchTargetFile);
                }
                else
                {
                    WriteMatchEntry(c_PointCondition_1E, ReadRangeCode.None, inBeforeWatchTargetFile);
                }
            }
        }

        #endregion
    }
}
