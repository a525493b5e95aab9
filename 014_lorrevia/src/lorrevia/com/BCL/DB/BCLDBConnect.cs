using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// DB Connection Class.
    /// </summary>
    public class BCLDBConnect : DBConnectionSQL
    {
        #region Executer Init

        /// <summary>
        /// Initializes a new instance of the <see cref="BCLDBConnect" /> class.
        /// </summary>
        /// <param name="inAPPName">Name of the in application.</param>
        public BCLDBConnect(string inAPPName) :
            base(inAPPName, INIBCLDB.DBFQDN, INIBCLDB.DBPort.ToString(), INIBCLDB.DBName, INIBCLDB.ConnectionTimeoutSeconds, INIBCLDB.MaxPoolSize, INIBCLDB.DBUser, INIBCLDB.DBPassword)
        {
            // The command timeout comes from the same INI values as the connection, but is set
            // after the base constructor.
            CommandTimeout = INIBCLDB.CommandTimeoutSeconds;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BCLDBConnect" /> class.
        /// </summary>
        /// <param name="inAPPName">Name of the in application.</param>
        /// <param name="inDBFQDN">The in database FQDN.</param>
        /// <param name="inDBPort">The in database port.</param>
        public BCLDBConnect(string inAPPName, string inDBFQDN, int inDBPort) :
            base(inAPPName, inDBFQDN, inDBPort.ToString(), INIBCLDB.DBName, INIBCLDB.ConnectionTimeoutSeconds, INIBCLDB.MaxPoolSize, INIBCLDB.DBUser, INIBCLDB.DBPassword)
        {
            // Only the server and port are overridden. Database name, credentials, pool size and
            // timeouts still come from INIBCLDB.
            CommandTimeout = INIBCLDB.CommandTimeoutSeconds;
        }

        #endregion Executer Init
    }
}
