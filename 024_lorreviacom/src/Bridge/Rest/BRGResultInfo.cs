/*
 * Wraps a response from BRGRestClient and records the message ID that the client generated for
 * that request. The ID is read from the client when the object is constructed, so a later request
 * on the same client does not change it.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Rest;

namespace lorrevia.com.Bridge.Rest {
    /// <summary>
    /// BRG REST プロトコル実行の結果情報 - メッセージID情報の付与
    /// </summary>
    public class BRGResultInfo : HttpResultInfo {

        /// <summary>
        /// HTTPヘッダに付与されたメッセージID
        /// </summary>
        public string MessageID { get; private set; }

        #region コンストラクタ
        public BRGResultInfo(BRGRestClient inRestClient, System.Net.Http.HttpResponseMessage inHttpResponseMessage) : base(inRestClient, inHttpResponseMessage) {
            this.MessageID = inRestClient.CustomMessageID;
        }
        #endregion
    }
}
