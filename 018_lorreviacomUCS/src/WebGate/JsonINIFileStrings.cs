using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// INIファイルのダウンロード情報クラスです
    /// </summary>
    /// <remarks>Written from UCSWebProxy, its only caller. Zero and false are legal
    /// answers here, so the members keep their default values in the JSON.</remarks>
    [DataContract]
    public class JsonINIFileStrings : JsonBase
    {
        /// <summary>
        /// INIファイルのアップロード番号を取得設定します
        /// </summary>
        [DataMember(IsRequired = true)]
        public int INIFileUploadNumber { get; set; }

        /// <summary>
        /// INIファイル文字列のリストを取得設定します
        /// </summary>
        [DataMember(IsRequired = true)]
        public string[] INIFileStrings { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        public static JsonINIFileStrings GetObject(string inJsonString)
        {
            return Deserialize<JsonINIFileStrings>(inJsonString);
        }

        /// <summary>
        /// 情報クラスのＪＳＯＮ文字列を取得します
        /// </summary>
        public static string GetJsonString(JsonINIFileStrings inJsonINIFileStrings)
        {
            return Serialize<JsonINIFileStrings>(inJsonINIFileStrings);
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
