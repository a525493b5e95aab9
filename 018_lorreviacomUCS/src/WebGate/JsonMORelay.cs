/*
 * Carries an owner ID, an owner code and a node ID as a JSON data contract, converting in both
 * directions through the Serialize and Deserialize helpers inherited from JsonBase. All three
 * members are marked required and are left out of the output while they hold their default value,
 * null.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// 解析情報の JSON文字列操作クラスです
    /// </summary>
    [DataContract]
    public class JsonMORelay : JsonBase
    {
        /// <summary>
        /// オーナーＩＤを取得設定します
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerID { get; set; }

        /// <summary>
        /// オーナーコードを取得設定します
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerCD { get; set; }

        /// <summary>
        /// ノードＩＤを取得設定します
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NodeID { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonMORelay GetObject(string inJsonString)
        {
            // Hands the whole string to Deserialize; any parsing failure comes from JsonBase, not
            // from this class.
            return Deserialize<JsonMORelay>(inJsonString);
        }

        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        /// <param name="inJsonMoRelay">
        /// 取得元のＪＳＯＮ情報クラス
        /// </param>
        /// <returns>
        /// ＪＳＯＮ文字列
        /// </returns>
        public static string GetJsonString(JsonMORelay inJsonMoRelay)
        {
            return Serialize<JsonMORelay>(inJsonMoRelay);
        }
        #endregion
        
        #region 動作メソッド
        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        public override string GetJsonString()
        {
            // The override routes the instance through the static GetJsonString, so both calls
            // produce the same text.
            return GetJsonString(this);
        }
        #endregion
    }
}
