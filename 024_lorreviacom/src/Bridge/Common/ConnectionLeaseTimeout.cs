/*
 * Holds one connection lease rule read from a three-field CSV line (host regular expression, port,
 * timeout in milliseconds) and applies it to the ServicePoint that a host and port resolve to. A
 * caller builds the rule, tests a target with IsMatch and, on a match, calls
 * SetConnectionLeaseTimeout. The three values are fixed once the constructor has run.
 */
using System;
using System.Net;

namespace lorrevia.com.Bridge.Common
{
    ///=====================================================
    /// Class ConnectionLeaseTimeout
    /// <summary>
    /// 通信仕様での Connection Idle Time の判定オブジェクトの指定記述処理
    /// </summary>
    public class ConnectionLeaseTimeout
    {
        #region Public Method/Property

        #region プロパティ Getのみ

        public string FQDN_RegularExpression
        {
            get { return m_FQDN_RegularExpression; }
        }

        public int Port
        {
            get { return m_Port; }
        }

        public int TimeoutMilliseconds
        {
            get { return m_TimeoutMilliseconds; }
        }

        #endregion

        public ConnectionLeaseTimeout( string inCSVString)
        {
            // Example input "^api\..+$,443,60000" gives pattern "^api\..+$", port 443 and 60000
            // ms. Any other item count, a port that CheckMethod.IsServerPort rejects, or a timeout
            // that is not an integer of at least 1 throws UserException carrying the whole input
            // line.
            CSV conCSV = new CSV(inCSVString, CSV.StringStyle.Plain);
            if (conCSV.Items.Length != 3)
                throw new UserException("Invalid ConnectionLeaseTimeout CSV [ItemCount]:" + inCSVString);

            m_FQDN_RegularExpression = conCSV[0];

            if (!CheckMethod.IsServerPort(conCSV[1], out m_Port))
                throw new UserException("Invalid ConnectionLeaseTimeout CSV [Port]:" + inCSVString);

            if (!Int32.TryParse(conCSV[2], out m_TimeoutMilliseconds))
                throw new UserException("Invalid ConnectionLeaseTimeout CSV [TimeoutMilliseconds]:" + inCSVString);

            if (m_TimeoutMilliseconds < 1)
                throw new UserException("Invalid ConnectionLeaseTimeout CSV [TimeoutMilliseconds]:" + inCSVString);
        }

        public bool IsMatch(string inFQDN, int inPort)
        {
            // The port is compared first, so the regular expression only runs for targets on the
            // same port.
            if (inPort != Port)
                return false;

            if (!CheckMethod.RegularExpression(inFQDN, FQDN_RegularExpression))
                return false;

            return true;
        }

        public void SetConnectionLeaseTimeout(string inFQDN, int inPort)
        {
            ServicePoint conServicePoint = doGetServicePoint(inFQDN, inPort);

            // The value is written only when it differs. ServicePoint.ConnectionLeaseTimeout
            // closes that point's connections older than this many milliseconds once their current
            // request has finished.
            if (conServicePoint.ConnectionLeaseTimeout != TimeoutMilliseconds)
                conServicePoint.ConnectionLeaseTimeout = TimeoutMilliseconds;
        }

        #endregion

        #region Privete Method/Property

        private ServicePoint doGetServicePoint(string inFQDN, int inPort)
        {
            Uri conUri = new Uri(ConvertMethod.GetURIString(inFQDN, inPort));

            // When the server proxy setting is on, the proxy-aware overload is used, so the
            // timeout lands on the service point that requests through HttpClientBase.Proxy share.
            if (HttpClientBase.WebProxyInfoLevelServer.UseProxyServer)
                return ServicePointManager.FindServicePoint(conUri, HttpClientBase.Proxy);
            else
                return ServicePointManager.FindServicePoint(conUri);
        }

        #endregion

        #region Private Data Member

        private string m_FQDN_RegularExpression;
        private int m_Port;
        private int m_TimeoutMilliseconds;

        #endregion
    }
}
