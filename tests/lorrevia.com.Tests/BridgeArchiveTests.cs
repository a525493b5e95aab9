/*
 * Round-trips a small folder through ZIPArchive and UnZIPArchive once for each writer that
 * BRGArchive.ini can select. doSave writes that INI file first, then builds docs/a.txt and
 * docs/sub/b.bin and saves them as a password-protected archive. The first test checks that only
 * the Original writer's file passes ORGRec_ID.CheckID. It also lists both entries, checks the
 * 1000-byte size and compares the extracted files with their sources. The second test opens the
 * same kind of archive with another password and expects extraction to throw
 * ZIPArchiveBadPasswordException.
 */
using System;
using System.IO;
using System.Linq;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// One class, so the archive type written to BRGArchive.ini is not changed under a running
    /// test.
    /// </summary>
    public class BridgeArchiveTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test case, so Ensure runs before each one.
        /// </summary>
        public BridgeArchiveTests()
        {
            TestEnvironment.Ensure();
        }

        /// <summary>Selects the writer; a 64-byte block makes the ORG writer encrypt in several blocks.</summary>
        private static void doSetArchiveType(INIBRGArchive.ArchiveTypeCode inArchiveType)
        {
            string l_FolderPath = new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath;
            Directory.CreateDirectory(l_FolderPath);
            // Overwrites the whole file on every call. Each section header line is followed by its
            // value line, and the enum is written as its integer.
            File.WriteAllText(Path.Combine(l_FolderPath, INIBRGArchive.c_FileName), "[CreateArchiveType]\n" + (int)inArchiveType + "\n[OriginalBufferSizeBytes]\n64\n");
        }

        /// <summary>docs/a.txt and docs/sub/b.bin under a new folder; returns the docs folder.</summary>
        private static string doMakeFolder(string inFolderPath)
        {
            string l_Docs = Path.Combine(inFolderPath, "docs");
            Directory.CreateDirectory(Path.Combine(l_Docs, "sub"));
            File.WriteAllText(Path.Combine(l_Docs, "a.txt"), "hello archive");
            // The bytes run 0..250 and then repeat; for example, index 251 is 0 and index 999 is
            // 246. Because 251 is prime and not a multiple of 64, no two of the file's 64-byte
            // blocks hold the same bytes.
            File.WriteAllBytes(Path.Combine(l_Docs, "sub", "b.bin"), Enumerable.Range(0, 1000).Select(i => (byte)(i % 251)).ToArray());
            return l_Docs;
        }

        /// <summary>
        /// Both tests build their archive here, so the file always comes from the same content.
        /// docs.archive sits beside the docs folder, not inside it, so AddFolder does not pick it
        /// up.
        /// </summary>
        private static string doSave(INIBRGArchive.ArchiveTypeCode inArchiveType, string inFolderPath)
        {
            // The writer is chosen from the INI file, so it is written before the archive object
            // is created.
            doSetArchiveType(inArchiveType);
            string l_ZIPFilePath = Path.Combine(inFolderPath, "docs.archive");
            using (ZIPArchive l_ZIPArchive = ZIPArchive.GetZIPArchive(ZIPArchive.CompatibilityTypeCode.BridgeStandard, ZIPArchive.CompressLevelCode.Default, "pass-Word1"))
            {
                l_ZIPArchive.AddFolder(doMakeFolder(inFolderPath));
                // SaveAs reports failure by returning false, which fails the test at this point.
                Assert.True(l_ZIPArchive.SaveAs(l_ZIPFilePath));
            }
            return l_ZIPFilePath;
        }

        [Theory]
        [InlineData(INIBRGArchive.ArchiveTypeCode.Original)]
        [InlineData(INIBRGArchive.ArchiveTypeCode.Ionic)]
        public void WritesListsAndExtractsProtectedFolder(INIBRGArchive.ArchiveTypeCode inArchiveType)
        {
            string l_FolderPath = TestEnvironment.NewFolder("archive");
            string l_ZIPFilePath = doSave(inArchiveType, l_FolderPath);

            // Only the Original writer's output is expected to pass CheckID; for Ionic the method
            // must return false.
            Assert.Equal(inArchiveType == INIBRGArchive.ArchiveTypeCode.Original, ORGRec_ID.CheckID(l_ZIPFilePath));

            string l_ExtractFolderPath = Path.Combine(l_FolderPath, "out");
            using (UnZIPArchive l_UnZIPArchive = UnZIPArchive.GetUnZIPArchive(l_ZIPFilePath, "pass-Word1"))
            {
                // Entry names use forward slashes and keep the docs prefix. Ordinal sorting makes
                // the check independent of the order GetZIPEntries returns.
                Assert.Equal(new[] { "docs/a.txt", "docs/sub/b.bin" }, l_UnZIPArchive.GetZIPEntries().Select(e => e.FileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
                Assert.Equal(1000, l_UnZIPArchive.GetZIPEntry("docs/sub/b.bin").UncompressedSize);
                Assert.True(l_UnZIPArchive.UnZIP(l_ExtractFolderPath));
            }
            Assert.Equal("hello archive", File.ReadAllText(Path.Combine(l_ExtractFolderPath, "docs", "a.txt")));
            // The extracted file is compared byte for byte with the source file that doMakeFolder
            // wrote.
            Assert.Equal(File.ReadAllBytes(Path.Combine(l_FolderPath, "docs", "sub", "b.bin")), File.ReadAllBytes(Path.Combine(l_ExtractFolderPath, "docs", "sub", "b.bin")));
        }

        [Theory]
        [InlineData(INIBRGArchive.ArchiveTypeCode.Original)]
        [InlineData(INIBRGArchive.ArchiveTypeCode.Ionic)]
        public void WrongPasswordIsRefused(INIBRGArchive.ArchiveTypeCode inArchiveType)
        {
            string l_FolderPath = TestEnvironment.NewFolder("archive");
            string l_ZIPFilePath = doSave(inArchiveType, l_FolderPath);

            using (UnZIPArchive l_UnZIPArchive = UnZIPArchive.GetUnZIPArchive(l_ZIPFilePath, "wrong"))
            {
                // Opening the archive with a wrong password does not throw; the refusal is
                // expected only when an entry is extracted.
                Assert.Throws<ZIPArchiveBadPasswordException>(() => l_UnZIPArchive.ExtractFile("docs/sub/b.bin", Path.Combine(l_FolderPath, "out")));
            }
        }
    }
}
