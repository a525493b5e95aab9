namespace lorrevia.com.UCS.Test
{
    /// <summary>
    /// Entry type of the test events: Information, Warning and Error for the usual logs,
    /// success and failure audits for the Security log.
    /// </summary>
    public enum WriteEntryTypeCode
    {
        InformationCode,
        WarningCode,
        ErrorCode,
        SucceededCode,
        FalureCode,
    }
}
