/*
 * Runs the UCS Condition service: Main passes a new instance to ServiceBase.Run, and the
 * constructor gives the base class the system code and a resource named "UCSConditionSRV", the
 * same as ServiceName.
 */
using System.ServiceProcess;
using lorrevia.com.UCS.CentralUnit;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;

namespace UCSConditionSRV
{
    /// <summary>The UCS Condition Service.</summary>
    public class UCSConditionSRV : UCSConditionSRVBase
    {
        public UCSConditionSRV()
            : base(UCSEnvironments.SystemCD, new UCSResource("UCSConditionSRV"))
        {
            ServiceName = "UCSConditionSRV";
        }

        public static void Main()
        {
            ServiceBase.Run(new UCSConditionSRV());
        }
    }
}
