namespace GetAgentInfo
{
    /// <summary>
    /// Exit codes of GetAgentInfo (0 when the agent's JSON is printed). As in the sister commands
    /// (ChangeNotification, SendCustom0), a user error and any other exception both end with 16
    /// (message 9999); the error JSON on the error output tells them apart.
    /// </summary>
    public enum ExitCode : int
    {
        /// <summary>
        /// ErrorException: the error JSON is written to the error output
        /// </summary>
        UserException = 16,
        /// <summary>
        /// Any other exception: its text is written to the error output
        /// </summary>
        Exception = 16,
    }
}
