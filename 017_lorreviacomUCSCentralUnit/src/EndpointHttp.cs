/*
 * Keeps the HTTP-site watch workers in step with the configured endpoints. RefreshWorkerInstance
 * runs the slave check first; if the check fails it only marks HTTP workers as slaves. Otherwise
 * it clears that flag and, when the INI settings changed or the scheduled time passed, reschedules
 * and calls RefreshWebService. That method loads owners from the databases or the web gateway
 * depending on the watch location type, rebinds existing HTTP workers, and creates workers for
 * owners nobody claimed.
 */
namespace lorrevia.com.UCS.CentralUnit
{
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.UCS.Common;
    using lorrevia.com.UCS.Watch;
    using System;
    using System.Collections.Generic;

    public class EndpointHttp : EndpointBase
    {
        private INIWatchTask m_HttpINIWatchTask;

        private INIHttpWatch m_INIHttpWatch;

        private SlaveCheckEndpoint m_SlaveCheckHttp;

        public EndpointHttp(UCSWatchSRVBase inUCSWatchSRVBase, INIWatchTask inHttpINIWatchTask)
            : base(inUCSWatchSRVBase)
        {
            m_HttpINIWatchTask = inHttpINIWatchTask;
            m_INIHttpWatch = new INIHttpWatch();

            if ( INIAgentENV.IsUCSOwner == true )
            {
                m_SlaveCheckHttp = new SlaveCheckEndpoint(UCSWatchSRVBase, "Http");
            }
            else
            {
                m_SlaveCheckHttp = new SlaveCheckEndpoint(UCSWatchSRVBase, UCSWatchSRVBase.INIWarchSRV.INIFile, "Http");
            }
        }

        public void RefreshWorkerInstance()
        {
            try
            {
                if ( m_SlaveCheckHttp.ExecCheck() == false )
                {
                    foreach ( WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList )
                    {
                        if ( wWorkerInstance.IsHttpWatch == true )
                        {
                            wWorkerInstance.IsSlave = true;
                        }
                    }

                    // Returns the schedule to the constructor's starting value while this instance
                    // is a slave.
                    NextWebRefreshTime = UTCDateTime.InitialDateTime;

                    return;
                }

                foreach ( WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList )
                {
                    if ( wWorkerInstance.IsHttpWatch == true )
                    {
                        wWorkerInstance.IsSlave = false;
                    }
                }

                // A true result from Refresh() forces a reload regardless of the schedule. The
                // next time is set before the Enable test, so a disabled watch is looked at again
                // only after an INI change or the interval. Example: a 10-minute interval at 12:00
                // schedules 12:10.
                if ( m_INIHttpWatch.Refresh() == true || NextWebRefreshTime.DateTime < UTCDateTime.NowDateTime.DateTime )
                {
                    NextWebRefreshTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddMinutes(m_INIHttpWatch.WebServiceRefreshIntervalMinutes));

                    if ( m_INIHttpWatch.Enable == false )
                    {
                        return;
                    }

                    RefreshWebService();
                }
            }
            catch ( Exception ex )
            {
                UCSWatchSRVBase.WriteExceptionMessage(ex);
                // Moving the time forward after an exception keeps a failing refresh from running
                // again on every pass.
                NextWebRefreshTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddMinutes(m_INIHttpWatch.WebServiceRefreshIntervalMinutes));
            }
        }

        private void RefreshWebService()
        {
            List<EndpointOwner> wEndpointOwnerList;

            if ( m_INIHttpWatch.WatchLocationType == WatchLocationTypeCode.EachServer )
            {
                wEndpointOwnerList = RefreshEndpoint_DB(EndpointTypeCode.HttpSite, WatchLocationTypeCode.EachServer);
            }
            else
            {
                EndpointOwner wEndpointOwner = RefreshOwnerEndpoint_Web(EndpointTypeCode.HttpSite, m_INIHttpWatch.WatchLocationType);
                // Null means the gateway call failed, so existing workers keep their current
                // owners.
                if ( wEndpointOwner == null )
                {
                    return;
                }

                wEndpointOwnerList = new List<EndpointOwner>();
                // An owner with no addresses is left out, and every HTTP worker then has its owner
                // set to null below.
                if ( wEndpointOwner.EndpointAddressList.Count != 0 )
                {
                    wEndpointOwnerList.Add(wEndpointOwner);
                }
            }

            foreach ( WorkerInstance wWorkerInstance in UCSWatchSRVBase.WorkerInstanceList )
            {
                if ( wWorkerInstance.IsHttpWatch == true )
                {
                    RefreshWorkerInstanceOwner(wWorkerInstance, wEndpointOwnerList);
                }
            }

            // Owners no worker claimed are still non-null here, and each gets a new worker
            // appended to the service list.
            for ( int wi = 0; wi < wEndpointOwnerList.Count; wi++ )
            {
                if ( wEndpointOwnerList[wi] != null )
                {
                    UCSWatchSRVBase.WorkerInstanceList.Add(new WorkerInstance(UCSWatchSRVBase, UCSWatchSRVBase.INIWarchSRV, m_HttpINIWatchTask, m_INIHttpWatch, wEndpointOwnerList[wi]));
                }
            }
        }
    }
}
