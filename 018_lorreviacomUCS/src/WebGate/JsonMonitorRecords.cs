using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// 監視ログ保存の送信情報クラスです
    /// </summary>
    /// <remarks>Written from UCSWebProxy, its only caller. Zero and false are legal
    /// answers here, so the members keep their default values in the JSON.</remarks>
    [DataContract]
    public class JsonMonitorRecords : JsonBase
    {
        /// <summary>
        /// 監視データ(MNTBase.EncodeString)のリストを取得設定します
        /// </summary>
        [DataMember(IsRequired = true)]
        public string[] MonitorRecords { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        public static JsonMonitorRecords GetObject(string inJsonString)
        {
            return Deserialize<JsonMonitorRecords>(inJsonString);
        }

        /// <summary>
        /// 情報クラスのＪＳＯＮ文字列を取得します
        /// </summary>
        public static string GetJsonString(JsonMonitorRecords inJsonMonitorRecords)
        {
            return Serialize<JsonMonitorRecords>(inJsonMonitorRecords);
        }
        #endregion

        #region 動作メソッド
        /// <summary>
        /// 情報クラスのＪＳＯＮ文字列を取得します
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
        #endregion
    }
}
