/*
 * Holds a host name, a TCP or UDP port kind and a port number, and turns them into or out of a
 * four-field plain CSV string that starts with the fixed "/TCPPortWatch/" marker. The string
 * constructor hands its input to the private EncodeString setter, which checks and parses it. The
 * getter rebuilds the string from the current properties.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// TCPポート情報を管理する
    /// </summary>
    public class TCPPortInfo
    {
        /// <summary>
        /// ヘッダ
        /// </summary>
        private const string c_Header = "/TCPPortWatch/";

        /// <summary>
        /// FQDNを取得／設定する
        /// </summary>
        public string FQDN { get; set; }

        /// <summary>
        /// ポート型を取得／設定する
        /// </summary>
        public PortTypeCode PortType { get; set; }

        /// <summary>
        /// ポート番号を取得／設定する
        /// </summary>
        public int PortNumber { get; set; }

        /// <summary>
        /// 初期化を行う
        /// </summary>
        public TCPPortInfo()
        {
            // The default state is an empty FQDN, TCP and port 0; the decoder reuses this for
            // empty input.
            doClear();
        }

        /// <summary>
        /// 値をクリアする
        /// </summary>
        private void doClear()
        {
            FQDN = string.Empty;
            PortType = PortTypeCode.TCP;
            PortNumber = 0;
        }

        /// <summary>
        /// 初期化を行う
        /// </summary>
        /// <param name="inEncodeString"></param>
        public TCPPortInfo(string inEncodeString)
        {
            // Null or empty input gives the default state; malformed input throws UserException.
            EncodeString = inEncodeString;
        }

        /// <summary>
        /// 符号化文字列を取得／設定する
        /// </summary>
        public string EncodeString
        {
            get
            {
                // Field 2 holds the enum's number, so UDP port 53 on host "h" encodes the fields
                // "/TCPPortWatch/", "h", "200", "53".
                CSV toCSV = new CSV(4)
                {
                    [0] = c_Header,
                    [1] = FQDN,
                    [2] = ((int)PortType).ToString(),
                    [3] = PortNumber.ToString()
                };
                return toCSV.Plain;
            }
            private set
            {
                if (string.IsNullOrEmpty(value))
                {
                    doClear();
                    return;
                }
                var fromCSV = new CSV(value, CSV.StringStyle.Plain);
                // Error numbers 1 to 4 mark the check that failed: field count, header, port kind,
                // then port number.
                if (fromCSV.Items.Length != 4)
                    throw new UserException("Endpoint_TCPPortInfo EncodeString Error 1:" + value);
                if (fromCSV[0] != c_Header)
                    throw new UserException("Endpoint_TCPPortInfo EncodeString Error 2:" + value);
                // Each property is set as soon as its field passes, so a failure at Error 3 or 4
                // leaves FQDN already replaced.
                FQDN = fromCSV[1];
                if (EnumMethod.TryParse_Number(fromCSV[2], out PortTypeCode portTypeCode))
                    PortType = portTypeCode;
                else
                    throw new UserException("Endpoint_TCPPortInfo EncodeString Error 3:" + value);
                if (int.TryParse(fromCSV[3], out int portNumber))
                    PortNumber = portNumber;
                else
                    throw new UserException("Endpoint_TCPPortInfo EncodeString Error 4:" + value);
            }
        }

        /// <summary>
        /// ポート型
        /// </summary>
        public enum PortTypeCode : int
        {
            /// <summary>
            /// TCPポート
            /// </summary>
            TCP = 100,

            /// <summary>
            /// UDPポート
            /// </summary>
            UDP = 200
        }
    }
}
