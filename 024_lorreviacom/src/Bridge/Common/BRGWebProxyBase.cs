/*
 * Holds one static helper that builds a URL from host name, port, site name and file name by
 * passing them to ConvertMethod.GetURL, on an abstract base derived from DisposeBase.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 共通Proxy情報
    /// </summary>
    public abstract class BRGWebProxyBase : DisposeBase
    {
        /// <summary>
        /// 文字列からURLを作る
        /// </summary>
        public static string GetURL(string inFQDN, int inPort, string inSiteName, string inFileName)
        {
            return ConvertMethod.GetURL(inFQDN, inPort, inSiteName, inFileName);
        }

        protected BRGWebProxyBase()
            : base()
        {
        }
    }
}
