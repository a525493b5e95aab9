/*
 * Keeps one owner's ID and code together with the endpoint addresses that belong to it. Every
 * constructor stores the ID and code and starts with an empty address list. The overloads that
 * take endpoint details then add exactly one address through the AddAddress overload with the same
 * parameters, and callers can append more addresses later. Each address is created with a
 * reference back to this owner. The settings-taking overloads copy their check choices onto the
 * address before it is stored.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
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
        /// Created in every constructor, so it is never null after construction. The getter hands
        /// out the live list, so changes made through it alter this owner's addresses directly.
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

        public EndpointOwner(string inOwnerID, string inOwnerCD,
                             string inNodeID, string ForDisplayEndpoint,
                             string inForUseEndpoint, bool inUseHTTPUserAgent)
        {
            m_OwnerID = inOwnerID;
            m_OwnerCD = inOwnerCD;
            m_EndpointAddressList = new List<EndpointAddress>();
            // Runs after the list is created; calling AddAddress before that would throw on a null
            // list.
            AddAddress(inNodeID, ForDisplayEndpoint, inForUseEndpoint, inUseHTTPUserAgent);
        }

        public void AddAddress(string inNodeID, string inForDisplayEndpoint,
                               string inForUseEndpoint, bool inUseHTTPUserAgent)
        {
            // Passing this gives the new address a back-reference to this owner, the same as in
            // every other AddAddress overload.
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

        public void AddAddress(string inNodeID, string inForDisplayEndpoint,
                               lorrevia.com.UCS.Monitor.TCPPortInfo inTCPPortInfo)
        {
            // In this TCP-port variant the address is built from the port info instead of a use
            // endpoint and an HTTP user-agent flag.
            m_EndpointAddressList.Add(new EndpointAddress(this, inNodeID, inForDisplayEndpoint, inTCPPortInfo));
        }

        /// <summary>
        /// With the check settings the endpoint refreshers (017) chose for the owner.
        /// </summary>
        public EndpointOwner(string inOwnerID, string inOwnerCD,
                             string inNodeID, string inForDisplayEndpoint,
                             string inForUseEndpoint, bool inUseHTTPUserAgent,
                             DNSRecoveryTypeCode inDNSRecoveryType, CheckMethod.CheckFQDNTypeCode inCheckFQDNType,
                             HttpAutoRedirectTypeCode inHttpAutoRedirectType, int inMaximumAutoRedirections,
                             CheckServerPort inCheckServerPort)
            : this(inOwnerID, inOwnerCD)
        {
            // The chained this(inOwnerID, inOwnerCD) has already set the ID, the code and the
            // empty list before this body runs, so only the first address is added here.
            AddAddress(inNodeID, inForDisplayEndpoint, inForUseEndpoint, inUseHTTPUserAgent, inDNSRecoveryType, inCheckFQDNType, inHttpAutoRedirectType, inMaximumAutoRedirections, inCheckServerPort);
        }

        public void AddAddress(string inNodeID, string inForDisplayEndpoint,
                               string inForUseEndpoint, bool inUseHTTPUserAgent,
                               DNSRecoveryTypeCode inDNSRecoveryType, CheckMethod.CheckFQDNTypeCode inCheckFQDNType,
                               HttpAutoRedirectTypeCode inHttpAutoRedirectType, int inMaximumAutoRedirections,
                               CheckServerPort inCheckServerPort)
        {
            // The address is built with the basic constructor, then the five check settings are
            // assigned through its properties before Add, so the entry placed in the list already
            // carries them.
            EndpointAddress localEndpointAddress = new EndpointAddress(this, inNodeID, inForDisplayEndpoint, inForUseEndpoint, inUseHTTPUserAgent);
            localEndpointAddress.DNSRecoveryType = inDNSRecoveryType;
            localEndpointAddress.CheckFQDNType = inCheckFQDNType;
            localEndpointAddress.HttpAutoRedirectType = inHttpAutoRedirectType;
            localEndpointAddress.MaximumAutoRedirections = inMaximumAutoRedirections;
            localEndpointAddress.CheckServerPort = inCheckServerPort;
            m_EndpointAddressList.Add(localEndpointAddress);
        }

        public EndpointOwner(string inOwnerID, string inOwnerCD,
                             string inNodeID, string inForDisplayEndpoint,
                             lorrevia.com.UCS.Monitor.TCPPortInfo inTCPPortInfo,
                             DNSRecoveryTypeCode inDNSRecoveryType, CheckMethod.CheckFQDNTypeCode inCheckFQDNType)
            : this(inOwnerID, inOwnerCD)
        {
            AddAddress(inNodeID, inForDisplayEndpoint, inTCPPortInfo, inDNSRecoveryType, inCheckFQDNType);
        }

        public void AddAddress(string inNodeID, string inForDisplayEndpoint,
                               lorrevia.com.UCS.Monitor.TCPPortInfo inTCPPortInfo,
                               DNSRecoveryTypeCode inDNSRecoveryType, CheckMethod.CheckFQDNTypeCode inCheckFQDNType)
        {
            // Only the DNS recovery type and the FQDN check type are assigned for the TCP-port
            // form; redirect and server-port settings are not touched here.
            EndpointAddress localEndpointAddress = new EndpointAddress(this, inNodeID, inForDisplayEndpoint, inTCPPortInfo);
            localEndpointAddress.DNSRecoveryType = inDNSRecoveryType;
            localEndpointAddress.CheckFQDNType = inCheckFQDNType;
            m_EndpointAddressList.Add(localEndpointAddress);
        }
    }
}
