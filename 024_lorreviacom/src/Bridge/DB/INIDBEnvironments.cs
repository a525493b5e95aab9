using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    ///====================================================
    /// ClassID : INIDBEnvironments
    /// <summary>
    /// BRGDBEnvironments.ini: registry of the database servers (with their failover partner)
    /// and of the databases placed on a registered server. DBConnectionSQL looks a connection
    /// up here; a server or database that is not registered is reached by its own name.
    /// <code>
    /// [Servers]
    /// ServerKey,Host[,FailoverPartnerHost]
    /// [Databases]
    /// DBName,ServerKey
    /// </code>
    /// </summary>
    public static class INIDBEnvironments
    {
        /// <summary>
        /// INI file name
        /// </summary>
        private const string c_FileName = "BRGDBEnvironments.ini";

        private const string c_Servers = "Servers";
        private const string c_Databases = "Databases";

        private static readonly object s_Lock = new object();
        private static INIFile s_INIFile = null;
        private static INIDBEnvironments_Server[] s_Servers = new INIDBEnvironments_Server[0];
        private static INIDBEnvironments_Database[] s_Databases = new INIDBEnvironments_Database[0];

        /// <summary>
        /// Registered servers
        /// </summary>
        public static INIDBEnvironments_Server[] Servers
        {
            get { return s_Servers; }
        }

        /// <summary>
        /// Registered databases
        /// </summary>
        public static INIDBEnvironments_Database[] Databases
        {
            get { return s_Databases; }
        }

        /// <summary>
        /// Reads the file at the first call, and again when it has changed since.
        /// </summary>
        public static void Refresh()
        {
            lock (s_Lock)
            {
                if (s_INIFile == null)
                    s_INIFile = new INIFile((new BRGEnvironments(BRGEnvironments.BridgeSystemCD)).INIFileFolderPath, c_FileName, false, false);
                else if (!s_INIFile.Refresh())
                    return;

                List<INIDBEnvironments_Server> l_Servers = new List<INIDBEnvironments_Server>();
                foreach (string l_Line in s_INIFile[c_Servers].GetStrings(new string[0]))
                    l_Servers.Add(new INIDBEnvironments_Server(l_Line));

                List<INIDBEnvironments_Database> l_Databases = new List<INIDBEnvironments_Database>();
                foreach (string l_Line in s_INIFile[c_Databases].GetStrings(new string[0]))
                    l_Databases.Add(new INIDBEnvironments_Database(l_Line));

                s_Servers = l_Servers.ToArray();
                s_Databases = l_Databases.ToArray();
            }
        }
    }

    ///====================================================
    /// ClassID : INIDBEnvironments_Server
    /// <summary>
    /// One server of BRGDBEnvironments.ini: "ServerKey,Host[,FailoverPartnerHost]"
    /// </summary>
    public class INIDBEnvironments_Server
    {
        /// <summary>
        /// Key of the server (lower case), the name connections use for it
        /// </summary>
        public string ServerKey { get; private set; }

        /// <summary>
        /// Host (name or address) of the server
        /// </summary>
        public string Host { get; private set; }

        /// <summary>
        /// Host of the failover partner (mirror); empty when there is none
        /// </summary>
        public string FailoverPartnerHost { get; private set; }

        public INIDBEnvironments_Server(string inCSVString)
        {
            CSV l_CSV = new CSV(inCSVString, CSV.StringStyle.Plain);
            if (l_CSV.Items.Length != 2 && l_CSV.Items.Length != 3)
                throw new UserException("DBEnvironments Server Error:" + inCSVString);

            ServerKey = l_CSV[0].Trim().ToLower();
            Host = l_CSV[1].Trim();
            FailoverPartnerHost = (l_CSV.Items.Length == 3) ? l_CSV[2].Trim() : string.Empty;
        }

        /// <summary>
        /// Data Source of the server: "Host,Port"
        /// </summary>
        public string GetDBConnectSource(string inPortString)
        {
            return GetConnectionSource(Host, inPortString);
        }

        /// <summary>
        /// Data Source of the server with its failover partner:
        /// "Host,Port;Failover Partner=tcp:PartnerHost,Port" (it is placed after "Data Source=")
        /// </summary>
        public string GetDBConnectSourceWithFailoverPartner(string inPortString)
        {
            if (FailoverPartnerHost.Length == 0)
                return GetDBConnectSource(inPortString);

            return GetDBConnectSource(inPortString) + ";Failover Partner=tcp:" + GetConnectionSource(FailoverPartnerHost, inPortString);
        }

        /// <summary>
        /// Data Source of a server by its name: "Name,Port"
        /// </summary>
        public static string GetConnectionSource(string inKey, string inPortString)
        {
            return inKey + "," + inPortString;
        }
    }

    ///====================================================
    /// ClassID : INIDBEnvironments_Database
    /// <summary>
    /// One database of BRGDBEnvironments.ini: "DBName,ServerKey"
    /// </summary>
    public class INIDBEnvironments_Database
    {
        /// <summary>
        /// Database name (lower case)
        /// </summary>
        public string DBName { get; private set; }

        /// <summary>
        /// Key of the server the database is on (lower case)
        /// </summary>
        public string ServerKey { get; private set; }

        public INIDBEnvironments_Database(string inCSVString)
        {
            CSV l_CSV = new CSV(inCSVString, CSV.StringStyle.Plain);
            if (l_CSV.Items.Length != 2)
                throw new UserException("DBEnvironments Database Error:" + inCSVString);

            DBName = l_CSV[0].Trim().ToLower();
            ServerKey = l_CSV[1].Trim().ToLower();
        }
    }
}
