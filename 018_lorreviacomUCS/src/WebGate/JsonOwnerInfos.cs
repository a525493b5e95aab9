/*
 * Carries a list of monitored-owner strings as a JSON data contract, converted to and from JSON by
 * the Serialize and Deserialize helpers inherited from JsonBase. The entries are kept as plain
 * strings and are not parsed here.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// 監視オーナー情報のリクエストクラスです
    /// </summary>
    [DataContract]
    public class JsonOwnerInfos : JsonBase
    {
        /// <summary>
        /// 監視オーナー情報のリストを取得設定します
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string[] OwnerInfos { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonOwnerInfos GetObject(string inJsonString)
        {
            // Returns what Deserialize yields; no check is made on the list or its entries.
            return Deserialize<JsonOwnerInfos>(inJsonString);
        }

        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        /// <param name="inJsonOwnerInfos">
        /// 取得元のＪＳＯＮ情報クラス
        /// </param>
        /// <returns>
        /// ＪＳＯＮ文字列
        /// </returns>
        public static string GetJsonString(JsonOwnerInfos inJsonOwnerInfos)
        {
            return Serialize<JsonOwnerInfos>(inJsonOwnerInfos);
        }
        #endregion
        
        #region 動作メソッド
        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        public override string GetJsonString()
        {
            // Gives the same text as calling the static GetJsonString with this instance.
            return GetJsonString(this);
        }
        #endregion
    }
}
