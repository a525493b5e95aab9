namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// UCSWebProxy.WriteMonitor2 の処理結果です
    /// </summary>
    public enum WriteMonitor2Result
    {
        /// <summary>送信完了</summary>
        Complete = 10,
        /// <summary>再送が必要</summary>
        Retry = 20,
        /// <summary>災害対策フォルダへ格納が必要</summary>
        SaveException = 30,
        /// <summary>破棄扱い</summary>
        Ignore = 40,
    }
}
