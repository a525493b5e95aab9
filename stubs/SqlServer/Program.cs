// Stand-in for Microsoft SQL Server: serves TDS on 127.0.0.1 over SQLite files, one per database.
//   mono SqlServerStandIn.exe -port 14330 -data <folder> -login sa=<password> [-login user=password …]
//                             [-create <database>=<script.sql> …] [-trace]
// -login: a login the server accepts besides those made with CREATE LOGIN (kept in <folder>/master.mdf).
// -create: makes the database (<folder>/<database>.mdf) if it does not exist yet and runs the script in it, in
// batches separated by GO lines as sqlcmd sends them. -trace: every login, batch and error on stderr.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal static class Program
    {
        private static int Main(string[] inArguments)
        {
            int l_Port = 1433;
            string l_Data = null;
            bool l_Trace = false;
            Dictionary<string, string> l_Logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<string> l_Creates = new List<string>();
            for (int i = 0; i < inArguments.Length; i++)
            {
                string l_Value = i + 1 < inArguments.Length ? inArguments[i + 1] : null;
                switch (inArguments[i])
                {
                    case "-port": l_Port = int.Parse(l_Value, CultureInfo.InvariantCulture); i++; break;
                    case "-data": l_Data = l_Value; i++; break;
                    case "-login":
                        if (l_Value == null || l_Value.IndexOf('=') <= 0) return doUsage();
                        l_Logins[l_Value.Substring(0, l_Value.IndexOf('='))] = l_Value.Substring(l_Value.IndexOf('=') + 1);
                        i++;
                        break;
                    case "-create": if (l_Value == null || l_Value.IndexOf('=') <= 0) return doUsage(); l_Creates.Add(l_Value); i++; break;
                    case "-trace": l_Trace = true; break;
                    default: return doUsage();
                }
            }
            if (l_Data == null) return doUsage();

            SqliteFunction.RegisterFunction(typeof(DatabasePropertyFunction));
            Catalog l_Catalog = new Catalog(l_Data, l_Logins);
            try
            {
                foreach (string l_Create in l_Creates) doCreate(l_Catalog, l_Create.Substring(0, l_Create.IndexOf('=')), l_Create.Substring(l_Create.IndexOf('=') + 1));
            }
            catch (StandInException l_Error)
            {
                Console.Error.WriteLine("Msg {0}: {1}", l_Error.Number, l_Error.Message);
                return 1;
            }

            TcpListener l_Listener = new TcpListener(IPAddress.Loopback, l_Port);
            l_Listener.Start();
            Console.WriteLine("SqlServerStandIn listening on 127.0.0.1:{0}, data in {1}", ((IPEndPoint)l_Listener.LocalEndpoint).Port, Path.GetFullPath(l_Data));
            while (true)
            {
                TcpClient l_Client = l_Listener.AcceptTcpClient();
                l_Client.NoDelay = true;
                TdsConnection l_Connection = new TdsConnection(l_Client, l_Catalog, l_Trace);
                new Thread(l_Connection.Run) { IsBackground = true }.Start();
            }
        }

        /// <summary>-create: the database and its script, unless the database exists already.</summary>
        private static void doCreate(Catalog inCatalog, string inDatabase, string inScript)
        {
            string l_Name;
            if (inCatalog.FindDatabase(inDatabase, out l_Name) != null) return;
            inCatalog.CreateDatabase(inDatabase, null);
            using (Session l_Session = new Session(inCatalog, inDatabase))
            {
                StringBuilder l_Batch = new StringBuilder();
                foreach (string l_Line in File.ReadAllLines(inScript))
                {
                    if (l_Line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
                    {
                        l_Session.Execute(l_Batch.ToString(), null, new List<Outcome>());
                        l_Batch.Clear();
                    }
                    else l_Batch.AppendLine(l_Line);
                }
                l_Session.Execute(l_Batch.ToString(), null, new List<Outcome>());
            }
            Console.WriteLine("Created database {0} from {1}", inDatabase, inScript);
        }

        private static int doUsage()
        {
            Console.Error.WriteLine("usage: SqlServerStandIn.exe -data <folder> [-port <port>] [-login <user>=<password> …] [-create <database>=<script.sql> …] [-trace]");
            return 2;
        }
    }
}
