using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// 監視定義番号の情報クラスです
    /// </summary>
    /// <remarks>Written from UCSWebProxy, its only caller. Zero and false are legal
    /// answers here, so the members keep their default values in the JSON.</remarks>
    [DataContract]
    public class JsonDefineNumbers : JsonBase
    {
        /// <summary>
        /// INIファイルのアップロード番号を取得設定します
        /// </summary>
        [DataMember(IsRequired = true)]
        public int INIFileUploadNumber { get; set; }

        /// <summary>
        /// 自ノードの監視定義番号(エラー条件,エラー除外条件)を取得設定します
        /// </summary>
        [DataMember(IsRequired = true)]
        public int[] NodeDefineNumbers { get; set; }

        /// <summary>
        /// 自社の監視定義番号(エラー条件,エラー除外条件)を取得設定します
        /// </summary>
        [DataMember(IsRequired = true)]
        public int[] OwnerDefineNumbers { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        public static JsonDefineNumbers GetObject(string inJsonString)
        {
            return Deserialize<JsonDefineNumbers>(inJsonString);
        }

        /// <summary>
        /// 情報クラスのＪＳＯＮ文字列を取得します
        /// </summary>
        public static string GetJsonString(JsonDefineNumbers inJsonDefineNumbers)
        {
            return Serialize<JsonDefineNumbers>(inJsonDefineNumbers);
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
