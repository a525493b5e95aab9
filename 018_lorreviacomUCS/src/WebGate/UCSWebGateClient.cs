using System.Net.Http;
//
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Rest;
//
namespace lorrevia.com.UCS.WebGate
{
    //
    /// <summary>
    /// UCSWebGateプロジェクトの仕様と同じ仕様でWebサーバと通信をおこなうクライアントクラスです。
    /// </summary>
    public class UCSWebGateClient : UCSRestClient
    {
        //  コンピュータ名(Base64 UTF-8)
        private static string s_HostName_Base64;

        //
        /// <summary>
        /// Agent向けのUCSWebGateClientオブジェクトを取得します。
        /// </summary>
        /// <returns>UCSWebGateClientオブジェクトを返却します。</returns>
        /// <exception cref="UserException">Agent構成ファイルが作成されていない場合に発生します。</exception>
        public static UCSWebGateClient GetUCSWebGateClient4Agent()
        {
            return UCSWebGateClient.GetUCSWebGateClient4Agent(INIAgentENV.WebGate.FQDN, INIAgentENV.WebGate.Port, INIAgentENV.OwnerCD, INIAgentENV.WebServicePassword);
        }   //  GetUCSWebGateClient4Agent()
        /// <summary>
        /// Agent向けのUCSWebGateClientオブジェクトを取得します。
        /// </summary>
        /// <param name="inFQDN">サーバのFQDNを入力します。</param>
        /// <param name="inPort">サービスのポート番号を入力します。</param>
        /// <param name="inOwnerCD">所有者を入力します。</param>
        /// <param name="inWebServicePassword">Web Serviceパスワードを入力します。</param>
        /// <returns>UCSWebGateClientオブジェクトを返却します。</returns>
        /// <exception cref="UserException">Agent構成ファイルの所有者名が空の場合に発生します。</exception>
        public static UCSWebGateClient GetUCSWebGateClient4Agent(string inFQDN, int inPort, string inOwnerCD, string inWebServicePassword)
        {
            //
            if (INIAgentENV.OwnerCD.Length == 0)
            {
                throw new UserException("Not Install Agent Configuration");
            }   //  if
            // The Agent authenticates as a fixed user ID, with the Web Service password sent as
            // the secret key.
            return new UCSWebGateClient(inFQDN, inPort, inOwnerCD, c_AgentUserID, inWebServicePassword)
                {
                    //    クライアントサーバー間で通信エラー(404系・409系)が発生した場合に、対象の通信を停止する。
                    BadRequest2Throw = true
                };
        }   //  GetUCSWebGateClient4Agent(string, int, string, string)

        /// <summary>
        /// HTTPリクエスト用のコンピュータ名(Base64 UTF-8)を取得します。
        /// </summary>
        public static string HostName_Base64
        {
            get
            {
                // The encoded host name is cached for the whole process, so a change of computer
                // name is not seen until a restart. The lazy check is not locked.
                if (s_HostName_Base64 == null)
                {
                    s_HostName_Base64 = ConvertMethod.String2Base64_UTF8(BRGEnvironments.ComputerName);
                }   //  if
                return s_HostName_Base64;
            }   //  getter
        }   //  HostName_Base64

        //
        /// <summary>
        /// UCSWebGateClientオブジェクトを初期化します。(所有者を指定します。)
        /// </summary>
        /// <param name="inFQDN">サーバのFQDNを入力します。</param>
        /// <param name="inPort">サービスのポート番号を入力します。</param>
        /// <param name="inPrimaryOwner">所有者を入力します。</param>
        /// <param name="inAccessID">アクセスIDを入力します。</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキーを入力します。</param>
        public UCSWebGateClient(string inFQDN, int inPort, string inPrimaryOwner, string inAccessID, string inSecretAccessKey) : base(inFQDN,
            inPort, INIAgentENV_WebService.WebServiceTimeoutMilliseconds, inPrimaryOwner, inAccessID, inSecretAccessKey)
        {
        }   //  UCSWebGateClient(string, int, string, string, string)
        /// <summary>
        /// UCSWebGateClientオブジェクトを初期化します。
        /// </summary>
        /// <param name="inFQDN">サーバのFQDNを入力します。</param>
        /// <param name="inPort">サービスのポート番号を入力します。</param>
        /// <param name="inAccessID">アクセスIDを入力します。</param>
        /// <param name="inSecretAccessKey">シークレットアクセスキーを入力します。</param>
        public UCSWebGateClient(string inFQDN, int inPort, string inAccessID, string inSecretAccessKey) : base(inFQDN,
            inPort, INIAgentENV_WebService.WebServiceTimeoutMilliseconds, inAccessID, inSecretAccessKey)
        {
        }   //  UCSWebGateClient(string, int, string, string)
        /// <summary>
        /// [Override]ヘッダー情報を追加する処理です。
        /// </summary>
        protected override void AddHttpHeader()
        {
            base.AddHttpHeader();
            //
            //  転送元のコンピュータ名(Base64)を追加する。
            this.HttpRequestMessage.Headers.Add("x-abm-host", UCSWebGateClient.HostName_Base64);
        }   //  AddHttpHeader()
    }   //  class UCSWebGateClient
}
