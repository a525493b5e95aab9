using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Rest;

namespace lorrevia.com.UCS.Rest
{
    /// <summary>
    /// Error codes of a 400 answer of the centre (JSON ErrorCD); names starting with E are
    /// errors, names starting with W warnings. A code not listed here is read as Z9999.
    /// </summary>
    public enum BadRequest_ErrorCD : int
    {
        /// <summary>
        /// The instance asked for does not exist
        /// </summary>
        E9222 = 9222,
        /// <summary>
        /// Unknown error code
        /// </summary>
        Z9999 = 9999,
    }

    /// <summary>
    /// One member of the error list of a 400 answer.
    /// </summary>
    public class BadRequest_Error
    {
        private BRGResultInfo m_BRGResultInfo;
        private JsonBadRequestMember m_JsonBadRequestMember;

        /// <summary>
        /// Answer the error belongs to
        /// </summary>
        public BRGResultInfo BRGResultInfo { get { return m_BRGResultInfo; } }
        /// <summary>
        /// Error code as sent
        /// </summary>
        public String ErrorCD { get { return m_JsonBadRequestMember.ErrorCD; } }
        /// <summary>
        /// Value the error is about
        /// </summary>
        public String ErrorValue { get { return m_JsonBadRequestMember.ErrorValue; } }
        /// <summary>
        /// Text of the error
        /// </summary>
        public String ErrorDescription { get { return m_JsonBadRequestMember.ErrorDescription; } }

        /// <summary>
        /// The error as one line: "[code] value : description" (no value part when empty).
        /// </summary>
        public String EditDescreption
        {
            get
            {
                if (String.IsNullOrEmpty(this.ErrorValue))
                {
                    return "[" + this.ErrorCD + "] " + this.ErrorDescription;
                }
                return "[" + this.ErrorCD + "] " + this.ErrorValue + " : " + this.ErrorDescription;
            }
        }

        public BadRequest_Error(BRGResultInfo inBRGResultInfo, JsonBadRequestMember inJsonBadRequestMember)
        {
            m_BRGResultInfo = inBRGResultInfo;
            m_JsonBadRequestMember = inJsonBadRequestMember;
        }
    }

    /// <summary>
    /// Thrown for a 400 answer of the centre when the client asks for it (BadRequest2Throw).
    /// </summary>
    public class UCSBadRequestException : BRGRestException
    {
        /// <summary>
        /// The parsed answer
        /// </summary>
        public UCSResultInfo UCSResultInfo { get; private set; }

        public UCSBadRequestException(string inMessage, UCSResultInfo inUCSResultInfo)
            : base(inMessage, inUCSResultInfo.BRGResultInfo)
        {
            this.UCSResultInfo = inUCSResultInfo;
        }
    }
}
