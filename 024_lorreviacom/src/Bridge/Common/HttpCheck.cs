/*
 * Probes one HTTP URL and reports whether it answered with status 200, recording a readable result
 * message and the round-trip time in milliseconds. The shorter constructors pass their values to
 * the six-argument one and fill in defaults: a 60000 ms timeout, proxy settings from a new
 * WebProxyInfoLevelServer, no Host override, no User-Agent override, and the request URL reused as
 * the display URL. Check builds a fresh HttpWebRequest on each call, calls Refresh on the proxy
 * info before asking it for a proxy, and takes its redirect rules from the INIHTTPCheck instance.
 * Callers read ResultMessage and RoundTripTime after Check returns.
 */
using System;
using System.Net;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 指定したFQDN（ホスト名）のチェック
    /// </summary>
    public class HttpCheck
    {
        private WebProxyInfoBase m_WebProxyInfoBase;
        /// <summary>
        /// Parsed once in the constructor and reused for every request that Check creates.
        /// </summary>
        private Uri m_Uri;
        private string m_URL;
        private string m_HostName;
        /// <summary>
        /// Starts empty. Check overwrites it on every path except the early return for an empty
        /// URL, which leaves the previous message in place.
        /// </summary>
        private string m_ResultMessage = string.Empty;
        private string m_URL4Display;
        private int m_TimeoutMilliseconds;
        /// <summary>
        /// Check resets this to -1 at the start and sets it only on a 200 reply, so every failed
        /// check reads as -1.
        /// </summary>
        private double m_RoundTripTime;

        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get { return m_URL; }
        }

        /// <summary>
        /// Host名
        /// </summary>
        public string HostName
        {
            get { return m_HostName; }
        }

        /// <summary>
        /// User Agent
        /// </summary>
        public string UserAgent
        {
            get;
            private set;
        }

        /// <summary>
        /// 表示用URL
        /// </summary>
        public string URL4Display
        {
            get { return m_URL4Display; }
        }

        /// <summary>
        /// TimeoutMilliseconds
        /// </summary>
        public int TimeoutMilliseconds
        {
            get { return m_TimeoutMilliseconds; }
            set { m_TimeoutMilliseconds = value; }
        }

        /// <summary>
        /// レスポンスメッセージ
        /// </summary>
        public string ResultMessage
        {
            get { return m_ResultMessage; }
        }

        /// <summary>
        /// ラウンドトリップ (Round-trip time)
        /// </summary>
        public double RoundTripTime
        {
            get { return m_RoundTripTime; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HttpCheck(string inURL)
            : this(inURL, 60000, new WebProxyInfoLevelServer())
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HttpCheck(string inURL, int inTimeoutMilliseconds)
            : this(inURL, inTimeoutMilliseconds, new WebProxyInfoLevelServer())
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HttpCheck(string inURL, int inTimeoutMilliseconds, WebProxyInfoBase inWebProxyInfoBase)
            : this(inURL, null, inURL, inTimeoutMilliseconds, inWebProxyInfoBase)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HttpCheck(string inURL, string inHostName, string inURL4Display, int inTimeoutMilliseconds, WebProxyInfoBase inWebProxyInfoBase)
            : this(inURL, inHostName, null, inURL4Display, inTimeoutMilliseconds, inWebProxyInfoBase)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HttpCheck(string inURL, string inHostName, string inUserAgent, string inURL4Display, int inTimeoutMilliseconds, WebProxyInfoBase inWebProxyInfoBase)
        {
            //データ設定
            m_URL = inURL;
            // When this is null, Check leaves the Host header to come from the URL.
            m_HostName = inHostName;
            UserAgent = inUserAgent;
            m_URL4Display = inURL4Display;
            // new Uri throws UriFormatException here if the URL is not an absolute, well-formed
            // URI, so that error reaches the caller of the constructor and not Check.
            m_Uri = new Uri(m_URL);
            m_TimeoutMilliseconds = inTimeoutMilliseconds;
            // The same proxy info object is refreshed and reused by every Check call.
            m_WebProxyInfoBase = inWebProxyInfoBase;
        }

        /// <summary>
        /// Check
        /// </summary>
        public bool Check()
        {
            //Check
            m_RoundTripTime = -1;
            // At this point RoundTripTime is already -1, and ResultMessage keeps whatever an
            // earlier call set.
            if (m_URL.Length == 0)
                return false;

            HttpWebRequest l_WebRequest = (HttpWebRequest)WebRequest.Create(m_Uri);
            // Refresh runs before GetWebProxy so the proxy reflects the current settings.
            // WebProxyInfoLevelServer rereads its ini file here, while the base class Refresh does
            // nothing.
            m_WebProxyInfoBase.Refresh();
            // GetWebProxy returns null when UseProxyServer is false, and a null Proxy makes the
            // request connect without a proxy.
            l_WebRequest.Proxy = m_WebProxyInfoBase.GetWebProxy();
            l_WebRequest.Timeout = m_TimeoutMilliseconds;
            if (m_HostName != null)
                l_WebRequest.Host = m_HostName;
            if (UserAgent != null)
                l_WebRequest.UserAgent = UserAgent;
            // The settings come from one shared instance that reads its ini file once. When keys
            // are missing, redirects are followed up to 50 times.
            INIHTTPCheck l_INIError = INIHTTPCheck.GetInstance();

            l_WebRequest.AllowAutoRedirect = l_INIError.WebRequestAutoRedirect;
            l_WebRequest.MaximumAutomaticRedirections = l_INIError.WebRequestMaximumRedirectCount;

            try
            {
                // The timestamp is taken just before GetResponse, so the round trip covers the
                // whole GetResponse call.
                UTCDateTime l_UTCDateTime = UTCDateTime.NowDateTime;
                using (HttpWebResponse l_HttpWebResponse = (HttpWebResponse)l_WebRequest.GetResponse())
                {
                    // Success codes other than 200, such as 204, are still reported as a protocol
                    // error and return false, and no round-trip time is recorded for them.
                    if (l_HttpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        m_ResultMessage = string.Format("Http Protocol Error{0}URL:{1}{0}Status={2}({3}){0}{4}"
                                                        , Environment.NewLine
                                                        , m_URL4Display
                                                        , l_HttpWebResponse.StatusCode.ToString()
                                                        , ((int)l_HttpWebResponse.StatusCode).ToString()
                                                        , l_HttpWebResponse.StatusDescription);
                        return false;
                    }
                    else
                    {
                        // Example: a start and an end 250 ms apart give RoundTripTime 250.0.
                        TimeSpan l_TimeSpan = UTCDateTime.NowDateTime.DateTime - l_UTCDateTime.DateTime;
                        m_RoundTripTime = l_TimeSpan.TotalMilliseconds;
                        m_ResultMessage = string.Format("Http Reply from {0}: Status={1}({2})"
                                                        , m_URL4Display, l_HttpWebResponse.StatusCode.ToString(), ((int)l_HttpWebResponse.StatusCode).ToString());
                        return true;
                    }
                }
            }
            catch (WebException l_Exception)
            {
                // ProtocolError means the server answered with an error status such as 404 or 500,
                // so a response with a status code is available. Other statuses, such as a timeout
                // or a failed name lookup, are reported by their exception message alone.
                if (l_Exception.Status == WebExceptionStatus.ProtocolError)
                {
                    // The using block disposes the error response after its status line has been
                    // copied into the message.
                    using (HttpWebResponse l_HttpWebResponse = (HttpWebResponse)l_Exception.Response)
                    {
                        m_ResultMessage = string.Format("Http Protocol Error{0}URL:{1}{0}Status={2}({3}){0}{4}"
                                                            , Environment.NewLine
                                                            , m_URL4Display
                                                            , l_HttpWebResponse.StatusCode.ToString()
                                                            , ((int)l_HttpWebResponse.StatusCode).ToString()
                                                            , l_HttpWebResponse.StatusDescription);
                    }
                }
                else
                {
                    m_ResultMessage = string.Format("Http Error{0}URL:{1}{0}{2}"
                                                        , Environment.NewLine
                                                        , m_URL4Display
                                                        , l_Exception.Message);
                }
                return false;
            }
            catch (Exception l_Exception)
            {
                // Any other exception raised inside the try is turned into ResultMessage and
                // returns false instead of propagating. Exceptions from the request setup before
                // the try still reach the caller.
                m_ResultMessage = string.Format("Exception occurred{0}URL:{1}{0}{2}"
                                                    , Environment.NewLine
                                                    , m_URL4Display
                                                    , l_Exception.Message);
                return false;
            }
        }
    }
}
