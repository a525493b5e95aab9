/*
 * Runs the UCS Watch service: Main passes a new instance to ServiceBase.Run, and the constructor
 * gives the base class the system code and a "UCSWatchSRV" resource.
 */
using System.ServiceProcess;
using lorrevia.com.UCS.CentralUnit;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;

namespace UCSWatchSRV
{
    /// <summary>The UCS Watch Service.</summary>
    public class UCSWatchSRV : UCSWatchSRVBase
    {
        public UCSWatchSRV()
            : base(UCSEnvironments.SystemCD, new UCSResource("UCSWatchSRV"))
        {
            ServiceName = "UCSWatchSRV";
        }

        public static void Main()
        {
            ServiceBase.Run(new UCSWatchSRV());
        }
    }
}
