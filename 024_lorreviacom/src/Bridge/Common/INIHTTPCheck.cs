/*
 * Loads the HTTP-check redirect settings from BRGHTTPCheck.ini in the Bridge system's ini folder
 * and exposes them through a lazily created shared instance. The file is read only in the
 * constructor, so GetInstance keeps returning the values from the first load until a new instance
 * is constructed.
 */
using System.Web;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// BRGHTTPCheck.ini
    /// </summary>
    public class INIHTTPCheck
    {
        private const string c_FileName = @"BRGHTTPCheck.ini";
        private const string c_WebRequestAutoRedirect = "WebRequestAutoRedirect";
        private const string c_WebRequestMaximumRedirectCount = "WebRequestMaximumRedirectCount";

        /// <summary>
        /// Created on the first GetInstance call and kept for the rest of the process.
        /// </summary>
        private static INIHTTPCheck s_INIHTTPCheck;

        /// <summary>
        /// static INIHTTPCheck
        /// </summary>
        public static INIHTTPCheck GetInstance()
        {
            if (s_INIHTTPCheck == null)
            {
                s_INIHTTPCheck = new INIHTTPCheck();
            }
            return s_INIHTTPCheck;
        }

        /// <summary>
        /// WebRequest.AllowAutoRedirect
        /// </summary>
        public bool WebRequestAutoRedirect
        {
            get;
            private set;
        }

        /// <summary>
        /// WebRequest.MaximumAutomaticRedirections
        /// </summary>
        public int WebRequestMaximumRedirectCount
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public INIHTTPCheck()
        {
            doLoad();
        }

        /// <summary>
        /// doLoad
        /// </summary>
        private void doLoad()
        {
            INIFile l_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);

            // Missing keys fall back to the defaults passed here: follow redirects, and allow at
            // most 50 of them.
            WebRequestAutoRedirect = l_INIFile[c_WebRequestAutoRedirect].GetBoolSingleValue(true);
            WebRequestMaximumRedirectCount = l_INIFile[c_WebRequestMaximumRedirectCount].GetIntSingleValue(50);
        }
    }
}
