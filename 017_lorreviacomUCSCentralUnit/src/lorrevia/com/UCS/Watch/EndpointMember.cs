/*
 * Pairs one endpoint read from the database or the gateway with the check settings chosen for it,
 * so EndpointBase can pass both on to owner construction as one value.
 */
namespace lorrevia.com.UCS.Watch
{
    using static lorrevia.com.Bridge.Common.CheckMethod;
    using lorrevia.com.UCS.Common;
    using lorrevia.com.UCS.WebGate;

    public class EndpointMember
    {
        public WebEndpoint WebEndpoint { get; private set; }

        public DNSRecoveryTypeCode DNSRecoveryType { get; private set; }

        public CheckFQDNTypeCode CheckFQDNType { get; private set; }

        public HttpAutoRedirectTypeCode HttpAutoRedirectType { get; private set; }

        public int MaximumAutoRedirections { get; private set; }

        public lorrevia.com.Bridge.Common.CheckServerPort CheckServerPort { get; private set; }

        /// <summary>
        /// Every property is assigned only here, and the private setters keep a member unchanged
        /// after it is built.
        /// </summary>
        public EndpointMember(WebEndpoint inWebEndpoint, DNSRecoveryTypeCode inDNSRecoveryType, CheckFQDNTypeCode inCheckFQDNType, HttpAutoRedirectTypeCode inHttpAutoRedirectType, int inMaximumAutoRedirections, lorrevia.com.Bridge.Common.CheckServerPort inCheckServerPort)
        {
            WebEndpoint = inWebEndpoint;
            DNSRecoveryType = inDNSRecoveryType;
            CheckFQDNType = inCheckFQDNType;
            HttpAutoRedirectType = inHttpAutoRedirectType;
            MaximumAutoRedirections = inMaximumAutoRedirections;
            CheckServerPort = inCheckServerPort;
        }
    }
}
