/*
 * Carries a count of owner endpoint definitions together with the list of definition strings,
 * converted to and from JSON through the Serialize and Deserialize helpers inherited from
 * JsonBase.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// オーナーエンドポイント定義の JSON文字列操作クラスです
    /// </summary>
    [DataContract]
    public class JsonOwnerEndpoints : JsonBase
    {
        /// <summary>
        /// オーナーエンドポイント定義数を取得設定します
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int EndpointDefineNumber { get; set; }

        /// <summary>
        /// オーナーエンドポイント定義情報のリストを取得設定します
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string[] EndpointInfos { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonOwnerEndpoints GetObject(string inJsonString)
        {
            // Nothing here ties EndpointDefineNumber to the length of EndpointInfos; a caller that
            // needs them to agree has to compare them after deserializing.
            return Deserialize<JsonOwnerEndpoints>(inJsonString);
        }

        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        /// <param name="inJsonOwnerEndpoints">
        /// 取得元のＪＳＯＮ情報クラス
        /// </param>
        /// <returns>
        /// ＪＳＯＮ文字列
        /// </returns>
        public static string GetJsonString(JsonOwnerEndpoints inJsonOwnerEndpoints)
        {
            // Serializes the count and list as they stand; the count is not recomputed from the
            // list.
            return Serialize<JsonOwnerEndpoints>(inJsonOwnerEndpoints);
        }
        #endregion
        
        #region 動作メソッド
        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        public override string GetJsonString()
        {
            // Delegates to the static overload with this instance.
            return GetJsonString(this);
        }
        #endregion
    }
}
