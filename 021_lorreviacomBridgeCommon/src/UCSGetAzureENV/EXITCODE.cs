namespace UCSGetAzureENV
{
    /// <summary>
    /// Exit codes of UCSGetAzureENV. The EXCEPTION codes tell how far the report of an exception
    /// got: the error output, the event log, or nowhere.
    /// </summary>
    enum EXITCODE : int
    {
        /// <summary>
        /// The role environment was printed
        /// </summary>
        OK = 0,
        /// <summary>
        /// RoleEnvironment.IsAvailable is false (not an Azure role)
        /// </summary>
        ERROR = 1,
        /// <summary>
        /// An exception, written to the error output
        /// </summary>
        EXCEPTION_CONSOLE = 2,
        /// <summary>
        /// An exception, written to the event log (the error output failed)
        /// </summary>
        EXCEPTION_EVENTLOG = 3,
        /// <summary>
        /// An exception that could not be reported
        /// </summary>
        EXCEPTION_NORESPONSE = 4,
    }
}
