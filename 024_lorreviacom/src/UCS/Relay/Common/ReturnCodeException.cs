using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    /// <summary>
    /// A return code list of a relay setting that cannot be read; NotRelay tells which list
    /// (true: the codes that mean "do not relay").
    /// </summary>
    public class ReturnCodeException : UserException
    {
        /// <summary>
        /// True when the bad item is in the not-relay list
        /// </summary>
        public bool NotRelay { get; private set; }

        public ReturnCodeException(string inMessage, bool inNotRelay) : base(inMessage)
        {
            this.NotRelay = inNotRelay;
        }
    }
}
