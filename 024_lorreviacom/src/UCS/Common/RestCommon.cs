/*
 * Builds authentication strings for REST requests and carries a gateway host and port. The
 * signature is the Base64 form of a SHA-512 hash over the UTF-8 text of a date string followed by
 * the secret key. GetAuthString puts the access ID and a colon in front of that signature,
 * optionally preceded by an owner ID and a backslash.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class RestCommon
    {
        public const string CustomHead_Auth = "x-abm-auth";
        public const string CustomHead_Date = "x-abm-date";
        public const string CustomHead_Host = "x-abm-host";
        public const string CustomHead_Node = "x-abm-node";
        public const string CustomHead_FIPS = "x-abm-fips";
        public const string CenterOwnerDomainName = "ABM";

        // 切り出し
        public static string GetSignature(string inDateString, string inSecretAccessKey)
        {
            var wRetString =
                ConvertMethod.Byte2Base64(
                    ConvertMethod.GetSHA512_UTF8(
                        inDateString + inSecretAccessKey)
                    );
            return wRetString;
        }

        public static string GetAuthString(string inAccessID, string inSecretAccessKey, UTCDateTime inNow)
        {
            // The signed text is inNow's SaveDateTime string concatenated with the key, giving
            // "accessID:signature".
            return inAccessID + ":" + GetSignature(inNow.SaveDateTime, inSecretAccessKey);
        }

        public static string GetAuthString(string inOwnerID, string inAccessID, string inSecretAccessKey, UTCDateTime inNow)
        {
            // @"\" is a single backslash, so owner O and access A give "O\A:signature".
            return inOwnerID + @"\" + inAccessID + ":" + GetSignature(inNow.SaveDateTime, inSecretAccessKey);
        }


    }

    public class INIAgentENV_WebGate
    {
        private string m_FQDN;
        public string FQDN { 
            get { return m_FQDN; } 
        }

        private int m_Port;
        public int Port { 
            get { return m_Port; } 
        }

        /// <summary>
        /// Host h and port 443 give "h:443".
        /// </summary>
        public string EditedFQDNandPort { 
            get { return m_FQDN + ":" + m_Port.ToString(); } 
        }

        public string CSVString {
            get { return new CSV(2){
                    [0] = m_FQDN,
                    [1] = m_Port.ToString()
                }.Plain; }
            set { 
                CSV wVal = new CSV( value, CSV.StringStyle.Plain );
                // A two-item string maps straight to host and port. With any other count, item 0
                // is skipped and items 1 and 2 are used, as in a three-item string. int.Parse
                // throws when the port text is not a number.
                if( wVal.Items.Length == 2 ) {
                    m_FQDN = wVal[0];
                    m_Port = int.Parse( wVal[1] );
                }
                else {
                    m_FQDN = wVal[1];
                    m_Port = int.Parse( wVal[2] );
                }
            }
        }

        public INIAgentENV_WebGate( string inFQDN, int inPort )
        {
            m_FQDN = inFQDN;
            m_Port = inPort;
        }
        /// <summary>
        /// Parsing is routed through the CSVString setter, so both paths share one set of rules.
        /// </summary>
        public INIAgentENV_WebGate( string inCSVString )
        {
            this.CSVString = inCSVString;
        }

    }
}
