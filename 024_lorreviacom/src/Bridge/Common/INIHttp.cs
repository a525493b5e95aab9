/*
 * Fetches an INI file over HTTP and parses its lines into the records of INIBase. The
 * four-argument constructor, which the shorter ones call with false defaults, stores the settings
 * and loads at once. doLoad tries each configured server in turn, pinging it first, builds the URL
 * with doGetURL and hands it to doURL. doURL retries doGetINIHttp and ends in one of four ways: it
 * loads the records, loads an empty file, moves on to the next server, or fails. Exists reports
 * whether the last request that reached a server found the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// Httpサーバ上のINIファイルのロードを扱います。
    /// </summary>
    public class INIHttp : INIBase {
        //------------------------------------------------------------------------------------
        private const string c_ClassName = "INIHttp";
        //------------------------------------------------------------------------------------
        //コンストラクタで指定
        private BRGEnvironments m_BRGEnvironments;
        /// <summary>
        /// Used as the last segment of the request URL.
        /// </summary>
        private string m_INIFileName;
        //その他クラス変数
        private bool m_Exists;
        /// <summary>
        /// Read by doURL when the server answers 404.
        /// </summary>
        private bool m_ThrowFileNotFoundException;
        //------------------------------------------------------------------------------------
        //--プロパティ
        //------------------------------------------------------------------------------------
        /// <summary>
        /// 対象BRGEnvironmentsを返します。
        /// </summary>
        public BRGEnvironments BRGEnvironments {
            get { return m_BRGEnvironments; }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// 対象INIファイル名を返します。
        /// </summary>
        public string INIFileName {
            get { return m_INIFileName; }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// File が存在する場合は true を返します。
        /// </summary>
        public bool Exists {
            get { return m_Exists; }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// 存在しないファイルを指定したときの動作を定義します。
        /// </summary>
        public bool ThrowFileNotFoundException {
            get { return m_ThrowFileNotFoundException; }
            set { m_ThrowFileNotFoundException = value; }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// HTTPサービス上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inBRGEnvironments">BRGEnvironments</param>
        /// <param name="inFileName">端末上のINIファイル名を指定します。既存ファイルも可能。</param>
        public INIHttp(BRGEnvironments inBRGEnvironments, string inFileName)
            : this(inBRGEnvironments, inFileName, false, false) {
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// HTTPサービス上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inBRGEnvironments">BRGEnvironments</param>
        /// <param name="inINIFileName">端末上のINIファイル名を指定します。既存ファイルも可能。</param>
        /// <param name="inThrowNotFoundException">存在しない場合に例外が発生します。</param>
        public INIHttp(BRGEnvironments inBRGEnvironments, string inINIFileName, bool inThrowNotFoundException)
            : this(inBRGEnvironments, inINIFileName, inThrowNotFoundException, false) {
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// HTTPサービス上のINIファイルのインスタンスを作成します。
        /// 例外の処理を指定します。
        /// </summary>
        /// <param name="inBRGEnvironments">BRGEnvironments</param>
        /// <param name="inINIFileName">端末上のINIファイル名を指定します。既存ファイルも可能。</param>
        /// <param name="inThrowFileNotFoundException">INIファイルが存在しない場合に例外が発生します。</param>
        /// <param name="inThrowKeywordNotFoundException">INIファイル内にキーワードが存在しない場合に例外が発生します。</param>
        public INIHttp(BRGEnvironments inBRGEnvironments, string inINIFileName, bool inThrowFileNotFoundException, bool inThrowKeywordNotFoundException)
            : base(c_ClassName, inINIFileName, inThrowKeywordNotFoundException) {
            m_ThrowFileNotFoundException = inThrowFileNotFoundException;
            m_BRGEnvironments = inBRGEnvironments;
            m_INIFileName = inINIFileName;
            // Loading happens inside the constructor, so constructing an instance can throw when
            // no server is reachable or, with the file flag set, when the file is missing.
            this.doLoad();
        }
        //------------------------------------------------------------------------------------
        private void doLoad() {
            string l_URL;
            // Servers are tried in list order. A server that fails the ping, or whose request
            // reports ConnectFailure, is skipped without retrying, and the first server that
            // answers with the file or a 404 ends the search.
            foreach (string l_FQDN in BRGEnvironments.INIHttpFQDNs) {
                if (new PingCheck(l_FQDN, BRGEnvironments.INIHttpTimeoutMilliseconds_Ping).Check()) {
                    l_URL = this.doGetURL(l_FQDN);
                    if (this.doURL(l_URL)) {
                        return;
                    }
                }
            }
            // Reached only when no server succeeded; an empty server list gets its own message.
            if (BRGEnvironments.INIHttpFQDNs.Length == 0) {
                throw new UserException("INIHttp Server is not defined.");
            }
            StringBuilder l_FQDNs = new StringBuilder();
            l_FQDNs.Append(BRGEnvironments.INIHttpFQDNs[0]);
            // Joins the names with commas, so servers a and b give "a,b", appended directly after
            // the message text.
            for (int l_SEQ = 1; l_SEQ < BRGEnvironments.INIHttpFQDNs.Length; l_SEQ++) {
                l_FQDNs.Append("," + BRGEnvironments.INIHttpFQDNs[l_SEQ]);
            }
            throw new UserException("INIHttp Server is not Available." + l_FQDNs.ToString());
        }
        private string doGetURL(string inFQDN) {
            StringBuilder l_URL = new StringBuilder();
            // The URL is GetURIString(FQDN, port) + "/" + site name + "/" + SystemCD + "/" + file
            // name. For site ini, system S1 and file app.ini it ends in /ini/S1/app.ini.
            l_URL.Append(ConvertMethod.GetURIString(inFQDN, BRGEnvironments.INIHttpPort));
            l_URL.Append("/" + BRGEnvironments.INIHttpSiteName + "/" + m_BRGEnvironments.SystemCD);
            l_URL.Append("/" + m_INIFileName);
            return l_URL.ToString();
        }
        private bool doURL(string inURL) {
            int l_retry_count = 0;
            string[] l_Lines;
            GetINIHttpResultType l_Result;
            // Connection failures return false at once, while every other exception is retried.
            // With INIHttpRetryCount 2, failures at counts 0, 1 and 2 sleep and retry, and a
            // failure at count 3 throws, which allows up to RetryCount + 2 attempts.
            while (true) {
                try {
                    l_Result = this.doGetINIHttp(inURL, out l_Lines);
                    if (l_Result == GetINIHttpResultType.ConnectFailure) {
                        m_Exists = false;
                        return false;
                    }
                    if (l_Result == GetINIHttpResultType.Success) {
                        m_Exists = true;
                    }
                    else {
                        // This UserException is thrown inside the try, so the catch below treats
                        // it like any other failure: it is retried and finally surfaces wrapped in
                        // the "Http Error" exception.
                        if (this.m_ThrowFileNotFoundException) {
                            throw new UserException("INIFile Not Found!" + Environment.NewLine + inURL);
                        }
                        m_Exists = false;
                        // A 404 with no exception configured loads an empty array and still
                        // returns true, so doLoad stops at this server.
                        l_Lines = new string[0];//空配列
                    }
                    // Exceptions thrown by the base class while parsing also land in the catch and
                    // are retried.
                    this.LoadINIRecordStrings(l_Lines);
                    return true;
                }
                catch (Exception l_Err) {
                    if (l_retry_count > BRGEnvironments.INIHttpRetryCount) {
                        throw new UserException("Http Error : " + inURL, l_Err);
                    }
                }
                l_retry_count++;
                Thread.Sleep(BRGEnvironments.INIHttpRetryIntervalMilliseconds);
            }
        }
        private enum GetINIHttpResultType {
            Success,
            NotFound,
            ConnectFailure,
        }
        /// <summary>
        /// Reads the whole body line by line as Shift_JIS. A WebException with ProtocolError and
        /// status 404 gives NotFound, and ConnectFailure gives ConnectFailure; every other failure,
        /// including other HTTP error codes and timeouts, is rethrown for doURL to retry.
        /// outRecordStrings is null for both non-success results.
        /// </summary>
        private GetINIHttpResultType doGetINIHttp(string inURL, out string[] outRecordStrings) {
            //プロトコルリクエスト作成
            HttpWebRequest l_iGetHttpWReq = (HttpWebRequest)WebRequest.Create(inURL);
            l_iGetHttpWReq.Timeout = BRGEnvironments.INIHttpTimeoutMilliseconds_Http;
            try {
                //リクエストを送信し、レスポンスを取得
                using (HttpWebResponse l_iGetHttpWResp = (HttpWebResponse)l_iGetHttpWReq.GetResponse()) {
                    using (Stream l_iGStream = l_iGetHttpWResp.GetResponseStream()) {
                        using (StreamReader l_iGStremReader = new StreamReader(l_iGStream, TextEncode.Shift_JIS)) {
                            List<string> l_listAtHtml = new List<string>();
                            while (true) {
                                string l_iGStrLine = l_iGStremReader.ReadLine();
                                if (l_iGStrLine == null) {
                                    break;
                                }
                                l_listAtHtml.Add(l_iGStrLine);
                            }
                            outRecordStrings = l_listAtHtml.ToArray();
                            return GetINIHttpResultType.Success;
                        }//using
                    }//using
                }//using
            }
            catch (System.Net.WebException wex) {
                // Other status codes under ProtocolError fall past the ConnectFailure test and are
                // rethrown.
                if (wex.Status == WebExceptionStatus.ProtocolError) {
                    using (HttpWebResponse errResponse = (HttpWebResponse)wex.Response) {
                        if (errResponse.StatusCode == HttpStatusCode.NotFound) {
                            outRecordStrings = null;
                            return GetINIHttpResultType.NotFound;
                        }
                    }
                }
                if (wex.Status == WebExceptionStatus.ConnectFailure) {
                    outRecordStrings = null;
                    return GetINIHttpResultType.ConnectFailure;
                }
                throw;
            }
            catch (Exception) {
                throw;
            }
        }
        //------------------------------------------------------------------------------------
        /// <summary>
        /// サーバ上のファイルを再度読み込みます。
        /// </summary>
        public void Reload() {
            // Runs the full server search again without taking any lock. m_Exists and the records
            // reflect the new result, and failures throw just as they do in the constructor.
            this.doLoad();
        }
    }
}
