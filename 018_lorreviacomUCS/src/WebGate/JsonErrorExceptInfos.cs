using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// エラー除外条件の情報クラスです
    /// </summary>
    /// <remarks>Written from UCSWebProxy, its only caller. Zero and false are legal
    /// answers here, so the members keep their default values in the JSON.</remarks>
    [DataContract]
    public class JsonErrorExceptInfos : JsonBase
    {
        /// <summary>
        /// 監視定義番号を取得設定します
        /// </summary>
        [DataMember(IsRequired = true)]
        public int DefineNumber { get; set; }

        /// <summary>
        /// エラー除外条件文字列(BSTRX Base64Extension)を取得設定します
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ErrorExceptString { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        public static JsonErrorExceptInfos GetObject(string inJsonString)
        {
            return Deserialize<JsonErrorExceptInfos>(inJsonString);
        }

        /// <summary>
        /// 情報クラスのＪＳＯＮ文字列を取得します
        /// </summary>
        public static string GetJsonString(JsonErrorExceptInfos inJsonErrorExceptInfos)
        {
            return Serialize<JsonErrorExceptInfos>(inJsonErrorExceptInfos);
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
