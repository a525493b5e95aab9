/*
 * Holds one endpoint record from UCSWebGate: owner and node identifiers, an endpoint to display,
 * an endpoint to connect to, and a User-Agent flag. It converts that record to and from one BSTRX
 * Plain string. UCSWebProxy builds these records from the encoded strings in an owner-endpoints
 * reply through the string constructor.
 */
using BSTRX = lorrevia.com.Bridge.Common.BSTRX;

namespace lorrevia.com.UCS.WebGate
{
    public class WebEndpoint
    {
        #region プロパティ（Public）
        /// <summary>
        /// オーナーID
        /// </summary>
        public string OwnerID
        {
            get;
            set;
        }
        /// <summary>
        /// オーナーCD
        /// </summary>
        public string OwnerCD
        {
            get;
            set;
        }
        /// <summary>
        /// ノードID
        /// </summary>
        public string NodeID
        {
            get;
            set;
        }
        /// <summary>
        /// 画面に表示するエンドポイント
        /// </summary>
        public string ForDisplayEndpoint
        {
            get;
            set;
        }
        /// <summary>
        /// UCSWebGateにアクセスするのに使用するエンドポイント
        /// </summary>
        public string ForUseEndpoint
        {
            get;
            set;
        }
        /// <summary>
        /// HTTP通信時に自社をUserAgentのリクエストヘッダに指定するかどうか
        /// </summary>
        public bool UseHTTPUserAgent
        {
            get;
            set;
        }
        /// <summary>
        /// エンコード文字列
        /// </summary>
        public string EncodeString
        {
            get
            {
                // Packs six items in a fixed order that the setter reads back by index, so both
                // sides must change together. The flag is written as "True" or "False".
                BSTRX inSetData = new BSTRX(6);
                inSetData[0] = OwnerID;
                inSetData[1] = OwnerCD;
                inSetData[2] = NodeID;
                inSetData[3] = ForDisplayEndpoint;
                inSetData[4] = ForUseEndpoint;
                inSetData[5] = UseHTTPUserAgent.ToString();
                return inSetData.Plain;
            }
            set
            {
                // Items 0 to 4 fill the strings. Records with only five items still decode, with
                // UseHTTPUserAgent set to false. A sixth item goes through bool.Parse, which
                // throws FormatException for anything other than true or false, ignoring case and
                // surrounding whitespace.
                BSTRX inGetDataa = new BSTRX(value, BSTRX.StringStyle.Plain);
                OwnerID = inGetDataa[0];
                OwnerCD = inGetDataa[1];
                NodeID = inGetDataa[2];
                ForDisplayEndpoint = inGetDataa[3];
                ForUseEndpoint = inGetDataa[4];
                if (inGetDataa.Items.Length > 5)
                {
                    UseHTTPUserAgent = bool.Parse(inGetDataa[5]);
                }
                else
                {
                    UseHTTPUserAgent = false;
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WebEndpoint()
        {
            // All strings start empty, and UseHTTPUserAgent keeps its default of false.
            OwnerID = string.Empty;
            OwnerCD = string.Empty;
            NodeID = string.Empty;
            ForDisplayEndpoint = string.Empty;
            ForUseEndpoint = string.Empty;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WebEndpoint(string inEncodeString)
        {
            // Every property is set through the EncodeString setter, so this constructor follows
            // that setter's item-order rules.
            EncodeString = inEncodeString;
        }
        #endregion
    }
}
