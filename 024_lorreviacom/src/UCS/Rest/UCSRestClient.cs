/*
 * Wraps the shared REST client with this service's authentication headers and result checking.
 * AddHttpHeader adds an x-abm-date timestamp, an x-abm-auth value computed from the access ID, the
 * secret key and that timestamp, an optional node header and the FIPS mode flag. The Get, Put,
 * Delete and Post methods pass each base response to UCSResultInfo, whose constructor accepts 200
 * OK, parses a 400 body into error details and throws for every other status. Whether a 400 is
 * returned to the caller or thrown is decided per client by BadRequest2Throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Net.Http;
using System.Net.Http.Headers;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Rest;
using lorrevia.com.Bridge.Json;

using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Rest
{
    public class UCSRestClient : BRGRestClient
    {
        /// <summary>
        /// Fixed user ID for agent clients; it is joined to the owner code to form the AccessID.
        /// </summary>
        public const String c_AgentUserID = "#agent";

        /// <summary>
        /// Minute offset shared by all instances through the static field; zero leaves the current
        /// UTC time unchanged.
        /// </summary>
        private static Int32 s_EffectMinutes_x_abm_date = 0;

        public static UCSRestClient GetUCSRestClient4Agent()
        {
            // Both checks run before any client is built, so an agent without configuration or
            // with UseIntelligence set gets a UserException instead of a client.
            if (INIAgentENV.AgentNotInstall) throw new UserException("Not Install Agent Configuration");
            if (INIAgentENV.UseIntelligence) throw new UserException("Invalid Agent Environment(Intelligence Error)");
            // Builds the client from the agent settings: gateway host and port, owner code, node
            // ID, the agent user ID, and the web service password as the secret key.
            return new UCSRestClient(INIAgentENV.WebGate.FQDN, INIAgentENV.WebGate.Port, INIAgentENV.OwnerCD, INIAgentENV.NodeID, c_AgentUserID, INIAgentENV.WebServicePassword);
        }

        public static UCSRestClient GetUCSRestClient4Agent(Int32 inHttpTimeoutMilliseconds)
        {
            if (INIAgentENV.AgentNotInstall) throw new UserException("Not Install Agent Configuration");
            if (INIAgentENV.UseIntelligence) throw new UserException("Invalid Agent Environment(Intelligence Error)");
            // Same as the other factory, but passes the given HTTP timeout in milliseconds to the
            // base client.
            return new UCSRestClient(INIAgentENV.WebGate.FQDN, INIAgentENV.WebGate.Port, inHttpTimeoutMilliseconds, INIAgentENV.OwnerCD, INIAgentENV.NodeID, c_AgentUserID, INIAgentENV.WebServicePassword);
        }

        /// <summary>
        /// When false, the default set by every constructor, a 400 response comes back as a
        /// UCSResultInfo holding the parsed error; when true, it is thrown as
        /// UCSBadRequestException.
        /// </summary>
        public Boolean BadRequest2Throw { get; set; }

        public String AccessID { get; private set; }
        public String SecretAccessKey { get; private set; }
        public String NodeID { get; private set; }

        public UCSRestClient(String inFQDN, Int32 inPort, String inPrimaryOwner, String inNodeID, String inAccessID, String inSecretAccessKey)
            : this(inFQDN, inPort, inPrimaryOwner, inAccessID, inSecretAccessKey)
        {
            // Only the two node constructors set NodeID; all others leave it null, so no
            // x-abm-node header is sent.
            NodeID = inNodeID;
        }

        public UCSRestClient(String inFQDN, Int32 inPort, Int32 inHttpTimeoutMilliseconds, String inPrimaryOwner, String inNodeID, String inAccessID, String inSecretAccessKey)
            : this(inFQDN, inPort, inHttpTimeoutMilliseconds, inPrimaryOwner, inAccessID, inSecretAccessKey)
        {
            NodeID = inNodeID;
        }

        public UCSRestClient(String inFQDN, Int32 inPort, String inPrimaryOwner, String inAccessID, String inSecretAccessKey)
            : base(inFQDN, inPort)
        {
            BadRequest2Throw = false;

            // The owner code and access ID are joined with a backslash, e.g. owner "ABC" and
            // "#agent" give "ABC\#agent".
            AccessID = inPrimaryOwner + "\\" + inAccessID;
            SecretAccessKey = inSecretAccessKey;
        }

        public UCSRestClient(String inFQDN, Int32 inPort, Int32 inHttpTimeoutMilliseconds, String inPrimaryOwner, String inAccessID, String inSecretAccessKey)
            : base(inFQDN, inPort, inHttpTimeoutMilliseconds)
        {
            BadRequest2Throw = false;

            AccessID = inPrimaryOwner + "\\" + inAccessID;
            SecretAccessKey = inSecretAccessKey;
        }

        /// <summary>
        /// These two overloads take the AccessID as given, without an owner prefix.
        /// </summary>
        public UCSRestClient(String inFQDN, Int32 inPort, String inAccessID, String inSecretAccessKey)
            : base(inFQDN, inPort)
        {
            BadRequest2Throw = false;

            AccessID = inAccessID;
            SecretAccessKey = inSecretAccessKey;
        }

        public UCSRestClient(String inFQDN, Int32 inPort, Int32 inHttpTimeoutMilliseconds, String inAccessID, String inSecretAccessKey)
            : base(inFQDN, inPort, inHttpTimeoutMilliseconds)
        {
            BadRequest2Throw = false;

            AccessID = inAccessID;
            SecretAccessKey = inSecretAccessKey;
        }

        /// <summary>
        /// Changes the offset for every client in the process at once, including ones already
        /// created, since it is read each time headers are added.
        /// </summary>
        public static void SetEffectMinutes_x_abm_date(Int32 inEffectMinutes)
        {
            s_EffectMinutes_x_abm_date = inEffectMinutes;
        }

        protected override void AddHttpHeader()
        {
            base.AddHttpHeader();

            UTCDateTime lv_udtxabmdate = UTCDateTime.NowDateTime;
            // When the offset is nonzero it is passed to AddMinutes on the timestamp; that one
            // timestamp value then feeds both the date header and the auth string.
            if (s_EffectMinutes_x_abm_date != 0)
            {
                lv_udtxabmdate.AddMinutes(s_EffectMinutes_x_abm_date);
            }

            base.HttpRequestMessage.Headers.Add("x-abm-date", lv_udtxabmdate.SaveDateTime);
            // GetAuthString derives the auth value from the access ID, the secret key and the same
            // timestamp written to x-abm-date.
            base.HttpRequestMessage.Headers.Add("x-abm-auth", RestCommon.GetAuthString(AccessID, SecretAccessKey, lv_udtxabmdate));

            if (NodeID != null)
            {
                base.HttpRequestMessage.Headers.Add("x-abm-node", NodeID);
            }

            base.HttpRequestMessage.Headers.Add("x-abm-fips", INIResource.FIPSMode.ToString());
        }

        /// <summary>
        /// These methods hide rather than override the base versions: a call through a
        /// BRGRestClient reference gets the unwrapped BRGResultInfo and skips the status checks in
        /// UCSResultInfo.
        /// </summary>
        public new UCSResultInfo Get(String inUri)
        {
            return new UCSResultInfo(this, base.Get(inUri));
        }

        public new UCSResultInfo Get(String inUri, Dictionary<String, String> inArguments)
        {
            return new UCSResultInfo(this, base.Get(inUri, inArguments));
        }

        public new UCSResultInfo Put(String inUri, JsonBase inJsonBase)
        {
            return new UCSResultInfo(this, base.Put(inUri, inJsonBase));
        }

        public new UCSResultInfo Put(String inUri, Dictionary<String, String> inArguments, JsonBase inJsonBase)
        {
            return new UCSResultInfo(this, base.Put(inUri, inArguments, inJsonBase));
        }

        public new UCSResultInfo Delete(String inUri)
        {
            return new UCSResultInfo(this, base.Delete(inUri));
        }

        public new UCSResultInfo Delete(String inUri, Dictionary<String, String> inArguments)
        {
            return new UCSResultInfo(this, base.Delete(inUri, inArguments));
        }

        public new UCSResultInfo Post(String inUri, JsonBase inJsonBase)
        {
            return new UCSResultInfo(this, base.Post(inUri, inJsonBase));
        }

        public new UCSResultInfo Post(String inUri, Dictionary<String, String> inArguments, JsonBase inJsonBase)
        {
            return new UCSResultInfo(this, base.Post(inUri, inArguments, inJsonBase));
        }
    }

    /// <summary>
    /// Status check and error details for one response; constructing it either accepts the response
    /// or throws, except for a 400 when the client is set not to throw.
    /// </summary>
    public class UCSResultInfo
    {
        private BRGResultInfo m_BRGResultInfo;

        private JsonErrorInfo m_JsonErrorInfo;
        private BadRequest_ErrorCD m_BadRequest_ErrorCD;
        private String m_BadRequest_ErrorValue;
        private String m_BadRequest_Description;
        private BadRequest_Error[] m_BadRequest_Errors;

        public BRGResultInfo BRGResultInfo { get { return m_BRGResultInfo; } }

        internal UCSResultInfo(UCSRestClient inUCSRestClient, BRGResultInfo inBRGResultInfo)
        {
            this.m_BRGResultInfo = inBRGResultInfo;

            // Any status other than 200 OK, including other 2xx codes such as 201, takes this
            // branch; for a 200 no error information is parsed.
            if (m_BRGResultInfo.HttpStatus != System.Net.HttpStatusCode.OK)
            {
                if (m_BRGResultInfo.HttpStatus == System.Net.HttpStatusCode.BadRequest)
                {
                    try
                    {
                        m_JsonErrorInfo = JsonErrorInfo.GetObject(m_BRGResultInfo.Content);
                    }
                    catch
                    {
                        // A 400 body that cannot be read as JsonErrorInfo is reported as a plain
                        // BRGRestException instead.
                        throw new BRGRestException(m_BRGResultInfo);
                    }

                    // The error code is matched to BadRequest_ErrorCD ignoring case; an unknown
                    // code falls back to Z9999, which begins with neither E nor W, so IsError and
                    // IsWarning are both false.
                    if (!EnumMethod.TryParse<BadRequest_ErrorCD>(m_JsonErrorInfo.ErrorCD, true, out m_BadRequest_ErrorCD)) m_BadRequest_ErrorCD = BadRequest_ErrorCD.Z9999;

                    m_BadRequest_ErrorValue = m_JsonErrorInfo.ErrorValue;
                    m_BadRequest_Description = m_JsonErrorInfo.ErrorDescription;

                    if (inUCSRestClient.BadRequest2Throw) throw UCSBadRequestException;

                    return;
                }

                // A 401 gets its own exception type, so callers can catch it apart from other
                // failures; every other status throws BRGRestException.
                if (m_BRGResultInfo.HttpStatus == System.Net.HttpStatusCode.Unauthorized) throw new UCSUnauthorizedException(m_BRGResultInfo);

                throw new BRGRestException(m_BRGResultInfo);
            }
        }

        /// <summary>
        /// Builds a new exception on each read with URL, HTTP method, status and the joined error
        /// descriptions; UCSBadRequestException_Simple leaves out the URL line.
        /// </summary>
        public UCSBadRequestException UCSBadRequestException
        {
            get
            {
                StringBuilder lv_sb = new StringBuilder();

                lv_sb.Append("Rest API Http Status Error" + Environment.NewLine);
                lv_sb.Append("URL : " + BRGResultInfo.RequestUri.ToString() + "(" + BRGResultInfo.RequestMethod.ToString() + ")" + Environment.NewLine);
                lv_sb.Append("Http Status : " + BRGResultInfo.HttpStatus.ToString() + Environment.NewLine);

                lv_sb.Append(EditDescriptions);

                return new UCSBadRequestException(lv_sb.ToString(), this);
            }
        }

        public UCSBadRequestException UCSBadRequestException_Simple
        {
            get
            {
                StringBuilder lv_sb = new StringBuilder();

                lv_sb.Append("Rest API Http Status Error" + Environment.NewLine);
                lv_sb.Append("Http Status : " + BRGResultInfo.HttpStatus.ToString() + Environment.NewLine);

                lv_sb.Append(EditDescriptions);

                return new UCSBadRequestException(lv_sb.ToString(), this);
            }
        }

        public BRGRestException BRGRestException
        {
            get { return new BRGRestException(m_BRGResultInfo); }
        }

        public System.Net.HttpStatusCode HttpStatus
        {
            get { return this.m_BRGResultInfo.HttpStatus; }
        }

        public String Content
        {
            get { return m_BRGResultInfo.Content; }
        }

        public BadRequest_ErrorCD BadRequest_ErrorCD
        {
            get { return m_BadRequest_ErrorCD; }
        }

        public String BadRequest_ErrorValue
        {
            get { return m_BadRequest_ErrorValue; }
        }

        public String BadRequest_Description
        {
            get { return m_BadRequest_Description; }
        }

        public Boolean IsError
        {
            get
            {
                // Decided by the first letter of the code's enum name: E here, W for IsWarning.
                if (BadRequest_ErrorCD.ToString().StartsWith("E")) return true;

                return false;
            }
        }

        public Boolean IsWarning
        {
            get
            {
                if (BadRequest_ErrorCD.ToString().StartsWith("W")) return true;

                return false;
            }
        }

        public String EditDescriptions
        {
            get
            {
                // No errors give an empty string and one gives its text as is; several are
                // separated by Environment.NewLine with no trailing break, e.g. three errors give
                // three lines.
                if (BadRequest_Errors.Length == 0)
                {
                    return String.Empty;
                }
                else if (BadRequest_Errors.Length == 1)
                {
                    return BadRequest_Errors[0].EditDescreption;
                }
                else
                {
                    StringBuilder lv_sb = new StringBuilder();
                    lv_sb.Append(BadRequest_Errors[0].EditDescreption);

                    for (Int32 i = 1; i < BadRequest_Errors.Length; i++)
                    {
                        lv_sb.Append(Environment.NewLine);
                        lv_sb.Append(BadRequest_Errors[i].EditDescreption);
                    }

                    return lv_sb.ToString();
                }
            }
        }

        public BadRequest_Error[] BadRequest_Errors
        {
            get
            {
                // Built on first access from the parsed error members and cached, so repeated
                // reads return the same array.
                if (m_BadRequest_Errors == null)
                {
                    List<BadRequest_Error> lv_list = new List<BadRequest_Error>();

                    foreach (JsonBadRequestMember lv_jbrm in m_JsonErrorInfo.Errors) lv_list.Add(new BadRequest_Error(m_BRGResultInfo, lv_jbrm));

                    m_BadRequest_Errors = lv_list.ToArray();
                }

                return m_BadRequest_Errors;
            }
        }
    }

    /// <summary>
    /// Thrown for 401 Unauthorized; it adds no members to BRGRestException and differs only in
    /// type.
    /// </summary>
    public class UCSUnauthorizedException : BRGRestException
    {
        public UCSUnauthorizedException(BRGResultInfo inBRGResultInfo)
            : base(inBRGResultInfo)
        {
        }
    }
}
