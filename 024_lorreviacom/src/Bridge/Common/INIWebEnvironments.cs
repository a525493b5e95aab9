namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// BRGWebEnvironments.ini: error page URLs, login lockout, modal message and security settings
    /// of the web pages (WebFormBase, TBLUser).
    /// </summary>
    public class INIWebEnvironments
    {
        #region == Constants ==

        private const string c_WaitMutexString = "lorrevia.com.Bridge.Common.INIWebEnvironments";
        public const string c_FileName = "BRGWebEnvironments.ini";

        private const string c_LoginErrorBorderCount = "LoginErrorBorderCount";
        private const string c_LoginErrorClearIntervalMinutes = "LoginErrorClearIntervalMinutes";
        private const string c_Modal_Default_CSS = "Modal_Default_CSS";
        private const string c_Modal_LegacyMessage = "Modal_LegacyMessage";
        private const string c_Security_Cookie = "Security_Cookie";
        private const string c_Security_HSTS = "Security_HSTS";
        private const string c_URL_AccessError = "URL_AccessError";
        private const string c_URL_ApplicationError = "URL_ApplicationError";
        private const string c_URL_BCLTop = "URL_BCLTop";
        private const string c_URL_BadRequest = "URL_BadRequest";
        private const string c_URL_Maintenance = "URL_Maintenance";
        private const string c_URL_NotFound = "URL_NotFound";
        private const string c_WebCommon_QueryString_ErrorChars = "WebCommon_QueryString_ErrorChars";
        private const string c_WebCommon_QueryString_SpaceError = "WebCommon_QueryString_SpaceError";

        #endregion

        #region == Class fields ==

        private static INIWebEnvironments s_INIWebEnvironments;

        #endregion

        #region == Properties ==

        /// <summary>
        /// The instance is read once per process, like the other INI settings.
        /// </summary>
        public static INIWebEnvironments INIInstance
        {
            get
            {
                if (s_INIWebEnvironments == null)
                {
                    using (new WaitMutex(c_WaitMutexString))
                    {
                        if (s_INIWebEnvironments == null) s_INIWebEnvironments = new INIWebEnvironments();
                    }
                }
                return s_INIWebEnvironments;
            }
        }

        /// <summary>
        /// static INIWebEnvironments
        /// </summary>
        public static INIWebEnvironments GetInstance()
        {
            return INIInstance;
        }

        /// <summary>
        /// Login errors after which login is locked
        /// </summary>
        public int LoginErrorBorderCount { get; private set; }
        /// <summary>
        /// Minutes until the login lock is cleared
        /// </summary>
        public int LoginErrorClearIntervalMinutes { get; private set; }
        /// <summary>
        /// CSS path of the modal messages
        /// </summary>
        public string Modal_Default_CSS { get; private set; }
        /// <summary>
        /// Show messages by alert instead of the modal dialog
        /// </summary>
        public bool Modal_LegacyMessage { get; private set; }
        /// <summary>
        /// Mark cookies secure
        /// </summary>
        public bool Security_Cookie { get; private set; }
        /// <summary>
        /// Strict-Transport-Security header value (empty: no header)
        /// </summary>
        public string Security_HSTS { get; private set; }
        /// <summary>
        /// Access error page
        /// </summary>
        public string URL_AccessError { get; private set; }
        /// <summary>
        /// Application error page
        /// </summary>
        public string URL_ApplicationError { get; private set; }
        /// <summary>
        /// Menu (top) page
        /// </summary>
        public string URL_BCLTop { get; private set; }
        /// <summary>
        /// Bad request page
        /// </summary>
        public string URL_BadRequest { get; private set; }
        /// <summary>
        /// Maintenance page
        /// </summary>
        public string URL_Maintenance { get; private set; }
        /// <summary>
        /// Not found page
        /// </summary>
        public string URL_NotFound { get; private set; }
        /// <summary>
        /// Characters not allowed in query strings
        /// </summary>
        public string WebCommon_QueryString_ErrorChars { get; private set; }
        /// <summary>
        /// Treat a space in a query string as an error
        /// </summary>
        public bool WebCommon_QueryString_SpaceError { get; private set; }

        #endregion

        #region == Constructor ==

        private INIWebEnvironments()
        {
            INIFile l_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);
            // Missing keys fall back to these defaults: lock after 5 errors for 30 minutes, pages
            // beside the application root, secure cookies and no HSTS header.
            LoginErrorBorderCount = l_INIFile[c_LoginErrorBorderCount].GetIntSingleValue(5);
            LoginErrorClearIntervalMinutes = l_INIFile[c_LoginErrorClearIntervalMinutes].GetIntSingleValue(30);
            Modal_Default_CSS = l_INIFile[c_Modal_Default_CSS].GetStringSingleValue("~/css/modal.css");
            Modal_LegacyMessage = l_INIFile[c_Modal_LegacyMessage].GetBoolSingleValue(false);
            Security_Cookie = l_INIFile[c_Security_Cookie].GetBoolSingleValue(true);
            Security_HSTS = l_INIFile[c_Security_HSTS].GetStringSingleValue(string.Empty);
            URL_AccessError = l_INIFile[c_URL_AccessError].GetStringSingleValue("~/AccessError.aspx");
            URL_ApplicationError = l_INIFile[c_URL_ApplicationError].GetStringSingleValue("~/ApplicationError.aspx");
            URL_BCLTop = l_INIFile[c_URL_BCLTop].GetStringSingleValue("~/Default.aspx");
            URL_BadRequest = l_INIFile[c_URL_BadRequest].GetStringSingleValue("~/BadRequest.aspx");
            URL_Maintenance = l_INIFile[c_URL_Maintenance].GetStringSingleValue("~/Maintenance.aspx");
            URL_NotFound = l_INIFile[c_URL_NotFound].GetStringSingleValue("~/NotFound.aspx");
            WebCommon_QueryString_ErrorChars = l_INIFile[c_WebCommon_QueryString_ErrorChars].GetStringSingleValue("<>\"'");
            WebCommon_QueryString_SpaceError = l_INIFile[c_WebCommon_QueryString_SpaceError].GetBoolSingleValue(false);
        }

        #endregion
    }
}
