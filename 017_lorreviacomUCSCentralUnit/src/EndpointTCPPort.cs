/*
 * Maintains TCP-port watch workers the same way the HTTP and ping refreshers do: slave check, INI
 * or schedule trigger, then owners loaded from the databases or the web gateway and bound to
 * workers. It differs in how addresses are built. Both virtual hooks are overridden, so every
 * address, whether from a database row or a gateway reply, is stored as a TCPPortInfo parsed from
 * ForUseEndpoint. Those addresses carry only DNS recovery and FQDN check settings, not the HTTP
 * redirect, user agent or port checker values.
 */
namespace lorrevia.com.UCS.CentralUnit
{
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.UCS.Common;
    using lorrevia.com.UCS.Monitor;
    using lorrevia.com.UCS.Watch;
    using lorrevia.com.UCS.WebGate;
    using System;
    using System.Collections.Generic;

    public class EndpointTCPPort : EndpointBase
    {
        private INIWatchTask m_TCPPortINIWatchTask;

        private INITCPPortWatch m_INITCPPortWatch;

        private SlaveCheckEndpoint m_SlaveCheckTCPPort;

        public EndpointTCPPort(UCSWatchSRVBase inUCSWatchSRVBase, INIWatchTask inTCPPortINIWatchTask)
            : base(inUCSWatchSRVBase)
        {
            m_TCPPortINIWatchTask = inTCPPortINIWatchTask;
            m_INITCPPortWatch = new INITCPPortWatch();

            if (INIAgentENV.IsUCSOwner == true)
            {
                m_SlaveCheckTCPPort = new SlaveCheckEndpoint(UCSWatchSRVBase, "TCPPort");
            }
            else
            {
                m_SlaveCheckTCPPort = new SlaveCheckEndpoint(UCSWatchSRVBase, UCSWatchSRVBase.INIWarchSRV.INIFile, "TCPPort");
            }
        }

        public void RefreshWorkerInstance()
        {
            try
            {
                if (m_SlaveCheckTCPPort.ExecCheck() == false)
                {
                    foreach (WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList)
                    {
                        if (wWorkerInstance.IsTCPPortWatch == true)
                        {
                            wWorkerInstance.IsSlave = true;
                        }
                    }

                    // A slaved instance has its schedule set back to its starting value.
                    NextWebRefreshTime = UTCDateTime.InitialDateTime;

                    return;
                }

                foreach (WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList)
                {
                    if (wWorkerInstance.IsTCPPortWatch == true)
                    {
                        wWorkerInstance.IsSlave = false;
                    }
                }

                // Runs when the INI settings changed or the schedule expired. Rescheduling happens
                // before the Enable check, so disabling the watch does not cause a recheck on
                // every pass. Example: a 15-minute interval at 08:30 schedules 08:45.
                if (m_INITCPPortWatch.Refresh() == true || NextWebRefreshTime.DateTime < UTCDateTime.NowDateTime.DateTime)
                {
                    NextWebRefreshTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddMinutes(m_INITCPPortWatch.WebServiceRefreshIntervalMinutes));

                    if (m_INITCPPortWatch.Enable == false)
                    {
                        return;
                    }

                    RefreshWebService();
                }
            }
            catch (Exception ex)
            {
                UCSWatchSRVBase.WriteExceptionMessage(ex);
                // An exception still advances the schedule by one interval, so the next pass does
                // not retry immediately.
                NextWebRefreshTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddMinutes(m_INITCPPortWatch.WebServiceRefreshIntervalMinutes));
            }
        }

        private void RefreshWebService()
        {
            List<EndpointOwner> wEndpointOwnerList;

            if (m_INITCPPortWatch.WatchLocationType == WatchLocationTypeCode.EachServer)
            {
                wEndpointOwnerList = RefreshEndpoint_DB(EndpointTypeCode.TCPPort, WatchLocationTypeCode.EachServer);
            }
            else
            {
                EndpointOwner wEndpointOwner = RefreshOwnerEndpoint_Web(EndpointTypeCode.TCPPort, m_INITCPPortWatch.WatchLocationType);
                if (wEndpointOwner == null)
                {
                    // Null from the gateway path means failure, and TCP-port workers keep their
                    // owners.
                    return;
                }

                wEndpointOwnerList = new List<EndpointOwner>();
                // An owner without addresses is not added, so every TCP-port worker loses its
                // owner in the loop below.
                if (wEndpointOwner.EndpointAddressList.Count != 0)
                {
                    wEndpointOwnerList.Add(wEndpointOwner);
                }
            }

            foreach (WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList)
            {
                if (wWorkerInstance.IsTCPPortWatch == true)
                {
                    RefreshWorkerInstanceOwner(wWorkerInstance, wEndpointOwnerList);
                }
            }

            // Non-null slots are owners no TCP-port worker took, and each one starts a new worker.
            for (int wi = 0; wi < wEndpointOwnerList.Count; wi++)
            {
                if (wEndpointOwnerList[wi] != null)
                {
                    UCSWatchSRVBase.WorkerInstanceList.Add(new WorkerInstance(UCSWatchSRVBase, UCSWatchSRVBase.INIWarchSRV, m_TCPPortINIWatchTask, m_INITCPPortWatch, wEndpointOwnerList[wi]));
                }
            }
        }

        /// <summary>
        /// The owner's first address is built from a TCPPortInfo parsed from ForUseEndpoint, with
        /// only the DNS recovery and FQDN check type passed on. This path is reached from the
        /// database grouping in EndpointBase.
        /// </summary>
        protected override EndpointOwner GetNewEndpointOwner(EndpointMember inEndpointMember)
        {
            TCPPortInfo wTCPPortInfo = new TCPPortInfo(inEndpointMember.WebEndpoint.ForUseEndpoint);
            return new EndpointOwner(inEndpointMember.WebEndpoint.OwnerID, inEndpointMember.WebEndpoint.OwnerCD, inEndpointMember.WebEndpoint.NodeID, inEndpointMember.WebEndpoint.ForDisplayEndpoint, wTCPPortInfo, inEndpointMember.DNSRecoveryType, inEndpointMember.CheckFQDNType);
        }

        /// <summary>
        /// Every added address gets a TCPPortInfo built from its ForUseEndpoint, whether it comes
        /// from database grouping or from the web fetch, which calls this hook for each gateway
        /// endpoint.
        /// </summary>
        protected override void AddEndpointOwer(EndpointOwner inEndpointOwner, EndpointMember inEndpointMember)
        {
            TCPPortInfo wTCPPortInfo = new TCPPortInfo(inEndpointMember.WebEndpoint.ForUseEndpoint);
            inEndpointOwner.AddAddress(inEndpointMember.WebEndpoint.NodeID, inEndpointMember.WebEndpoint.ForDisplayEndpoint, wTCPPortInfo, inEndpointMember.DNSRecoveryType, inEndpointMember.CheckFQDNType);
        }
    }
}
