namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Line delimiter of a text file.
    /// </summary>
    public enum LineDelimiterTypeCode
    {
        CRLF,
        CR,
        LF,
    }
}
