namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// 監視ログ保存(MonitorData)で UCSWebGate が返す戻りコードです
    /// </summary>
    /// <remarks>No value is 0: JsonMonitorRecords_Result.ReturnCD leaves a default value out of the
    /// JSON and then refuses it as missing.</remarks>
    public enum WriteMonitorReturnCode
    {
        /// <summary>保存完了</summary>
        Complete = 10,
        /// <summary>再送が必要</summary>
        Retry = 20,
        /// <summary>災害対策フォルダへ格納が必要</summary>
        SaveException = 30,
        /// <summary>破棄扱い</summary>
        Ignore = 40,
    }
}
