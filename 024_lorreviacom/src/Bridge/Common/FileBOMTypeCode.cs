namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Byte Order Mark at the head of a text file.
    /// </summary>
    public enum FileBOMTypeCode
    {
        NoBOM,
        UTF8,
        Unicode_LE,
        Unicode_BE,
    }
}
