/*
 * Represents one route definition: a route code plus an agent endpoint and a browser endpoint,
 * each an FQDN and a port. It is built either from explicit values or from one CSV line. The
 * shorter forms, the three-argument constructor and a three-item CSV, give the browser the same
 * endpoint as the agent. All properties have private setters, so an instance does not change after
 * construction.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 【ルート定義】１つのルート定義情報を提供します
    /// </summary>
    public class INIWebGateRoute
    {
        /// <summary>
        /// ルート定義コードを取得します
        /// </summary>
        public string WebGateRouteCD { get; private set; }

        /// <summary>
        /// エージェント導通用ＦＱＤＮを取得します
        /// </summary>
        public string Agent_FQDN { get; private set; }

        /// <summary>
        /// エージェント導通用ポート番号を取得します
        /// </summary>
        public int Agent_Port { get; private set; }

        /// <summary>
        /// ブラウザ導通用ＦＱＤＮを取得します
        /// </summary>
        public string Browser_FQDN { get; private set; }
        
        /// <summary>
        /// ブラウザ導通用ポート番号を取得します
        /// </summary>
        public int Browser_Port { get; private set; }
        

       /// <summary>
        /// [パラメータから設定] コンストラクタです
        /// </summary>
        /// <param name="inWebGateRouteCD">ルート定義コード</param>
        /// <param name="inFQDN">エンドツーエンドの導通用ＦＱＤＮ</param>
        /// <param name="inPort">エンドツーエンドの導通用ポート番号</param>
        public INIWebGateRoute(string inWebGateRouteCD, string inFQDN, int inPort)
            : this(inWebGateRouteCD, inFQDN, inPort, inFQDN, inPort)
        {
        }

       /// <summary>
        /// [パラメータから設定] コンストラクタです
        /// </summary>
        /// <param name="inWebGateRouteCD">ルート定義コード</param>
        /// <param name="inAgent_FQDN">エージェント導通用ＦＱＤＮ</param>
        /// <param name="inAgent_Port">エージェント導通用ポート番号</param>
        /// <param name="inBrowser_FQDN">ブラウザ導通用ＦＱＤＮ</param>
        /// <param name="inBrowser_Port">ブラウザ導通用ポート番号</param>
        public INIWebGateRoute(string inWebGateRouteCD, string inAgent_FQDN, int inAgent_Port, string inBrowser_FQDN, int inBrowser_Port)
        {
            //変数保持
            this.WebGateRouteCD = inWebGateRouteCD;
            this.Agent_FQDN = inAgent_FQDN;
            this.Agent_Port = inAgent_Port;
            this.Browser_FQDN = inBrowser_FQDN;
            this.Browser_Port = inBrowser_Port;
        }

        /// <summary>
        /// [CSV文字列から設定] コンストラクタです
        /// </summary>
        /// <param name="inCSVString">設定文字列</param>
        public INIWebGateRoute(string inCSVString)
        {
            //インスタンス保持
            CSV lc_CSV = new CSV(inCSVString, CSV.StringStyle.Plain);
            // Only 3 or 5 items are accepted. A 3-item line is code, FQDN and port, shared by both
            // endpoints. A 5-item line adds the browser FQDN and port as items 3 and 4. Any other
            // count, such as 4, throws UserException carrying the whole input.
            if (lc_CSV.Items.Length != 3 && lc_CSV.Items.Length != 5)
            {
                //データエラー
                throw new UserException("WebGateRoute Error:" + inCSVString);
            }

            //ルート定義コードのチェック
            string lc_DummyNote;
            // The code is validated before anything is stored. The explanatory note output is
            // discarded, and every result other than Usable throws with the result name in the
            // message.
            Code_WebGateRouteCD.CheckResultCode lc_Rc = Code_WebGateRouteCD.Check(lc_CSV[0], out lc_DummyNote);
            if (lc_Rc != Code_WebGateRouteCD.CheckResultCode.Usable)
            {
                throw new UserException("WebGateRouteCD Error(" + lc_Rc.ToString() + "):" + inCSVString);
            }
            //ルート定義コードの保持
            this.WebGateRouteCD = lc_CSV[0];

            //３要素の場合
            if (lc_CSV.Items.Length == 3)
            {
                //エージェント導通ＦＱＤＮの保持
                this.Agent_FQDN = lc_CSV[1];
                // int.Parse throws on non-numeric port text; no range check is made here, so
                // values outside 0 to 65535 are kept as given.
                this.Agent_Port = int.Parse(lc_CSV[2]);
                //ブラウザ導通用はエージェント導通用と同じにする
                this.Browser_FQDN = this.Agent_FQDN;
                this.Browser_Port = this.Agent_Port;
            }
            //５要素の場合
            else
            {
                //エージェント導通ＦＱＤＮの保持
                this.Agent_FQDN = lc_CSV[1];
                this.Agent_Port = int.Parse(lc_CSV[2]);
                //ブラウザ導通ＦＱＤＮの保持
                this.Browser_FQDN = lc_CSV[3];
                // The browser port is parsed separately, so a bad item 4 throws even when the
                // agent items were valid.
                this.Browser_Port = int.Parse(lc_CSV[4]);
            }
        }
    }
}
