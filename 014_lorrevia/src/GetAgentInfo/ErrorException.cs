namespace GetAgentInfo
{
    /// <summary>
    /// Class ErrorException
    /// </summary>
    public class ErrorException : lorrevia.com.Bridge.Common.UserException
    {
        /// <summary>
        /// Gets the JSON error information.
        /// </summary>
        /// <value>The JSON error information.</value>
        public lorrevia.com.Bridge.Json.JsonErrorInfo JsonErrorInfo { get; private set; }

        #region 構築処理

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorException"/> class.
        /// </summary>
        /// <param name="inErrorCD">The in error cd.</param>
        /// <param name="inErrorDescription">The in error description.</param>
        public ErrorException(string inErrorCD, string inErrorDescription) :
            base("Error Occurred " + inErrorCD + "/" + inErrorDescription)
        {
            // Keeps the raw code and description apart from the combined message, so the console
            // can write them back as JSON on standard error.
            JsonErrorInfo = new lorrevia.com.Bridge.Json.JsonErrorInfo(inErrorCD, inErrorDescription);
        }

        #endregion 構築処理
    }
}
