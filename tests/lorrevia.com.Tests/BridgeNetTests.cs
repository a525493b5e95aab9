/*
 * Tests the Bridge REST client and mail classes against local servers that run on background
 * threads. The REST test serves three requests from an HttpListener and picks the answer from the
 * path suffix: 200 with a JSON body, 400 with a JsonErrorInfo body, or 401 with no body. It
 * records each request's message-ID header so it can be compared with the results. The mail test
 * runs a raw TCP sink for two sessions, used first by SMTPCheck and then by SendMail, and decodes
 * the base64 body the sink captured. A last test points SMTPCheck at a port with no listener and
 * checks its failure text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Mail;
using lorrevia.com.Bridge.Rest;
using Xunit;

namespace lorrevia.com.Tests
{
    public class BridgeNetTests
    {
        public BridgeNetTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void RestClientMapsStatusCodes()
        {
            int l_Port = TestEnvironment.GetFreePort();
            string l_ErrorJson = JsonErrorInfo.GetJsonString(new JsonErrorInfo("E100", "NodeCD", "bad node"));
            // The server thread fills this array, and the test reads it only after Join, which
            // makes the writes visible.
            string[] l_MessageIDs = new string[3];
            using (HttpListener l_Listener = new HttpListener())
            {
                l_Listener.Prefixes.Add("http://127.0.0.1:" + l_Port + "/");
                l_Listener.Start();
                // Answers exactly three requests in arrival order and then ends, so Join returns
                // once the third response is closed.
                Thread l_Server = new Thread(() =>
                {
                    for (int l_Index = 0; l_Index < 3; l_Index++)
                    {
                        HttpListenerContext l_Context = l_Listener.GetContext();
                        l_MessageIDs[l_Index] = l_Context.Request.Headers[BRGRestClient.CustomHead_MessageID];
                        string l_Path = l_Context.Request.Url.AbsolutePath;
                        // A path ending in ok gets a JSON result, one ending in bad gets the error
                        // JSON, and any other path gets an empty body with status 401.
                        string l_Body = l_Path.EndsWith("/ok") ? "{\"Result\":1}" : l_Path.EndsWith("/bad") ? l_ErrorJson : string.Empty;
                        l_Context.Response.StatusCode = l_Path.EndsWith("/ok") ? 200 : l_Path.EndsWith("/bad") ? 400 : 401;
                        byte[] l_Bytes = Encoding.UTF8.GetBytes(l_Body);
                        l_Context.Response.OutputStream.Write(l_Bytes, 0, l_Bytes.Length);
                        // Closing the response completes it, which lets the client's Get return.
                        l_Context.Response.Close();
                    }
                });
                l_Server.Start();

                using (BRGRestClient l_Client = new BRGRestClient("127.0.0.1", l_Port, 10000))
                {
                    BRGResultInfo l_OK = l_Client.Get("/api/ok");
                    Assert.Equal(HttpStatusCode.OK, l_OK.HttpStatus);
                    Assert.Equal("{\"Result\":1}", l_OK.Content);

                    BRGResultInfo l_Bad = l_Client.Get("/api/bad");
                    Assert.Equal(HttpStatusCode.BadRequest, l_Bad.HttpStatus);
                    // The 400 body is parsed back with JsonErrorInfo.GetObject and must carry the
                    // code it was built with.
                    Assert.Equal("E100", JsonErrorInfo.GetObject(l_Bad.Content).Errors[0].ErrorCD);

                    BRGResultInfo l_Unauthorized = l_Client.Get("/api/auth");
                    Assert.Equal(HttpStatusCode.Unauthorized, l_Unauthorized.HttpStatus);
                    // BRGRestException builds its message from the result's status name and
                    // number.
                    Assert.Contains("Http Status : Unauthorized(401)", new BRGRestException(l_Unauthorized).Message);

                    // Joins before reading l_MessageIDs, so all three header values are in place.
                    l_Server.Join();
                    // Each request carries its own message ID, and the result keeps it.
                    Assert.Equal(l_Unauthorized.MessageID, l_MessageIDs[2]);
                    Assert.NotEqual(l_MessageIDs[0], l_MessageIDs[1]);
                }
            }
        }

        /// <summary>
        /// Minimal SMTP sink: greets, answers every command, takes one DATA block; returns what
        /// it received.
        /// </summary>
        private static Thread doStartSMTPSink(TcpListener inListener, int inSessions, StringBuilder outReceived)
        {
            // A single thread serves inSessions connections one after another. A second client
            // waits in the listener's backlog until the first session has closed.
            Thread l_Thread = new Thread(() =>
            {
                for (int l_Session = 0; l_Session < inSessions; l_Session++)
                {
                    using (TcpClient l_Client = inListener.AcceptTcpClient())
                    using (NetworkStream l_Stream = l_Client.GetStream())
                    using (StreamReader l_Reader = new StreamReader(l_Stream, Encoding.ASCII))
                    using (StreamWriter l_Writer = new StreamWriter(l_Stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                    {
                        l_Writer.WriteLine("220 sink ready");
                        string l_Line;
                        // Any line other than QUIT or DATA gets a 250 reply, so greeting, MAIL and
                        // RCPT commands are all accepted.
                        while ((l_Line = l_Reader.ReadLine()) != null)
                        {
                            string l_Command = l_Line.ToUpperInvariant();
                            // QUIT ends the session; the using blocks close the connection and the
                            // for loop accepts the next client.
                            if (l_Command.StartsWith("QUIT")) { l_Writer.WriteLine("221 bye"); break; }
                            // After the 354 reply, every line up to the lone dot is appended to
                            // outReceived. The 250 reply below then answers the end of the data.
                            if (l_Command.StartsWith("DATA"))
                            {
                                l_Writer.WriteLine("354 go ahead");
                                while ((l_Line = l_Reader.ReadLine()) != null && l_Line != ".") outReceived.AppendLine(l_Line);
                            }
                            l_Writer.WriteLine("250 OK");
                        }
                    }
                }
            });
            l_Thread.Start();
            return l_Thread;
        }

        [Fact]
        public void SendMailReachesSinkAndSMTPCheckTalksToIt()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            TcpListener l_Listener = new TcpListener(IPAddress.Loopback, 0);
            l_Listener.Start();
            int l_Port = ((IPEndPoint)l_Listener.LocalEndpoint).Port;
            StringBuilder l_Received = new StringBuilder();
            // Two sessions are needed: the first for SMTPCheck and the second for SendMail.
            Thread l_Sink = doStartSMTPSink(l_Listener, 2, l_Received);
            try
            {
                SMTPCheck l_SMTPCheck = new SMTPCheck("127.0.0.1", l_Port);
                Assert.True(l_SMTPCheck.Check());
                // ResultMessage includes the greeting line the sink sent.
                Assert.Contains("220 sink ready", l_SMTPCheck.ResultMessage);

                using (SendMail l_SendMail = new SendMail(SendMail.SendTypeCode.SMTP, "127.0.0.1", l_Port))
                {
                    l_SendMail.From = "agent@example.com";
                    l_SendMail.Tos = new[] { "admin@example.com" };
                    l_SendMail.Subject = "Bridge test";
                    l_SendMail.Body = "Body line";
                    l_SendMail.Send();
                }
                // Joining waits until both sessions have ended, so the captured message is
                // complete before it is read.
                l_Sink.Join();
                string l_Message = l_Received.ToString();
                Assert.Contains("To: admin@example.com", l_Message);
                // The body goes out in UTF-8 (the default Body_MailEncoding), base64 encoded.
                string l_Body = l_Message.Substring(l_Message.IndexOf("\n\n", StringComparison.Ordinal)).Trim();
                // Trim strips the line breaks around the body before it is decoded.
                Assert.Equal("Body line", Encoding.UTF8.GetString(Convert.FromBase64String(l_Body)));
            }
            finally
            {
                // The listener is stopped in finally, so the port is freed even when an assertion
                // fails.
                l_Listener.Stop();
            }
        }

        [Fact]
        public void SMTPCheckReportsClosedPort()
        {
            // No listener is opened on this port, so the connection is refused and Check returns
            // false.
            SMTPCheck l_SMTPCheck = new SMTPCheck("127.0.0.1", TestEnvironment.GetFreePort());
            Assert.False(l_SMTPCheck.Check());
            Assert.StartsWith("The SMTP server 127.0.0.1:", l_SMTPCheck.ResultMessage);
            Assert.Contains("could not be checked", l_SMTPCheck.ResultMessage);
        }
    }
}
