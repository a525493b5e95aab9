/*
 * Opens SQL connections to the store database with the name, user, password, pool and timeout
 * settings that INIStoreCentral holds when the connection is constructed. The second constructor
 * replaces only the host and port.
 */
namespace lorrevia.com.Bridge.Common
{
    public class StoreDBConnect : lorrevia.com.Bridge.DB.DBConnectionSQL
    {
        public StoreDBConnect(string inAPPName) : base(inAPPName, INIStoreCentral.StoreDBFQDN, INIStoreCentral.StoreDBPort.ToString(), INIStoreCentral.StoreDBName, INIStoreCentral.ConnectionTimeoutSeconds, INIStoreCentral.MaxPoolSize, INIStoreCentral.StoreDBUser, INIStoreCentral.StoreDBPassword) => CommandTimeout = INIStoreCentral.CommandTimeoutSeconds;

        public StoreDBConnect(string inAPPName, string inDBFQDN, int inDBPort) : base(inAPPName, inDBFQDN, inDBPort.ToString(), INIStoreCentral.StoreDBName, INIStoreCentral.ConnectionTimeoutSeconds, INIStoreCentral.MaxPoolSize, INIStoreCentral.StoreDBUser, INIStoreCentral.StoreDBPassword) => CommandTimeout = INIStoreCentral.CommandTimeoutSeconds;
    }
}
