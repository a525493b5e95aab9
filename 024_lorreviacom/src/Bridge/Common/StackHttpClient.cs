/*
 * Keeps a process-wide pool of HttpClient instances, each bound to one FQDN, port and timeout.
 * GetStackHttpClient lends a client by removing a matching one from the pool, or builds a new one
 * when none matches. SetStackHttpClient puts a client back, which HttpClientBase does when it is
 * released, so a client on loan is not in the pool until returned. ClearStackHttpClient disposes
 * whatever is idle. All three operations serialize on the same named mutex.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net;

namespace lorrevia.com.Bridge.Common
{
    public class StackHttpClient : DisposeBase
    {
        private static List<StackHttpClient> s_StackHttpClientList = null;

        private const string c_WaitMutex = "lorrevia.com.Bridge.Common.StackHttpClient";

        public static StackHttpClient GetStackHttpClient(string inFQDN, int inPort, int inTimeoutMilliseconds)
        {
            using (WaitMutex tmpWaitMutex = new WaitMutex(StackHttpClient.c_WaitMutex, WaitMutex.MutexRangeCode.Process))
            {
                // The first call ever also configures ServicePointManager and starts an empty
                // pool. The new client it returns joins the pool only when handed back.
                if (StackHttpClient.s_StackHttpClientList == null)
                {
                    StackHttpClient.doSetServicePointManager();
                    StackHttpClient.s_StackHttpClientList = new List<StackHttpClient>();
                    return new StackHttpClient(inFQDN, inPort, inTimeoutMilliseconds);
                }

                StackHttpClient tmpStackHttpClient = null;
                foreach (var tmpItem in StackHttpClient.s_StackHttpClientList)
                {
                    // All three values must match, so the same host with another timeout gets its
                    // own client; Timeout is set on the HttpClient itself.
                    if ((tmpItem.FQDN == inFQDN) && (tmpItem.Port == inPort) && (tmpItem.TimeoutMilliseconds == inTimeoutMilliseconds))
                    {
                        tmpStackHttpClient = tmpItem; break;
                    }
                }

                if (tmpStackHttpClient == null) return new StackHttpClient(inFQDN, inPort, inTimeoutMilliseconds);

                // Removing the match lends it out alone. When nothing matched, a new client was
                // built above and the pool was left unchanged.
                StackHttpClient.s_StackHttpClientList.Remove(tmpStackHttpClient);
                return tmpStackHttpClient;
            }
        }

        private static void doSetServicePointManager()
        {
            // With Expect100Continue off, request bodies are sent without first waiting for a 100
            // Continue reply.
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.ServicePointManager.DefaultConnectionLimit = INIBRGHttpClient.INIInstance.DefaultConnectionLimit;
        }

        public static void SetStackHttpClient(StackHttpClient inStackHttpClient)
        {
            using (WaitMutex tmpWaitMutex = new WaitMutex(StackHttpClient.c_WaitMutex, WaitMutex.MutexRangeCode.Process))
            {
                StackHttpClient.s_StackHttpClientList.Add(inStackHttpClient);
            }
        }

        public static void ClearStackHttpClient()
        {
            using (WaitMutex tmpWaitMutex = new WaitMutex(StackHttpClient.c_WaitMutex, WaitMutex.MutexRangeCode.Process))
            {
                // The list is cleared, not dropped, so a later GetStackHttpClient does not repeat
                // the ServicePointManager setup. Clients on loan are not in the list and are not
                // disposed here.
                if (StackHttpClient.s_StackHttpClientList == null) return;
                foreach (var tmpItem in StackHttpClient.s_StackHttpClientList) tmpItem.Dispose();
                StackHttpClient.s_StackHttpClientList.Clear();
            }
        }

        public string FQDN { get; private set; }
        public int Port { get; private set; }
        public int TimeoutMilliseconds { get; private set; }

        private System.Net.Http.HttpClientHandler HttpClientHandler { get; set; }
        public System.Net.Http.HttpClient HttpClient { get; private set; }

        private StackHttpClient(string inFQDN, int inPort, int inTimeoutMilliseconds)
        {
            this.AddRelease(this.doRelease);

            this.FQDN = inFQDN;
            this.Port = inPort;
            this.TimeoutMilliseconds = inTimeoutMilliseconds;

            {//HttpClientHandler
                this.HttpClientHandler = new System.Net.Http.HttpClientHandler();

                // Redirects are not followed, so a 3xx status reaches the caller as the response.
                this.HttpClientHandler.AllowAutoRedirect = false;
                if (HttpClientBase.WebProxyInfoLevelServer.UseProxyServer)
                {
                    this.HttpClientHandler.UseProxy = true;
                    this.HttpClientHandler.Proxy = HttpClientBase.Proxy;
                }
                else
                {
                    this.HttpClientHandler.UseProxy = false;
                }
            }

            {//HttpClient
                this.HttpClient = new System.Net.Http.HttpClient(this.HttpClientHandler);

                this.HttpClient.Timeout = TimeSpan.FromMilliseconds(this.TimeoutMilliseconds);
                this.HttpClient.MaxResponseContentBufferSize = int.MaxValue;

                // Only the first matching ConnectionLeaseTimeout entry is applied; the loop stops
                // there.
                foreach (var tmpMember in INIBRGHttpClient.INIInstance.ConnectionLeaseTimeoutMembers)
                {
                    if (tmpMember.IsMatch(this.FQDN, this.Port)) { tmpMember.SetConnectionLeaseTimeout(this.FQDN, this.Port); break; }
                }
            }
        }

        private void doRelease()
        {
            // The HttpClient is disposed before its handler, and the null checks make a second
            // release do nothing.
            if (this.HttpClient != null)
            {
                this.HttpClient.Dispose(); this.HttpClient = null;
            }

            if (this.HttpClientHandler != null)
            {
                this.HttpClientHandler.Dispose(); this.HttpClientHandler = null;
            }
        }
    }
}
