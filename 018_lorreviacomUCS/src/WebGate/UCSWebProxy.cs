/*
 * Wraps the agent's requests to the UCSWebGate2 service in blocking methods that report success
 * through a return flag or result enum instead of throwing. Each public method runs a retry loop
 * around a private do* method. That method opens a new UCSWebGateClient, sends one GET or POST,
 * maps the JSON reply into out parameters and disposes the client. A failed attempt is caught,
 * stored in LastException and logged as a warning, and the loop sleeps a random interval before
 * trying again, until RetryCount retries are used up. Every attempt clears LastException first, so
 * it only ever describes the latest attempt.
 */
using System;
using System.Collections.Generic;

using UCSResource = lorrevia.com.UCS.Resource.UCSResource;
using UCSAgentENV = lorrevia.com.UCS.Common.INIAgentENV;
using UCSAgentENV_WS = lorrevia.com.UCS.Common.INIAgentENV_WebService;
using UCSInstanceENV = lorrevia.com.UCS.Common.INIInstanceENV;
using BRGLogWriter = lorrevia.com.Bridge.Common.BRGLogWriter;
using WebProxyInfoLevelServer = lorrevia.com.Bridge.Common.WebProxyInfoLevelServer;
using DisposeBase = lorrevia.com.Bridge.Common.DisposeBase;
using UserException = lorrevia.com.Bridge.Common.UserException;
using BSTRX = lorrevia.com.Bridge.Common.BSTRX;
using EndpointTypeCode = lorrevia.com.UCS.Common.EndpointTypeCode;
using WatchLocationTypeCode = lorrevia.com.UCS.Common.WatchLocationTypeCode;

namespace lorrevia.com.UCS.WebGate
{
    public class UCSWebProxy : DisposeBase
    {
        #region User Properties
        /// <summary>
        /// Filled on first read from the shared BRGLogWriter.FirstBRGLogWriter; if that is still
        /// null, the next read tries again and doSetMessage skips logging.
        /// </summary>
        private BRGLogWriter m_BRGLogWriter;
        public BRGLogWriter BRGLogWriter
        {
            get
            {
                if (m_BRGLogWriter == null) { m_BRGLogWriter = BRGLogWriter.FirstBRGLogWriter; }
                return m_BRGLogWriter;
            }
        }
        /// <summary>
        /// Created on first read with the resource name "UCSWebGateClient"; doSetMessage takes
        /// warning message 1000 from it.
        /// </summary>
        private UCSResource m_UCSResource;
        public UCSResource MyResource
        {
            get
            {
                if (m_UCSResource == null) { m_UCSResource = new UCSResource("UCSWebGateClient"); }
                return m_UCSResource;
            }
        }
        /// <summary>
        /// Set by doSetMessage when an attempt throws and cleared by doClearMessage at the start of
        /// every attempt. After a call that finally succeeded it is null; after a call that gave up
        /// it holds the exception of the last attempt only.
        /// </summary>
        public Exception LastException
        {
            get;
            private set;
        }
        /// <summary>
        /// Same text that doSetMessage writes to the warning log, built by
        /// UserException.GetExceptionMessage from LastException.
        /// </summary>
        public string ResultMessage
        {
            get { return UserException.GetExceptionMessage(LastException); }
        }
        /// <summary>
        /// Reads LastException.Message directly, so it needs a failed attempt to have set
        /// LastException first.
        /// </summary>
        public string ResultMessage_Exception_Short
        {
            get { return LastException.Message; }
        }
        /// <summary>
        /// Number of extra attempts after the first one. With 0 exactly one request is sent, and
        /// with 3 up to four are sent. A negative value also gives one request, because the loops
        /// test inDoCnt &gt;= m_RetryCount only after the first failure.
        /// </summary>
        private int m_RetryCount;
        public int RetryCount
        {
            get { return m_RetryCount; }
            set { m_RetryCount = value; }
        }
        /// <summary>
        /// The initializer values here and below are replaced in the constructor by the agent's
        /// web-service settings; callers can still change them through the properties afterwards.
        /// </summary>
        private int m_RetryIntervalBaseMilliSeconds = 500;
        public int RetryIntervalBaseMilliSeconds
        {
            get { return m_RetryIntervalBaseMilliSeconds; }
            set { m_RetryIntervalBaseMilliSeconds = value; }
        }
        /// <summary>
        /// Lower bound, inclusive, of the random multiplier applied to
        /// RetryIntervalBaseMilliSeconds.
        /// </summary>
        private int m_RetryRandomMinimumValue = 2;
        public int RetryRandomMinimumValue
        {
            get { return m_RetryRandomMinimumValue; }
            set { m_RetryRandomMinimumValue = value; }
        }
        /// <summary>
        /// Upper bound of the multiplier, also inclusive, because the getter passes this value plus
        /// one to Random.Next.
        /// </summary>
        private int m_RetryRandomMaximumValue = 10;
        public int RetryRandomMaximumValue
        {
            get { return m_RetryRandomMaximumValue; }
            set { m_RetryRandomMaximumValue = value; }
        }
        private Random m_Random;
        /// <summary>
        /// Draws a new delay on every read. With minimum 2, maximum 10 and base 500, Next(2, 11)
        /// yields 2..10, so the delay is 1000..5000 ms in steps of 500; a draw of 7 gives 3500 ms.
        /// If the minimum exceeds the maximum plus one, Random.Next throws
        /// ArgumentOutOfRangeException, and because the loops read this outside any try, that
        /// exception reaches the caller.
        /// </summary>
        public int RetryIntervalMilliSeconds
        {
            get
            {
                // One Random is created per instance and reused, so later reads continue the same
                // sequence instead of reseeding.
                if (m_Random == null) { m_Random = new Random(); }
                return m_Random.Next(m_RetryRandomMinimumValue, m_RetryRandomMaximumValue + 1) * m_RetryIntervalBaseMilliSeconds;
            }
        }
        private WebProxyInfoLevelServer m_WebProxyInfoLevelServer;
        internal WebProxyInfoLevelServer WebProxyInfoLevelServer
        {
            get
            {
                // Created on first read and kept for the life of this instance.
                if (m_WebProxyInfoLevelServer == null) { m_WebProxyInfoLevelServer = new WebProxyInfoLevelServer(); }
                return m_WebProxyInfoLevelServer;
            }
        }
        #endregion

        #region Contractor
        public UCSWebProxy()
        {
            // Hands doRelease to AddRelease from DisposeBase before the retry settings are loaded
            // from UCSAgentENV_WS.
            AddRelease(doRelease);
            m_RetryCount = UCSAgentENV_WS.WebServiceRetryCount;
            m_RetryIntervalBaseMilliSeconds = UCSAgentENV_WS.WebServiceRetryBaseMilliSeconds;
            m_RetryRandomMinimumValue = UCSAgentENV_WS.WebServiceRetryRandomMinimumValue;
            m_RetryRandomMaximumValue = UCSAgentENV_WS.WebServiceRetryRandomMaximumValue;
        }
        /// <summary>
        /// Nothing to free: every request creates its own UCSWebGateClient and disposes it inside a
        /// using block.
        /// </summary>
        private void doRelease()
        {
        }
        #endregion

        #region Privateu Method
        /// <summary>
        /// Called at the start of every attempt, so an earlier failure is not reported after a
        /// later success.
        /// </summary>
        private void doClearMessage()
        {
            LastException = null;
        }
        /// <summary>
        /// Stores the exception for LastException and ResultMessage, then logs it as a warning with
        /// resource message 1000.
        /// </summary>
        private void doSetMessage(Exception inException)
        {
            LastException = inException;

            // Without a log writer the exception is still kept in LastException; only the log line
            // is skipped.
            if (BRGLogWriter == null) { return; }
            BRGLogWriter.WriteLogWarningMessage(MyResource, 1000, new string[] { UserException.GetExceptionMessage(LastException), });
        }
        /// <summary>
        /// string.Format fills the placeholders and the fixed version prefix goes in front. For
        /// example, ("/Owners/{0}/Nodes/{1}/INIFile", "A", "B") becomes the prefix followed by
        /// "/Owners/A/Nodes/B/INIFile". Arguments are inserted as given, without escaping.
        /// </summary>
        private string doGetURI(string inURI, params string[] inArguments) { return "/UCSWebGate2/2018-09-28" + string.Format(inURI, inArguments); }
        /// <summary>
        /// Builds the path the same way but with a different fixed version prefix; only
        /// doGetErrorConditions uses it.
        /// </summary>
        private string doGetURI2(string inURI, params string[] inArguments) { return "/UCSWebGate2/2021-10-04" + string.Format(inURI, inArguments); }
        #endregion

        #region Public Method
        /// <summary>
        /// Shared retry pattern, traced with RetryCount 2: attempts run with inDoCnt 0, 1 and 2,
        /// with a sleep after each of the first two failures. After the third failure inDoCnt is 2
        /// &gt;= 2, so the loop breaks and false is returned. Thread.Sleep blocks the calling
        /// thread for the whole wait.
        /// </summary>
        public bool Hello() { int inDoCnt = 0; while (true) { if (doHello() == true) { return true; } else if (inDoCnt >= m_RetryCount) { break; } System.Threading.Thread.Sleep(RetryIntervalMilliSeconds); inDoCnt++; } return false; }
        /// <summary>
        /// Success means Get returned without throwing; the reply body is never read.
        /// </summary>
        private bool doHello()
        {
            doClearMessage();

            try
            {
                using (UCSWebGateClient inUCSWebGate = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    inUCSWebGate.Get(doGetURI("/Hello"));

                    return true;
                }
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        /// <summary>
        /// Same retry loop, but checks the server named by FQDN and port with the given owner code
        /// and web-service password instead of the agent's configured connection.
        /// </summary>
        public bool Hello(string inFQDN, int inPort, string inOwnerCD, string inWebServicePassword) { int inDoCnt = 0; while (true) { if (doHello(inFQDN, inPort, inOwnerCD, inWebServicePassword) == true) { return true; } else if (inDoCnt >= m_RetryCount) { break; } System.Threading.Thread.Sleep(RetryIntervalMilliSeconds); inDoCnt++; } return false; }
        private bool doHello(string inFQDN, int inPort, string inOwnerCD, string inWebServicePassword)
        {
            doClearMessage();

            try
            {
                // The factory overload takes the explicit target and credentials; the request path
                // is the same /Hello as in the parameterless check.
                using (UCSWebGateClient inUCSWebGate = UCSWebGateClient.GetUCSWebGateClient4Agent(inFQDN, inPort, inOwnerCD, inWebServicePassword))
                {
                    inUCSWebGate.Get(doGetURI("/Hello"));

                    return true;
                }
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        /// <summary>
        /// Only a Retry result repeats the request; Complete, SaveException and Ignore are returned
        /// at once. Both a thrown exception and a server answer of Retry produce Retry. After the
        /// last attempt, LastException is set in the first case but null in the second, which is
        /// the only way to tell them apart.
        /// </summary>
        public WriteMonitor2Result WriteMonitor2(string inWriteOwnerID, string[] inMonitorRecords) 
        { 
            int inDoCnt = 0; 
            while (true) 
            {
                var inResult = doWriteMonitor2(inWriteOwnerID, inMonitorRecords);
                if (inResult != WriteMonitor2Result.Retry) 
                {
                    return inResult; 
                }
                else if (inDoCnt >= m_RetryCount) 
                {
                    break; 
                } 
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds); 
                inDoCnt++; 
            } 

            return WriteMonitor2Result.Retry; 
        }
        /// <summary>
        /// Posts the records once and turns the server's ReturnCD into a WriteMonitor2Result.
        /// </summary>
        private WriteMonitor2Result doWriteMonitor2(string inWriteOwnerID, string[] inMonitorRecords)
        {
            doClearMessage();

            try
            {
                #region 送信データを作成する
                JsonMonitorRecords inWriteData = new JsonMonitorRecords();
                // The records are sent as given inside one JsonMonitorRecords body; this code does
                // not split or check them.
                inWriteData.MonitorRecords = inMonitorRecords;
                #endregion

                using (UCSWebGateClient inUCSWebGate = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    // The owner in the path comes from the caller, but the node is always this
                    // agent's UCSAgentENV.NodeID.
                    var inResult = JsonMonitorRecords_Result.GetObject(inUCSWebGate.Post(doGetURI("/Owners/{0}/Nodes/{1}/MonitorData", inWriteOwnerID, UCSAgentENV.NodeID), inWriteData).Content);
                    if (inResult.ReturnCD == WriteMonitorReturnCode.Complete)
                    {
                        return WriteMonitor2Result.Complete;
                    }
                    else if (inResult.ReturnCD == WriteMonitorReturnCode.Retry)
                    {
                        return WriteMonitor2Result.Retry;
                    }
                    else if (inResult.ReturnCD == WriteMonitorReturnCode.SaveException)
                    {
                        return WriteMonitor2Result.SaveException;
                    }
                    else
                    {
                        // Any ReturnCD not handled above becomes Ignore, so the outer loop stops
                        // without retrying.
                        return WriteMonitor2Result.Ignore;
                    }
                }
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                // Network, HTTP and JSON failures are all treated as retryable.
                return WriteMonitor2Result.Retry;
            }
        }
        public bool GetOwnerEndpoints(string inTargetOwnerID, int inDefineNumber_Endpoint, EndpointTypeCode inEndpointType, WatchLocationTypeCode inWatchLocationType, out int outDefineNumber_Endpoint, out WebEndpoint[] outWebEndpoints)
        {
            // The out values are assigned before the loop to satisfy definite assignment. Each
            // attempt resets them, so after a false return they are -1 and an empty array.
            outDefineNumber_Endpoint = -1;
            outWebEndpoints = new WebEndpoint[] { };

            int inDoCnt = 0;
            while (true)
            {
                if (doGetOwnerEndpoints(inTargetOwnerID, inDefineNumber_Endpoint, inEndpointType, inWatchLocationType, out outDefineNumber_Endpoint, out outWebEndpoints) == true)
                {
                    return true;
                }
                else if (inDoCnt >= m_RetryCount)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds);
                inDoCnt++;
            }
            return false;
        }
        private bool doGetOwnerEndpoints(string inTargetOwnerID, int inDefineNumber_Endpoint, EndpointTypeCode inEndpointType, WatchLocationTypeCode inWatchLocationType, out int outDefineNumber_Endpoint, out WebEndpoint[] outWebEndpoints)
        {
            // Resetting the outs here means a failure part way through never leaves a define
            // number from the reply beside stale endpoints.
            doClearMessage();
            outDefineNumber_Endpoint = -1;
            outWebEndpoints = new WebEndpoint[] { };
            try
            {
                using (UCSWebGateClient inUCSWebGateClient = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    // The query is sent in request headers, not in the path. The enums go as their
                    // integer values, so a member whose value is 2 is sent as "2".
                    Dictionary<string, string> inHeaderData = new Dictionary<string, string>();
                    inHeaderData.Add("EndpointDefineNumber", inDefineNumber_Endpoint.ToString());
                    inHeaderData.Add("EndpointTypeNumber", ((int)inEndpointType).ToString());
                    inHeaderData.Add("WatchLocationTypeNumber", ((int)inWatchLocationType).ToString());

                    {
                        var inResult = JsonOwnerEndpoints.GetObject(inUCSWebGateClient.Get(doGetURI("/Owners/{0}/Endpoints", inTargetOwnerID), inHeaderData).Content);
                        // The server's define number is returned as is; this method does not
                        // compare it with inDefineNumber_Endpoint.
                        outDefineNumber_Endpoint = inResult.EndpointDefineNumber;
                        outWebEndpoints = doGetWebEndpoints(inResult.EndpointInfos);
                    }
                }
                return true;
            }
            catch (Exception inException)
            {
                doSetMessage(inException);
                return false;
            }
        }
        /// <summary>
        /// Builds one WebEndpoint per encoded string, in the same order, through the WebEndpoint
        /// string constructor. An empty array gives an empty result. A null array throws
        /// NullReferenceException, which the caller's try catches as a failed attempt.
        /// </summary>
        private WebEndpoint[] doGetWebEndpoints(string[] inWebEndpointStrings)
        {
            WebEndpoint[] inResultRecords = new WebEndpoint[inWebEndpointStrings.Length];
            for (int inLoopCnt = 0; inLoopCnt < inWebEndpointStrings.Length; inLoopCnt++)
            {
                inResultRecords[inLoopCnt] = new WebEndpoint(inWebEndpointStrings[inLoopCnt]);
            }

            return inResultRecords;
        }
        public bool UploadINIFile(string[] inINIFileStrings, out int outUploadNumber)
        {
            // On a false return outUploadNumber ends as -1, because each failed attempt resets it.
            outUploadNumber = -1;

            int inDoCnt = 0;
            while (true)
            {
                if (doUploadINIFile(inINIFileStrings, out outUploadNumber) == true)
                {
                    return true;
                }
                else if (inDoCnt >= m_RetryCount)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds);
                inDoCnt++;
            }
            return false;
        }
        private bool doUploadINIFile(string[] inINIFileStrings, out int outUploadNumber)
        {
            outUploadNumber = -1;
            doClearMessage();

            try
            {
                #region 送信データを作成する
                JsonINIFileStrings_Upload inWriteData = new JsonINIFileStrings_Upload();
                inWriteData.INIFileStrings = inINIFileStrings;
                #endregion

                using (UCSWebGateClient inUCSWebGateClient = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    // Posts to this agent's own owner and node from UCSAgentENV; the number in the
                    // reply identifies the stored upload.
                    var inResult = JsonINIFileStrings_Upload_Result.GetObject(inUCSWebGateClient.Post(doGetURI("/Owners/{0}/Nodes/{1}/INIFile", UCSAgentENV.OwnerID, UCSAgentENV.NodeID), inWriteData).Content);
                    outUploadNumber = inResult.INIFileUploadNumber;
                }
                return true;
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        public bool GetINIFile(out int outUploadNumber, out string[] outINIFileStrings)
        {
            // After a false return the outs are -1 and an empty array, left there by the last
            // failed attempt.
            outUploadNumber = -1;
            outINIFileStrings = new string[] { };

            int inDoCnt = 0;
            while (true)
            {
                if (doGetINIFile(out outUploadNumber, out outINIFileStrings) == true)
                {
                    return true;
                }
                else if (inDoCnt >= m_RetryCount)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds);
                inDoCnt++;
            }
            return false;
        }
        private bool doGetINIFile(out int outUploadNumber, out string[] outINIFileStrings)
        {
            outUploadNumber = -1;
            outINIFileStrings = new string[] { };
            doClearMessage();

            try
            {
                using (UCSWebGateClient inUCSWebGateClient = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    // Reads back the INI file stored for this agent's owner and node, together
                    // with its upload number.
                    var inResult = JsonINIFileStrings.GetObject(inUCSWebGateClient.Get(doGetURI("/Owners/{0}/Nodes/{1}/INIFile", UCSAgentENV.OwnerID, UCSAgentENV.NodeID)).Content);
                    outUploadNumber = inResult.INIFileUploadNumber;
                    outINIFileStrings = inResult.INIFileStrings;
                }
                return true;
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        /// <summary>
        /// No defaults are needed before the loop because doGetDownloadStrings assigns
        /// outDownloadStrings first on every attempt; on failure it stays an empty array.
        /// </summary>
        public bool GetDownloadStrings(string inFQDN, int inPort, string inUserCD, string inPassword, string inOwnerCD, string inNodeCD, out string[] outDownloadStrings)
        {
            int inDoCnt = 0;
            while (true)
            {
                if (doGetDownloadStrings(inFQDN, inPort, inUserCD, inPassword, inOwnerCD, inNodeCD, out outDownloadStrings) == true)
                {
                    return true;
                }
                else if (inDoCnt >= m_RetryCount)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds);
                inDoCnt++;
            }
            return false;
        }
        private bool doGetDownloadStrings(string inFQDN, int inPort, string inUserCD, string inPassword, string inOwnerCD, string inNodeCD, out string[] outDownloadStrings)
        {
            doClearMessage();
            outDownloadStrings = new string[] { };
            try
            {
                // Builds the client directly from the given host, port, user code and password
                // instead of the agent's stored settings. The owner and node codes in the path
                // come from the caller too.
                using (UCSWebGateClient inUCSWebGateClient = new UCSWebGateClient(inFQDN, inPort, inUserCD, inPassword))
                {
                    var inResult = JsonDownloadStrings.GetObject(inUCSWebGateClient.Get(doGetURI("/Owners/{0}/Nodes/{1}/DownloadStrings", inOwnerCD, inNodeCD)).Content);
                    outDownloadStrings = inResult.DownloadStrings;
                }
                return true;
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        public bool GetIsPrimary(out bool outIsPrimary)
        {
            // On failure the out value stays true, because each attempt resets it to true. A
            // caller has to check the return value before acting on outIsPrimary.
            outIsPrimary = true;

            int inDoCnt = 0;
            while (true)
            {
                if (doGetIsPrimay(out outIsPrimary) == true)
                {
                    return true;
                }
                else if (inDoCnt >= m_RetryCount)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds);
                inDoCnt++;
            }
            return false;
        }
        private bool doGetIsPrimay(out bool outIsPrimary)
        {
            doClearMessage();
            outIsPrimary = true;

            try
            {
                using (UCSWebGateClient inUCSWebGateClient = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    // The path adds this process's instance ID from UCSInstanceENV to the agent's
                    // owner and node, so the answer concerns this instance.
                    var inResult = JsonIsPrimary.GetObject(inUCSWebGateClient.Get(doGetURI("/Owners/{0}/Nodes/{1}/Instances/{2}/Primary", UCSAgentENV.OwnerID, UCSAgentENV.NodeID, UCSInstanceENV.NodeInstanceID)).Content);
                    outIsPrimary = inResult.IsPrimary;
                }
                return true;
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        /// <summary>
        /// UCSWebGate へ確定した監視定義番号を取得します
        /// </summary>
        /// <param name="outINIFileUploadNumber">INIファイルのアップロード番号</param>
        /// <param name="outDefineNumber_Node_ErrorCondition">自ノードのエラー条件の監視定義番号</param>
        /// <param name="outDefineNumber_Node_ErrorExcept">自ノードのエラー除外条件の監視定義番号</param>
        /// <param name="outDefineNumber_Owner_ErrorCondition">自社が所有している全てのノードのエラー条件の監視定義番号</param>
        /// <param name="outDefineNumber_Owner_ErrorExcept">自社が所有している全てのノードのエラー除外条件の監視定義番号</param>
        public bool GetDefineNumbers(out int outINIFileUploadNumber, out int outDefineNumber_Node_ErrorCondition, out int outDefineNumber_Node_ErrorExcept, out int outDefineNumber_Owner_ErrorCondition, out int outDefineNumber_Owner_ErrorExcept)
        {
            outINIFileUploadNumber = -1;
            outDefineNumber_Node_ErrorCondition = -1;
            outDefineNumber_Node_ErrorExcept = -1;
            outDefineNumber_Owner_ErrorCondition = -1;
            outDefineNumber_Owner_ErrorExcept = -1;

            // The do* call fills these arrays, and they are split into four separate numbers only
            // after a success.
            int[] inDefineNumbers_Node;
            int[] inDefineNumbers_Owner;
            int inDoCnt = 0;
            while (true)
            {
                if (doGetDefineNumbers(out outINIFileUploadNumber, out inDefineNumbers_Node, out inDefineNumbers_Owner) == true)
                {
                    // Index 0 holds the error-condition number and index 1 the error-except
                    // number, for both the node and the owner array. Each array must have at least
                    // two elements. Because this code runs outside the do* try, an
                    // IndexOutOfRangeException here reaches the caller instead of being retried.
                    outDefineNumber_Node_ErrorCondition = inDefineNumbers_Node[0];
                    outDefineNumber_Node_ErrorExcept = inDefineNumbers_Node[1];
                    outDefineNumber_Owner_ErrorCondition = inDefineNumbers_Owner[0];
                    outDefineNumber_Owner_ErrorExcept = inDefineNumbers_Owner[1];
                    return true;
                }
                else if (inDoCnt >= m_RetryCount)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds);
                inDoCnt++;
            }
            return false;
        }
        private bool doGetDefineNumbers(out int outINIFileUploadNumber, out int[] outDefineNumbers_Node, out int[] outDefineNumbers_Owner)
        {
            doClearMessage();
            outINIFileUploadNumber = -1;
            // Empty arrays are the failure defaults; the outer loop reads the arrays only after a
            // true return.
            outDefineNumbers_Node = new int[] { };
            outDefineNumbers_Owner = new int[] { };

            try
            {
                using (UCSWebGateClient inUCSWebGateClient = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    // One GET returns the INI upload number and both sets of define numbers, so
                    // the caller sees values from a single server response.
                    var inResult = JsonDefineNumbers.GetObject(inUCSWebGateClient.Get(doGetURI("/Owners/{0}/Nodes/{1}/DefineNumbers", UCSAgentENV.OwnerID, UCSAgentENV.NodeID)).Content);
                    outINIFileUploadNumber = inResult.INIFileUploadNumber;
                    outDefineNumbers_Node = inResult.NodeDefineNumbers;
                    outDefineNumbers_Owner = inResult.OwnerDefineNumbers;
                }
                return true;
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        /// <summary>
        /// UCSWebGate へエラー条件を取得します
        /// </summary>
        /// <param name="inNodeID">ノードID（指定なしの場合は自社が所有しているノード全ての情報を返します。）</param>
        /// <param name="outDefineNumber">監視定義番号</param>
        /// <param name="outErrorConditionStrings_EventLog">イベントログのエラー条件文字列</param>
        /// <param name="outErrorConditionStrings_TextLog">テキストログのエラー条件文字列</param>
        /// <param name="outErrorConditionStrings_CPUBusy">CPU負荷監視のエラー条件文字列</param>
        /// <param name="outErrorConditionStrings_Custom">カスタム監視のエラー条件文字列</param>
        /// <param name="outErrorConditionStrings_DiskBusy">ディスク負荷監視のエラー条件文字列</param>
        /// <param name="outErrorConditionStrings_DiskSpace">ディスク量監視のエラー条件文字列</param>
        /// <param name="outErrorConditionStrings_PhysicalMemory">物理メモリ量監視のエラー条件文字列</param>
        /// <param name="outErrorConditionStrings_VirtualMemory">仮想メモリ量監視のエラー条件文字列</param>
        public bool GetErrorConditions(string inNodeID, out int outDefineNumber, out string[] outErrorConditionStrings_EventLog, out string[] outErrorConditionStrings_TextLog, out string[] outErrorConditionStrings_CPUBusy, out string[] outErrorConditionStrings_Custom, out string[] outErrorConditionStrings_DiskBusy, out string[] outErrorConditionStrings_DiskSpace, out string[] outErrorConditionStrings_PhysicalMemory, out string[] outErrorConditionStrings_VirtualMemory)
        {
            // Every out array starts empty and is replaced only after a successful attempt;
            // outDefineNumber ends as -1 on failure.
            outDefineNumber = -1;
            outErrorConditionStrings_EventLog = new string[] { };
            outErrorConditionStrings_TextLog = new string[] { };
            outErrorConditionStrings_CPUBusy = new string[] { };
            outErrorConditionStrings_Custom = new string[] { };
            outErrorConditionStrings_DiskBusy = new string[] { };
            outErrorConditionStrings_DiskSpace = new string[] { };
            outErrorConditionStrings_PhysicalMemory = new string[] { };
            outErrorConditionStrings_VirtualMemory = new string[] { };

            string inErrorConditionString;
            int inDoCnt = 0;
            while (true)
            {
                if (doGetErrorConditions(inNodeID, out outDefineNumber, out inErrorConditionString) == true)
                {
                    // The reply is one string. Decoded with BSTRX's Base64Extension style, it
                    // gives a list of at least eight items, in the order event log, text log, CPU
                    // busy, custom, disk busy, disk space, physical memory and virtual memory.
                    // Each item is decoded again in Plain style into its own string array. All of
                    // this runs outside the do* try, so a decoding exception reaches the caller
                    // without a retry or a LastException entry.
                    BSTRX inWork1 = new BSTRX(inErrorConditionString, BSTRX.StringStyle.Base64Extension);
                    outErrorConditionStrings_EventLog = new BSTRX(inWork1[0], BSTRX.StringStyle.Plain).Items;
                    outErrorConditionStrings_TextLog = new BSTRX(inWork1[1], BSTRX.StringStyle.Plain).Items;
                    outErrorConditionStrings_CPUBusy = new BSTRX(inWork1[2], BSTRX.StringStyle.Plain).Items;
                    outErrorConditionStrings_Custom = new BSTRX(inWork1[3], BSTRX.StringStyle.Plain).Items;
                    outErrorConditionStrings_DiskBusy = new BSTRX(inWork1[4], BSTRX.StringStyle.Plain).Items;
                    outErrorConditionStrings_DiskSpace = new BSTRX(inWork1[5], BSTRX.StringStyle.Plain).Items;
                    outErrorConditionStrings_PhysicalMemory = new BSTRX(inWork1[6], BSTRX.StringStyle.Plain).Items;
                    outErrorConditionStrings_VirtualMemory = new BSTRX(inWork1[7], BSTRX.StringStyle.Plain).Items;
                    return true;
                }
                else if (inDoCnt >= m_RetryCount)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds);
                inDoCnt++;
            }
            return false;
        }
        private bool doGetErrorConditions(string inNodeID, out int outDefineNumber, out string outErrorConditionString)
        {
            // Only the define number and the raw encoded string are returned here; splitting them
            // happens in GetErrorConditions after the retry loop succeeds.
            doClearMessage();
            outDefineNumber = -1;
            outErrorConditionString = string.Empty;

            try
            {
                string inURI;
                // Only whether inNodeID is null or empty matters. It selects the owner-wide path
                // or the node path, and both are filled from UCSAgentENV.
                if (string.IsNullOrEmpty(inNodeID) == true)
                {
                    inURI = doGetURI2("/Owners/{0}/ErrorConditionInfos", UCSAgentENV.OwnerID);
                }
                else
                {
                    inURI = doGetURI2("/Owners/{0}/Nodes/{1}/ErrorConditionInfos", UCSAgentENV.OwnerID, UCSAgentENV.NodeID);
                }

                // Sent with the value "True"; the error-except request below sends no such header.
                var inHeaderData = new Dictionary<string, string>();
                inHeaderData.Add("InCustomWatch", bool.TrueString);

                using (UCSWebGateClient inUCSWebGateClient = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    // Uses the URI from doGetURI2, unlike the other requests in this class.
                    var inResult = JsonErrorConditionInfos.GetObject(inUCSWebGateClient.Get(inURI, inHeaderData).Content);
                    outDefineNumber = inResult.DefineNumber;
                    outErrorConditionString = inResult.ErrorConditionString;
                }
                return true;
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        /// <summary>
        /// UCSWebGate からエラー除外条件を取得します
        /// </summary>
        /// <param name="inNodeID">ノードID（指定なしの場合は自社が所有しているノード全ての情報を返します。）</param>
        /// <param name="outDefineNumber">監視定義番号</param>
        /// <param name="outErrorExceptStrings_EventLog">イベントログのエラー除外条件文字列</param>
        /// <param name="outErrorExceptStrings_TextLog">テキストログのエラー除外条件文字列</param>
        public bool GetErrorExcepts(string inNodeID, out int outDefineNumber, out string[] outErrorExceptStrings_EventLog, out string[] outErrorExceptStrings_TextLog)
        {
            outDefineNumber = -1;
            outErrorExceptStrings_EventLog = new string[] { };
            outErrorExceptStrings_TextLog = new string[] { };

            string inErrorExceptString;
            int inDoCnt = 0;
            while (true)
            {
                if (doGetErrorExcepts(inNodeID, out outDefineNumber, out inErrorExceptString) == true)
                {
                    // Two decoded items are used, event log at index 0 and text log at index 1. As
                    // in GetErrorConditions, decoding happens outside the try and is not retried.
                    BSTRX inWork1 = new BSTRX(inErrorExceptString, BSTRX.StringStyle.Base64Extension);
                    outErrorExceptStrings_EventLog = new BSTRX(inWork1[0], BSTRX.StringStyle.Plain).Items;
                    outErrorExceptStrings_TextLog = new BSTRX(inWork1[1], BSTRX.StringStyle.Plain).Items;
                    return true;
                }
                else if (inDoCnt >= m_RetryCount)
                {
                    break;
                }
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds);
                inDoCnt++;
            }
            return false;
        }
        private bool doGetErrorExcepts(string inNodeID, out int outDefineNumber, out string outErrorExceptString)
        {
            doClearMessage();
            outDefineNumber = -1;
            outErrorExceptString = string.Empty;

            try
            {
                string inURI;
                // Same owner-or-node choice as doGetErrorConditions, but built with doGetURI and
                // without the InCustomWatch header.
                if (string.IsNullOrEmpty(inNodeID) == true)
                {
                    inURI = doGetURI("/Owners/{0}/ErrorExceptInfos", UCSAgentENV.OwnerID);
                }
                else
                {
                    inURI = doGetURI("/Owners/{0}/Nodes/{1}/ErrorExceptInfos", UCSAgentENV.OwnerID, UCSAgentENV.NodeID);
                }

                using (UCSWebGateClient inUCSWebGateClient = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    var inResult = JsonErrorExceptInfos.GetObject(inUCSWebGateClient.Get(inURI).Content);
                    outDefineNumber = inResult.DefineNumber;
                    outErrorExceptString = inResult.ErrorExceptString;
                }
                return true;
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return false;
            }
        }
        /// <summary>
        /// Only Exception repeats the request. NotFound is a valid answer and is returned at once
        /// along with whatever strings the reply carried.
        /// </summary>
        public GetMORelayResult GetMORelay(string inMOKeyword, out string outOwnerID, out string outOwnerCD, out string outNodeID)
        {
            outOwnerID = string.Empty;
            outOwnerCD = string.Empty;
            outNodeID = string.Empty;

            int inDoCnt = 0;
            while (true)
            {
                var inResult = doGetMORelay(inMOKeyword, out outOwnerID, out outOwnerCD, out outNodeID);
                if (inResult != GetMORelayResult.Exception) 
                {
                    return inResult; 
                }
                else if (inDoCnt >= m_RetryCount) 
                {
                    break; 
                } 
                System.Threading.Thread.Sleep(RetryIntervalMilliSeconds); 
                inDoCnt++; 
            } 

            return GetMORelayResult.Exception; 
        }
        private GetMORelayResult doGetMORelay(string inMOKeyword, out string outOwnerID, out string outOwnerCD, out string outNodeID)
        {
            // Each attempt resets the three strings to empty before the request.
            doClearMessage();

            outOwnerID = string.Empty;
            outOwnerCD = string.Empty;
            outNodeID = string.Empty;

            try
            {
                Dictionary<string, string> inHeaderData = new Dictionary<string, string>();
                // The keyword travels in a request header, so the /MORelay path is the same for
                // every lookup.
                inHeaderData.Add("MOKeyword", inMOKeyword);

                using (UCSWebGateClient inWebProxy = UCSWebGateClient.GetUCSWebGateClient4Agent())
                {
                    var inResult = JsonMORelay.GetObject(inWebProxy.Get(doGetURI("/MORelay"), inHeaderData).Content);
                    outOwnerID = inResult.OwnerID;
                    outOwnerCD = inResult.OwnerCD;
                    outNodeID = inResult.NodeID;

                    // A null or empty OwnerID in the reply means no match; OwnerCD and NodeID are
                    // still passed out as received.
                    if (string.IsNullOrEmpty(outOwnerID) == true)
                    {
                        return GetMORelayResult.NotFound;
                    }
                    return GetMORelayResult.Found;
                }
            }
            catch (Exception inException)
            {
                doSetMessage(inException);

                return GetMORelayResult.Exception;
            }
        }
        /// <summary>
        /// The numbers are fixed values; Found and NotFound come from a reply that was received,
        /// and Exception comes from a failed request.
        /// </summary>
        public enum GetMORelayResult
        {
            Found = 100,
            NotFound = 200,
            Exception = 900,
        }
        #endregion

    }
}
