/*
 * Runs the UCS Agent as a Windows service: Main hands a new instance to ServiceBase.Run, and the
 * constructor gives the base class the system code and a "UCSAgentSRV" resource.
 */
using System.ServiceProcess;
using lorrevia.com.UCS.CentralUnit;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;

namespace UCSAgentSRV
{
    /// <summary>The UCS Agent Service.</summary>
    public class UCSAgentSRV : UCSAgentSRVBase
    {
        public UCSAgentSRV()
            : base(UCSEnvironments.SystemCD, new UCSResource("UCSAgentSRV"))
        {
            ServiceName = "UCSAgentSRV";
        }

        public static void Main()
        {
            ServiceBase.Run(new UCSAgentSRV());
        }
    }
}
