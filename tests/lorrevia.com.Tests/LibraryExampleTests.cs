/*
 * Exercises the library calls that the example program makes: password archives under both archive
 * types, AWS credential strings and endpoint settings, mail through a local Python debugging SMTP
 * server, and the LB4 REST retry against an HttpListener. doWriteINI writes settings files into a
 * system's INI folder before the call that reads them, and the LB4 tests also refresh the cached
 * settings. The local servers listen on ports taken from TestEnvironment.GetFreePort and are
 * stopped or disposed before each test ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;
using lorrevia.com.LB4.Common;
using lorrevia.com.UCS.Rest;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The library calls examples/LibraryExample makes, through the library's public members:
    /// archives, mail to a real local SMTP server, AWS helpers, the LB4 REST retry.
    /// </summary>
    public class LibraryExampleTests
    {
        public LibraryExampleTests()
        {
            TestEnvironment.Ensure();
        }

        /// <summary>Writes a settings file of a system's INI folder (Bridge root/INIFile/SystemCD).</summary>
        private static void doWriteINI(string inSystemCD, string inFileName, string inText)
        {
            // The INI folder path for the given system code.
            string l_FolderPath = new BRGEnvironments(inSystemCD).INIFileFolderPath;
            Directory.CreateDirectory(l_FolderPath);
            File.WriteAllText(Path.Combine(l_FolderPath, inFileName), inText);
        }

        /// <summary>
        /// Runs once for each archive type.
        /// </summary>
        [Theory]
        [InlineData(INIBRGArchive.ArchiveTypeCode.Original)]
        [InlineData(INIBRGArchive.ArchiveTypeCode.Ionic)]
        public void WholeArchiveExtractRefusesWrongPasswordAndRestoresTreeWithRightOne(INIBRGArchive.ArchiveTypeCode inArchiveType)
        {
            // Selects the archive type by writing its integer value into the archive settings
            // file.
            doWriteINI(BRGEnvironments.BridgeSystemCD, INIBRGArchive.c_FileName, "[CreateArchiveType]\n" + (int)inArchiveType + "\n");
            string l_FolderPath = TestEnvironment.NewFolder("libexample-archive");
            string l_Docs = Path.Combine(l_FolderPath, "docs");
            Directory.CreateDirectory(Path.Combine(l_Docs, "sub"));
            File.WriteAllText(Path.Combine(l_Docs, "a.txt"), "first");
            // 3000 bytes that are not text: i * 7 wraps past 255, so byte round-trip problems
            // would show up.
            File.WriteAllBytes(Path.Combine(l_Docs, "sub", "b.bin"), Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray());
            string l_ArchivePath = Path.Combine(l_FolderPath, "docs.archive");
            // Archived with the password "right-1".
            using (ZIPArchive l_ZIPArchive = ZIPArchive.GetZIPArchive(ZIPArchive.CompatibilityTypeCode.BridgeStandard, ZIPArchive.CompressLevelCode.Default, "right-1"))
            {
                l_ZIPArchive.AddFolder(l_Docs);
                Assert.True(l_ZIPArchive.SaveAs(l_ArchivePath));
            }

            using (UnZIPArchive l_UnZIPArchive = UnZIPArchive.GetUnZIPArchive(l_ArchivePath, "wrong-1"))
            {
                // A wrong password is accepted when opening and fails only on UnZIP.
                Assert.Throws<ZIPArchiveBadPasswordException>(() => l_UnZIPArchive.UnZIP(Path.Combine(l_FolderPath, "wrong")));
            }
            using (UnZIPArchive l_UnZIPArchive = UnZIPArchive.GetUnZIPArchive(l_ArchivePath, "right-1"))
            {
                Assert.True(l_UnZIPArchive.UnZIP(Path.Combine(l_FolderPath, "right")));
            }
            // The extracted tree keeps the top folder name "docs" under the target folder.
            Assert.Equal("first", File.ReadAllText(Path.Combine(l_FolderPath, "right", "docs", "a.txt")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(l_Docs, "sub", "b.bin")), File.ReadAllBytes(Path.Combine(l_FolderPath, "right", "docs", "sub", "b.bin")));
        }

        [Fact]
        public void DamagedAWSCredentialStringIsRefused()
        {
            string l_CredentialString = AWSCredential.GetCredentialString("AKIAEXAMPLE", "secret/Key+1");
            // Cut to whole blocks (44 Base64 characters = 32 bytes): the padding no longer decrypts.
            Assert.Throws<DecodeException>(() => new AWSCredential(l_CredentialString.Substring(0, 44)));
        }

        [Fact]
        public void AWSEndpointsComeFromTheSettingsFileSortedBySystemName()
        {
            // The first line has a name, a system name, a flag and an S3 endpoint. The second line
            // has only a name and a system name. The lines are written in reverse order to test
            // the sorting.
            doWriteINI(AWSEnvironments.SystemCD, "AWSEnvironments.ini", "[Endpoints]\nLocal Two,zz-local-2,False,s3.local.test\nLocal One,aa-local-1\n");

            AWSEndpoint[] l_Endpoints = AWSEndpoint.AWSEndpoints;
            // Sorted by system name, so "aa-local-1" comes before "zz-local-2". Each entry shows
            // as system/name.
            Assert.Equal(new[] { "aa-local-1/Local One", "zz-local-2/Local Two" }, l_Endpoints.Select(e => e.EditedAWSEndpoint).ToArray());
            // The entry without the extra fields is S3 standard, and its endpoint is built from
            // its system name.
            Assert.True(l_Endpoints[0].S3Standard);
            Assert.Equal("s3-aa-local-1.amazonaws.com", l_Endpoints[0].S3Endpoint);
            Assert.Equal("s3.local.test", l_Endpoints[1].S3Endpoint);
            // Only the standard entry is in the S3-standard list; the other has the flag False and
            // its own endpoint.
            Assert.Equal(new[] { "aa-local-1" }, AWSEndpoint.AWSEndpoints_S3Standard.Select(e => e.SystemName).ToArray());
        }

        /// <summary>Waits up to 5 s until something listens on the port.</summary>
        private static void doWaitForPort(int inPort)
        {
            // Attempts 0 to 50 are made, 100 ms apart, so about 5 seconds. After that the
            // SocketException reaches the test.
            for (int l_Try = 0; ; l_Try++)
            {
                try { using (new TcpClient("127.0.0.1", inPort)) return; }
                catch (SocketException) when (l_Try < 50) { Thread.Sleep(100); }
            }
        }

        [Fact]
        public void MailReachesPythonSMTPServerAndUnreachableServerThrows()
        {
            int l_Port = TestEnvironment.GetFreePort();
            // Python's smtpd DebuggingServer prints each message to standard output. -u turns off
            // buffering so lines arrive as they are written, and -W ignore silences Python
            // warnings.
            ProcessStartInfo l_Info = new ProcessStartInfo("python3", "-W ignore -u -m smtpd -n -c DebuggingServer 127.0.0.1:" + l_Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            StringBuilder l_Received = new StringBuilder();
            ManualResetEventSlim l_MessageEnded = new ManualResetEventSlim();
            using (Process l_Server = Process.Start(l_Info))
            {
                // Null data marks the end of the stream. The lock is needed because the handler
                // runs on another thread, and the END MESSAGE line tells the test that one whole
                // message has arrived.
                l_Server.OutputDataReceived += (s, e) => { if (e.Data == null) return; lock (l_Received) l_Received.AppendLine(e.Data); if (e.Data.Contains("END MESSAGE")) l_MessageEnded.Set(); };
                l_Server.BeginOutputReadLine();
                try
                {
                    doWaitForPort(l_Port);
                    // A 2-second receive timeout keeps a silent server from hanging the check.
                    SMTPCheck l_SMTPCheck = new SMTPCheck("127.0.0.1", l_Port) { ReceiveTimeout = 2000 };
                    // The server answers QUIT only to a line that ends in CRLF.
                    Assert.True(l_SMTPCheck.Check(), l_SMTPCheck.ResultMessage);
                    // 221 is the SMTP reply to QUIT.
                    Assert.Contains("221", l_SMTPCheck.ResultMessage);

                    using (SendMail l_SendMail = new SendMail(SendMail.SendTypeCode.SMTP, "127.0.0.1", l_Port))
                    {
                        l_SendMail.From = "agent@example.com";
                        l_SendMail.Tos = new[] { "admin@example.com", "ops@example.com" };
                        l_SendMail.Subject = "Disk check";
                        l_SendMail.Body = "All disks fine";
                        l_SendMail.Send();
                    }
                    // Waits up to 10 seconds for the server to print the whole message.
                    Assert.True(l_MessageEnded.Wait(10000));
                }
                finally
                {
                    l_Server.Kill();
                    // WaitForExit without a timeout also waits for the redirected output to be
                    // drained, so l_Received is complete when it is read below.
                    l_Server.WaitForExit();
                }
                string l_Message = l_Received.ToString();
                // Both recipients appear in one To header, joined by ", ".
                Assert.Contains("To: admin@example.com, ops@example.com", l_Message);
                // The subject is sent as a Base64 UTF-8 encoded word, so the expected header is
                // built the same way.
                Assert.Contains("Subject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("Disk check")) + "?=", l_Message);
            }

            // The server has exited, so nothing listens on this port and Send throws.
            using (SendMail l_SendMail = new SendMail(SendMail.SendTypeCode.SMTP, "127.0.0.1", l_Port))
            {
                l_SendMail.From = "agent@example.com";
                l_SendMail.Tos = new[] { "admin@example.com" };
                Assert.Throws<System.Net.Mail.SmtpException>(() => l_SendMail.Send());
            }
        }

        /// <summary>LB4API.ini: two retries 100 ms apart.</summary>
        private static void doSetRetries()
        {
            // RetryCount 2 and RetryIntervalMilliseconds 100: at most three attempts.
            doWriteINI(LB4Environments.SystemCD, INILB4API.c_FileName, "[RetryCount]\n2\n[RetryIntervalMilliseconds]\n100\n");
            // Refresh makes the cached settings instance read the file that was just written.
            INILB4API.INIInstance.Refresh();
        }

        [Fact]
        public void LB4CallRetriesUntilTheServerIsUp()
        {
            doSetRetries();
            int l_Port = TestEnvironment.GetFreePort();
            int l_Attempts = 0;
            string l_Auth = null;
            using (HttpListener l_Listener = new HttpListener())
            using (LB4APIControl l_LB4APIControl = new LB4APIControl("127.0.0.1", l_Port, @"A001\#agent", "pw"))
            {
                l_Listener.Prefixes.Add("http://127.0.0.1:" + l_Port + "/");
                // Answers exactly one request, echoing its path as JSON, and then ends, so the
                // Join below returns.
                Thread l_Server = new Thread(() =>
                {
                    HttpListenerContext l_Context = l_Listener.GetContext();
                    l_Auth = l_Context.Request.Headers["x-abm-auth"];
                    byte[] l_Bytes = Encoding.UTF8.GetBytes("{\"Path\":\"" + l_Context.Request.Url.AbsolutePath + "\"}");
                    l_Context.Response.OutputStream.Write(l_Bytes, 0, l_Bytes.Length);
                    l_Context.Response.Close();
                });

                // The first attempt finds no listener and fails. Before the second attempt the
                // listener starts, so the retry succeeds: 2 attempts.
                UCSResultInfo l_Result = l_LB4APIControl.CallAPI_RetryControl(inUCSRestClient =>
                {
                    // The server comes up after the first attempt failed.
                    if (++l_Attempts == 2) { l_Listener.Start(); l_Server.Start(); }
                    return inUCSRestClient.Get("/UCSWebGate2/2018-09-28/Hello");
                });
                l_Server.Join();

                Assert.Equal(2, l_Attempts);
                Assert.Equal(HttpStatusCode.OK, l_Result.HttpStatus);
                Assert.Equal("{\"Path\":\"/UCSWebGate2/2018-09-28/Hello\"}", l_Result.Content);
                // The auth header begins with the user ID and a colon.
                Assert.StartsWith(@"A001\#agent:", l_Auth);
            }
        }

        [Fact]
        public void LB4CallGivesUpAfterTheRetriesOfLB4APIini()
        {
            doSetRetries();
            int l_Attempts = 0;
            // A free port with nothing listening, so every attempt fails.
            using (LB4APIControl l_LB4APIControl = new LB4APIControl("127.0.0.1", TestEnvironment.GetFreePort(), @"A001\#agent", "pw"))
            {
                LB4APIControlException l_Exception = Assert.Throws<LB4APIControlException>(() => l_LB4APIControl.CallAPI_RetryControl(inUCSRestClient =>
                {
                    l_Attempts++;
                    return inUCSRestClient.Get("/UCSWebGate2/2018-09-28/Hello");
                }));
                // One first attempt plus two retries from the settings file: 3.
                Assert.Equal(3, l_Attempts);
                Assert.StartsWith("LB4 API Occurred Exception (Retry Over)", l_Exception.Message);
            }
        }
    }
}
