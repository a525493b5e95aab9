namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// HTTPリダイレクト対応方法
    /// </summary>
    public enum HttpAutoRedirectTypeCode
    {
        /// <summary>
        /// リダイレクトしない
        /// </summary>
        NoRedirect = 100,
        /// <summary>
        /// 明示的に３接続で対応
        /// </summary>
        Manual = 200,
        /// <summary>
        /// 内部ライブラリで自動的に対応
        /// </summary>
        Auto = 300
    }
}
