/*
 * Builds message records for CSV export from the REST service and converts each record to and from
 * one CSV line. GetCSVMessageRecords opens a client and pages through the owner's messages between
 * the header's from and to times. It then fills each record's NodeCD and InstanceName through
 * lookups that share static caches, which are reset at the start of every run. An optional
 * SetNumber callback receives progress pairs and can cancel the run by returning false, in which
 * case null is returned. The private helpers depend on the static state set by doGetJsonMessage,
 * so they are only reached through it.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Json;
using lorrevia.com.UCS.Relay.Common;
using lorrevia.com.UCS.Rest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace lorrevia.com.UCS.Common
{
    public class CSVMessageRecord
    {
        /// <summary>
        /// Overload without progress reporting; the null callback means no progress calls and no
        /// way to cancel.
        /// </summary>
        public static CSVMessageRecord[] GetCSVMessageRecords(INIRelayENV inINIRelayENV, CSVMessageHeader inCSVMessageHeader)
        {
            return GetCSVMessageRecords(inINIRelayENV, inCSVMessageHeader, null);
        }

        #region SetNumber

        /// <summary>
        /// Progress callback. The first value counts records whose node and instance are resolved,
        /// the second counts messages listed so far. Returning false stops the run and makes
        /// GetCSVMessageRecords return null.
        /// </summary>
        public delegate Boolean SetNumber(int inVaue, int inMaximum);

        #endregion

        public static CSVMessageRecord[] GetCSVMessageRecords(INIRelayENV inINIRelayENV, CSVMessageHeader inCSVMessageHeader, SetNumber inSetNumber)
        {
            // The client is created from the relay settings and disposed when the using block
            // ends, including when a helper throws on a non-OK HTTP status.
            using (UCSRestClient tmpUCSRestClient = inINIRelayENV.GetUCSRestClient())
            {
                return doGetJsonMessage(inINIRelayENV, inCSVMessageHeader, tmpUCSRestClient, inSetNumber);
            }
        }

        /// <summary>
        /// Progress counters passed to the callback. With three messages the callback sees (0,0),
        /// then (0,1), (0,2), (0,3) while listing, then (1,3), (2,3), (3,3) while resolving.
        /// </summary>
        private static int s_Value;
        private static int s_Maximum;
        /// <summary>
        /// Lookup caches for one run: the last matched node, the full node list loaded on first
        /// need, and instance names keyed by node ID joined with instance ID.
        /// </summary>
        private static JsonNode s_BeforeJsonNode;
        private static JsonNode[] s_JsonNodes;
        private static Dictionary<String, String> s_InstanceDictionary;

        /// <summary>
        /// Runs the whole export: it resets counters and caches, lists the messages, then resolves
        /// node code and instance name for each record in list order.
        /// </summary>
        private static CSVMessageRecord[] doGetJsonMessage(INIRelayENV inINIRelayENV, CSVMessageHeader inCSVMessageHeader, UCSRestClient inUCSRestClient, SetNumber inSetNumber)
        {
            // Initialize

            s_Value = 0;
            s_Maximum = 0;

            // SetNumber 0 0

            if (inSetNumber != null && !inSetNumber(s_Value, s_Maximum))
            {
                // The first callback call, with (0,0), happens before any API request, so the
                // caller can cancel before anything is fetched.
                return null;
            }

            // Initialize

            s_BeforeJsonNode = null;
            // Caches are cleared here so node and instance data from an earlier run, possibly for
            // another owner, is not reused.
            s_JsonNodes = null;
            s_InstanceDictionary = new Dictionary<string, string>();

            // Message

            List<CSVMessageRecord> tmpCSVMessageRecordList = doGetMessageList(inINIRelayENV, inCSVMessageHeader, inUCSRestClient, inSetNumber);

            // doGetMessageList returns null only when the callback cancelled during listing.
            if (tmpCSVMessageRecordList == null)
            {
                return null;
            }

            // Records are resolved in list order, so consecutive records with the same NodeID hit
            // the single-entry node cache.
            foreach (CSVMessageRecord tmpCSVMessageRecord in tmpCSVMessageRecordList)
            {
                // Node

                tmpCSVMessageRecord.NodeCD = doGetNodeCD(inINIRelayENV, inCSVMessageHeader, inUCSRestClient, tmpCSVMessageRecord.NodeID);

                // Instance 

                tmpCSVMessageRecord.InstanceName = doGetInstanceName(inINIRelayENV, inCSVMessageHeader, inUCSRestClient, tmpCSVMessageRecord.NodeID, tmpCSVMessageRecord.InstanceID);

                // SetNumber
                if (inSetNumber != null)
                {
                    // s_Maximum is already final here, so the callback sees the value climb toward
                    // a fixed maximum.
                    s_Value++;
                    if (!inSetNumber(s_Value, s_Maximum))
                    {
                        return null;
                    }
                }
            }

            return tmpCSVMessageRecordList.ToArray();
        }

        /// <summary>
        /// Pages through the owner's messages starting at TargetFromTime_UTC. The first request
        /// sends CreateSequence 0 and Count 100, and later pages start from the last message
        /// received. Listing ends on an empty page, on a page without hasNext, or at the first
        /// message created after TargetToTime_UTC.
        /// </summary>
        private static List<CSVMessageRecord> doGetMessageList(INIRelayENV inINIRelayENV, CSVMessageHeader inCSVMessageHeader, UCSRestClient inUCSRestClient, SetNumber inSetNumber)
        {
            // List

            List<CSVMessageRecord> tmpCSVMessageRecordList = new List<CSVMessageRecord>();

            // Select and Custom are fixed query values sent with every page; only CreateTime and
            // CreateSequence change between requests.
            Dictionary<String, String> tmpParameterList = new Dictionary<string, string>();
            tmpParameterList.Add("Select", "9999");
            tmpParameterList.Add("Custom", Boolean.TrueString);
            tmpParameterList.Add("CreateTime", JsonBase.GetTimeNumber(inCSVMessageHeader.TargetFromTime_UTC).ToString());
            tmpParameterList.Add("CreateSequence", "0");
            tmpParameterList.Add("Count", "100");

            // ループ

            String tmpPathInfo = string.Format("/api/2014-11-23/Owners/{0}/Messages", inCSVMessageHeader.TargetOwnerCD_URI);

            while (true)
            {
                // Messages

                UCSResultInfo tmpUCSResultInfo = inUCSRestClient.Get(tmpPathInfo, tmpParameterList);
                // Any status other than OK aborts the run with the client's exception, and no
                // records are returned.
                if (tmpUCSResultInfo.HttpStatus != HttpStatusCode.OK)
                {
                    throw tmpUCSResultInfo.BRGRestException;
                }

                JsonMessages tmpJsonMessages = JsonMessages.GetObject(tmpUCSResultInfo.Content);

                // 空っぽ?

                if (tmpJsonMessages.Messages.Length == 0)
                {
                    return tmpCSVMessageRecordList;
                }

                // 件数

                foreach (JsonMessage tmpJsonMessage in tmpJsonMessages.Messages)
                {
                    // 終了時刻を超える

                    if (tmpJsonMessage.CreateTime_UTCDateTime.DateTime > inCSVMessageHeader.TargetToTime_UTC.DateTime)
                    {
                        // The first message later than TargetToTime_UTC ends the whole listing, so
                        // any messages after it in the same page are dropped too. A message
                        // created exactly at TargetToTime_UTC is kept.
                        return tmpCSVMessageRecordList;
                    }

                    // Node code and instance name are left empty here and filled in later by
                    // doGetJsonMessage through the private setters.
                    tmpCSVMessageRecordList.Add(new CSVMessageRecord(tmpJsonMessage, String.Empty, String.Empty));

                    // SetNumber
                    if (inSetNumber != null)
                    {
                        // s_Value is still 0 during listing, so the callback sees the maximum grow
                        // one message at a time.
                        s_Maximum++;
                        if (!inSetNumber(s_Value, s_Maximum))
                        {
                            return null;
                        }
                    }
                }

                // hasNext

                if (!tmpJsonMessages.hasNext)
                {
                    return tmpCSVMessageRecordList;
                }

                // hasNext の時は、最後の CreateTime と CreateSequence を設定する

                JsonMessage tmpJsonMessage2 = tmpJsonMessages.Messages[tmpJsonMessages.Messages.Length - 1];

                // Example: if the last message has CreateTime T and CreateSequence 7, the next
                // request sends CreateTime T and CreateSequence 8. The raw CreateTime number is
                // reused here rather than a converted date.
                tmpParameterList["CreateTime"] = tmpJsonMessage2.CreateTime.ToString();
                tmpParameterList["CreateSequence"] = (tmpJsonMessage2.CreateSequence + 1).ToString();
            }
        }

        /// <summary>
        /// Resolves a node ID to its code. A hit on the previous node returns at once; otherwise
        /// the node list, fetched once per run, is scanned in order. An unknown ID yields an empty
        /// string and clears the previous-node entry.
        /// </summary>
        private static String doGetNodeCD(INIRelayENV inINIRelayENV, CSVMessageHeader inCSVMessageHeader, UCSRestClient inUCSRestClient, String inNodeID)
        {
            if (s_BeforeJsonNode != null && s_BeforeJsonNode.NodeID == inNodeID)
            {
                return s_BeforeJsonNode.NodeCD;
            }

            if (s_JsonNodes == null)
            {
                // Loaded on first need, so a run with no messages makes no Nodes request.
                s_JsonNodes = doGetJsonNodes(inINIRelayENV, inCSVMessageHeader, inUCSRestClient);
            }

            foreach (JsonNode tmpJsonNode in s_JsonNodes)
            {
                if (tmpJsonNode.NodeID == inNodeID)
                {
                    s_BeforeJsonNode = tmpJsonNode;
                    return tmpJsonNode.NodeCD;
                }
            }

            s_BeforeJsonNode = null;

            return String.Empty;
        }

        /// <summary>
        /// Collects every node of the owner by paging with Skip, which grows by the size of each
        /// page. Pages of 50 and 20 nodes send Skip 0, then Skip 50, and stop once hasNext is
        /// false.
        /// </summary>
        private static JsonNode[] doGetJsonNodes(INIRelayENV inINIRelayENV, CSVMessageHeader inCSVMessageHeader, UCSRestClient inUCSRestClient)
        {
            // List

            List<JsonNode> tmpJsonNodeList = new List<JsonNode>();

            int tmpSkip = 0;

            while (true)
            {
                // Nodes

                Dictionary<String, String> tmpParameterList = new Dictionary<string, string>();
                tmpParameterList.Add("Skip", tmpSkip.ToString());

                UCSResultInfo tmpUCSResultInfo = inUCSRestClient.Get(String.Format("/api/2014-11-23/Owners/{0}/Nodes", inCSVMessageHeader.TargetOwnerCD_URI), tmpParameterList);
                if (tmpUCSResultInfo.HttpStatus != HttpStatusCode.OK)
                {
                    throw tmpUCSResultInfo.BRGRestException;
                }

                JsonNodes tmpJsonNodes = JsonNodes.GetObject(tmpUCSResultInfo.Content);

                tmpJsonNodeList.AddRange(tmpJsonNodes.Nodes);
                tmpSkip += tmpJsonNodes.Nodes.Length;

                if (!tmpJsonNodes.hasNext)
                {
                    break;
                }
            }

            return tmpJsonNodeList.ToArray();
        }

        /// <summary>
        /// Resolves an instance name and caches it per node and instance pair, empty results
        /// included, so each pair is requested at most once per run. A null or empty InstanceID
        /// returns empty without a request.
        /// </summary>
        private static String doGetInstanceName(INIRelayENV inINIRelayENV, CSVMessageHeader inCSVMessageHeader, UCSRestClient inUCSRestClient, String inNodeID, String inInstanceID)
        {
            if (String.IsNullOrEmpty(inInstanceID))
            {
                return String.Empty;
            }

            // Key

            String tmpKey = inNodeID + inInstanceID;

            if (s_InstanceDictionary.ContainsKey(tmpKey))
            {
                return s_InstanceDictionary[tmpKey];
            }

            // API

            Dictionary<String, String> tmpParameterList = new Dictionary<string, string>();
            tmpParameterList.Add("Status", Boolean.FalseString);

            String tmpPathInfo = String.Format("/api/2014-11-23/Owners/{0}/Nodes/{1}/Instances/{2}", inCSVMessageHeader.TargetOwnerCD_URI, inNodeID, inInstanceID);

            UCSResultInfo tmpUCSResultInfo = inUCSRestClient.Get(tmpPathInfo, tmpParameterList);

            String tmpInstanceName;

            if (tmpUCSResultInfo.HttpStatus == HttpStatusCode.OK)
            {
                tmpInstanceName = JsonInstance.GetObject(tmpUCSResultInfo.Content).InstanceName;
            }
            else if (tmpUCSResultInfo.HttpStatus == HttpStatusCode.BadRequest)
            {
                // Only error code E9222 is tolerated. Every other BadRequest code throws, as does
                // any status other than OK or BadRequest, and nothing is cached in those cases.
                if (tmpUCSResultInfo.BadRequest_ErrorCD != BadRequest_ErrorCD.E9222)
                {
                    throw tmpUCSResultInfo.BRGRestException;
                }
                else
                {
                    // InstanceID が存在しない場合は空のまま

                    tmpInstanceName = String.Empty;
                }
            }
            else
            {
                throw tmpUCSResultInfo.BRGRestException;
            }

            // set

            s_InstanceDictionary.Add(tmpKey, tmpInstanceName);

            return tmpInstanceName;
        }

        /// <summary>
        /// Builds a record from an API message. NodeCD and InstanceName come from the caller
        /// because they are not part of the message.
        /// </summary>
        public CSVMessageRecord(JsonMessage inJsonMessage, String inNodeCD, String inInstanceName)
        {
            this.CreateTime = inJsonMessage.CreateTime_UTCDateTime;
            this.CreateSequence = inJsonMessage.CreateSequence;
            this.MessageID = inJsonMessage.MessageID;
            this.NodeID = inJsonMessage.NodeID;
            this.NodeCD = inNodeCD;
            this.InstanceID = inJsonMessage.InstanceID;
            this.InstanceName = inInstanceName;
            this.MessageType = inJsonMessage.MessageType;
            this.OccurrenceReason = inJsonMessage.OccurrenceReason;
            this.MessageStatus = inJsonMessage.MessageStatus;
            this.MonitorType = inJsonMessage.MonitorType;
            this.OccurredTime = inJsonMessage.OccurredTime_UTCDateTime;
            this.MessageCD = inJsonMessage.MessageCD;
            this.Subject = inJsonMessage.Subject;
            this.Body = inJsonMessage.Body;
        }

        /// <summary>
        /// Rebuilds a record from one line produced by CSVString; the private setter throws
        /// UserException if the line is malformed.
        /// </summary>
        public CSVMessageRecord(String inCSVString)
        {
            this.CSVString = inCSVString;
        }

        /// <summary>
        /// Serializes to 15 plain CSV columns in a fixed order that the setter reads back by index,
        /// so any column change must be made in both accessors. Enums are written as their integer
        /// values and times with milliseconds.
        /// </summary>
        public String CSVString
        {
            get
            {
                CSV tmpCSV = new CSV(15);
                tmpCSV[0] = this.CreateTime.SaveDateTimeWithMillisec;
                tmpCSV[1] = this.CreateSequence.ToString();
                tmpCSV[2] = this.MessageID;
                tmpCSV[3] = this.NodeID;
                tmpCSV[4] = this.NodeCD;
                tmpCSV[5] = this.InstanceID;
                tmpCSV[6] = this.InstanceName;
                tmpCSV[7] = ((int)this.MessageType).ToString();
                tmpCSV[8] = ((int)this.OccurrenceReason).ToString();
                tmpCSV[9] = ((int)this.MessageStatus).ToString();
                tmpCSV[10] = ((int)this.MonitorType).ToString();
                tmpCSV[11] = this.OccurredTime.SaveDateTimeWithMillisec;
                tmpCSV[12] = this.MessageCD;
                // Subject and Body pass through NewLine2Escape here and Escape2NewLine in the
                // setter; the two must stay paired for a line to round-trip.
                tmpCSV[13] = this.Subject.NewLine2Escape();
                tmpCSV[14] = this.Body.NewLine2Escape();

                return tmpCSV.Plain;
            }
            private set
            {
                CSV tmpCSV = new CSV(value, CSV.StringStyle.Plain);
                // A line with any column count other than 15 is rejected before any field is
                // parsed.
                if (tmpCSV.Items.Length != 15)
                {
                    throw new UserException("Invalid CSV:" + value);
                }
                // Any parse failure, such as a non-numeric sequence, becomes the same
                // UserException carrying the raw line. The enum casts do not check that the number
                // is a defined member.
                try
                {
                    this.CreateTime = new UTCDateTime(tmpCSV[0]);
                    this.CreateSequence = Int32.Parse(tmpCSV[1]);
                    this.MessageID = tmpCSV[2];
                    this.NodeID = tmpCSV[3];
                    this.NodeCD = tmpCSV[4];
                    this.InstanceID = tmpCSV[5];
                    this.InstanceName = tmpCSV[6];
                    this.MessageType = (MessageTypeCode)Int32.Parse(tmpCSV[7]);
                    this.OccurrenceReason = (OccurrenceReasonCode)Int32.Parse(tmpCSV[8]);
                    this.MessageStatus = (MessageStatusCode)Int32.Parse(tmpCSV[9]);
                    this.MonitorType = (MonitorTypeCode)Int32.Parse(tmpCSV[10]);
                    this.OccurredTime = new UTCDateTime(tmpCSV[11]);
                    this.MessageCD = tmpCSV[12];
                    this.Subject = tmpCSV[13].Escape2NewLine();
                    this.Body = tmpCSV[14].Escape2NewLine();
                }
                catch
                {
                    throw new UserException("Invalid CSV:" + value);
                }
            }
        }

        public UTCDateTime CreateTime { get; private set; }
        public int CreateSequence { get; private set; }
        public String MessageID { get; private set; }
        public String NodeID { get; private set; }
        public String NodeCD { get; private set; }
        public String InstanceID { get; private set; }
        public String InstanceName { get; private set; }
        public MessageTypeCode MessageType { get; private set; }
        public OccurrenceReasonCode OccurrenceReason { get; private set; }
        /// <summary>
        /// MessageStatus is the only property with a public setter. The other values are set only
        /// from a JsonMessage, a CSV line, or inside this class.
        /// </summary>
        public MessageStatusCode MessageStatus { get; set; }
        public MonitorTypeCode MonitorType { get; private set; }
        public UTCDateTime OccurredTime { get; private set; }
        public String MessageCD { get; private set; }
        public String Subject { get; private set; }
        public String Body { get; private set; }
    }
}
