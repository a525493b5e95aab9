using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBUserException
    /// <summary>
    /// Error raised by the database classes for a rule of the application (no row, wrong type
    /// code, locking read outside a transaction...), as opposed to an error of the server.
    /// </summary>
    public class DBUserException : UserException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inMessage">message</param>
        public DBUserException(string inMessage)
            : base(inMessage)
        {
        }
    }
}
