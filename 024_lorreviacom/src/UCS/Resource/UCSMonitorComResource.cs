/*
 * Supplies one shared accessor for the "MessageConstant" resource, created on first use inside a
 * WaitMutex, with a second null check so only one instance is assigned. GetMessageResource builds
 * a new MessageResource on each call rather than reusing the cached MessageResources list.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Resource
{
    public class UCSMonitorComResource : ResourceBase
    {
        static private UCSMonitorComResource s_UCSSMonitorComResource = null;
        static public UCSMonitorComResource MyResource
        {
            get
            {
                if (s_UCSSMonitorComResource == null)
                {
                    using (var mtx = new WaitMutex("lorrevia.com.UCS.Resource.UCSMonitorComResource"))
                    {
                        // The repeated check covers a caller that waited on the mutex while
                        // another created the instance.
                        if (s_UCSSMonitorComResource == null) s_UCSSMonitorComResource = new UCSMonitorComResource("MessageConstant");
                    }
                }
                return s_UCSSMonitorComResource;
            }
        }

        static public MessageResource GetMessageResource(string inMessageCD)
        {
            return new MessageResource(inMessageCD);
        }

        public UCSMonitorComResource(string inResourceName)
            : base(inResourceName)
        {
        }
    }
}
