namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// DNS解決エラー時の対応方法
    /// </summary>
    public enum DNSRecoveryTypeCode
    {
        /// <summary>
        /// 対応しない
        /// </summary>
        NoRecovery = 100,
        /// <summary>
        /// 長めのウェイトをかけてRetry
        /// </summary>
        Retry = 200,
        /// <summary>
        /// DNSキャッシュをフラッシュしてからRetry
        /// </summary>
        Flush_Retry = 300

    }
}
