// Stand-in for WebGate, the central REST server of the UCS agents (not in the tree): the routes
// UCSWebProxy calls under /UCSWebGate2/2018-09-28 (ErrorConditionInfos under /UCSWebGate2/2021-10-04),
// on HttpListener, with the x-abm-auth check and DataContract JSON of lorrevia.com.dll.
// Run: mono WebGate.exe <settings file>   (see WebGateSettings for the file; stop it with SIGTERM)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Rest;
using lorrevia.com.UCS.WebGate;

namespace WebGate
{
    internal class WebGateServer
    {
        private const string c_Route = "/UCSWebGate2/2018-09-28";
        private const string c_Route2 = "/UCSWebGate2/2021-10-04";
        private static readonly string[] s_ConditionKinds = { "EventLog", "TextLog", "CPUBusy", "Custom", "DiskBusy", "DiskSpace", "PhysicalMemory", "VirtualMemory" };
        private static readonly string[] s_ExceptKinds = { "EventLog", "TextLog" };
        private static readonly string[] s_NodeMembers = { "UsePing", "UseHttp", "UseTCPPort", "UseIntelligence", "UseCustomWatch", "IsMultiInstanceNode", "AgentNodeType", "AgentSalesNodeType", "CloudID", "CloudCD" };

        private readonly string m_SettingsPath;
        private WebGateSettings m_Settings;

        public static int Main(string[] inArgs)
        {
            if (inArgs.Length != 1)
            {
                Console.Error.WriteLine("usage: WebGate.exe <settings file>");
                return 2;
            }
            new WebGateServer(inArgs[0]).Run();
            return 0;
        }

        private WebGateServer(string inSettingsPath)
        {
            m_SettingsPath = inSettingsPath;
        }

        private void Run()
        {
            m_Settings = new WebGateSettings(m_SettingsPath);
            HttpListener l_Listener = new HttpListener();
            l_Listener.Prefixes.Add("http://" + m_Settings.Listen + "/");
            l_Listener.Start();
            Console.WriteLine("WebGate stand-in listening on http://" + m_Settings.Listen + "/");
            while (true)
            {
                HttpListenerContext l_Context = l_Listener.GetContext();
                try
                {
                    m_Settings = new WebGateSettings(m_SettingsPath);
                    Answer l_Answer = doHandle(l_Context.Request);
                    Console.WriteLine(l_Answer.Status + " " + l_Context.Request.HttpMethod + " " + l_Context.Request.Url.PathAndQuery);
                    doAnswer(l_Context, l_Answer);
                }
                catch (Exception l_Exception)
                {
                    Console.WriteLine("500 " + l_Context.Request.Url.AbsolutePath + ": " + l_Exception.Message);
                    doAnswer(l_Context, new Answer(500, l_Exception.Message));
                }
            }
        }

        /// <summary>
        /// An HTTP status with its body (JSON for 200).
        /// </summary>
        private class Answer
        {
            public readonly int Status;
            public readonly string Body;

            public Answer(int inStatus, string inBody)
            {
                Status = inStatus;
                Body = inBody;
            }

            public static Answer Json(JsonBase inJson)
            {
                return new Answer(200, inJson.GetJsonString());
            }
        }

        private static void doAnswer(HttpListenerContext inContext, Answer inAnswer)
        {
            byte[] l_Body = Encoding.UTF8.GetBytes(inAnswer.Body);
            inContext.Response.StatusCode = inAnswer.Status;
            inContext.Response.ContentType = inAnswer.Status == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            inContext.Response.ContentLength64 = l_Body.Length;
            inContext.Response.OutputStream.Write(l_Body, 0, l_Body.Length);
            inContext.Response.Close();
        }

        private Answer doHandle(HttpListenerRequest inRequest)
        {
            string l_Path = inRequest.Url.AbsolutePath;
            string l_Method = inRequest.HttpMethod;
            bool l_Route2 = l_Path.StartsWith(c_Route2 + "/");
            if (!l_Route2 && !l_Path.StartsWith(c_Route + "/")) return new Answer(404, "Not Found");
            string[] l_Parts = l_Path.Substring(c_Route.Length + 1).Split('/');
            for (int i = 0; i < l_Parts.Length; i++) l_Parts[i] = Uri.UnescapeDataString(l_Parts[i]);
            string l_Last = l_Parts[l_Parts.Length - 1];
            if (l_Route2 != (l_Last == "ErrorConditionInfos")) return new Answer(404, "Not Found");

            // x-abm-auth: "<AccessID>:<Base64(SHA512(x-abm-date + password))>"; an agent's AccessID is
            // "<OwnerCD>\#agent", a user's is its user code.
            string l_Auth = inRequest.Headers[RestCommon.CustomHead_Auth] ?? string.Empty;
            string l_Date = inRequest.Headers[RestCommon.CustomHead_Date] ?? string.Empty;
            int l_Colon = l_Auth.LastIndexOf(':');
            if (l_Colon < 0) return new Answer(401, "Unauthorized");
            string l_AccessID = l_Auth.Substring(0, l_Colon);
            string[] l_AgentOwner = null;
            string l_Password = null;
            if (l_AccessID.EndsWith("\\" + UCSRestClient.c_AgentUserID))
            {
                l_AgentOwner = m_Settings.FindOwner(l_AccessID.Substring(0, l_AccessID.Length - UCSRestClient.c_AgentUserID.Length - 1), null);
                if (l_AgentOwner != null) l_Password = l_AgentOwner[2];
            }
            else
            {
                foreach (string[] l_User in m_Settings.GetLines("User"))
                {
                    if (l_User.Length >= 2 && l_User[0] == l_AccessID) l_Password = WebGateSettings.GetText(l_User, 1);
                }
            }
            if (l_Password == null || l_Auth.Substring(l_Colon + 1) != RestCommon.GetSignature(l_Date, l_Password)) return new Answer(401, "Unauthorized");

            if (l_Method == "GET" && l_Path == c_Route + "/Hello") return new Answer(200, "{}");
            if (l_Method == "GET" && l_Path == c_Route + "/MORelay") return doMORelay(inRequest.QueryString["MOKeyword"]);
            if (l_Parts.Length < 3 || l_Parts[0] != "Owners") return new Answer(404, "Not Found");

            if (l_Last == "DownloadStrings")
            {
                // Asked with a user's credentials, by owner and node codes.
                if (l_AgentOwner != null) return new Answer(403, "Forbidden");
                if (l_Method != "GET" || l_Parts.Length != 5 || l_Parts[2] != "Nodes") return new Answer(404, "Not Found");
                return doDownloadStrings(l_Parts[1], l_Parts[3]);
            }

            // Every other route is asked by an agent for its own owner (or any owner, if universal).
            string l_OwnerID = l_Parts[1];
            if (l_AgentOwner == null) return new Answer(403, "Forbidden");
            if (m_Settings.FindOwner(null, l_OwnerID) == null) return new Answer(404, "Unknown owner " + l_OwnerID);
            bool l_Universal = l_AgentOwner.Length > 3 && string.Equals(l_AgentOwner[3], "universal", StringComparison.OrdinalIgnoreCase);
            if (l_AgentOwner[1] != l_OwnerID && !l_Universal) return new Answer(403, "Forbidden");

            if (l_Method == "GET" && l_Parts.Length == 3 && l_Last == "Endpoints") return doEndpoints(l_OwnerID, inRequest.QueryString);
            if (l_Method == "GET" && l_Parts.Length == 3 && l_Last == "ErrorConditionInfos") return doErrorConditions(l_OwnerID, string.Empty, inRequest.QueryString["InCustomWatch"]);
            if (l_Method == "GET" && l_Parts.Length == 3 && l_Last == "ErrorExceptInfos") return doErrorExcepts(l_OwnerID, string.Empty);
            if (l_Parts.Length < 5 || l_Parts[2] != "Nodes") return new Answer(404, "Not Found");

            string l_NodeID = l_Parts[3];
            string[] l_Node = m_Settings.FindNode(l_OwnerID, l_NodeID);
            if (l_Node == null) return new Answer(404, "Unknown node " + l_NodeID);
            if (l_Parts.Length == 5)
            {
                if (l_Method == "POST" && l_Last == "MonitorData") return doMonitorData(l_OwnerID, l_NodeID, doReadBody(inRequest));
                if (l_Method == "POST" && l_Last == "INIFile") return doUploadINIFile(l_OwnerID, l_NodeID, doReadBody(inRequest));
                if (l_Method == "GET" && l_Last == "INIFile") return Answer.Json(doGetINIFile(l_OwnerID, l_NodeID));
                if (l_Method == "GET" && l_Last == "DefineNumbers") return doDefineNumbers(l_OwnerID, l_NodeID);
                if (l_Method == "GET" && l_Last == "ErrorConditionInfos") return doErrorConditions(l_OwnerID, l_NodeID, inRequest.QueryString["InCustomWatch"]);
                if (l_Method == "GET" && l_Last == "ErrorExceptInfos") return doErrorExcepts(l_OwnerID, l_NodeID);
            }
            if (l_Method == "GET" && l_Parts.Length == 7 && l_Parts[4] == "Instances" && l_Last == "Primary")
            {
                // A node without a primary instance in its Node line has only one instance: it is primary.
                string l_Primary = l_Node.Length > 2 ? l_Node[2] : string.Empty;
                bool l_IsPrimary = l_Primary.Length == 0 || string.Equals(l_Primary, l_Parts[5], StringComparison.OrdinalIgnoreCase);
                return Answer.Json(new JsonIsPrimary { IsPrimary = l_IsPrimary });
            }
            return new Answer(404, "Not Found");
        }

        private static string doReadBody(HttpListenerRequest inRequest)
        {
            using (StreamReader l_Reader = new StreamReader(inRequest.InputStream, Encoding.UTF8)) return l_Reader.ReadToEnd();
        }

        /// <summary>
        /// Reads every record with the agent's own reader (MNTBase.GetUCSMonitorFile) and appends them to
        /// &lt;store&gt;/&lt;OwnerID&gt;/&lt;NodeID&gt;.ucsmonitor: Complete. Records that do not read, or that
        /// belong to another owner, are discarded as a whole (Ignore); a store that cannot be written
        /// gives SaveException.
        /// </summary>
        private Answer doMonitorData(string inOwnerID, string inNodeID, string inBody)
        {
            string[] l_Records = JsonMonitorRecords.GetObject(inBody).MonitorRecords ?? new string[0];
            string l_OwnerFolder = Path.Combine(m_Settings.StoreFolder, inOwnerID);
            Directory.CreateDirectory(l_OwnerFolder);
            string l_Incoming = Path.Combine(l_OwnerFolder, "incoming-" + Guid.NewGuid().ToString("N") + ".ucsmonitor");
            MNTBase[] l_MNTBases;
            try
            {
                File.WriteAllLines(l_Incoming, l_Records, new UTF8Encoding(false));
                l_MNTBases = MNTBase.GetUCSMonitorFile(l_Incoming);
            }
            catch (Exception l_Exception)
            {
                Console.WriteLine("MonitorData " + inOwnerID + "/" + inNodeID + ": records do not read (" + l_Exception.Message + "): Ignore");
                return Answer.Json(new JsonMonitorRecords_Result { ReturnCD = WriteMonitorReturnCode.Ignore });
            }
            finally
            {
                File.Delete(l_Incoming);
            }
            foreach (MNTBase l_MNTBase in l_MNTBases)
            {
                if (l_MNTBase.OwnerID != inOwnerID)
                {
                    Console.WriteLine("MonitorData " + inOwnerID + "/" + inNodeID + ": a record of owner " + l_MNTBase.OwnerID + ": Ignore");
                    return Answer.Json(new JsonMonitorRecords_Result { ReturnCD = WriteMonitorReturnCode.Ignore });
                }
            }
            try
            {
                File.AppendAllLines(Path.Combine(l_OwnerFolder, inNodeID + ".ucsmonitor"), l_Records, new UTF8Encoding(false));
            }
            catch (Exception l_Exception) when (l_Exception is IOException || l_Exception is UnauthorizedAccessException)
            {
                Console.WriteLine("MonitorData " + inOwnerID + "/" + inNodeID + ": store not written (" + l_Exception.Message + "): SaveException");
                return Answer.Json(new JsonMonitorRecords_Result { ReturnCD = WriteMonitorReturnCode.SaveException });
            }
            foreach (MNTBase l_MNTBase in l_MNTBases)
            {
                Console.WriteLine("MonitorData " + inOwnerID + "/" + inNodeID + ": " + l_MNTBase.MonitorRecType + " " + l_MNTBase.RecID + " occurred " + l_MNTBase.OccurredTime.SaveDateTimeWithMillisec);
            }
            return Answer.Json(new JsonMonitorRecords_Result { ReturnCD = WriteMonitorReturnCode.Complete });
        }

        /// <summary>
        /// The owner's endpoints of the asked endpoint type and watch location, as WebEndpoint strings.
        /// </summary>
        private Answer doEndpoints(string inOwnerID, System.Collections.Specialized.NameValueCollection inQuery)
        {
            string[] l_Owner = m_Settings.FindOwner(null, inOwnerID);
            List<string> l_Infos = new List<string>();
            foreach (string[] l_Line in m_Settings.GetLines("Endpoint"))
            {
                if (l_Line.Length < 6 || l_Line[0] != inOwnerID) continue;
                if (l_Line[1] != inQuery["EndpointTypeNumber"] || l_Line[2] != inQuery["WatchLocationTypeNumber"]) continue;
                WebEndpoint l_Endpoint = new WebEndpoint
                {
                    OwnerID = inOwnerID,
                    OwnerCD = l_Owner[0],
                    NodeID = l_Line[3],
                    ForDisplayEndpoint = l_Line[4],
                    ForUseEndpoint = l_Line[5],
                    UseHTTPUserAgent = l_Line.Length > 6 && bool.Parse(l_Line[6]),
                };
                l_Infos.Add(l_Endpoint.EncodeString);
            }
            return Answer.Json(new JsonOwnerEndpoints { EndpointDefineNumber = m_Settings.DefineNumber, EndpointInfos = l_Infos.ToArray() });
        }

        private string doINIFilePath(string inOwnerID, string inNodeID)
        {
            return Path.Combine(m_Settings.StoreFolder, inOwnerID, inNodeID + ".INIFile.json");
        }

        /// <summary>
        /// The last upload of a node (number 0 and no strings before the first).
        /// </summary>
        private JsonINIFileStrings doGetINIFile(string inOwnerID, string inNodeID)
        {
            string l_Path = doINIFilePath(inOwnerID, inNodeID);
            if (!File.Exists(l_Path)) return new JsonINIFileStrings { INIFileUploadNumber = 0, INIFileStrings = new string[0] };
            return JsonINIFileStrings.GetObject(File.ReadAllText(l_Path, Encoding.UTF8));
        }

        private Answer doUploadINIFile(string inOwnerID, string inNodeID, string inBody)
        {
            JsonINIFileStrings l_Stored = doGetINIFile(inOwnerID, inNodeID);
            l_Stored.INIFileUploadNumber++;
            l_Stored.INIFileStrings = JsonINIFileStrings_Upload.GetObject(inBody).INIFileStrings ?? new string[0];
            Directory.CreateDirectory(Path.Combine(m_Settings.StoreFolder, inOwnerID));
            File.WriteAllText(doINIFilePath(inOwnerID, inNodeID), l_Stored.GetJsonString(), new UTF8Encoding(false));
            Console.WriteLine("INIFile " + inOwnerID + "/" + inNodeID + ": upload " + l_Stored.INIFileUploadNumber + " (" + l_Stored.INIFileStrings.Length + " lines)");
            return Answer.Json(new JsonINIFileStrings_Upload_Result { INIFileUploadNumber = l_Stored.INIFileUploadNumber });
        }

        /// <summary>
        /// The node's last upload number; condition and exclusion definitions carry the settings' DefineNumber.
        /// </summary>
        private Answer doDefineNumbers(string inOwnerID, string inNodeID)
        {
            int l_Number = m_Settings.DefineNumber;
            return Answer.Json(new JsonDefineNumbers
            {
                INIFileUploadNumber = doGetINIFile(inOwnerID, inNodeID).INIFileUploadNumber,
                NodeDefineNumbers = new int[] { l_Number, l_Number },
                OwnerDefineNumbers = new int[] { l_Number, l_Number },
            });
        }

        /// <summary>
        /// One plain BSTRX list per kind (lines of the owner whose NodeID is the asked node; owner-wide
        /// lines have an empty NodeID), all in one Base64Extension BSTRX, the way UCSWebProxy reads them.
        /// </summary>
        private string doGetDefinitionString(string inKey, string[] inKinds, string inOwnerID, string inNodeID, string inSkipKind)
        {
            string[] l_Lists = new string[inKinds.Length];
            for (int i = 0; i < inKinds.Length; i++)
            {
                List<string> l_Texts = new List<string>();
                foreach (string[] l_Line in m_Settings.GetLines(inKey))
                {
                    if (l_Line.Length < 4 || l_Line[0] != inOwnerID || l_Line[1] != inNodeID || l_Line[2] != inKinds[i]) continue;
                    if (inKinds[i] == inSkipKind) continue;
                    l_Texts.Add(WebGateSettings.GetText(l_Line, 3));
                }
                l_Lists[i] = new BSTRX(l_Texts).Plain;
            }
            return new BSTRX(l_Lists).Base64Extension;
        }

        private Answer doErrorConditions(string inOwnerID, string inNodeID, string inInCustomWatch)
        {
            // Custom watch conditions only when asked for (InCustomWatch=True).
            string l_Skip = string.Equals(inInCustomWatch, bool.TrueString, StringComparison.OrdinalIgnoreCase) ? null : "Custom";
            string l_Text = doGetDefinitionString("ErrorCondition", s_ConditionKinds, inOwnerID, inNodeID, l_Skip);
            return Answer.Json(new JsonErrorConditionInfos { DefineNumber = m_Settings.DefineNumber, ErrorConditionString = l_Text });
        }

        private Answer doErrorExcepts(string inOwnerID, string inNodeID)
        {
            string l_Text = doGetDefinitionString("ErrorExcept", s_ExceptKinds, inOwnerID, inNodeID, null);
            return Answer.Json(new JsonErrorExceptInfos { DefineNumber = m_Settings.DefineNumber, ErrorExceptString = l_Text });
        }

        /// <summary>
        /// The node's download file as the centre makes it: INIDownload's EncodeString of the owner's
        /// Owner line and the node's Node line (the members it names; the defaults of a short record for
        /// the others), then this WebGate (Listen) as INIDownload_WebGate.
        /// </summary>
        private Answer doDownloadStrings(string inOwnerCD, string inNodeCD)
        {
            string[] l_Owner = m_Settings.FindOwner(inOwnerCD, null);
            if (l_Owner == null) return new Answer(404, "Unknown owner " + inOwnerCD);
            string[] l_Node = m_Settings.GetLines("Node").Find(inNode => inNode.Length >= 4 && inNode[0] == l_Owner[1] && inNode[3] == inNodeCD);
            if (l_Node == null) return new Answer(404, "Unknown node " + inNodeCD);
            INIDownload l_Download = new INIDownload
            {
                OwnerID = l_Owner[1],
                OwnerCD = l_Owner[0],
                NodeID = l_Node[1],
                WebServicePassword = l_Owner[2],
                IsUniversalOwner = l_Owner.Length > 3 && string.Equals(l_Owner[3], "universal", StringComparison.OrdinalIgnoreCase),
                AgentNodeType = AgentNodeTypeCode.Windows,
                CloudCD = "mercury",
            };
            for (int i = 4; i < l_Node.Length; i++)
            {
                // "Name" sets a function, "Name=Value" any member named in s_NodeMembers.
                string[] l_Member = l_Node[i].Split(new[] { '=' }, 2);
                if (Array.IndexOf(s_NodeMembers, l_Member[0]) < 0) throw new InvalidDataException("Node " + l_Node[1] + ": " + l_Member[0] + " is none of " + string.Join(", ", s_NodeMembers));
                PropertyInfo l_Property = typeof(INIDownload).GetProperty(l_Member[0]);
                string l_Value = l_Member.Length > 1 ? l_Member[1] : bool.TrueString;
                l_Property.SetValue(l_Download, l_Property.PropertyType.IsEnum ? Enum.Parse(l_Property.PropertyType, l_Value, true) : Convert.ChangeType(l_Value, l_Property.PropertyType));
            }
            if (l_Download.AgentSalesNodeType == 0) l_Download.AgentSalesNodeType = INIAgentENV.GetDefaultAgentSalesNodeType(l_Download.AgentNodeType);
            if (l_Download.CloudID == null) l_Download.CloudID = Code_CloudCD.GetID(l_Download.CloudCD);
            int l_Colon = m_Settings.Listen.LastIndexOf(':');
            INIDownload_WebGate l_WebGate = new INIDownload_WebGate(m_Settings.Listen.Substring(0, l_Colon), int.Parse(m_Settings.Listen.Substring(l_Colon + 1)));
            return Answer.Json(new JsonDownloadStrings { DownloadStrings = new[] { l_Download.EncodeString, l_WebGate.BSTRXString } });
        }

        /// <summary>
        /// The owner and node a keyword stands for; empty values when the keyword is not known.
        /// </summary>
        private Answer doMORelay(string inKeyword)
        {
            foreach (string[] l_Line in m_Settings.GetLines("MORelay"))
            {
                if (l_Line.Length >= 4 && l_Line[0] == inKeyword) return Answer.Json(new JsonMORelay { OwnerID = l_Line[1], OwnerCD = l_Line[2], NodeID = l_Line[3] });
            }
            return Answer.Json(new JsonMORelay { OwnerID = string.Empty, OwnerCD = string.Empty, NodeID = string.Empty });
        }
    }
}
