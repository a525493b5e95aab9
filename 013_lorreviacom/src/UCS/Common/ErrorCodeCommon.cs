namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Exit codes of the send commands. The numbers are those ChangeNotification and SendCustom0
    /// set for the same three cases (messages 9998, 9999 and 9997).
    /// </summary>
    public enum ErrorCodeCommon : int
    {
        /// <summary>
        /// Argument error (message 9998)
        /// </summary>
        UsageError = 12,
        /// <summary>
        /// User error or any other exception (message 9999)
        /// </summary>
        UserError = 16,
        /// <summary>
        /// Called more often than UCSSendCommand.ini allows (message 9997)
        /// </summary>
        TooManyCall = 20,
    }
}
