/*
 * Gives clients for one FQDN and port a set of blocking HTTP verb methods. Each verb records
 * LastHttpMethod and LastUri and lets the subclass add headers through AddHttpHeader. It then
 * fills the lazily created HttpRequestMessage and sends it with an HttpControl command object
 * through a pooled HttpClient borrowed from StackHttpClient. A finally block clears the message,
 * so the next call starts fresh. The borrowed client stays with the instance until release, when
 * it goes back to the pool. Proxy settings are cached in statics shared by every instance, and
 * RefreshProxy resets them together with the idle pool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;
using System.Net;

namespace lorrevia.com.Bridge.Common
{
    public abstract class HttpClientBase : DisposeBase
    {
        public const string ContentTypeString_Json = "application/json";
        public const string ContentTypeString_Form = "application/x-www-form-urlencoded";

        /// <summary>
        /// Both caches are filled on first read and kept until RefreshProxy. StackHttpClient's
        /// constructor reads them when it builds a handler.
        /// </summary>
        private static WebProxyInfoLevelServer s_WebProxyInfoLevelServer = null;
        private static System.Net.IWebProxy s_Proxy = null;

        /// <summary>
        /// Named mutex shared by every instance that is lazily taking its pooled client.
        /// </summary>
        private const string c_WaitMutex = "lorrevia.com.Bridge.Common.HttpClientBase";

        private StackHttpClient m_StackHttpClient = null;
        private HttpRequestMessage m_HttpRequestMessage = null;

        /// <summary>
        /// FQDN, Port and TimeoutMilliseconds pick which pooled client this instance borrows. FQDN
        /// and Port are also the base that GetUri builds on.
        /// </summary>
        public abstract string FQDN { get; }

        public abstract int Port { get; }

        public abstract int TimeoutMilliseconds { get; }

        public static WebProxyInfoLevelServer WebProxyInfoLevelServer
        {
            get
            {
                if (s_WebProxyInfoLevelServer == null) s_WebProxyInfoLevelServer = new WebProxyInfoLevelServer();
                return s_WebProxyInfoLevelServer;
            }
        }

        public static System.Net.IWebProxy Proxy
        {
            get
            {
                if (s_Proxy == null) s_Proxy = WebProxyInfoLevelServer.GetWebProxy();
                return s_Proxy;
            }
        }

        /// <summary>
        /// Only clients built after this call see the new proxy. The idle pooled clients are
        /// disposed so they are not handed out again.
        /// </summary>
        public static void RefreshProxy()
        {
            s_WebProxyInfoLevelServer = null;
            s_Proxy = null;
            StackHttpClient.ClearStackHttpClient();
        }

        public StackHttpClient StackHttpClient
        {
            get
            {
                // Double-checked under the process-wide named mutex. The outer test skips the
                // mutex once a client is held, and the inner test keeps two threads from each
                // borrowing one. The client is matched on this subclass's FQDN, Port and
                // TimeoutMilliseconds, so these must be fixed before first use.
                if (this.m_StackHttpClient == null)
                {
                    using (WaitMutex tmpWaitMutex = new WaitMutex(HttpClientBase.c_WaitMutex, WaitMutex.MutexRangeCode.Process))
                    {
                        if (this.m_StackHttpClient == null) this.m_StackHttpClient = StackHttpClient.GetStackHttpClient(this.FQDN, this.Port, this.TimeoutMilliseconds);
                    }
                }
                return this.m_StackHttpClient;
            }
        }

        public System.Net.Http.HttpRequestMessage HttpRequestMessage
        {
            get
            {
                // Created on demand and dropped after every request. Headers set on it, including
                // those from SetBasicAuthorization, apply to the next request only and must be set
                // again before each one.
                if (this.m_HttpRequestMessage == null) this.m_HttpRequestMessage = new System.Net.Http.HttpRequestMessage();
                return this.m_HttpRequestMessage;
            }
        }

        public void ClearHttpRequestMessage() { this.m_HttpRequestMessage = null; }

        public System.Net.Http.HttpMethod LastHttpMethod { get; private set; }

        /// <summary>
        /// Text form of the URI used by the most recent verb call.
        /// </summary>
        public string LastURL { get { return this.LastUri.ToString(); } }

        public System.Uri LastUri { get; private set; }

        public void SetBasicAuthorization(string inUserID, string inPassword)
        {
            // Example: user "user" and password "pass" give "user:pass", sent as "Basic
            // dXNlcjpwYXNz". Encoding.ASCII turns any non-ASCII character into '?'.
            string tmpValue = System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(string.Format("{0}:{1}", inUserID, inPassword)));
            this.HttpRequestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", tmpValue);
        }

        public HttpClientBase()
        {
            // doRelaae is registered through AddRelease so that releasing this object hands its
            // pooled client back to the pool instead of disposing it.
            this.AddRelease(this.doRelaae);
            this.m_HttpRequestMessage = null;
            this.UserAgent = INIResource.HTTP_UserAgent;
        }

        private void doRelaae()
        {
            // Nothing is returned if no request ever borrowed a client.
            if (this.m_StackHttpClient != null) StackHttpClient.SetStackHttpClient(this.m_StackHttpClient);
        }

        /// <summary>
        /// Called at the start of each verb method on a fresh message, before Method, RequestUri
        /// and Content are set. Overrides add their headers to HttpRequestMessage here.
        /// </summary>
        protected virtual void AddHttpHeader() { }

        protected string UserAgent { get; set; }

        public virtual System.Uri GetUri(string inUri, Dictionary<string, string> inArguments)
        {
            // ConvertMethod.GetURL builds the whole URL, including how the arguments are written,
            // from this client's FQDN and Port plus the given path.
            return new System.Uri(ConvertMethod.GetURL(this.FQDN, this.Port, inUri, inArguments));
        }

        public virtual System.Net.Http.HttpResponseMessage Get(System.Uri inUri)
        {
            try
            {
                // LastHttpMethod and LastUri are set before sending, so HttpResultInfo can report
                // them for this call's response even if the send itself later fails.
                this.LastHttpMethod = System.Net.Http.HttpMethod.Get;
                this.LastUri = inUri;
                this.AddHttpHeader();
                this.HttpRequestMessage.Method = System.Net.Http.HttpMethod.Get;
                this.HttpRequestMessage.RequestUri = inUri;
                this.HttpRequestMessage.Content = null;

                // The finally below clears the message whether the send returns or throws, so
                // headers from one request never carry into the next.
                return this.doSend();
            }
            finally { this.ClearHttpRequestMessage(); }
        }

        public virtual System.Net.Http.HttpResponseMessage Head(System.Uri inUri)
        {
            try
            {
                this.LastHttpMethod = System.Net.Http.HttpMethod.Head;
                this.LastUri = inUri;
                this.AddHttpHeader();
                this.HttpRequestMessage.Method = System.Net.Http.HttpMethod.Head;
                this.HttpRequestMessage.RequestUri = inUri;
                this.HttpRequestMessage.Content = null;

                return this.doSend();
            }
            finally { this.ClearHttpRequestMessage(); }
        }

        /// <summary>
        /// Passes the completion option through to SendAsync instead of using the default
        /// ResponseContentRead.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage Head(System.Uri inUri, System.Net.Http.HttpCompletionOption inHttpCompletionOption)
        {
            try
            {
                this.LastHttpMethod = System.Net.Http.HttpMethod.Head;
                this.LastUri = inUri;
                this.AddHttpHeader();
                this.HttpRequestMessage.Method = System.Net.Http.HttpMethod.Head;
                this.HttpRequestMessage.RequestUri = inUri;
                this.HttpRequestMessage.Content = null;

                return this.doSend(inHttpCompletionOption);
            }
            finally { this.ClearHttpRequestMessage(); }
        }

        public virtual System.Net.Http.HttpResponseMessage Put(System.Uri inUri, System.Net.Http.HttpContent inContent)
        {
            try
            {
                this.LastHttpMethod = System.Net.Http.HttpMethod.Put;
                this.LastUri = inUri;
                this.AddHttpHeader();
                this.HttpRequestMessage.Method = System.Net.Http.HttpMethod.Put;
                this.HttpRequestMessage.RequestUri = inUri;
                this.HttpRequestMessage.Content = inContent;

                return this.doSend();
            }
            finally { this.ClearHttpRequestMessage(); }
        }

        public virtual System.Net.Http.HttpResponseMessage Put(System.Uri inUri, string inContent, string inMediaType)
        {
            // The StringContent is disposed only after Put has returned with the response, so it
            // outlives the send.
            using (System.Net.Http.StringContent tmpContent = new System.Net.Http.StringContent(inContent, System.Text.Encoding.UTF8, inMediaType))
            {
                return this.Put(inUri, tmpContent);
            }
        }

        public virtual System.Net.Http.HttpResponseMessage Put(System.Uri inUri, lorrevia.com.Bridge.Json.JsonBase inJsonBase)
        {
            return this.Put(inUri, inJsonBase.GetJsonString(), HttpClientBase.ContentTypeString_Json);
        }

        public virtual System.Net.Http.HttpResponseMessage Put(System.Uri inUri, System.Collections.Generic.Dictionary<string, string> inFormMembers)
        {
            return this.Put(inUri, HttpClientBase.GetFormPostString(inFormMembers), HttpClientBase.ContentTypeString_Form);
        }

        /// <summary>
        /// Keys are written as given, and only values go through ConvertMethod.UriEncode. Pairs are
        /// joined with '&amp;' in dictionary enumeration order: members a and b give "a=&lt;encoded
        /// a&gt;&amp;b=&lt;encoded b&gt;". An empty dictionary gives an empty string.
        /// </summary>
        public static string GetFormPostString(Dictionary<string, string> inFormMembers)
        {
            bool tmpBol_First = true;
            StringBuilder tmpSB = new StringBuilder();

            foreach (var tmpMember in inFormMembers)
            {
                // The first pair gets no leading '&'; each later pair is prefixed with one.
                if (tmpBol_First) tmpBol_First = false;
                else tmpSB.Append("&");

                tmpSB.Append(tmpMember.Key + "=" + ConvertMethod.UriEncode(tmpMember.Value));
            }

            return tmpSB.ToString();
        }

        /// <summary>
        /// Sends a POST with no body set here. Because the message is recreated after every call,
        /// no body from an earlier request is carried over.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage Post(System.Uri inUri)
        {
            try
            {
                this.LastHttpMethod = System.Net.Http.HttpMethod.Post;
                this.LastUri = inUri;
                this.AddHttpHeader();
                this.HttpRequestMessage.Method = System.Net.Http.HttpMethod.Post;
                this.HttpRequestMessage.RequestUri = inUri;

                return this.doSend();
            }
            finally { this.ClearHttpRequestMessage(); }
        }

        public virtual System.Net.Http.HttpResponseMessage Post(System.Uri inUri, System.Net.Http.HttpContent inContent)
        {
            try
            {
                this.LastHttpMethod = System.Net.Http.HttpMethod.Post;
                this.LastUri = inUri;
                this.AddHttpHeader();
                this.HttpRequestMessage.Method = System.Net.Http.HttpMethod.Post;
                this.HttpRequestMessage.RequestUri = inUri;
                this.HttpRequestMessage.Content = inContent;

                return this.doSend();
            }
            finally { this.ClearHttpRequestMessage(); }
        }

        /// <summary>
        /// The string is wrapped as UTF-8 StringContent, so the Content-Type header is the given
        /// media type with charset=utf-8.
        /// </summary>
        public virtual System.Net.Http.HttpResponseMessage Post(System.Uri inUri, string inContent, string inMediaType)
        {
            using (System.Net.Http.StringContent tmpContent = new System.Net.Http.StringContent(inContent, System.Text.Encoding.UTF8, inMediaType))
            {
                return this.Post(inUri, tmpContent);
            }
        }

        public virtual System.Net.Http.HttpResponseMessage Post(System.Uri inUri, lorrevia.com.Bridge.Json.JsonBase inJsonBase)
        {
            return this.Post(inUri, inJsonBase.GetJsonString(), HttpClientBase.ContentTypeString_Json);
        }

        public virtual System.Net.Http.HttpResponseMessage Post(System.Uri inUri, System.Collections.Generic.Dictionary<string, string> inFormMembers)
        {
            return this.Post(inUri, HttpClientBase.GetFormPostString(inFormMembers), HttpClientBase.ContentTypeString_Form);
        }

        public virtual System.Net.Http.HttpResponseMessage Delete(System.Uri inUri)
        {
            try
            {
                this.LastHttpMethod = System.Net.Http.HttpMethod.Delete;
                this.LastUri = inUri;
                this.AddHttpHeader();
                this.HttpRequestMessage.Method = System.Net.Http.HttpMethod.Delete;
                this.HttpRequestMessage.RequestUri = inUri;
                this.HttpRequestMessage.Content = null;

                return this.doSend();
            }
            finally { this.ClearHttpRequestMessage(); }
        }

        /// <summary>
        /// Runs the blocking send and returns the response it produced; an exception from the send
        /// propagates out of Run.
        /// </summary>
        private System.Net.Http.HttpResponseMessage doSend()
        {
            using (HttpControl_Send tmpHttpControl = new HttpControl_Send(this))
            {
                tmpHttpControl.Run();
                return tmpHttpControl.HttpResponseMessage;
            }
        }

        private System.Net.Http.HttpResponseMessage doSend(System.Net.Http.HttpCompletionOption inHttpCompletionOption)
        {
            using (HttpControl_Send_WithOption tmpHttpControl = new HttpControl_Send_WithOption(this, inHttpCompletionOption))
            {
                tmpHttpControl.Run();
                return tmpHttpControl.HttpResponseMessage;
            }
        }

        public void DownloadFile(System.Uri inUri, string inSaveFilePath)
        {
            // File.Create creates or overwrites the file, which is flushed before it is closed.
            using (System.IO.FileStream tmpFileStream = System.IO.File.Create(inSaveFilePath))
            {
                this.DownloadFile(inUri, tmpFileStream);
                tmpFileStream.Flush();
            }
        }

        /// <summary>
        /// Reads only the headers first, then copies the body straight into the stream, so large
        /// files are never buffered in memory. Like the other methods, this clears the request
        /// message when it finishes.
        /// </summary>
        public void DownloadFile(System.Uri inUri, System.IO.Stream inStream)
        {
            try
            {
                this.LastHttpMethod = System.Net.Http.HttpMethod.Get;
                // Recorded like a GET, so HttpResultInfo can describe a download the same way.
                this.LastUri = inUri;
                this.AddHttpHeader();
                this.HttpRequestMessage.Method = System.Net.Http.HttpMethod.Get;
                this.HttpRequestMessage.RequestUri = inUri;
                this.HttpRequestMessage.Content = null;

                using (HttpControl_Send_WithOption tmpHttpControl_Send = new HttpControl_Send_WithOption(this, System.Net.Http.HttpCompletionOption.ResponseHeadersRead))
                {
                    tmpHttpControl_Send.Run();
                    using (HttpControl_Stream tmpHttpControl_Stream = new HttpControl_Stream(tmpHttpControl_Send.HttpResponseMessage))
                    {
                        tmpHttpControl_Stream.Run();
                        using (System.IO.Stream tmpStream = tmpHttpControl_Stream.Stream)
                        {
                            tmpStream.CopyTo(inStream);
                        }
                    }
                }
            }
            finally { this.ClearHttpRequestMessage(); }
        }

        /// <summary>
        /// Works on any HttpClient passed in; it does not use the pool, AddHttpHeader or the Last
        /// values.
        /// </summary>
        public static System.Net.Http.HttpResponseMessage GetAsync(System.Net.Http.HttpClient inHttpClinet, System.Uri inUri)
        {
            using (HttpControl_Get tmpHttpControl = new HttpControl_Get(inHttpClinet, inUri))
            {
                tmpHttpControl.Run();
                return tmpHttpControl.HttpResponseMessage;
            }
        }

        /// <summary>
        /// Reads a request message's content synchronously through an HttpControl command object;
        /// GetContentBytes does the same for bytes.
        /// </summary>
        public static string GetContentString(System.Net.Http.HttpRequestMessage inHttpRequestMessage)
        {
            using (HttpControl_ContentString_Request tmpHttpControl = new HttpControl_ContentString_Request(inHttpRequestMessage))
            {
                tmpHttpControl.Run();
                return tmpHttpControl.ContentString;
            }
        }

        public static byte[] GetContentBytes(System.Net.Http.HttpRequestMessage inHttpRequestMessage)
        {
            using (HttpControl_ContentBytes_Request tmpHttpControl = new HttpControl_ContentBytes_Request(inHttpRequestMessage))
            {
                tmpHttpControl.Run();
                return tmpHttpControl.ContentBytes;
            }
        }
    }
}
