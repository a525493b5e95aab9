/*
 * Writes one more warning than a log page holds through BRGLogWriter, into a module folder named
 * with a fresh GUID. It then reads the single daily file back with BRGLogReader, one page at a
 * time. The first page must be full and must not report EOF. The second page must hold only the
 * last record and end the file at page 2. The record count is taken from INIBRGLogSetting rather
 * than assumed to be the 2 the test may write.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using Xunit;

namespace lorrevia.com.Tests
{
    public class BridgeLogTests
    {
        public BridgeLogTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void WriterWritesDailyFileReaderReadsPages()
        {
            // The GUID suffix gives a module folder that no earlier run has written, so
            // Assert.Single sees only the file from this run.
            string l_ModuleName = "BridgeLogTests" + Guid.NewGuid().ToString("N");
            BRGLogWriter l_BRGLogWriter = new BRGLogWriter(BRGEnvironments.BridgeSystemCD, new BRGResource("BRGLogCommon"), l_ModuleName);
            // Only the log file is checked, so event-log output is switched off.
            l_BRGLogWriter.UseWriteEventLog = false;

            // A page of two records keeps the test short; the setting is read once per process, so
            // it only applies when nothing read it before.
            string l_INIFolderPath = new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath;
            Directory.CreateDirectory(l_INIFolderPath);
            string l_INIFilePath = Path.Combine(l_INIFolderPath, INIBRGLogSetting.c_FileName);
            // An existing file is left untouched, so the test works with whatever page size that
            // file holds.
            if (!File.Exists(l_INIFilePath)) File.WriteAllText(l_INIFilePath, "[PageRecordCount]\n2\n");

            // One record more than a page.
            int l_PageRecordCount = INIBRGLogSetting.INIInstance.PageRecordCount;
            // The <= comparison makes PageRecordCount + 1 passes; with 2 it writes records 0, 1
            // and 2.
            for (int l_Index = 0; l_Index <= l_PageRecordCount; l_Index++)
            {
                l_BRGLogWriter.WriteLogWarningMessage(9998, "record " + l_Index);
            }

            string[] l_FilePaths = Directory.GetFiles(Path.Combine(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).LogFolderPath, l_ModuleName));
            string l_FilePath = Assert.Single(l_FilePaths);
            Assert.Matches(@"^UTC\d{8}\.BRGlog$", Path.GetFileName(l_FilePath));

            BRGLogReader l_BRGLogReader = new BRGLogReader(l_FilePath);
            Assert.Equal(l_ModuleName, l_BRGLogReader.BRGLogHeader.ModuleName);

            // Page numbers start at 1.
            l_BRGLogReader.ReadBRGLogFile(1);
            Assert.Equal(l_PageRecordCount, l_BRGLogReader.BRGLogRecords.Length);
            Assert.False(l_BRGLogReader.EOF);
            Assert.Equal(9998, l_BRGLogReader.BRGLogRecords[0].MessageCD);
            Assert.Equal(LogRecTypeCode.Warning, l_BRGLogReader.BRGLogRecords[0].LogRecType);
            // The stored Message is the resource text formatted with the value, so the expected
            // text is built the same way.
            Assert.Equal(new BRGResource("BRGLogCommon").GetMessage(9998, "record 0"), l_BRGLogReader.BRGLogRecords[0].Message);

            l_BRGLogReader.ReadBRGLogFile(2);
            BRGLogRecord l_Last = Assert.Single(l_BRGLogReader.BRGLogRecords);
            // MessageValues keeps the raw value passed to the writer, for example "record 2" when
            // a page holds 2 records.
            Assert.Equal(new[] { "record " + l_PageRecordCount }, l_Last.MessageValues);
            Assert.True(l_BRGLogReader.EOF);
            Assert.Equal(2, l_BRGLogReader.LastPageNumber);
        }
    }
}
