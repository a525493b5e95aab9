/*
 * Builds the endpoint owners that watch workers are bound to, from one of two sources.
 * RefreshEndpoint_DB lists the owner rows that pass the date filter and opens each selected
 * owner's own database. It collects that owner's endpoints of the requested type as EndpointMember
 * objects and groups them into one EndpointOwner per OwnerID. RefreshOwnerEndpoint_Web asks the
 * web gateway for this agent's endpoints and keeps one cached EndpointOwner, rebuilt only when the
 * location type or the returned define number changes. RefreshWorkerInstanceOwner hands owners to
 * existing workers, and subclasses shape addresses through the two virtual methods.
 */
namespace lorrevia.com.UCS.CentralUnit
{
    using lorrevia.com.Bridge.Common;
    using static lorrevia.com.Bridge.Common.CheckMethod;
    using lorrevia.com.UCS.Central;
    using lorrevia.com.UCS.Common;
    using lorrevia.com.UCS.Monitor;
    using lorrevia.com.UCS.Watch;
    using lorrevia.com.UCS.WebGate;
    using System.Collections.Generic;

    public class EndpointBase
    {
        private UCSWatchSRVBase m_UCSWatchSRVBase;

        private UTCDateTime m_NextWebRefreshTime;

        /// <summary>
        /// Location type and define number of the last successful web fetch, which together act as
        /// the cache key in RefreshOwnerEndpoint_Web. The value -1 means nothing is cached yet, and
        /// it is what gets sent to the gateway until a fetch succeeds.
        /// </summary>
        private WatchLocationTypeCode m_WatchLocationType;

        private int m_DefineNumber_Endpoint;

        /// <summary>
        /// One owner reused by every web fetch, built from the agent's configured OwnerID and
        /// OwnerCD. Its address list is cleared and refilled in place, so workers already holding
        /// this reference see the new addresses.
        /// </summary>
        private EndpointOwner m_EndpointOwner;

        public UCSWatchSRVBase UCSWatchSRVBase
        {
            get 
            { 
                return m_UCSWatchSRVBase; 
            }
        }

        public UTCDateTime NextWebRefreshTime
        {
            get 
            { 
                return m_NextWebRefreshTime; 
            }

            set 
            { 
                m_NextWebRefreshTime = value; 
            }
        }

        public EndpointBase(UCSWatchSRVBase inUCSWatchSRVBase)
        {
            m_UCSWatchSRVBase = inUCSWatchSRVBase;

            m_NextWebRefreshTime = UTCDateTime.InitialDateTime;
            m_WatchLocationType = WatchLocationTypeCode.EachServer;
            m_DefineNumber_Endpoint = -1;
            m_EndpointOwner = new EndpointOwner(INIAgentENV.OwnerID, INIAgentENV.OwnerCD);
        }

        /// <summary>
        /// Returns one EndpointOwner per distinct OwnerID, in order of first appearance, and an
        /// empty list when no members are read. Example: members for owners 1, 1 and 2 give two
        /// owners. The second owner-1 member is added to the first owner through AddEndpointOwer.
        /// </summary>
        protected List<EndpointOwner> RefreshEndpoint_DB(EndpointTypeCode inEndpointType, WatchLocationTypeCode inWatchLocationType)
        {
            EndpointMember[] aEndpointMembers = doGetEndpointMembers_DB(inEndpointType, inWatchLocationType);
            List<EndpointOwner> aEndpointOwnerList = new List<EndpointOwner>();

            foreach (EndpointMember wEndpointMember in aEndpointMembers)
            {
                AddINIOwner(wEndpointMember, aEndpointOwnerList);
            }

            return aEndpointOwnerList;
        }

        private EndpointMember[] doGetEndpointMembers_DB(EndpointTypeCode inEndpointType, WatchLocationTypeCode inWatchLocationType)
        {
            // This connection only lists owners. Each owner accepted by INIOwner.TargetOwnerID
            // gets its own connection, which is disposed before the next owner row is handled.
            using (UCSDBConnectCommon wUCSDBConnectCommon = new UCSDBConnectCommon("UCSWatchSRV"))
            {
                List<EndpointMember> aEndpointMemberList = new List<EndpointMember>();

                foreach (TBLOwner wTBLOwner in TBLOwner.GetTBLOwners(string.Format(
                    "Select * From Z01T Where Z01802 > '{0}'", 
                    UTCDateTime.NowDateTime.SaveDateTimeWithMillisec), 
                    wUCSDBConnectCommon))
                {
                    if (INIOwner.TargetOwnerID(wTBLOwner.OwnerID) == true)
                    {
                        using (UCSDBConnectOwner wUCSDBConnectOwner = new UCSDBConnectOwner("UCSWatchSRV", wTBLOwner))
                        {
                            doGetOwnerEndpointMembers_DB(wUCSDBConnectOwner, inEndpointType, inWatchLocationType, aEndpointMemberList);
                        }
                    }
                }

                return aEndpointMemberList.ToArray();
            }
        }

        private void doGetOwnerEndpointMembers_DB(UCSDBConnectOwner inUCSDBConnectOwner, EndpointTypeCode inEndpointType, WatchLocationTypeCode inWatchLocationType, List<EndpointMember> outEndpointMemberList)
        {
            // Keeps A03T rows joined to A01T with A03002 equal to '1', the type and location codes
            // as integers, and A01802 later than the current UTC time. Each row becomes one member
            // in the shared output list.
            foreach (TBLEndpoint wTBLEndpoint in TBLEndpoint.GetTBLEndpoints(string.Format(
                "SELECT A03T.* FROM A03T INNER JOIN A01T ON A03001 = A01000 WHERE A03002 = '1' AND A03101 = {0} AND A03110 = {1} AND A01802 > '{2}'",
                ((int)inEndpointType).ToString(),
                ((int)inWatchLocationType).ToString(),
                UTCDateTime.NowDateTime.SaveDateTimeWithMillisec),
                inUCSDBConnectOwner))
            {
                outEndpointMemberList.Add(doGetEndpointMember_DB(inUCSDBConnectOwner.TBLOwner, wTBLEndpoint));
            }
        }

        private EndpointMember doGetEndpointMember_DB(TBLOwner inTBLOwner, TBLEndpoint inTBLEndpoint)
        {
            WebEndpoint wWebEndpoint = new WebEndpoint();
            wWebEndpoint.OwnerID = inTBLOwner.OwnerID;
            wWebEndpoint.OwnerCD = inTBLOwner.OwnerCD;
            wWebEndpoint.NodeID = inTBLEndpoint.NodeID;
            wWebEndpoint.ForDisplayEndpoint = inTBLEndpoint.ForDisplayEndpoint;
            wWebEndpoint.ForUseEndpoint = inTBLEndpoint.ForUseEndpoint;
            wWebEndpoint.UseHTTPUserAgent = inTBLEndpoint.UseHTTPUserAgent;

            CheckFQDNTypeCode wCheckFQDNTypeCode;
            lorrevia.com.Bridge.Common.CheckServerPort wCheckServerPort;

            // The system owner and owners that allow local LAN watching both get LocalAndOutside
            // checking with the allow-local port checker. Every other owner is limited to outside
            // addresses.
            if (inTBLOwner.OwnerCD == UCSEnvironments.SystemCD)
            {
                wCheckFQDNTypeCode = CheckFQDNTypeCode.LocalAndOutside;
                wCheckServerPort = UCSWatchSRVBase.CheckServerPort__Http_AllowLocal;
            }
            else if (inTBLOwner.AllowLocalLANWatch == true)
            {
                wCheckFQDNTypeCode = CheckFQDNTypeCode.LocalAndOutside;
                wCheckServerPort = UCSWatchSRVBase.CheckServerPort__Http_AllowLocal;
            }
            else
            {
                wCheckFQDNTypeCode = CheckFQDNTypeCode.OutsideOnly;
                wCheckServerPort = UCSWatchSRVBase.CheckServerPort__Http_NotAllowLocal;
            }

            return new EndpointMember(wWebEndpoint, UCSWatchSRVBase.DNSRecoveryType, wCheckFQDNTypeCode, UCSWatchSRVBase.HttpAutoRedirectType, UCSWatchSRVBase.MaximumAutoRedirections, wCheckServerPort);
        }

        /// <summary>
        /// The first owner with the same OwnerID receives the member as an extra address and the
        /// method returns; otherwise a new owner is appended.
        /// </summary>
        private void AddINIOwner(EndpointMember inEndpointMember, List<EndpointOwner> inEndpointOwnerList)
        {
            foreach (EndpointOwner wEndpointOwner in inEndpointOwnerList)
            {
                if (wEndpointOwner.OwnerID == inEndpointMember.WebEndpoint.OwnerID)
                {
                    AddEndpointOwer(wEndpointOwner, inEndpointMember);
                    return;
                }
            }
            inEndpointOwnerList.Add(GetNewEndpointOwner(inEndpointMember));
        }

        protected virtual EndpointOwner GetNewEndpointOwner(EndpointMember inEndpointMember)
        {
            return new EndpointOwner(inEndpointMember.WebEndpoint.OwnerID, inEndpointMember.WebEndpoint.OwnerCD, inEndpointMember.WebEndpoint.NodeID, inEndpointMember.WebEndpoint.ForDisplayEndpoint, inEndpointMember.WebEndpoint.ForUseEndpoint, inEndpointMember.WebEndpoint.UseHTTPUserAgent, inEndpointMember.DNSRecoveryType, inEndpointMember.CheckFQDNType, inEndpointMember.HttpAutoRedirectType, inEndpointMember.MaximumAutoRedirections, inEndpointMember.CheckServerPort);
        }

        protected virtual void AddEndpointOwer(EndpointOwner inEndpointOwner, EndpointMember inEndpointMember)
        {
            inEndpointOwner.AddAddress(inEndpointMember.WebEndpoint.NodeID, inEndpointMember.WebEndpoint.ForDisplayEndpoint, inEndpointMember.WebEndpoint.ForUseEndpoint, inEndpointMember.WebEndpoint.UseHTTPUserAgent, inEndpointMember.DNSRecoveryType, inEndpointMember.CheckFQDNType, inEndpointMember.HttpAutoRedirectType, inEndpointMember.MaximumAutoRedirections, inEndpointMember.CheckServerPort);
        }

        /// <summary>
        /// Gives the worker the first unclaimed owner with the same OwnerCD and nulls that slot, so
        /// no two workers get the same owner. Slots still non-null afterwards are owners without a
        /// worker. With no match, the worker's owner becomes null.
        /// </summary>
        protected void RefreshWorkerInstanceOwner(WorkerInstance inWorkerInstance, List<EndpointOwner> inEndpointOwnerList)
        {
            for (int wi = 0; wi < inEndpointOwnerList.Count; wi++)
            {
                if (inEndpointOwnerList[wi] != null && inWorkerInstance.OwnerCD == inEndpointOwnerList[wi].OwnerCD)
                {
                    inWorkerInstance.EndpointOwner = inEndpointOwnerList[wi];
                    inEndpointOwnerList[wi] = null;
                    return;
                }
            }
            inWorkerInstance.EndpointOwner = null;
        }

        protected EndpointOwner RefreshOwnerEndpoint_Web(EndpointTypeCode inEndpointType, WatchLocationTypeCode inWatchLocationType)
        {
            using (lorrevia.com.UCS.WebGate.UCSWebProxy wUCSWebProxy = new UCSWebProxy())
            {
                wUCSWebProxy.RetryCount = 0;

                // A changed location type discards the cached define number and sends -1. The
                // match test below then cannot succeed in this call, because the stored type still
                // differs.
                if (m_WatchLocationType != inWatchLocationType)
                {
                    m_DefineNumber_Endpoint = -1;
                }

                int wDefineNumber;
                WebEndpoint[] aWebEndpoints;
                // A failed call is logged as message 9981 without writing to the monitor and
                // yields null; the cached key and owner stay as they were.
                if (wUCSWebProxy.GetOwnerEndpoints(INIAgentENV.OwnerID, m_DefineNumber_Endpoint, inEndpointType, inWatchLocationType, out wDefineNumber, out aWebEndpoints) == false)
                {
                    m_UCSWatchSRVBase.WriteErrorMessage_NoWriteMonitorDirect(9981, new string[] { wUCSWebProxy.ResultMessage });
                    return null;
                }

                // Unchanged type and define number return the cached owner as is. Example: after a
                // fetch stores 5, a later reply of 5 reuses the owner, while 6 triggers a rebuild.
                if (m_WatchLocationType == inWatchLocationType && m_DefineNumber_Endpoint == wDefineNumber)
                {
                    return m_EndpointOwner;
                }

                // The key is stored first. The list is then cleared so it holds only this fetch's
                // addresses, each added through the virtual AddEndpointOwer with local-and-outside
                // checking.
                m_WatchLocationType = inWatchLocationType;
                m_DefineNumber_Endpoint = wDefineNumber;
                m_EndpointOwner.EndpointAddressList.Clear();

                foreach (WebEndpoint wWebEndpoint in aWebEndpoints)
                {
                    AddEndpointOwer(m_EndpointOwner, new EndpointMember(wWebEndpoint, UCSWatchSRVBase.DNSRecoveryType, CheckFQDNTypeCode.LocalAndOutside, UCSWatchSRVBase.HttpAutoRedirectType, UCSWatchSRVBase.MaximumAutoRedirections, UCSWatchSRVBase.CheckServerPort__Http_AllowLocal));
                }

                return m_EndpointOwner;
            }
        }
    }
}
