/*
 * Describes one web-gate route: a route code plus the host and port an agent uses and the host and
 * port a browser uses. A route is built from explicit values or parsed from one CSV line of three
 * or five fields. With three fields, or with the three-argument constructor, the browser side
 * copies the agent side.
 */
using Bridge = lorrevia.com.Bridge;

namespace lorrevia.com.UCS.Central
{
    public class INIWebGateRoute
    {
        public string WebGateRouteCD { get; private set; }
        public string Agent_FQDN { get; private set; }
        public int Agent_Port { get; private set; }
        public string Browser_FQDN { get; private set; }
        public int Browser_Port { get; private set; }

        //*****************************************************.**.
        public INIWebGateRoute(string inWebGateRouteCD, string inFQDN, int inPort)
            : this(inWebGateRouteCD, inFQDN, inPort, inFQDN, inPort)
        {
        }

        //*****************************************************.**.
        public INIWebGateRoute(string inWebGateRouteCD, string inAgent_FQDN, int inAgent_Port, string inBrowser_FQDN, int inBrowser_Port)
        {
            this.WebGateRouteCD = inWebGateRouteCD;
            this.Agent_FQDN = inAgent_FQDN;
            this.Agent_Port = inAgent_Port;
            this.Browser_FQDN = inBrowser_FQDN;
            this.Browser_Port = inBrowser_Port;
        }

        //*****************************************************.**.
        public INIWebGateRoute(string inCSVString)
        {

            Bridge::Common.CSV aCSV = new Bridge::Common.CSV(inCSVString, Bridge::Common.CSV.StringStyle.Plain);

            // Only three or five fields are accepted. Any other count throws UserException
            // carrying the whole input, before the route code is checked.
            if (aCSV.Items.Length != 3 && aCSV.Items.Length != 5) { throw new Bridge::Common.UserException("WebGateRoute Error:" + inCSVString); }

            string aMessage;
            Bridge::Common.Code_WebGateRouteCD.CheckResultCode aResultCode = Bridge::Common.Code_WebGateRouteCD.Check(aCSV[0], out aMessage);

            // A failed code check throws before any property is set, and the message includes the
            // result code and the raw line.
            if (aResultCode != Bridge::Common.Code_WebGateRouteCD.CheckResultCode.OK) { throw new Bridge::Common.UserException("WebGateRouteCD Error(" + aResultCode + "):" + inCSVString); }

            this.WebGateRouteCD = aCSV[0];
            this.Agent_FQDN = aCSV[1];
            // int.Parse throws FormatException on text such as "abc". No port range is checked, so
            // 0 or 70000 is accepted.
            this.Agent_Port = int.Parse(aCSV[2]);

            // Example: "R1,hostA,8080" takes this branch and gives browser host hostA and port
            // 8080, the same as the agent side.
            if (aCSV.Items.Length == 3)
            {
                this.Browser_FQDN = this.Agent_FQDN;
                this.Browser_Port = this.Agent_Port;
            }
            else
            {
                this.Browser_FQDN = aCSV[3];
                this.Browser_Port = int.Parse(aCSV[4]);
            }
        }

        //*****************************************************.**.
    }
}
