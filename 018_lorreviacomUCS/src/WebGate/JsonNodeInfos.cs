/*
 * Carries a list of node definition strings as a JSON data contract; each entry is kept as a plain
 * string here. Converting to and from JSON is left to the Serialize and Deserialize helpers
 * inherited from JsonBase.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// ノード定義情報のリクエストクラスです
    /// </summary>
    [DataContract]
    public class JsonNodeInfos : JsonBase
    {
        /// <summary>
        /// ノード定義情報のリストを取得設定します
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string[] NodeInfos { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonNodeInfos GetObject(string inJsonString)
        {
            // The array comes back as whatever the JSON holds; nothing here checks its length or
            // entries.
            return Deserialize<JsonNodeInfos>(inJsonString);
        }

        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        /// <param name="inJsonNodeInfos">
        /// 取得元のＪＳＯＮ情報クラス
        /// </param>
        /// <returns>
        /// ＪＳＯＮ文字列
        /// </returns>
        public static string GetJsonString(JsonNodeInfos inJsonNodeInfos)
        {
            return Serialize<JsonNodeInfos>(inJsonNodeInfos);
        }
        #endregion
        
        #region 動作メソッド
        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        public override string GetJsonString()
        {
            // Same output as the static GetJsonString given this instance.
            return GetJsonString(this);
        }
        #endregion
    }
}
