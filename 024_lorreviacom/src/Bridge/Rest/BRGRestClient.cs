using System.Collections.Generic;
using System.Net.Http;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Rest;

namespace lorrevia.com.Bridge.Rest {
    /// <summary>
    /// REST通信に使用するHTTPクライアント
    /// </summary>
    public class BRGRestClient : HttpClientBase {
        #region HTTP通信用ヘッダ
        /// <summary>
        /// カスタムヘッダ名 メッセージID
        /// </summary>
        public const string CustomHead_MessageID = "x-abm-msgid";

        #endregion

        #region プロパティ

        /// <summary>
        /// Set only by the constructor, so every request from this client targets the same host.
        /// </summary>
        private string m_FQDN;
        /// <summary>
        /// このクライアントが通信を行うHTTPサーバのFQDN
        /// </summary>
        public override string FQDN {
            get {
                return m_FQDN;
            }
        }

        /// <summary>
        /// Set only by the constructor, together with the FQDN.
        /// </summary>
        private int m_Port;
        /// <summary>
        /// このクライアントが通信を行うHTTPサーバのポート番号
        /// </summary>
        public override int Port {
            get {
                return m_Port;
            }
        }

        /// <summary>
        /// Fixed when the client is built; the two-argument constructor reads it from
        /// INIRestClient.ClientTimeoutMilliseconds, which defaults to 60000.
        /// </summary>
        private int m_TimeoutMilliseconds;
        /// <summary>
        /// 通信時にHTTPリクエストを送信してからHTTPレスポンスを受信するまでの処理時間の最大値 (ミリ秒)
        /// <para>ミリ秒 / Default:60000</para>
        /// </summary>
        public override int TimeoutMilliseconds {
            get {
                return m_TimeoutMilliseconds;
            }
        }

        /// <summary>
        /// GetまたはPost送信時に生成したカスタムメッセージID
        /// </summary>
        public string CustomMessageID {
            // Replaced on every call to AddHttpHeader, so it always holds the ID of the most
            // recent request sent by this instance.
            get;
            // Only AddHttpHeader sets it, so callers cannot forge the ID that BRGResultInfo
            // copies.
            private set;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 指定したFQDNとPortを持つHTTPクライアントを初期化します<para/>
        /// Timeoutは、BRGRestClient.ini にて指定した既定値を使用します
        /// </summary>
        /// <param name="inFQDN">HTTPサーバのFQDN</param>
        /// <param name="inPort">HTTPサーバのポート番号</param>
        public BRGRestClient(string inFQDN, int inPort) : this(inFQDN, inPort, INIRestClient.ClientTimeoutMilliseconds) { }

        /// <summary>
        /// 指定したFQDN、Port、および処理時間を持つHTTPクライアントを初期化します
        /// </summary>
        /// <param name="inFQDN">HTTPサーバのFQDN</param>
        /// <param name="inPort">HTTPサーバのポート</param>
        /// <param name="inClientTimeoutMilliseconds">通信時の処理時間の最大値(ミリ秒)</param>
        public BRGRestClient(string inFQDN, int inPort, int inClientTimeoutMilliseconds) {
            // doRelease is registered before the fields are assigned, so the base class has a
            // release hook even though this method does nothing.
            AddRelease(doRelease);
            m_TimeoutMilliseconds = inClientTimeoutMilliseconds;
            m_FQDN = inFQDN;
            m_Port = inPort;
        }

        /// <summary>
        /// 後始末
        /// </summary>
        private void doRelease() {
        }
        #endregion

        #region HTTP通信メソッド
        /// <summary>
        /// HTTPの通信時に使用するカスタムヘッダを付与します<para/>
        /// ・x-abm-msgid メッセージID
        /// </summary>
        protected override void AddHttpHeader() {
            // Clearing first stops headers from an earlier request from being sent again next to
            // the new message ID.
            ClearHttpRequestMessage();
            // A new ID is made for each request and kept on the client, so sharing one instance
            // across threads can mix up IDs.
            CustomMessageID = GUID.GetGUID();
            // The ID goes out in the x-abm-msgid header; BRGResultInfo later reads the same value
            // from CustomMessageID.
            HttpRequestMessage.Headers.Add(CustomHead_MessageID, CustomMessageID);
            HttpRequestMessage.Headers.Add("User-Agent", UserAgent);
        }

        /// <summary>
        /// REST GET preq. のクエリを行い、結果情報を返します
        /// </summary>
        /// <param name="inURI">プリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Get(string inURI) {
            // A null argument dictionary is passed through to GetUri, the same as every other
            // overload without arguments.
            return Get(inURI, null);
        }

        /// <summary>
        /// REST GET preq. のクエリを行い、結果情報を返します
        /// </summary>
        /// <param name="inUri">プリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <param name="inArguments">GET送信時のネーム/バリュー ペア</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Get(string inUri, Dictionary<string, string> inArguments) {
            // The result must be wrapped right after the send, because BRGResultInfo copies
            // CustomMessageID, and the next request on this client changes it.
            HttpResponseMessage hrm = Get(GetUri(inUri, inArguments));
            return new BRGResultInfo(this, hrm);
        }

        /// <summary>
        /// REST PUT preq. のクエリを行い、結果情報を返します
        /// </summary>
        /// <param name="inUri">アプリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <param name="inJsonBase">JSONとして送信するオブジェクト</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Put(string inUri, JsonBase inJsonBase) {
            return Put(inUri, null, inJsonBase);
        }

        /// <summary>
        /// REST PUT preq. のクエリを行い、結果情報を返します
        /// </summary>
        /// <param name="inUri">アプリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <param name="inArguments">PUT送信時のネーム/バリュー ペア</param>
        /// <param name="inJsonBase">JSONとして送信するオブジェクト</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Put(string inUri, Dictionary<string, string> inArguments, JsonBase inJsonBase) {
            HttpResponseMessage hrm = Put(GetUri(inUri, inArguments), inJsonBase);
            // Same rule as Get: the message ID is captured while it still belongs to this request.
            return new BRGResultInfo(this, hrm);
        }

        /// <summary>
        /// REST PUT preq. のクエリを行い、結果情報を返します
        /// </summary>
        /// <param name="inUri">アプリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <param name="inArguments">PUT送信時のネーム/バリュー ペア</param>
        /// <param name="inFormMembers">Form送信時のネーム/バリュー ペア</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Put(string inUri, Dictionary<string, string> inArguments, Dictionary<string, string> inFormMembers) {
            HttpResponseMessage hrm = Put(GetUri(inUri, inArguments), inFormMembers);
            // Form-body variant; the form members are handed to the base Put unchanged.
            return new BRGResultInfo(this, hrm);
        }

        /// <summary>
        /// REST Delete do-cmd-xxx のクエリを行い、結果情報を返します
        /// </summary>
        /// <param name="inUri">アプリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Delete(string inUri) {
            return Delete(inUri, null);
        }

        /// <summary>
        /// REST Delete do-cmd-xxx のクエリを行い、結果情報を返します
        /// </summary>
        /// <param name="inUri">アプリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <param name="inArguments">DELETE送信時のネーム/バリュー ペア</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Delete(string inUri, Dictionary<string, string> inArguments) {
            HttpResponseMessage hrm = Delete(GetUri(inUri, inArguments));
            // Same rule as Get: wrap the response before this client sends anything else.
            return new BRGResultInfo(this, hrm);
        }

        /// <summary>
        /// REST POST do-cmd-xxxx のクエリを行い、メッセージ処理結果情報を返します<para/>
        /// メソッドはアプリケーション終了しない場合 post/do-以下に収める
        /// </summary>
        /// <param name="inUri">アプリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <param name="inJsonBase">JSONとして送信するオブジェクト</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Post(string inUri, JsonBase inJsonBase) {
            return Post(inUri, null, inJsonBase);
        }

        /// <summary>
        /// REST POST do-cmd-xxx のクエリを行い、メッセージ処理結果情報を返します
        /// </summary>
        /// <param name="inUri">アプリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <param name="inArguments">POST送信時のネーム/バリュー ペア</param>
        /// <param name="inJsonBase">JSONとして送信するオブジェクト</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Post(string inUri, Dictionary<string, string> inArguments, JsonBase inJsonBase) {
            HttpResponseMessage hrm = Post(GetUri(inUri, inArguments), inJsonBase);
            // Same rule as Get: the message ID is read at wrap time, not at send time.
            return new BRGResultInfo(this, hrm);
        }

        /// <summary>
        /// REST POST do-cmd-xxx のクエリを行い、メッセージ処理結果情報を返します
        /// </summary>
        /// <param name="inUri">アプリケーション発行が終了するかが不明のもの は /do-xxxxx など動詞、終了するものは名詞</param>
        /// <param name="inArguments">POST送信時のネーム/バリュー ペア</param>
        /// <param name="inFormMembers">Form送信時のネーム/バリュー ペア</param>
        /// <returns>REST通信結果を含んだレスポンス情報を返却します</returns>
        public BRGResultInfo Post(string inUri, Dictionary<string, string> inArguments, Dictionary<string, string> inFormMembers) {
            HttpResponseMessage hrm = Post(GetUri(inUri, inArguments), inFormMembers);
            // Form-body variant of Post; the message ID is captured the same way.
            return new BRGResultInfo(this, hrm);
        }

        #endregion

    }
}
