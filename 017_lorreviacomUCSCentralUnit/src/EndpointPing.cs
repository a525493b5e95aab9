/*
 * Maintains the ping watch workers against the configured endpoints, following the same sequence
 * as the HTTP variant but for EndpointTypeCode.Ping workers. A failed slave check only flags ping
 * workers as slaves. A passed check clears the flag and, on an INI change or an expired schedule,
 * refreshes owners from the databases (EachServer) or from the web gateway for this agent alone.
 * Existing ping workers are rebound to those owners first; then owners left over get new workers.
 */
namespace lorrevia.com.UCS.CentralUnit
{
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.UCS.Common;
    using lorrevia.com.UCS.Watch;
    using System;
    using System.Collections.Generic;

    public class EndpointPing : EndpointBase
    {
        private INIWatchTask m_PingINIWatchTask;

        private INIPingWatch m_INIPingWatch;

        private SlaveCheckEndpoint m_SlaveCheckPing;

        public EndpointPing(UCSWatchSRVBase inUCSWatchSRVBase, INIWatchTask inPingINIWatchTask)
            : base(inUCSWatchSRVBase)
        {
            m_PingINIWatchTask = inPingINIWatchTask;
            m_INIPingWatch = new INIPingWatch();

            if ( INIAgentENV.IsUCSOwner == true )
            {
                m_SlaveCheckPing = new SlaveCheckEndpoint(UCSWatchSRVBase, "Ping");
            }
            else
            {
                m_SlaveCheckPing = new SlaveCheckEndpoint(UCSWatchSRVBase, UCSWatchSRVBase.INIWarchSRV.INIFile, "Ping");
            }
        }

        public void RefreshWorkerInstance()
        {
            try
            {
                if ( m_SlaveCheckPing.ExecCheck() == false )
                {
                    foreach ( WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList )
                    {
                        if ( wWorkerInstance.IsPingWatch == true )
                        {
                            wWorkerInstance.IsSlave = true;
                        }
                    }

                    // While slaved, the schedule goes back to the value a new instance starts
                    // with.
                    NextWebRefreshTime = UTCDateTime.InitialDateTime;

                    return;
                }

                foreach ( WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList )
                {
                    if ( wWorkerInstance.IsPingWatch == true )
                    {
                        wWorkerInstance.IsSlave = false;
                    }
                }

                // Either an INI change or an expired schedule starts a refresh. The schedule is
                // advanced even when ping watching is disabled, so the Enable flag is reread only
                // on those two triggers. Example: a 5-minute interval at 09:00 sets 09:05.
                if ( m_INIPingWatch.Refresh() == true || NextWebRefreshTime.DateTime < UTCDateTime.NowDateTime.DateTime )
                {
                    NextWebRefreshTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddMinutes(m_INIPingWatch.WebServiceRefreshIntervalMinutes));

                    if ( m_INIPingWatch.Enable == false )
                    {
                        return;
                    }

                    RefreshWebService();
                }
            }
            catch ( Exception ex )
            {
                UCSWatchSRVBase.WriteExceptionMessage(ex);
                // After an exception the next attempt waits a full interval instead of repeating
                // at once.
                NextWebRefreshTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddMinutes(m_INIPingWatch.WebServiceRefreshIntervalMinutes));
            }
        }

        private void RefreshWebService()
        {
            List<EndpointOwner> wEndpointOwnerList;

            if ( m_INIPingWatch.WatchLocationType == WatchLocationTypeCode.EachServer )
            {
                wEndpointOwnerList = RefreshEndpoint_DB(EndpointTypeCode.Ping, WatchLocationTypeCode.EachServer);
            }
            else
            {
                EndpointOwner wEndpointOwner = RefreshOwnerEndpoint_Web(EndpointTypeCode.Ping, m_INIPingWatch.WatchLocationType);
                // A gateway failure returns null; ping workers are left bound as before.
                if ( wEndpointOwner == null )
                {
                    return;
                }

                wEndpointOwnerList = new List<EndpointOwner>();
                // With no addresses the list stays empty, so each ping worker's owner is cleared
                // below.
                if ( wEndpointOwner.EndpointAddressList.Count != 0 )
                {
                    wEndpointOwnerList.Add(wEndpointOwner);
                }
            }

            foreach ( WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList )
            {
                if ( wWorkerInstance.IsPingWatch == true )
                {
                    RefreshWorkerInstanceOwner(wWorkerInstance, wEndpointOwnerList);
                }
            }

            // Slots still holding an owner were matched by no ping worker; each is given a new
            // worker.
            for ( int wi = 0; wi < wEndpointOwnerList.Count; wi++ )
            {
                if ( wEndpointOwnerList[wi] != null )
                {
                    UCSWatchSRVBase.WorkerInstanceList.Add(new WorkerInstance(UCSWatchSRVBase, UCSWatchSRVBase.INIWarchSRV, m_PingINIWatchTask, m_INIPingWatch, wEndpointOwnerList[wi]));
                }
            }
        }
    }
}
