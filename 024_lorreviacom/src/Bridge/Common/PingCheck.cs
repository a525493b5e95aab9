using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ICMP echo to one host. Check sends a single ping with the set timeout, buffer size, TTL and
    /// fragment setting; the result stays readable until the next Check.
    /// </summary>
    public class PingCheck
    {
        #region Properties
        /// <summary>
        /// Target (FQDN or IP address)
        /// </summary>
        public string FQDN { get; set; }

        /// <summary>
        /// Timeout (milliseconds)
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Bytes of data sent
        /// </summary>
        public int BufferSize { get; set; }

        /// <summary>
        /// Time To Live
        /// </summary>
        public int Ttl { get; set; }

        /// <summary>
        /// True allows the packet to be fragmented (the opposite of PingOptions.DontFragment).
        /// </summary>
        public bool Fragment { get; set; }

        /// <summary>
        /// Round trip time (milliseconds; -1 without a reply)
        /// </summary>
        public long RoundTripTime { get; private set; }

        /// <summary>
        /// Exception when the ping could not be sent (null otherwise)
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Result text, e.g. "192.0.2.1 Success 3ms" or "192.0.2.1 TimedOut"
        /// </summary>
        public string ResultMessage { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Defaults of the ping command: 5000 ms, 32 bytes, TTL 128, fragmenting allowed.
        /// </summary>
        public PingCheck()
            : this(string.Empty, 5000)
        {
        }

        public PingCheck(string inFQDN, int inTimeout)
        {
            FQDN = inFQDN;
            Timeout = inTimeout;
            BufferSize = 32;
            Ttl = 128;
            Fragment = true;
            doClear();
        }
        #endregion

        private void doClear()
        {
            RoundTripTime = -1;
            Exception = null;
            ResultMessage = string.Empty;
        }

        /// <summary>
        /// True only for an echo reply (IPStatus.Success). A host that cannot be resolved or a
        /// send error gives false with Exception set.
        /// </summary>
        public bool Check()
        {
            doClear();
            try
            {
                using (Ping l_Ping = new Ping())
                {
                    PingReply l_Reply = l_Ping.Send(FQDN, Timeout, new byte[BufferSize], new PingOptions(Ttl, !Fragment));
                    if (l_Reply.Status == IPStatus.Success)
                    {
                        RoundTripTime = l_Reply.RoundtripTime;
                        ResultMessage = FQDN + " " + l_Reply.Status.ToString() + " " + RoundTripTime.ToString() + "ms";
                        return true;
                    }
                    ResultMessage = FQDN + " " + l_Reply.Status.ToString();
                    return false;
                }
            }
            catch (PingException ex)
            {
                Exception = ex;
                ResultMessage = FQDN + " " + ex.Message;
                return false;
            }
            catch (SocketException ex)
            {
                // Mono throws a name lookup failure as it is, not wrapped in a PingException.
                Exception = ex;
                ResultMessage = FQDN + " " + ex.Message;
                return false;
            }
        }
    }
}
