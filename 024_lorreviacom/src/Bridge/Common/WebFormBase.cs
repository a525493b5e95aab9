/*
 * Base ASP.NET page class that stores a system code, resource and page file name at construction
 * and runs a fixed per-request pipeline in its Init, Load and PreRender handlers. Load adds
 * security headers and redirects requests whose construction failed. It then loads cookies, checks
 * the CSRF token and query string, lets the subclass register PageInfo entries, applies
 * right-click blocking and the double-submit guard, and finally calls Page_PostBack or
 * Page_Initialize. Subclasses hook in through the protected virtual Page_*, Set* and Check*
 * methods. Helpers cover HTML and JavaScript escaping, cookies, redirects that carry a modal
 * message through ShortMemoStore, client-script registration and logging. Modal message and focus
 * scripts are collected during the request and only written out in PreRender.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using lorrevia.com.Bridge.Common.Resource;

namespace lorrevia.com.Bridge.Common
{
    public class WebFormBase : System.Web.UI.Page
    {
        #region "internal data"
        /// <summary>
        /// Lazily built static replacement table used by String2WebString; one instance is shared
        /// by every page in the process.
        /// </summary>
        static Dictionary<string, string> s_String2WebStringDictionary;
        BRGEnvironments m_BRGEnvironments;
        ResourceBase m_MyResource;
        string m_MyPageFileName;
        PageInfo m_MyPageInfo;
        List<PageInfo> m_PageInfoList;
        BRGLogWriter m_BRGLogWriter;
        /// <summary>
        /// Starts from the constructor argument; Page_Load reads it only after the
        /// SetAllowRightClick hook has run, so a subclass can still change it.
        /// </summary>
        bool m_AllowRightClick;
        /// <summary>
        /// Set only by the message-taking constructors or the protected setter; when non-empty, the
        /// context-menu script shows it as an alert.
        /// </summary>
        string m_RightClick_Message;
        /// <summary>
        /// When true, Page_Load prepends the setDisable guard to the page's buttons and registers
        /// the setDisable function.
        /// </summary>
        bool m_UseButtonControl;
        /// <summary>
        /// Raised by WriteConstractorError and WriteConstractorException; Page_Load redirects to
        /// the bad-request URL when it is set.
        /// </summary>
        bool m_ContractorError = false;
        /// <summary>
        /// Invisible labels added in Page_Init that hold the CSRF ID and token; Label.Text lives in
        /// view state, so on postback they carry the values issued with the previous response.
        /// </summary>
        Label m_CSRF_LabelID;
        Label m_CSRF_LabelToken;
        #endregion

        #region 文字列の処理
        /// <summary>
        /// The pattern accepts only strings free of ^ ' " ; &lt; &gt; and &amp;, and the empty
        /// string passes because of the * quantifier; for example abc is accepted and a&amp;b is
        /// not.
        /// </summary>
        public static bool IsWebString(string inData)
        {
            return CheckMethod.RegularExpression(inData, "^[^^'\";<>&]*$");
        }
        /// <summary>
        /// Default overload: input that encodes to nothing is rendered as &amp;nbsp;.
        /// </summary>
        public static string String2WebString(string inData)
        {
            return String2WebString(inData, "&nbsp;");
        }
        #region "enum String2WebString"
        /// <summary>
        /// Maps line breaks to &lt;BR /&gt;, the HTML-special characters to entities, and each tab
        /// or space to one &amp;nbsp;; built on first use and reused afterwards.
        /// </summary>
        private static Dictionary<string, string> String2WebStringDictionary
        {
            get
            {
                if (s_String2WebStringDictionary == null)
                    s_String2WebStringDictionary = new Dictionary<string, string>()
                                                    {
                                                        { Environment.NewLine, "<BR />"},
                                                        { "\r", "<BR />"},
                                                        { "\n", "<BR />"},
                                                        { "&", "&amp;"},
                                                        { "\"", "&quot;"},
                                                        { "'", "&#39;"},
                                                        { "<", "&lt;"},
                                                        { ">", "&gt;"},
                                                        { "\t", "&nbsp;" },
                                                        { " ", "&nbsp;" }
                                                    };
                return s_String2WebStringDictionary;
            }
        }
        #endregion
        /// <summary>
        /// Encodes through ConvertMethod.StringReplaceEx with the table above and returns
        /// inNullChar when the result is empty; for example a b becomes a&amp;nbsp;b and an empty
        /// input becomes the placeholder.
        /// </summary>
        public static string String2WebString(string inData, string inNullChar)
        {
            string ret;
            ret = ConvertMethod.StringReplaceEx(inData, String2WebStringDictionary, false);
            if (ret.Length == 0)
                ret = inNullChar;
            return ret;
        }

        /// <summary>
        /// Wraps the text in a PRE block so line breaks survive without &lt;BR /&gt;; &amp; is
        /// replaced first so the entities made by later steps are not escaped again. Example: a
        /// &lt; b gives &lt;PRE&gt;, a newline, a&amp;nbsp;&amp;lt;&amp;nbsp;b, a newline and
        /// &lt;/PRE&gt;.
        /// </summary>
        public static string String2WebMultiLineString(string inData)
        {
            string ret;

            ret = inData.Replace("&", "&amp;");
            ret = ret.Replace("\"", "&quot;");
            ret = ret.Replace("<", "&lt;");
            ret = ret.Replace(">", "&gt;");
            ret = ret.Replace(" ", "&nbsp;");
            ret = "<PRE>" + Environment.NewLine + ret;
            // The trailing newline is added only when missing, so the closing tag always starts on
            // its own line.
            if (!ret.EndsWith(Environment.NewLine))
                ret += Environment.NewLine;
            ret += "</PRE>";
            return ret;
        }
        /// <summary>
        /// Joins script lines with a newline after every element, the last one included; an empty
        /// array yields an empty string.
        /// </summary>
        static string ConnectStrings(string[] inString)
        {
            StringBuilder ret;
            ret = new StringBuilder(512);

            foreach (string tmp in inString)
                ret.Append(tmp + Environment.NewLine);
            return ret.ToString();
        }
        /// <summary>
        /// Escapes text for a single-quoted JavaScript literal. Backslashes are doubled first so
        /// the backslashes inserted by later steps stay single, and Environment.NewLine is handled
        /// before lone CR and LF so a CRLF pair becomes one \n rather than two. Example: it's C:\x
        /// becomes it\'s C:\\x.
        /// </summary>
        public static string GetAlertMessage(string inMessage)
        {
            return inMessage
                .Replace(@"\", @"\\")
                .Replace(Environment.NewLine, @"\n")
                .Replace("\r", @"\n")
                .Replace("\n", @"\n")
                .Replace("\t", @"\t")
                .Replace("'", @"\'")
                .Replace("\"", "\\\"");
        }
        #endregion

        /// <summary>
        /// Static, so it can report failures where no page instance or log writer exists; writes
        /// event ID 9999 under the BRGWebForm source.
        /// </summary>
        public static void WriteExceptionMessage2EventLog(Exception inException)
        {
            using (EventLogWriter tmpEventLogWriter = new EventLogWriter(c_ResourceName))
            {
                tmpEventLogWriter.WriteErrorMessage(9999, "Static Constractor Error" + Environment.NewLine + Environment.NewLine + UserException.GetExceptionMessage(inException));
            }
        }

        #region "Property"
        public BRGEnvironments BRGEnvironments
        {
            get { return m_BRGEnvironments; }
        }
        public ResourceBase MyResource
        {
            get { return m_MyResource; }
        }
        /// <summary>
        /// Returns the part of the file name before the first dot, e.g. Top.aspx gives Top; virtual
        /// so a page can map its file name differently.
        /// </summary>
        public virtual string GetPageResourceCD(string inPageFileName)
        {
            string[] tmpArray;
            tmpArray = inPageFileName.Split('.');
            if (tmpArray.Length < 1)
                throw new UserException("PageFileName Error --- " + inPageFileName);
            return tmpArray[0];
        }
        public string MyPageFileName
        {
            get { return m_MyPageFileName; }
        }
        public string PageTitle_Prefix
        {
            get { return m_PageTitle_Prefix; }
            protected set { m_PageTitle_Prefix = value; }
        }
        /// <summary>
        /// Looked up lazily in m_PageInfoList, which Page_Load creates and LoadPageInfo fills, so
        /// it is only meaningful after those steps; a null result is not cached and the lookup is
        /// retried on the next read.
        /// </summary>
        public PageInfo MyPageInfo
        {
            get
            {
                if (m_MyPageInfo == null)
                    m_MyPageInfo = GetPageInfo(m_MyPageFileName);
                return m_MyPageInfo;
            }
        }
        /// <summary>
        /// Linear, case-sensitive search by file name; the first registered match wins and null is
        /// returned when nothing matches.
        /// </summary>
        public PageInfo GetPageInfo(string inPageFileName)
        {
            foreach (PageInfo tmp in m_PageInfoList)
                if (tmp.PageFileName == inPageFileName)
                    return tmp;
            return null;
        }
        /// <summary>
        /// Appends without a duplicate check; the entry is built with this page and an empty class
        /// ID.
        /// </summary>
        public PageInfo AddPageInfo(string inPageFileName, string[] inArgumentCDs, string[] inParentPageFileNames)
        {
            PageInfo tmp;
            tmp = new PageInfo(this, inPageFileName, inArgumentCDs, inParentPageFileNames, string.Empty);
            m_PageInfoList.Add(tmp);
            return tmp;
        }
        public PageInfo AddPageInfo(string inPageFileName, string[] inArgumentCDs, string[] inParentPageFileNames, string inClassID)
        {
            PageInfo tmp;
            tmp = new PageInfo(this, inPageFileName, inArgumentCDs, inParentPageFileNames, inClassID);
            m_PageInfoList.Add(tmp);
            return tmp;
        }
        /// <summary>
        /// Breadcrumb without name substitutions and without a wrapping SPAN.
        /// </summary>
        public string GetFootPrintString()
        {
            return GetFootPrintString(new Dictionary<string, string>(), string.Empty);
        }
        /// <summary>
        /// Builds a breadcrumb: a Menu link to URL_BCLTop, a hyperlink for each parent page of
        /// MyPageInfo, then the current page name, joined by " ＞ ". Each parent file name must have
        /// been registered through AddPageInfo, otherwise GetPageInfo returns null and the
        /// GetHyperLink call throws.
        /// </summary>
        public string GetFootPrintString(Dictionary<string, string> inDictionary, string inCurrentClassID)
        {
            StringBuilder ret;
            PageInfo tmpPageInfo;
            INIWebEnvironments tmpBRGEnvironments;
            string tmpPageResourceName;

            ret = new StringBuilder();
            tmpBRGEnvironments = INIWebEnvironments.GetInstance();
            ret.Append(string.Format("<a href=\"{0}\">{1}</a>", tmpBRGEnvironments.URL_BCLTop, "Menu") + " ＞ ");
            foreach (string tmpPageFileName in MyPageInfo.ParentPageFileNames)
            {
                tmpPageInfo = GetPageInfo(tmpPageFileName);
                ret.Append(tmpPageInfo.GetHyperLink(this, inDictionary) + " ＞ ");
            }

            tmpPageResourceName = MyPageInfo.PageResourceName;
            // Every dictionary key is replaced in the current page name, e.g. Edit {0} with {0}
            // mapped to Order becomes Edit Order; the same dictionary is passed to the parent
            // links.
            foreach (string tmpStr in inDictionary.Keys)
                tmpPageResourceName = tmpPageResourceName.Replace(tmpStr, inDictionary[tmpStr]);

            // With a class ID the current name is wrapped in a SPAN carrying that ID.
            if (inCurrentClassID.Length == 0)
                ret.Append(tmpPageResourceName);
            else
            {
                ret.Append("<SPAN ID=\"" + inCurrentClassID + "\">");
                ret.Append(tmpPageResourceName);
                ret.Append("</SPAN>");
            }

            return ret.ToString();
        }

        public BRGLogWriter BRGLogWriter
        {
            get { return m_BRGLogWriter; }
        }
        /// <summary>
        /// Read back from the log writer that doConstract created with the constructor's system
        /// code.
        /// </summary>
        public string SystemCD
        {
            get { return m_BRGLogWriter.SystemCD; }
        }
        /// <summary>
        /// Same value as GetModuleName, so overriding that method also moves the cookie path used
        /// by SetCookie_Basic.
        /// </summary>
        public string ResourceName
        {
            get { return GetModuleName(); }
        }
        public bool AllowRightClick
        {
            get { return m_AllowRightClick; }
            protected set { m_AllowRightClick = value; }
        }
        public string RightClick_Message
        {
            get { return m_RightClick_Message; }
            protected set { m_RightClick_Message = value; }
        }
        public bool UseButtonControl
        {
            get { return m_UseButtonControl; }
            protected set { m_UseButtonControl = value; }
        }
        /// <summary>
        /// Only raises the flag; the redirect happens later in Page_Load.
        /// </summary>
        public void SetConstractorError()
        {
            m_ContractorError = true;
        }
        /// <summary>
        /// When true, Page_Load marks the response no-cache and no-store.
        /// </summary>
        public bool NoCache { get; protected set; }
        #endregion

        /// <summary>
        /// Never null after construction, because doConstract turns a null prefix into an empty
        /// string.
        /// </summary>
        string m_PageTitle_Prefix = string.Empty;

        #region "コンストラクタ"
        /// <summary>
        /// Every constructor funnels into doConstract. A ThreadAbortException, as raised by
        /// Response.Redirect with endResponse true, is swallowed; any other exception goes to the
        /// event log, raises the construction-error flag and is rethrown.
        /// </summary>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inMyPageFileName)
        {
            try
            {
                doConstract(inSystemCD, inMyResource, null, inMyPageFileName,
                    true,
                    true,
                    true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception e)
            {
                WriteConstractorException(e);
                throw;
            }

        }
        /// <summary>
        /// Adds a title prefix that Page_Load puts before the page name in the browser title.
        /// </summary>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource,
                string inPageTitle_Prefix, string inMyPageFileName)
        {
            try
            {
                doConstract(inSystemCD, inMyResource, inPageTitle_Prefix, inMyPageFileName,
                    true,
                    true,
                    true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception e)
            {
                WriteConstractorException(e);
                throw;
            }

        }
        /// <summary>
        /// Lets the page choose right-click blocking and the double-submit guard; the no-cache
        /// headers stay on.
        /// </summary>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inMyPageFileName,
            bool inAllowRightClick, bool inUseButtonControl)
        {
            try
            {
                doConstract(inSystemCD, inMyResource, null, inMyPageFileName,
                    inAllowRightClick, inUseButtonControl,
                    true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception e)
            {
                WriteConstractorException(e);
                throw;
            }

        }
        public WebFormBase(string inSystemCD, ResourceBase inMyResource,
                string inPageTitle_Prefix, string inMyPageFileName,
            bool inAllowRightClick, bool inUseButtonControl)
        {
            try
            {
                doConstract(inSystemCD, inMyResource, inPageTitle_Prefix, inMyPageFileName,
                    inAllowRightClick, inUseButtonControl,
                    true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception e)
            {
                WriteConstractorException(e);
                throw;
            }
        }
        /// <summary>
        /// Only the overloads ending in inNoCache can turn the no-cache headers off; all other
        /// overloads pass true.
        /// </summary>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource,
                string inPageTitle_Prefix, string inMyPageFileName,
                bool inAllowRightClick, bool inUseButtonControl, bool inNoCache)
        {
            try
            {
                doConstract(inSystemCD, inMyResource, inPageTitle_Prefix, inMyPageFileName,
                    inAllowRightClick, inUseButtonControl,
                    inNoCache);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception e)
            {
                WriteConstractorException(e);
                throw;
            }
        }
        /// <summary>
        /// A null or empty message keeps right-click allowed; any other message disables it and is
        /// kept for the alert. The field is set before doConstract, which never touches it.
        /// </summary>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource, string inMyPageFileName,
            string inRightClick_Message, bool inUseButtonControl)
        {
            try
            {
                bool tmpAllowRightClick;

                if (string.IsNullOrEmpty(inRightClick_Message))
                    tmpAllowRightClick = true;
                else
                {
                    tmpAllowRightClick = false;
                    this.m_RightClick_Message = inRightClick_Message;
                }
                doConstract(inSystemCD, inMyResource, null, inMyPageFileName,
                    tmpAllowRightClick, inUseButtonControl,
                    true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception ex)
            {
                WriteConstractorException(ex);
                throw;
            }

        }
        /// <summary>
        /// Message-based variant with a title prefix, following the same right-click rule.
        /// </summary>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource,
                string inPageTitle_Prefix, string inMyPageFileName,
                string inRightClick_Message, bool inUseButtonControl)
        {
            try
            {
                bool tmpAllowRightClick;

                if (string.IsNullOrEmpty(inRightClick_Message))
                    tmpAllowRightClick = true;
                else
                {
                    tmpAllowRightClick = false;
                    this.m_RightClick_Message = inRightClick_Message;
                }
                doConstract(inSystemCD, inMyResource,
                    inPageTitle_Prefix, inMyPageFileName,
                    tmpAllowRightClick, inUseButtonControl,
                    true);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception ex)
            {
                WriteConstractorException(ex);
                throw;
            }

        }
        /// <summary>
        /// Message-based variant that also controls the no-cache headers.
        /// </summary>
        public WebFormBase(string inSystemCD, ResourceBase inMyResource,
                string inPageTitle_Prefix, string inMyPageFileName,
                string inRightClick_Message, bool inUseButtonControl, bool inNoCache)
        {
            try
            {
                bool tmpAllowRightClick;

                if (string.IsNullOrEmpty(inRightClick_Message))
                    tmpAllowRightClick = true;
                else
                {
                    tmpAllowRightClick = false;
                    this.m_RightClick_Message = inRightClick_Message;
                }
                doConstract(inSystemCD, inMyResource,
                    inPageTitle_Prefix, inMyPageFileName,
                    tmpAllowRightClick, inUseButtonControl,
                    inNoCache);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception ex)
            {
                WriteConstractorException(ex);
                throw;
            }

        }
        #endregion

        /// <summary>
        /// Checks the three required arguments; on a null one it logs to the event log, raises the
        /// construction-error flag and returns with the remaining fields unset, which Page_Load
        /// turns into a bad-request redirect.
        /// </summary>
        private void doConstract(string inSystemCD, ResourceBase inMyResource,
                string inPageTitle_Prefix, string inMyPageFileName,
                bool inAllowRightClick, bool inUseButtonControl, bool inNoCache)
        {
            if (inSystemCD == null)
            {
                WriteConstractorError("SystemCD is null");
                return;
            }
            if (inMyResource == null)
            {
                WriteConstractorError("Resource is null");
                return;
            }
            if (inMyPageFileName == null)
            {
                WriteConstractorError("MyPageFileName is null");
                return;
            }
            // Static setting, so it applies to every HttpControlBase user in the process and not
            // only to this page.
            HttpControlBase.ProcessMode = HttpControlBase.ProcessModeCode.ASPNET;
            m_MyResource = inMyResource;
            if (inPageTitle_Prefix == null)
                m_PageTitle_Prefix = string.Empty;
            else
                m_PageTitle_Prefix = inPageTitle_Prefix;
            m_MyPageFileName = inMyPageFileName;

            // Must follow the m_MyResource assignment because GetModuleName reads it;
            // GetModuleName is virtual, so a derived override runs here before the derived
            // constructor body.
            m_BRGLogWriter = new BRGLogWriter(inSystemCD, m_MyResource, GetModuleName());
            m_BRGEnvironments = new BRGEnvironments(inSystemCD);
            m_AllowRightClick = inAllowRightClick;
            m_UseButtonControl = inUseButtonControl;
            this.NoCache = inNoCache;
            // Modal script output starts off and is switched on when a modal message script is
            // requested.
            this.Include_ModalScript = false;
        }

        /// <summary>
        /// Module name used for the log writer and the cookie path; defaults to the resource's
        /// name.
        /// </summary>
        public virtual string GetModuleName()
        {
            return m_MyResource.ResourceName;
        }
        /// <summary>
        /// Uses the event log rather than the log writer, because doConstract may return before the
        /// writer is created; then flags the error for Page_Load.
        /// </summary>
        public void WriteConstractorError(string inErrorMessage)
        {
            using (EventLogWriter tmpEventLogWriter = new EventLogWriter(c_ResourceName))
            {
                tmpEventLogWriter.WriteErrorMessage(9999, string.Format("Constractor Error{0}{1}", Environment.NewLine, inErrorMessage));
            }
            SetConstractorError();
        }
        public void WriteConstractorException(Exception inException)
        {
            using (EventLogWriter tmpEventLogWriter = new EventLogWriter(c_ResourceName))
            {
                tmpEventLogWriter.WriteErrorMessage(9999, string.Format("Constractor Exception{0}{0}{1}", Environment.NewLine, UserException.GetExceptionMessage(inException)));
            }
            SetConstractorError();
        }

        /// <summary>
        /// Handler for the Init event: adds the two CSRF labels, then rejects a query string that
        /// carries page-state keys by logging warning 6030 with the URL and redirecting to the
        /// bad-request page. The labels must exist before Page_Load reads CSRFID or CSRFToken.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            try
            {
                m_CSRF_LabelID = new Label();
                m_CSRF_LabelID.ID = "_ABM_CSRF_ID";
                m_CSRF_LabelID.Visible = false;
                m_CSRF_LabelID.Text = string.Empty;
                this.Controls.Add(m_CSRF_LabelID);
                m_CSRF_LabelToken = new Label();
                m_CSRF_LabelToken.ID = "_ABM_CSRF_Token";
                m_CSRF_LabelToken.Visible = false;
                m_CSRF_LabelToken.Text = string.Empty;
                this.Controls.Add(m_CSRF_LabelToken);

                if (doCheckViewStateError())
                {
                    this.doWriteWarningMessage(6030, Request.Url.ToString());
                    RedirectBadRequest();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception ex)
            {
                // Other failures are logged as critical through the log writer and rethrown.
                WriteExeptionMessage(ex);
                throw;
            }
        }

        /// <summary>
        /// QueryString に __VIEWSTATE またはポストイベントのキーがあるかどうかをチェックする
        /// （存在時はtrue）
        /// </summary>
        /// <returns></returns>
        private bool doCheckViewStateError()
        {
            // Keys are compared case-insensitively with __VIEWSTATE and postEventSourceID, the
            // page's __EVENTTARGET key; a key with no name is null and matches neither.
            foreach (string tmpKey in Request.QueryString.AllKeys)
            {
                if (string.Compare(tmpKey, "__VIEWSTATE", true) == 0)
                    return true;
                if (string.Compare(tmpKey, postEventSourceID, true) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Load handler running the request pipeline in a fixed order. A failing check redirects
        /// through Response.Redirect(url, true), whose thread abort ends the pipeline; the catch
        /// below only keeps it from being logged, and the runtime raises it again when the catch
        /// block ends.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (NoCache)
                {
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.Cache.SetNoStore();
                }
                // Strict-Transport-Security が有効の場合は付加する
                string tmpSTS = INIWebEnvironments.INIInstance.Security_HSTS;
                if (!string.IsNullOrEmpty(tmpSTS))
                    Response.Headers.Add("Strict-Transport-Security", tmpSTS);
                // Referrer が外部に漏れないようにする
                System.Web.UI.HtmlControls.HtmlMeta tmpMeta = new System.Web.UI.HtmlControls.HtmlMeta();
                tmpMeta.Name = "referrer";
                tmpMeta.Content = "strict-origin-when-cross-origin";
                this.Page.Header.Controls.Add(tmpMeta);
                // ほかの Attribute を付加する
                Response.Headers.Add("X-Frame-Options", "SAMEORIGIN");
                Response.Headers.Add("X-Content-Type-Options", "nosniff");
                Response.Headers.Add("X-XSS-Protection", "1; mode=block");
                // Headers are added before the construction-error check, so even the bad-request
                // redirect response carries them.
                Response.Headers.Remove("Server");

                if (m_ContractorError)  // コンストラクターでのエラーがあった場合はエラーコードとして処理
                {
                    RedirectBadRequest();
                    return;
                }

                // Runs before the subclass hooks and before SetButtonControl_S1, so each submit
                // button gets a postback-only OnClientClick that the guard is later prepended to.
                ClearButtonControl(Controls);
                doGetRequestCookie();               // クッキーの 要求をサーバー側に渡す
                Page_Before_AnyTime();              // 処理前に行う処理
                // Needs doGetRequestCookie to have run, since the token secret comes from the
                // cached cookie dictionary; a missing secret cookie makes a new secret and the
                // postback check then fails.
                Page_CSRF();                        // CSRFチェック
                doCheckQueryString();               // QueryString のキャラクターをチェック（デフォルト）
                Page_QueryString();                 // QueryString のチェック
                // Recreated on every request before LoadPageInfo, so registrations never carry
                // over between requests.
                m_PageInfoList = new List<PageInfo>();
                LoadPageInfo();                     // PageInfo情報の読み込み（子クラスで処理させたい）
                // The title becomes the current page's resource name, preceded by PageTitle_Prefix
                // and a space when a prefix is set; a page without a matching PageInfo keeps its
                // markup title.
                if (MyPageInfo != null)
                    if (PageTitle_Prefix.Length == 0)
                        Header.Title = MyPageInfo.PageResourceName;
                    else
                        Header.Title = PageTitle_Prefix + " " + MyPageInfo.PageResourceName;
                SetAllowRightClick();               // 右クリック禁止のチェック
                // An empty stored message selects the script without an alert.
                if (!m_AllowRightClick)
                {
                    if (string.IsNullOrEmpty(m_RightClick_Message))
                        StopRightClick_NoMessage();
                    else
                        StopRightClick(m_RightClick_Message);
                }
                SetUseButtonControl();
                // The guard is prepended to the buttons first, then the setDisable function it
                // calls is registered with alert messages enabled.
                if (m_UseButtonControl)
                {
                    SetButtonControl_S1(Controls);
                    SetButtonControl_S2(true);
                }
                Page_Anytime();
                // Start-up modal messages sent by RedirectWithModalMessage are shown only on the
                // first, non-postback request, after Page_Initialize.
                if (IsPostBack)
                    Page_PostBack();
                else
                {
                    Page_Initialize();
                    Page_Initialize_StartModalMessage();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception ex)
            {
                WriteExeptionMessage(ex);
                throw;
            }
        }

        #region "Cookie対応"
        /// <summary>
        /// Rebuilds the cookie cache from the request, URL-decoding each value and storing an empty
        /// string for a missing one. For a repeated name, warning 4001 logs the name with the old
        /// and new values and the later one wins; two cookies named a with 1 and 2 leave a = 2.
        /// </summary>
        private void doGetRequestCookie()
        {
            m_CookieDictionary = new Dictionary<string, string>();
            for (int i = 0; i < Request.Cookies.Count; i++)
            {
                string tmpValue;
                if (string.IsNullOrEmpty(Request.Cookies[i].Value))
                    tmpValue = string.Empty;
                else
                    tmpValue = GetUrlDecodeString(Request.Cookies[i].Value);
                string tmpName = Request.Cookies[i].Name;
                if (m_CookieDictionary.ContainsKey(tmpName))
                {
                    doWriteWarningMessage(4001, tmpName, m_CookieDictionary[tmpName], tmpValue);
                    m_CookieDictionary[tmpName] = tmpValue;
                }
                else
                    m_CookieDictionary.Add(Request.Cookies[i].Name, tmpValue);
            }
        }
        /// <summary>
        /// Decoded request cookies plus values set during this request; created in Page_Load, so
        /// the cookie methods need Page_Load to have started.
        /// </summary>
        private Dictionary<string, string> m_CookieDictionary;
        /// <summary>
        /// An unknown name returns an empty string, never null.
        /// </summary>
        public string GetCookie_Basic(string inName)
        {
            if (!m_CookieDictionary.ContainsKey(inName))
                return string.Empty;
            return m_CookieDictionary[inName];
        }
        public void SetCookie_Root_Basic(string inName, string inValue)
        {
            doSetCookie(inName, inValue, "/");
        }
        /// <summary>
        /// If a response cookie with this name exists, only its value is replaced and its path and
        /// flags are kept. Otherwise a new HttpOnly cookie is added, Secure when
        /// doCheckCookieSecure allows, and the cache gets the unencoded value so GetCookie returns
        /// it the same way within this request.
        /// </summary>
        private void doSetCookie(string inName, string inValue, string inPath)
        {
            for (int i = 0; i < Response.Cookies.Count; i++)
                if (Response.Cookies[i].Name == inName)
                {
                    Response.Cookies[i].Value = GetUrlEncodeString(inValue);
                    return;
                }

            HttpCookie tmpCookie = new HttpCookie(inName, GetUrlEncodeString(inValue));
            tmpCookie.Path = inPath;
            tmpCookie.HttpOnly = true;
            if (doCheckCookieSecure())
                tmpCookie.Secure = true;
            Response.Cookies.Add(tmpCookie);
            if (m_CookieDictionary.ContainsKey(inName))
                m_CookieDictionary[inName] = inValue;
            else
                m_CookieDictionary.Add(inName, inValue);
        }
        /// <summary>
        /// Secure is set only when the Security_Cookie setting is on and the client is not the IPv4
        /// or IPv6 loopback address; a loopback client therefore gets a cookie that is also sent
        /// over plain HTTP.
        /// </summary>
        private bool doCheckCookieSecure()
        {
            if (!INIWebEnvironments.INIInstance.Security_Cookie)
                return false;
            if (Request.UserHostAddress == "127.0.0.1")
                return false;
            if (Request.UserHostAddress == "::1")
                return false;
            return true;
        }
        /// <summary>
        /// Scopes the cookie to the module's path, e.g. a ResourceName of Sales gives /Sales/; an
        /// empty name falls back to the site root.
        /// </summary>
        public void SetCookie_Basic(string inName, string inValue)
        {
            string tmpResourceName;

            if (string.IsNullOrEmpty(ResourceName))
                tmpResourceName = "/";
            else
                tmpResourceName = "/" + ResourceName + "/";

            doSetCookie(inName, inValue, tmpResourceName);
        }
        /// <summary>
        /// Removal writes an empty value instead of expiring the cookie, so GetCookie then returns
        /// an empty string.
        /// </summary>
        public void RemoveCookie_Root_Basic(string inName)
        {
            SetCookie_Root_Basic(inName, string.Empty);
        }
        public void RemoveCookie_Basic(string inName)
        {
            SetCookie_Basic(inName, string.Empty);
        }

        /// <summary>
        /// Virtual entry points that default to the _Basic methods; overriding them does not affect
        /// the CSRF secret, which calls the _Basic methods directly.
        /// </summary>
        public virtual string GetCookie(string inName)
        {
            return GetCookie_Basic(inName);
        }
        public virtual void SetCookie_Root(string inName, string inValue)
        {
            SetCookie_Root_Basic(inName, inValue);
        }
        public virtual void SetCookie(string inName, string inValue)
        {
            SetCookie_Basic(inName, inValue);
        }
        public virtual void RemoveCookie_Root(string inName)
        {
            RemoveCookie_Root_Basic(inName);
        }
        public virtual void RemoveCookie(string inName)
        {
            RemoveCookie_Basic(inName);
        }
        #endregion

        /// <summary>
        /// Hook where a subclass registers its pages with AddPageInfo; runs on every request right
        /// after the list is reset.
        /// </summary>
        protected virtual void LoadPageInfo()
        {
        }
        /// <summary>
        /// Hook that runs after cookies are loaded and before the CSRF and query-string checks.
        /// </summary>
        protected virtual void Page_Before_AnyTime()
        {
        }

        #region "CSRF対応"
        /// <summary>
        /// Created on first read as a new GUID and kept in the invisible label, so the same ID
        /// comes back on postback.
        /// </summary>
        public string CSRFID
        {
            get
            {
                if (string.IsNullOrEmpty(m_CSRF_LabelID.Text))
                    m_CSRF_LabelID.Text = GUID.GetGUID();
                return m_CSRF_LabelID.Text;
            }
        }
        /// <summary>
        /// Created on first read and kept in the invisible label; on postback it holds the token
        /// issued with the earlier response.
        /// </summary>
        public string CSRFToken
        {
            get
            {
                if (string.IsNullOrEmpty(m_CSRF_LabelToken.Text))
                    m_CSRF_LabelToken.Text = GenerateCSRFToken();
                return m_CSRF_LabelToken.Text;
            }
        }
        /// <summary>
        /// On postback a failed check calls ErrorCSRF. On first load, reading CSRFToken issues the
        /// token, which also creates the secret cookie when none was sent.
        /// </summary>
        protected virtual void Page_CSRF()
        {
            if (this.IsPostBack)
            {
                if (!CheckCSRF())
                    ErrorCSRF();
            }
            else
            {
                string tmpToken = CSRFToken;
            }
        }
        /// <summary>
        /// Fails when no token came back or when the stored token differs from one recomputed from
        /// the stored ID and the current secret cookie, for example after the cookie was deleted
        /// and a new secret was generated.
        /// </summary>
        protected bool CheckCSRF()
        {
            if (string.IsNullOrEmpty(m_CSRF_LabelToken.Text))
                return false;
            if (CSRFToken != GenerateCSRFToken())
                return false;
            return true;
        }
        /// <summary>
        /// Constant appended to the hash input of every token.
        /// </summary>
        const string c_TokenBase = "CSRF_TOKEN_SALT_PLACEHOLDER";
        /// <summary>
        /// Root-path cookie holding the per-browser secret.
        /// </summary>
        const string c_CSRFCookieName = "_ABM_CSRF";
        /// <summary>
        /// Returns the secret cookie value, or generates a GUID secret and sets it on the root path
        /// when none was sent.
        /// </summary>
        private string doGetCSRFSecret()
        {
            string tmpSecret = GetCookie_Basic(c_CSRFCookieName);
            if (string.IsNullOrEmpty(tmpSecret))
            {
                tmpSecret = GUID.GetGUID();
                SetCookie_Root_Basic(c_CSRFCookieName, tmpSecret);
            }
            return tmpSecret;
        }
        /// <summary>
        /// The token is the Base64 form of ConvertMethod.GetSHA512_UTF8 over CSRFID, the secret and
        /// c_TokenBase concatenated in that order, so a change in the ID or the secret yields a
        /// different token.
        /// </summary>
        protected virtual string GenerateCSRFToken()
        {
            return ConvertMethod.Byte2Base64(ConvertMethod.GetSHA512_UTF8(CSRFID + doGetCSRFSecret() + c_TokenBase));
        }
        /// <summary>
        /// Logs warning 6010 and redirects to the bad-request page; virtual so a page can handle a
        /// failure differently.
        /// </summary>
        protected virtual void ErrorCSRF()
        {
            doWriteWarningMessage(6010);
            RedirectBadRequest();
        }
        #endregion

        #region "QueryString 対応"
        /// <summary>
        /// Checks every named key and each non-empty value with doCheckChar; the first failure
        /// calls ErrorQueryString, whose redirect ends the request. Null or empty keys are skipped
        /// together with their values.
        /// </summary>
        private void doCheckQueryString()
        {
            foreach (string tmpName in Request.QueryString.AllKeys)
                if (!string.IsNullOrEmpty(tmpName))
                {
                    if (!doCheckChar(tmpName))
                        ErrorQueryString();
                    string tmpString = Request.QueryString[tmpName];
                    if (!string.IsNullOrEmpty(tmpString))
                        if (!doCheckChar(tmpString))
                            ErrorQueryString();
                }
        }
        /// <summary>
        /// Rejects the string when it contains any character listed in
        /// WebCommon_QueryString_ErrorChars, or a space when WebCommon_QueryString_SpaceError is
        /// set. Example: with the list &lt;&gt; the value a&lt;b fails and ab passes.
        /// </summary>
        private bool doCheckChar(string inString)
        {
            INIWebEnvironments tmpWebEnvironments;
            string tmpIllegalChars;
            tmpWebEnvironments = INIWebEnvironments.GetInstance();
            tmpIllegalChars = tmpWebEnvironments.WebCommon_QueryString_ErrorChars;
            for (int i = 0; i < tmpIllegalChars.Length; i++)
            {
                char tmpChar = tmpIllegalChars[i];
                if (inString.IndexOf(tmpChar) >= 0)
                    return false;
            }
            if (tmpWebEnvironments.WebCommon_QueryString_SpaceError)
                if (inString.IndexOf(' ') >= 0)
                    return false;
            return true;
        }
        /// <summary>
        /// Runs after the built-in character check; a false result from CheckQueryString redirects
        /// to the bad-request page.
        /// </summary>
        protected virtual void Page_QueryString()
        {
            if (!CheckQueryString())
                ErrorQueryString();
        }
        /// <summary>
        /// The default accepts any query string; a subclass can return one of the
        /// CheckQueryString_* helpers instead.
        /// </summary>
        protected virtual bool CheckQueryString()
        {
            return true;
        }
        /// <summary>
        /// Query key carrying the ShortMemoStore ID of a start-up modal message.
        /// </summary>
        const string c_QueryString_StartModalMessageID = "startmodalmessageid";

        /// <summary>
        /// True for an empty query string, or for one whose only key is exactly startmodalmessageid
        /// (case-sensitive), so a page that takes no parameters still accepts a redirected modal
        /// message.
        /// </summary>
        protected bool CheckQueryString_Nothing()
        {
            if (Request.QueryString.Count == 0)
                return true;
            if (Request.QueryString.Count == 1)
            {
                if (Request.QueryString.AllKeys[0] == c_QueryString_StartModalMessageID)
                    return true;
                return false;
            }
            return false;
        }
        /// <summary>
        /// Every value must pass CheckMethod.IsHexString; an empty query string passes.
        /// </summary>
        protected bool CheckQueryString_HexString()
        {
            foreach (string tmpKey in Request.QueryString.AllKeys)
                if (!CheckMethod.IsHexString(Request.QueryString[tmpKey]))
                    return false;
            return true;
        }
        /// <summary>
        /// Every value must pass GUID.CheckGUIDString_UnFormat; an empty query string passes.
        /// </summary>
        protected bool CheckQueryString_GUID()
        {
            foreach (string tmpKey in Request.QueryString.AllKeys)
                if (!GUID.CheckGUIDString_UnFormat(Request.QueryString[tmpKey]))
                    return false;
            return true;
        }
        /// <summary>
        /// Logs warning 6020 with the full request URL, then redirects to the bad-request page.
        /// </summary>
        public virtual void ErrorQueryString()
        {
            doWriteWarningMessage(6020, Request.Url.ToString());
            RedirectBadRequest();
        }
        #endregion

        /// <summary>
        /// Hook run just before the right-click setting is applied; it can change AllowRightClick
        /// or RightClick_Message.
        /// </summary>
        protected virtual void SetAllowRightClick()
        {
        }
        /// <summary>
        /// Hook run just before UseButtonControl is read.
        /// </summary>
        protected virtual void SetUseButtonControl()
        {
        }
        /// <summary>
        /// Hook run on every request after the built-in setup and before the postback or first-load
        /// hook.
        /// </summary>
        protected virtual void Page_Anytime()
        {
        }
        /// <summary>
        /// First-load hook, called when the request is not a postback.
        /// </summary>
        protected virtual void Page_Initialize()
        {
        }

        #region "再遷移対応"
        public void RedirectWithModalMessage(string inPageName, ModalMessageTypeCode inModalMessageType, string inMessage)
        {
            RedirectWithModalMessage(inPageName, null, inModalMessageType, inMessage);
        }
        /// <summary>
        /// Stores the message type as its numeric code and the text in a ShortMemoStore, then
        /// redirects with its memo ID under startmodalmessageid so the target's
        /// Page_Initialize_StartModalMessage can show it. A passed dictionary is changed in place,
        /// and Add throws if it already holds that key.
        /// </summary>
        public void RedirectWithModalMessage(string inPageName, Dictionary<string, string> inQueryStringDictionary, ModalMessageTypeCode inModalMessageType, string inMessage)
        {
            string tmpMemoID;
            using (ShortMemoStore tmpStore = new ShortMemoStore())
            {
                tmpStore[c_StartModalMessageType] = ((int)inModalMessageType).ToString();
                tmpStore[c_StartModalMessageData] = inMessage;
                tmpMemoID = tmpStore.MemoID;
            }
            Dictionary<string, string> wkDictionary;
            if (inQueryStringDictionary == null)
                wkDictionary = new Dictionary<string, string>();
            else
                wkDictionary = inQueryStringDictionary;
            wkDictionary.Add(c_QueryString_StartModalMessageID, tmpMemoID);
            Redirect(inPageName, wkDictionary);
        }
        /// <summary>
        /// Fixes the type to Information; the Warning and Error wrappers below follow the same
        /// pattern.
        /// </summary>
        public void RedirectWithModalInfomationMessage(string inPageName, string inMessage)
        {
            RedirectWithModalMessage(inPageName, null, ModalMessageTypeCode.Information, inMessage);
        }
        public void RedirectWithModalInfomationMessage(string inPageName, Dictionary<string, string> inQueryStringDictionary, string inMessage)
        {
            RedirectWithModalMessage(inPageName, inQueryStringDictionary, ModalMessageTypeCode.Information, inMessage);
        }
        public void RedirectWithModalWarningMessage(string inPageName, string inMessage)
        {
            RedirectWithModalMessage(inPageName, null, ModalMessageTypeCode.Warning, inMessage);
        }
        public void RedirectWithModalWarningMessage(string inPageName, Dictionary<string, string> inQueryStringDictionary, string inMessage)
        {
            RedirectWithModalMessage(inPageName, inQueryStringDictionary, ModalMessageTypeCode.Warning, inMessage);
        }
        public void RedirectWithModalErrorMessage(string inPageName, string inMessage)
        {
            RedirectWithModalMessage(inPageName, null, ModalMessageTypeCode.Error, inMessage);
        }
        public void RedirectWithModalErrorMessage(string inPageName, Dictionary<string, string> inQueryStringDictionary, string inMessage)
        {
            RedirectWithModalMessage(inPageName, inQueryStringDictionary, ModalMessageTypeCode.Error, inMessage);
        }

        /// <summary>
        /// Reads the memo named by startmodalmessageid; a missing ID, a memo that is not found or
        /// an empty message shows nothing. The type is parsed with int.Parse, so non-numeric stored
        /// data throws, and any code other than 300 or 200 is shown as information.
        /// </summary>
        protected virtual void Page_Initialize_StartModalMessage()
        {
            string tmpMemoID;
            tmpMemoID = GetQueryString(c_QueryString_StartModalMessageID);
            if (string.IsNullOrEmpty(tmpMemoID))
                return;
            using (ShortMemoStore tmpStore = new ShortMemoStore(tmpMemoID))
            {
                if (tmpStore.NotFound)
                    return;
                string tmpMessage;
                int tmpMessageType;
                ModalMessageTypeCode tmpModalMessageType;

                tmpMessage = tmpStore[c_StartModalMessageData];
                if (string.IsNullOrEmpty(tmpMessage))
                    return;
                tmpMessageType = int.Parse(tmpStore[c_StartModalMessageType]);
                tmpModalMessageType = (ModalMessageTypeCode)tmpMessageType;
                ShowModalMessage(tmpModalMessageType, tmpMessage);
            }
        }
        #endregion

        /// <summary>
        /// Postback hook, called instead of Page_Initialize when IsPostBack is true.
        /// </summary>
        protected virtual void Page_PostBack()
        {
        }

        #region "QueryString 取得処理"
        /// <summary>
        /// A missing value and an empty value both come back as an empty string.
        /// </summary>
        public virtual string GetQueryString(string inKey)
        {
            if (string.IsNullOrEmpty(Request.QueryString[inKey]))
                return string.Empty;
            else
                return Request.QueryString[inKey];
        }
        #endregion

        #region "URL遷移処理"
        /// <summary>
        /// Builds the target URL with its query parameters through ConvertMethod; virtual so a page
        /// can rewrite every redirect target.
        /// </summary>
        public virtual string GetURL(string inURL, Dictionary<string, string> inQueryStringDictionary)
        {
            return ConvertMethod.GetURLWithQueryStrings(inURL, inQueryStringDictionary);
        }
        /// <summary>
        /// Ends the response after redirecting; the resulting ThreadAbortException is swallowed by
        /// the page's handlers.
        /// </summary>
        public void Redirect(string inURL)
        {
            Response.Redirect(inURL, true);
        }
        /// <summary>
        /// Response.Redirect without the flag also ends the response.
        /// </summary>
        public void Redirect(string inURL, Dictionary<string, string> inQueryStringDictionary)
        {
            Response.Redirect(GetURL(inURL, inQueryStringDictionary));
        }
        public void Redirect(string inURL, string[] inQueryStringKeys, string[] inQueryStringValues)
        {
            Response.Redirect(GetURL(inURL, doGetQueryStringDictionary(inQueryStringKeys, inQueryStringValues)));
        }
        /// <summary>
        /// Pairs keys with values by position; arrays of different lengths throw UserException with
        /// message 3001, and a repeated key makes Dictionary.Add throw.
        /// </summary>
        static Dictionary<string, string> doGetQueryStringDictionary(string[] inQueryStringKeys, string[] inQueryStringValues)
        {
            if (inQueryStringKeys.Length != inQueryStringValues.Length)
                throw new UserException(new BRGResource(c_ResourceName).GetMessage(3001));

            Dictionary<string, string> ret;
            ret = new Dictionary<string, string>();
            for (int i = 0; i < inQueryStringKeys.Length; i++)
                ret.Add(inQueryStringKeys[i], inQueryStringValues[i]);
            return ret;
        }
        public static string GetURLWithQueryStrings(string inURL, string[] inQueryStringKeys, string[] inQueryStringValues)
        {
            return ConvertMethod.GetURLWithQueryStrings(inURL, doGetQueryStringDictionary(inQueryStringKeys, inQueryStringValues));
        }

        public static string GetURLWithQueryStrings(string inURL, Dictionary<string, string> inQueryStringDictionary)
        {
            return ConvertMethod.GetURLWithQueryStrings(inURL, inQueryStringDictionary);
        }

        /// <summary>
        /// Encoding uses ConvertMethod.UriEncode while decoding uses HttpUtility.UrlDecode; cookie
        /// values pass through both.
        /// </summary>
        public static string GetUrlEncodeString(string inString)
        {
            return ConvertMethod.UriEncode(inString);
        }
        public static string GetUrlDecodeString(string inString)
        {
            return HttpUtility.UrlDecode(inString);
        }
        #endregion

        #region "クライアントスクリプトの処理"

        #region "クライアントスクリプトの出力"
        /// <summary>
        /// During an async postback the script has to go through ScriptManager to reach the partial
        /// update; otherwise ClientScript is used. Script tags are added, and ClientScript ignores
        /// a later registration with the same type and name.
        /// </summary>
        public void PutClientScriptBlock(string inScriptName, string inScript)
        {
            if (IsAjaxMode)
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), inScriptName, inScript, true);
            else
                ClientScript.RegisterClientScriptBlock(this.GetType(), inScriptName, inScript, true);
        }
        /// <summary>
        /// The control tree is searched once per page instance; true only when a ScriptManager was
        /// found and the current request is its async postback.
        /// </summary>
        public bool IsAjaxMode
        {
            get
            {
                if (!m_CheckScriptManager)
                {
                    GetScriptManager(this.Controls);
                    m_CheckScriptManager = true;
                }
                if (m_ScriptManager == null)
                    return false;
                if (m_ScriptManager.IsInAsyncPostBack)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Set after the first search, so a page without a ScriptManager is not searched again.
        /// </summary>
        bool m_CheckScriptManager = false;
        ScriptManager m_ScriptManager;
        /// <summary>
        /// Depth-first search that matches the exact type name, so a class derived from
        /// ScriptManager is not found; it stops at the first match.
        /// </summary>
        private void GetScriptManager(ControlCollection inControlCollection)
        {
            if (m_ScriptManager != null)
                return;

            foreach (Control tmpControl in inControlCollection)
            {
                if (tmpControl.GetType().ToString() == "System.Web.UI.ScriptManager")
                {
                    m_ScriptManager = (ScriptManager)tmpControl;
                    return;
                }
                else
                {
                    GetScriptManager(tmpControl.Controls);
                    if (m_ScriptManager != null)
                        return;
                }
            }
        }
        public void PutClientScriptBlock(string inScriptName, string[] inScript)
        {
            if (IsAjaxMode)
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), inScriptName, ConnectStrings(inScript), true);
            else
                ClientScript.RegisterClientScriptBlock(this.GetType(), inScriptName, ConnectStrings(inScript), true);
        }
        /// <summary>
        /// Startup scripts run after the form has rendered; the ScriptManager or ClientScript
        /// choice is the same as above.
        /// </summary>
        public void PutStartupScript(string inScriptName, string inScript)
        {
            if (IsAjaxMode)
                ScriptManager.RegisterStartupScript(this, this.GetType(), inScriptName, inScript, true);
            else
                ClientScript.RegisterStartupScript(this.GetType(), inScriptName, inScript, true);
        }
        public void PutStartupScript(string inScriptName, string[] inScript)
        {
            if (IsAjaxMode)
                ScriptManager.RegisterStartupScript(this, this.GetType(), inScriptName, ConnectStrings(inScript), true);
            else
                ClientScript.RegisterStartupScript(this.GetType(), inScriptName, ConnectStrings(inScript), true);
        }

        const string c_StartModalMessageType = "startmodalmessagetype";
        const string c_StartModalMessageData = "startmodalmessagedata";
        private const string c_ResourceName = "BRGWebForm";

        /// <summary>
        /// Legacy mode registers a JavaScript alert under startupSetError; otherwise the text
        /// appears as a modal error message.
        /// </summary>
        public virtual void ShowMessage(string inMessage)
        {
            if (ShowLegacyMessage)
                PutStartupScript("startupSetError", GetAlertScript(inMessage));
            else
                ShowModalErrorMessage(inMessage);
        }
        /// <summary>
        /// Example: the message Don't becomes alert('Don\'t');
        /// </summary>
        public static string GetAlertScript(string inMessage)
        {
            return "alert('" + GetAlertMessage(inMessage) + "');";
        }
        /// <summary>
        /// Logs the exception as critical, then redirects: a UserException goes to the bad-request
        /// page and any other type to the application-error page.
        /// </summary>
        public virtual void ShowExceptionMessage(Exception inException)
        {
            WriteExeptionMessage(inException);
            if (inException is UserException)
                RedirectBadRequest();
            else
                RedirectError();
        }
        /// <summary>
        /// Registers a JavaScript function named inFuncName that opens inURL in a fixed-size
        /// window; the URL and window name are placed inside single quotes as given, so they must
        /// not contain a single quote.
        /// </summary>
        public void WindowOpenFunctionScript(string inFuncName, string inWindowName, string inURL, int inTop, int inLeft, int inWidth, int inHeight)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inWindowName, inURL, inTop, inLeft, inWidth, inHeight));
        }
        /// <summary>
        /// Four lines: the function header, braces and a window.open call with top, left, width and
        /// height in px and resizable=yes.
        /// </summary>
        private string[] createWindowOpenScript(string inFuncName, string inWindowName, string inURL, int inTop, int inLeft, int inWidth, int inHeight)
        {
            string[] ret;
            ret = new string[4];
            ret[0] = "function " + inFuncName + "()";
            ret[1] = "{";
            ret[2] = "    window.open('" + inURL + "','" + inWindowName + "','top=" + inTop.ToString() + "px,left=" + inLeft.ToString() + "px,width=" + inWidth.ToString() + "px,height=" + inHeight.ToString() + "px,dependent=yes,directories=no,menubar=no,status=yes,toolbar=no,scrollbars=yes,resizable=yes');";
            ret[3] = "}";
            return ret;
        }
        public void WindowOpenFunctionScript(string inFuncName, string inWindowName, string inURL, int inTop, int inLeft, int inWidth, int inHeight, bool inResizable)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inWindowName, inURL, inTop, inLeft, inWidth, inHeight, inResizable));
        }
        /// <summary>
        /// Same as the overload above except that resizable is yes or no from inResizable.
        /// </summary>
        private static string[] createWindowOpenScript(string inFuncName, string inWindowName, string inURL, int inTop, int inLeft, int inWidth, int inHeight, bool inResizable)
        {
            string tmpResizable;

            tmpResizable = "no";
            if (inResizable)
                tmpResizable = "yes";

            string[] ret;
            ret = new string[4];
            ret[0] = "function " + inFuncName + "()";
            ret[1] = "{";
            ret[2] = "    window.open('" + inURL + "','" + inWindowName + "','top=" + inTop.ToString() + "px,left=" + inLeft.ToString() + "px,width=" + inWidth.ToString() + "px,height=" + inHeight.ToString() + "px,dependent=yes,directories=no,menubar=no,status=yes,toolbar=no,scrollbars=yes,resizable=" + tmpResizable + "');";
            ret[3] = "}";
            return ret;
        }
        public void WindowOpenFunctionScript(string inFuncName, string inWindowName, string inURL)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inWindowName, inURL));
        }
        /// <summary>
        /// Opens at 0,0 sized to the screen's available area minus 12 by 30 px; an available 1920
        /// by 1040 gives 1908 by 1010.
        /// </summary>
        private static string[] createWindowOpenScript(string inFuncName, string inWindowName, string inURL)
        {
            string[] ret;
            ret = new string[6];
            ret[0] = "function " + inFuncName + "()";
            ret[1] = "{";
            ret[2] = "    var winWidth = window.screen.availWidth-12;";
            ret[3] = "    var winHeight = window.screen.availHeight-30;";
            ret[4] = "    window.open('" + inURL + "','" + inWindowName + "','top=0px,left=0px,width=' + winWidth + 'px,height=' + winHeight + 'px,dependent=yes,directories=no,menubar=no,status=yes,toolbar=no,scrollbars=yes,resizable=yes');";
            ret[5] = "}";
            return ret;
        }
        public void WindowShowModalDialogFunctionScript(string inFuncName, string inURL, int inTop, int inLeft, int inWidth, int inHeight)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inURL, inTop, inLeft, inWidth, inHeight));
        }
        /// <summary>
        /// The generated function returns the result of window.showModalDialog at the given
        /// position and size, passing the current window as the dialog argument.
        /// </summary>
        private static string[] createWindowOpenScript(string inFuncName, string inURL, int inTop, int inLeft, int inWidth, int inHeight)
        {
            string[] ret;
            ret = new string[4];
            ret[0] = "function " + inFuncName + "()";
            ret[1] = "{";
            ret[2] = "    return window.showModalDialog('" + inURL + "',window,'dialogTop:" + inTop.ToString() + "px;dialogLeft:" + inLeft.ToString() + "px;dialogWidth:" + inWidth.ToString() + "px;dialogHeight:" + inHeight.ToString() + "px;');";
            ret[3] = "}";
            return ret;
        }
        public void WindowShowModalDialogFunctionScript(string inFuncName, string inURL)
        {
            PutClientScriptBlock(inFuncName, createWindowOpenScript(inFuncName, inURL));
        }
        /// <summary>
        /// Full-screen variant using the same 12 and 30 px reductions as the window.open version.
        /// </summary>
        private static string[] createWindowOpenScript(string inFuncName, string inURL)
        {
            string[] ret;
            ret = new string[6];
            ret[0] = "function " + inFuncName + "()";
            ret[1] = "{";
            ret[2] = "    var winWidth = window.screen.availWidth-12;";
            ret[3] = "    var winHeight = window.screen.availHeight-30;";
            ret[4] = "    return window.showModalDialog('" + inURL + "',window,'dialogTop:0px;dialogLeft:0px;dialogWidth:' + winWidth + 'px;dialogHeight:' + winHeight + 'px;');";
            ret[5] = "}";
            return ret;
        }

        public void WindowCloseFunctionScript(string inFuncName)
        {
            PutClientScriptBlock(inFuncName, createWindowCloseScript(inFuncName));
        }
        /// <summary>
        /// The function sets returnValue from its argument and closes the window; the
        /// showModalDialog functions above return that value to the opener.
        /// </summary>
        private static string[] createWindowCloseScript(string inFuncName)
        {
            string[] ret;
            ret = new string[5];
            ret[0] = "function " + inFuncName + "(inRET)";
            ret[1] = "{";
            ret[2] = "    returnValue=inRET;";
            ret[3] = "    window.close();";
            ret[4] = "}";
            return ret;
        }

        /// <summary>
        /// Both right-click overloads register under ContextScript, and a repeated key is ignored,
        /// so the first call in a request decides the script.
        /// </summary>
        public void StopRightClick(string inMessage)
        {
            PutClientScriptBlock("ContextScript", createStopRightClickScript(inMessage));
        }
        /// <summary>
        /// An empty message blocks the context menu silently; otherwise an alert is shown first.
        /// The second line resets body size and margin in the body's onload handler.
        /// </summary>
        private static string[] createStopRightClickScript(string inMessage)
        {
            string[] ret;
            ret = new string[2];
            if (inMessage.Length == 0)
                ret[0] = "document.body.oncontextmenu=function(){return false;};";
            else
                ret[0] = "document.body.oncontextmenu=function(){" + GetAlertScript(inMessage) + "return false;};";
            ret[1] = "document.body.onload=function(){document.body.style.width='100%';document.body.style.height='100%';document.body.style.margin='0px';};";
            return ret;
        }
        public void StopRightClick_NoMessage()
        {
            PutClientScriptBlock("ContextScript", createStopRightClickScript());
        }
        private string[] createStopRightClickScript()
        {
            string[] ret;
            ret = new string[2];
            ret[0] = "document.body.oncontextmenu=function(){return false;};";
            ret[1] = "document.body.onload=function(){document.body.style.width='100%';document.body.style.height='100%';document.body.style.margin='0px';};";
            return ret;
        }

        /// <summary>
        /// For each submit Button and each ImageButton, replaces OnClientClick with just the
        /// postback reference, dropping any click script set in markup.
        /// </summary>
        private void ClearButtonControl(System.Web.UI.ControlCollection inCollection)
        {
            foreach (Control tmpControl in inCollection)
                doClearButtonControl(tmpControl);
        }

        /// <summary>
        /// Exact type-name checks: a ScriptManager, a LinkButton and a Button without submit
        /// behaviour are left alone and their children are not visited; any other type, including
        /// classes derived from Button, is searched recursively.
        /// </summary>
        private void doClearButtonControl(Control inControl)
        {
            string tmpClassName = inControl.GetType().ToString();

            // スクリプトマネージャは処理しない
            if (tmpClassName == "System.Web.UI.ScriptManager")
                return;
            else if (tmpClassName == "System.Web.UI.WebControls.Button")
            {
                Button tmpButton = (Button)inControl;
                if (!tmpButton.UseSubmitBehavior)
                {
                    return;
                }
                tmpButton.OnClientClick = this.ClientScript.GetPostBackEventReference(tmpButton, string.Empty);
            }
            else if (tmpClassName == "System.Web.UI.WebControls.ImageButton")
            {
                ImageButton tmpButton = (ImageButton)inControl;
                tmpButton.OnClientClick = this.ClientScript.GetPostBackEventReference(tmpButton, string.Empty);
            }
            else if (tmpClassName == "System.Web.UI.WebControls.LinkButton")
                return;
            else
                ClearButtonControl(inControl.Controls);
        }

        public void SetButtonControl(Button inButton)
        {
            doSetButtonControl(inButton);
        }
        public void SetButtonControl(ImageButton inButton)
        {
            doSetButtonControl(inButton);
        }
        public void SetButtonControl(LinkButton inButton)
        {
            doSetButtonControl(inButton);
        }
        /// <summary>
        /// Does nothing when UseButtonControl is off. Buttons, ImageButtons and LinkButtons get the
        /// setDisable guard prepended; other controls are searched recursively, except that a
        /// ScriptManager's children are skipped.
        /// </summary>
        private void doSetButtonControl(Control inControl)
        {
            if (!m_UseButtonControl)
                return;
            string tmpClassName = inControl.GetType().ToString();

            // スクリプトマネージャは処理しない
            if (tmpClassName == "System.Web.UI.ScriptManager")
                return;
            else if (tmpClassName == "System.Web.UI.WebControls.Button")
            {
                Button tmpButton = (Button)inControl;
                doSetOnClickScript(tmpButton, "if (!setDisable(true)){return(false);}");
            }
            else if (tmpClassName == "System.Web.UI.WebControls.ImageButton")
            {
                ImageButton tmpButton = (ImageButton)inControl;
                doSetOnClickScript(tmpButton, "if (!setDisable(true)){return(false);}");
            }
            else if (tmpClassName == "System.Web.UI.WebControls.LinkButton")
            {
                LinkButton tmpButton = (LinkButton)inControl;
                doSetOnClickScript(tmpButton, "if (!setDisable(true)){return(false);}");
            }
            else
                SetButtonControl_S1(inControl.Controls);
        }
        /// <summary>
        /// Prepends only when the exact script text is absent, so repeated calls do not stack
        /// copies; the most recently prepended script runs first.
        /// </summary>
        private void doSetOnClickScript(Button inButton, string inScript)
        {
            // 初期確認処理がない場合は付加する
            if (!inButton.OnClientClick.Contains(inScript))
                inButton.OnClientClick = inScript + inButton.OnClientClick;
        }
        private void doSetOnClickScript(ImageButton inButton, string inScript)
        {
            // 初期確認処理がない場合は付加する
            if (!inButton.OnClientClick.Contains(inScript))
                inButton.OnClientClick = inScript + inButton.OnClientClick;
        }
        private void doSetOnClickScript(LinkButton inButton, string inScript)
        {
            if (!inButton.OnClientClick.Contains(inScript))
                inButton.OnClientClick = inScript + inButton.OnClientClick;
        }

        private void SetButtonControl_S1(System.Web.UI.ControlCollection inCollection)
        {
            foreach (Control tmpControl in inCollection)
                doSetButtonControl(tmpControl);
        }
        /// <summary>
        /// Registers the setDisable function under the key setDisable; inMessageON adds alerts to
        /// the blocked cases.
        /// </summary>
        private void SetButtonControl_S2(bool inMessageON)
        {
            PutClientScriptBlock("setDisable", ConnectStrings(createButtonControlScript(inMessageON).ToArray()));
        }
        /// <summary>
        /// Generated JavaScript: a second click while BridgeClicked is set returns false, and so
        /// does a form lacking its __EVENTVALIDATION element; otherwise the flag is set and every
        /// submit and button element is disabled. The flag stays set until the page reloads, and
        /// the form is reached through its Name as a global variable.
        /// </summary>
        private List<string> createButtonControlScript(bool inMessageON)
        {
            List<string> ret;
            BRGResource tmpResource;

            ret = new List<string>();
            tmpResource = new BRGResource(c_ResourceName);

            ret.Add("var BridgeClicked = false;");
            ret.Add("function setDisable(isDisable)");
            ret.Add("{");
            ret.Add("    if (BridgeClicked)");
            ret.Add("    {");
            if (inMessageON)
                ret.Add("        " + GetAlertScript(tmpResource.GetMessage(2000)));
            ret.Add("        return(false);");
            ret.Add("    }");
            ret.Add("    if (" + this.Form.Name + ".elements[\"__EVENTVALIDATION\"] == null)");
            ret.Add("    {");
            if (inMessageON)
                ret.Add("        " + GetAlertScript(tmpResource.GetMessage(2001)));
            ret.Add("        return(false);");
            ret.Add("    }");
            ret.Add("    BridgeClicked = true;");
            ret.Add("    for (i = 0; i< " + this.Form.Name + ".elements.length; i++)");
            ret.Add("    {");
            ret.Add("        if (" + this.Form.Name + ".elements[i].type == \"submit\" || " + this.Form.Name + ".elements[i].type == \"button\")");
            ret.Add("        {");
            ret.Add("            " + this.Form.Name + ".elements[i].disabled = isDisable;");
            ret.Add("        }");
            ret.Add("    }");
            ret.Add("    return(true);");
            ret.Add("}");
            return ret;
        }
        /// <summary>
        /// Adds the guard and then prepends the confirm, so the click runs ret=confirm(...);if (ret
        /// == false){return false;} before if (!setDisable(true)){return(false);} and the button's
        /// earlier script; buttons are disabled only after the user accepts. The confirm is added
        /// even when UseButtonControl is off.
        /// </summary>
        public void SetConfirm(Button inButton, string inMessage)
        {
            SetButtonControl(inButton);
            string tmpScript = "ret=confirm('" + GetAlertMessage(inMessage) + "');if (ret == false){return false;}";
            doSetOnClickScript(inButton, tmpScript);
        }
        public void SetConfirm(ImageButton inButton, string inMessage)
        {
            SetButtonControl(inButton);
            string tmpScript = "ret=confirm('" + GetAlertMessage(inMessage) + "');if (ret == false){return false;}";
            doSetOnClickScript(inButton, tmpScript);
        }
        public void SetConfirm(LinkButton inButton, string inMessage)
        {
            SetButtonControl(inButton);
            string tmpScript = "ret=confirm('" + GetAlertMessage(inMessage) + "');if (ret == false){return false;}";
            doSetOnClickScript(inButton, tmpScript);
        }
        /// <summary>
        /// The size check is prepended ahead of the guard, so an oversized file stops the click
        /// before any button is disabled.
        /// </summary>
        public void SetFileSizeCheck(Button inButton, FileUpload inFileUpload, Int64 inCheckSize)
        {
            SetScript(inButton, doGetFileSizeCheckScript(inFileUpload, inCheckSize));
        }
        public void SetFileSizeCheck(ImageButton inButton, FileUpload inFileUpload, Int64 inCheckSize)
        {
            SetScript(inButton, doGetFileSizeCheckScript(inFileUpload, inCheckSize));
        }
        public void SetFileSizeCheck(LinkButton inButton, FileUpload inFileUpload, Int64 inCheckSize)
        {
            SetScript(inButton, doGetFileSizeCheckScript(inFileUpload, inCheckSize));
        }
        /// <summary>
        /// Client script: with no file or no file name it returns true; when the first file is
        /// larger than inCheckSize bytes it shows a modal error without focus and returns false. A
        /// limit of 1048576 blocks a 2000000-byte file. Asking for the modal script also turns
        /// Include_ModalScript on.
        /// </summary>
        private string doGetFileSizeCheckScript(FileUpload inFileUpload, Int64 inCheckSize)
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("var tmpFiles = document.getElementById(\"" + inFileUpload.ID + "\").files;");
            ret.Append("if (tmpFiles.length == 0)");
            ret.Append("{return(true);}");
            ret.Append("if (!tmpFiles[0].name)");
            ret.Append("{return(true);}");
            ret.Append("if (tmpFiles[0].size > " + inCheckSize.ToString() + ")");
            ret.Append("{" + GetShowModalErrorScript_FC("File too large (Max size : " + FileControl.EditFileSize(inCheckSize) + ")", false) + "return(false);}");
            return ret.ToString();
        }

        /// <summary>
        /// Adds the guard when enabled, then prepends the given script, which therefore runs before
        /// the guard.
        /// </summary>
        public void SetScript(Button inButton, string inScript)
        {
            SetButtonControl(inButton);
            doSetOnClickScript(inButton, inScript);
        }
        public void SetScript(ImageButton inButton, string inScript)
        {
            SetButtonControl(inButton);
            doSetOnClickScript(inButton, inScript);
        }
        public void SetScript(LinkButton inButton, string inScript)
        {
            SetButtonControl(inButton);
            doSetOnClickScript(inButton, inScript);
        }
        #endregion

        #endregion

        #region "ログ出力処理"
        /// <summary>
        /// Overloads without a sub-module use the request info as the sub-module and an empty owner
        /// code; the overloads that take them pass them straight to the log writer.
        /// </summary>
        public virtual void WriteDebugMessage(string inMessage)
        {
            m_BRGLogWriter.WriteLogDebugMessage(GetMyHttpRequestInfo(), string.Empty, inMessage);
        }
        public virtual void WriteDebugMessage(string inSubModule, string inOwnerCD, string inMessage)
        {
            m_BRGLogWriter.WriteLogDebugMessage(inSubModule, inOwnerCD, inMessage);
        }
        public virtual void WriteInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogInformationMessage(GetMyHttpRequestInfo(), string.Empty, inMessageCD, inMessageValues);
        }
        public virtual void WriteInformationMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogInformationMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }
        public virtual void WriteWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogWarningMessage(GetMyHttpRequestInfo(), string.Empty, inMessageCD, inMessageValues);
        }
        public virtual void WriteWarningMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogWarningMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }
        public virtual void WriteErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogErrorMessage(GetMyHttpRequestInfo(), string.Empty, inMessageCD, inMessageValues);
        }
        public virtual void WriteErrorMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogErrorMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// Writes critical message 1001 from the BRGWebForm resource with the request info and the
        /// exception text; the page handlers call this before rethrowing.
        /// </summary>
        public virtual void WriteExeptionMessage(Exception inException)
        {
            BRGResource tmpResource;
            tmpResource = new BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogCriticalMessage(GetMyHttpRequestInfo(), string.Empty, tmpResource, 1001, GetMyHttpRequestInfo(), UserException.GetExceptionMessage(inException));
        }
        public virtual void WriteExeptionMessage(string inOwnerCD, Exception inException)
        {
            BRGResource tmpResource;
            tmpResource = new BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogCriticalMessage(GetMyHttpRequestInfo(), inOwnerCD, tmpResource, 1001, GetMyHttpRequestInfo(), UserException.GetExceptionMessage(inException));
        }
        public virtual void WriteExeptionMessage(string inSubModule, string inOwnerCD, Exception inException)
        {
            BRGResource tmpResource;
            tmpResource = new BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogCriticalMessage(inSubModule, inOwnerCD, tmpResource, 1001, GetMyHttpRequestInfo(), UserException.GetExceptionMessage(inException));
        }

        private void doWriteDebugMessage(string inMessage)
        {
            m_BRGLogWriter.WriteLogDebugMessage(GetMyHttpRequestInfo(), string.Empty, inMessage);
        }
        /// <summary>
        /// The private do* helpers log messages from the BRGWebForm resource instead of the page's
        /// own resource, under the same request-info sub-module.
        /// </summary>
        private void doWriteInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGResource tmpResource;
            tmpResource = new BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogInformationMessage(GetMyHttpRequestInfo(), string.Empty, tmpResource, inMessageCD, inMessageValues);
        }
        private void doWriteWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGResource tmpResource;
            tmpResource = new BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogWarningMessage(GetMyHttpRequestInfo(), string.Empty, tmpResource, inMessageCD, inMessageValues);
        }
        private void doWriteErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGResource tmpResource;
            tmpResource = new BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogErrorMessage(GetMyHttpRequestInfo(), string.Empty, tmpResource, inMessageCD, inMessageValues);
        }

        public string GetMyHttpRequestInfo()
        {
            return GetHttpRequestInfo(this);
        }
        /// <summary>
        /// Joins method and raw URL with a slash; a POST to /app/Edit.aspx?id=1 gives
        /// POST//app/Edit.aspx?id=1. A null Request yields an empty string.
        /// </summary>
        public static string GetHttpRequestInfo(WebFormBase inWebFormBase)
        {
            if (inWebFormBase.Request == null)
                return string.Empty;
            return inWebFormBase.Request.RequestType + "/" + inWebFormBase.Request.RawUrl;
        }

        #endregion

        #region "エラー配送処理"
        /// <summary>
        /// Each Redirect* target comes from the INIWebEnvironments settings, and the redirect ends
        /// the response.
        /// </summary>
        public void RedirectBadRequest()
        {
            INIWebEnvironments tmpBRGEnvironments;

            tmpBRGEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpBRGEnvironments.URL_BadRequest);
        }
        public void RedirectAccessError()
        {
            INIWebEnvironments tmpBRGEnvironments;

            tmpBRGEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpBRGEnvironments.URL_AccessError);
        }
        public void RedirectMaintenance()
        {
            INIWebEnvironments tmpBRGEnvironments;

            tmpBRGEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpBRGEnvironments.URL_Maintenance);
        }
        public void RedirectNotFound()
        {
            INIWebEnvironments tmpBRGEnvironments;

            tmpBRGEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpBRGEnvironments.URL_NotFound);
        }
        public void RedirectError()
        {
            INIWebEnvironments tmpBRGEnvironments;

            tmpBRGEnvironments = INIWebEnvironments.GetInstance();
            Redirect(tmpBRGEnvironments.URL_ApplicationError);
        }
        /// <summary>
        /// Reads the setting through INIInstance, where the other targets call GetInstance.
        /// </summary>
        public void RedirectBCLTop()
        {
            Redirect(INIWebEnvironments.INIInstance.URL_BCLTop);
        }
        #endregion

        #region "モーダルメッセージ属性"
        /// <summary>
        /// Numeric codes stored as text by RedirectWithModalMessage and cast back by
        /// Page_Initialize_StartModalMessage.
        /// </summary>
        public enum ModalMessageTypeCode : int
        {
            /// <summary>
            /// 通知
            /// </summary>
            Information = 100,
            /// <summary>
            /// 警告
            /// </summary>
            Warning = 200,
            /// <summary>
            /// エラー
            /// </summary>
            Error = 300,
        }
        /// <summary>
        /// A null value falls back to the Modal_Default_CSS setting; read when the stylesheet link
        /// is added.
        /// </summary>
        public string ModalCSSLinkPath {
            get
            {
                if (m_ModalCSSLinkPath == null)
                    return INIWebEnvironments.INIInstance.Modal_Default_CSS;
                return m_ModalCSSLinkPath;
            }
            protected set { m_ModalCSSLinkPath = value; }
        }
        /// <summary>
        /// While unset, the Modal_LegacyMessage setting decides; a page can force either mode
        /// through the setter.
        /// </summary>
        public bool ShowLegacyMessage
        {
            get
            {
                if (m_ShowLegacyMessage == null)
                    return INIWebEnvironments.INIInstance.Modal_LegacyMessage;
                else
                    return (bool)m_ShowLegacyMessage;
            }
            protected set { m_ShowLegacyMessage = value; }
        }

        #region "フォーカス処理"
        /// <summary>
        /// Hides Page.SetFocus, so only calls made through a WebFormBase-typed reference take this
        /// path. In modal mode the focus is deferred into an abm_setFocus function that PreRender
        /// writes out.
        /// </summary>
        public new void SetFocus(Control inControl)
        {
            if (ShowLegacyMessage)
                base.SetFocus(inControl);
            else
                doModal_SetFocus(inControl.ClientID);
        }
        public new void SetFocus(string inClientID)
        {
            if (ShowLegacyMessage)
                base.SetFocus(inClientID);
            else
                doModal_SetFocus(inClientID);
        }
        /// <summary>
        /// Only the last call in a request is kept, since the array is replaced.
        /// </summary>
        private void doModal_SetFocus(string inClientID)
        {
            List<string> tmpScript;
            tmpScript = new List<string>();
            tmpScript.Add("function abm_setFocus() {");
            tmpScript.Add("    document.getElementById('" + inClientID + "').focus();");
            tmpScript.Add("}");
            m_ModalSetFocusScript = tmpScript.ToArray();
        }
        /// <summary>
        /// Pending scripts collected during the request and emitted by Page_PreRender; null means
        /// none was requested.
        /// </summary>
        string[] m_ModalShowMessageScript = null;
        string[] m_ModalSetFocusScript = null;
        #endregion

        /// <summary>
        /// Error and Warning map to their icons; every other code, unknown ones included, is shown
        /// as information.
        /// </summary>
        public void ShowModalMessage(ModalMessageTypeCode inModalMessageType, string inMessage)
        {
            if (inModalMessageType == ModalMessageTypeCode.Error)
            {
                ShowModalErrorMessage(inMessage);
                return;
            }
            if (inModalMessageType == ModalMessageTypeCode.Warning)
            {
                ShowModalWarningMessage(inMessage);
                return;
            }
            ShowModalInfomationMessage(inMessage);
        }

        public void ShowModalInfomationMessage(string inMessage)
        {
            doModal_ShowMessage("Information_text.png", inMessage);
        }
        public void ShowModalWarningMessage(string inMessage)
        {
            doModal_ShowMessage("Warning_text.png", inMessage);
        }
        public void ShowModalErrorMessage(string inMessage)
        {
            doModal_ShowMessage("Error_text.png", inMessage);
        }
        static string s_CacheTime = null;
        /// <summary>
        /// Set once per process from UTCDateTime.NowDateTime.SaveDateTime and appended as a query
        /// suffix to icon and stylesheet URLs, so those URLs stay the same until the process
        /// restarts.
        /// </summary>
        private string CacheTime
        {
            get
            {
                if (s_CacheTime == null)
                    s_CacheTime = UTCDateTime.NowDateTime.SaveDateTime;
                return s_CacheTime;
            }
        }
        /// <summary>
        /// In legacy mode this falls back to ShowMessage, which shows an alert. Otherwise the
        /// abm_showMessage function is stored, replacing any earlier message of the same request.
        /// </summary>
        private void doModal_ShowMessage(string inIconName, string inMessage)
        {
            if (ShowLegacyMessage)
            {
                ShowMessage(inMessage);
                return;
            }
            List<string> tmpScript;
            tmpScript = new List<string>();
            tmpScript.Add("function abm_showMessage() {");
            tmpScript.Add(doGetShowModalScript(inIconName, inMessage));
            tmpScript.Add("}");
            m_ModalShowMessageScript = tmpScript.ToArray();
        }
        /// <summary>
        /// Turns on Include_ModalScript so PreRender emits the modal base script, then calls
        /// abm_showModal with the versioned icon name and the escaped message.
        /// </summary>
        private string doGetShowModalScript(string inIconName, string inMessage)
        {
            Include_ModalScript = true;
            string tmpIconName = inIconName + "?" + CacheTime;
            return "abm_showModal('" + tmpIconName + "','" + doModal_GetAlertMessage(inMessage) + "');";
        }
        /// <summary>
        /// inSetFocus selects abm_showModal or abm_showModal_NoFocus.
        /// </summary>
        private string doGetShowModalScript_FC(string inIconName, string inMessage, bool inSetFocus)
        {
            Include_ModalScript = true;
            string tmpIconName = inIconName + "?" + CacheTime;
            if (inSetFocus)
                return "abm_showModal('" + tmpIconName + "','" + doModal_GetAlertMessage(inMessage) + "');";
            return "abm_showModal_NoFocus('" + tmpIconName + "','" + doModal_GetAlertMessage(inMessage) + "');";
        }
        public string GetShowModalInfomationScript(string inMessage)
        {
            return doGetShowModalScript("Information_text.png", inMessage);
        }
        public string GetShowModalWarningScript(string inMessage)
        {
            return doGetShowModalScript("Warning_text.png", inMessage);
        }
        public string GetShowModalErrorScript(string inMessage)
        {
            return doGetShowModalScript("Error_text.png", inMessage);
        }
        public string GetShowModalInfomationScript_NoFocus(string inMessage, bool inSetFocus)
        {
            return doGetShowModalScript_FC("Information_text.png", inMessage, inSetFocus);
        }
        public string GetShowModalWarningScript_FC(string inMessage, bool inSetFocus)
        {
            return doGetShowModalScript_FC("Warning_text.png", inMessage, inSetFocus);
        }
        public string GetShowModalErrorScript_FC(string inMessage, bool inSetFocus)
        {
            return doGetShowModalScript_FC("Error_text.png", inMessage, inSetFocus);
        }
        #region "enum modal_GetAlertMessage"
        static Dictionary<string, string> s_ModalStringDictionary = null;
        /// <summary>
        /// Reverse mapping for %-prefixed placeholders, turning them back into &lt;, &gt;, &amp;, a
        /// double quote and a space after the HTML escaping.
        /// </summary>
        private static Dictionary<string, string> ModalStringDictionary
        {
            get
            {
                if (s_ModalStringDictionary == null)
                    s_ModalStringDictionary = new Dictionary<string, string>()
                                                    {
                                                        { "%lt;", "<" },
                                                        { "%gt;", ">" },
                                                        { "%amp;", "&" },
                                                        { "%quot;", @""""},
                                                        { "%nbsp;", " " }
                                                    };
                return s_ModalStringDictionary;
            }
        }
        #endregion
        /// <summary>
        /// HTML-escapes the message first, which also turns single quotes into &amp;#39; so they do
        /// not end the JavaScript literal, then restores the % placeholders. Example: a%lt;b%gt;c
        /// passes the first step unchanged and ends as a&lt;b&gt;c.
        /// </summary>
        private string doModal_GetAlertMessage(string inMessage)
        {
            return ConvertMethod.StringReplaceEx(
                String2WebString(inMessage),
                ModalStringDictionary,
                false);
        }
        #endregion

        #region "モーダルスクリプト出力"
        string m_ModalCSSLinkPath = null;
        /// <summary>
        /// Null until a page sets ShowLegacyMessage; once set, it overrides the configuration.
        /// </summary>
        bool? m_ShowLegacyMessage = null;

        /// <summary>
        /// モーダルスクリプトを出力するかどうか（trueなら出力する）
        /// </summary>
        public bool Include_ModalScript { get; set; }
        /// <summary>
        /// Writes out the modal scripts collected during the request. With a pending message it
        /// adds the message function, the focus function or an empty stub, and a startup call to
        /// abm_showMessage. With only a focus request it adds that function and calls abm_setFocus
        /// at startup. With neither, an empty abm_setFocus stub is added when the modal script is
        /// included.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            try
            {
                List<string> tmpScript;
                tmpScript = doGetModal_Base();

                if (m_ModalShowMessageScript == null)
                {
                    if (m_ModalSetFocusScript == null)
                    {
                        if (Include_ModalScript)
                            tmpScript.Add("function abm_setFocus() { }");
                    }
                    else
                    {
                        tmpScript.AddRange(m_ModalSetFocusScript);
                        PutStartupScript("abm__Modal_Start", "abm_setFocus();");
                    }
                }
                else
                {
                    tmpScript.AddRange(m_ModalShowMessageScript);
                    if (m_ModalSetFocusScript == null)
                        tmpScript.Add("function abm_setFocus() { }");
                    else
                        tmpScript.AddRange(m_ModalSetFocusScript);
                    PutStartupScript("abm__Modal_Start", "abm_showMessage();");
                }
                // Nothing is registered when the modal base script is off and no message or focus
                // was requested.
                if (tmpScript.Count != 0)
                    PutClientScriptBlock("abm__Modal_Block", tmpScript.ToArray());
            }
            catch (System.Threading.ThreadAbortException)
            {
                // 何もしない 
            }
            catch (Exception ex)
            {
                // Failures here go to the event log and raise the construction-error flag before
                // being rethrown.
                WriteConstractorException(ex);
                throw;
            }
        }
        /// <summary>
        /// Returns an empty list unless Include_ModalScript is on; otherwise it reads the embedded
        /// resource line by line with the system default encoding and adds the stylesheet link to
        /// the page header.
        /// </summary>
        private List<string> doGetModal_Base()
        {
            List<string> ret;
            ret = new List<string>();
            if (!Include_ModalScript)
                return ret;
            using (TextReader tmpTextReader = new TextReader(Assembly.GetExecutingAssembly(), "lorrevia.com.Bridge.Common.Modal6A.txt", System.Text.Encoding.Default))
                while (tmpTextReader.Read())
                    ret.Add(tmpTextReader.Line);
            doModal_AddLink();
            return ret;
        }
        /// <summary>
        /// Links ModalCSSLinkPath plus the CacheTime suffix as a stylesheet; Page.Header is used,
        /// so the page needs a server-side head element.
        /// </summary>
        private void doModal_AddLink()
        {
            System.Web.UI.HtmlControls.HtmlLink tmpHtmlLink = new System.Web.UI.HtmlControls.HtmlLink();
            tmpHtmlLink.Href = ModalCSSLinkPath + "?" + CacheTime;
            tmpHtmlLink.Attributes.Add("rel", "stylesheet");
            tmpHtmlLink.Attributes.Add("type", "text/css");
            this.Page.Header.Controls.Add(tmpHtmlLink);
        }
        #endregion
    }
}
