using System.Collections.Generic;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Groups the endpoint addresses that belong to one owner; every address added here is created
    /// with a back reference to this owner.
    /// </summary>
    public class EndpointOwner
    {
        private string m_OwnerID;
        public string OwnerID
        {
            get { return m_OwnerID; }
        }
        private string m_OwnerCD;
        public string OwnerCD
        {
            get { return m_OwnerCD; }
        }

        /// <summary>
        /// Created empty in every constructor, so it is never null; callers may add to it directly
        /// through the getter.
        /// </summary>
        private List<EndpointAddress> m_EndpointAddressList;
        public List<EndpointAddress> EndpointAddressList
        {
            get { return m_EndpointAddressList; }
        }

        public EndpointOwner(string inOwnerID, string inOwnerCD)
        {
            m_OwnerID = inOwnerID;
            m_OwnerCD = inOwnerCD;
            m_EndpointAddressList = new List<EndpointAddress>();
        }

        /// <summary>
        /// Convenience constructor that builds the owner and its first address in one step, so the
        /// list starts with exactly one entry.
        /// </summary>
        public EndpointOwner(string inOwnerID, string inOwnerCD,
                             string inNodeID, string ForDisplayEndpoint,
                             string inForUseEndpoint, bool inUseHTTPUserAgent)
        {
            m_OwnerID = inOwnerID;
            m_OwnerCD = inOwnerCD;
            m_EndpointAddressList = new List<EndpointAddress>();
            AddAddress(inNodeID, ForDisplayEndpoint, inForUseEndpoint, inUseHTTPUserAgent);
        }

        /// <summary>
        /// Duplicates are not checked: adding the same node twice yields two entries.
        /// </summary>
        public void AddAddress(string inNodeID, string inForDisplayEndpoint,
                               string inForUseEndpoint, bool inUseHTTPUserAgent)
        {
            m_EndpointAddressList.Add(new EndpointAddress(this, inNodeID, inForDisplayEndpoint, inForUseEndpoint, inUseHTTPUserAgent));
        }

        public EndpointOwner(string inOwnerID, string inOwnerCD,
                             string inNodeID, string inForDisplayEndpoint,
                             lorrevia.com.UCS.Monitor.TCPPortInfo inTCPPortInfo)
        {
            m_OwnerID = inOwnerID;
            m_OwnerCD = inOwnerCD;
            m_EndpointAddressList = new List<EndpointAddress>();
            AddAddress(inNodeID, inForDisplayEndpoint, inTCPPortInfo);
        }

        /// <summary>
        /// Overload for TCP port checks; the address carries port details instead of a display and
        /// use endpoint pair.
        /// </summary>
        public void AddAddress(string inNodeID, string inForDisplayEndpoint,
                               lorrevia.com.UCS.Monitor.TCPPortInfo inTCPPortInfo)
        {
            m_EndpointAddressList.Add(new EndpointAddress(this, inNodeID, inForDisplayEndpoint, inTCPPortInfo));
        }
    }
}
