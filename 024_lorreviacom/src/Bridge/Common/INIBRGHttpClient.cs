/*
 * Lazily loads, once per process, the BRGHttpClient.ini settings StackHttpClient uses: a list of
 * ConnectionLeaseTimeout entries and the connection limit applied to ServicePointManager.
 */
namespace lorrevia.com.Bridge.Common
{
    public class INIBRGHttpClient
    {
        private const string c_WaitMutex = "lorrevia.com.Bridge.Common.INIBRGHttpClient";

        private static INIBRGHttpClient s_INIBRGHttpClient = null;
        public static INIBRGHttpClient INIInstance
        {
            get
            {
                // Double-checked creation: the unlocked test skips the named mutex after the first
                // load. The second test inside the mutex stops two threads that both saw null from
                // each loading the file.
                if (INIBRGHttpClient.s_INIBRGHttpClient == null)
                {
                    using (WaitMutex tmpWaitMutex = new WaitMutex(INIBRGHttpClient.c_WaitMutex, WaitMutex.MutexRangeCode.Process))
                    {
                        if (INIBRGHttpClient.s_INIBRGHttpClient == null) INIBRGHttpClient.s_INIBRGHttpClient = new INIBRGHttpClient();
                    }
                }
                return INIBRGHttpClient.s_INIBRGHttpClient;
            }
        }

        public ConnectionLeaseTimeout[] ConnectionLeaseTimeoutMembers { get; private set; }
        public int DefaultConnectionLimit { get; private set; }

        private const string c_ConnectionLeaseTimeoutMembers = "ConnectionLeaseTimeoutMembers";
        private const string c_DefaultConnectionLimit = "DefaultConnectionLimit";

        private const string c_FileName = "BRGHttpClient.ini";

        private INIBRGHttpClient()
        {
            INIFile tmpIniFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, INIBRGHttpClient.c_FileName, false, false);

            // Each parameter line of the ConnectionLeaseTimeoutMembers section becomes one
            // ConnectionLeaseTimeout, in file order. StackHttpClient applies the first that
            // matches, so the order matters.
            string[] tmpItems = tmpIniFile[INIBRGHttpClient.c_ConnectionLeaseTimeoutMembers].Params;
            this.ConnectionLeaseTimeoutMembers = new ConnectionLeaseTimeout[tmpItems.Length];
            for (int ii = 0; ii < tmpItems.Length; ii++) this.ConnectionLeaseTimeoutMembers[ii] = new ConnectionLeaseTimeout(tmpItems[ii]);

            this.DefaultConnectionLimit = tmpIniFile[INIBRGHttpClient.c_DefaultConnectionLimit].GetIntSingleValue(2);
        }
    }
}
