/*
 * Carries the result code of a monitor log write as a JSON data contract. It turns a string into
 * an instance and an instance back into a string through the Serialize and Deserialize helpers
 * inherited from JsonBase.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.WebGate
{
    /// <summary>
    /// 監視ログ保存の結果情報クラスです
    /// </summary>
    [DataContract]
    public class JsonMonitorRecords_Result : JsonBase
    {
        /// <summary>
        /// 戻りコードを取得設定します
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public WriteMonitorReturnCode ReturnCD { get; set; }

        #region JSON文字列作成
        /// <summary>
        /// ＪＳＯＮ文字列から情報クラスを作成します
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonMonitorRecords_Result GetObject(string inJsonString)
        {
            // Parsing, and any failure on malformed text, is left to Deserialize in JsonBase.
            return Deserialize<JsonMonitorRecords_Result>(inJsonString);
        }

        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        /// <param name="inJsonMonitorRecords">
        /// 取得元のＪＳＯＮ情報クラス
        /// </param>
        /// <returns>
        /// ＪＳＯＮ文字列
        /// </returns>
        public static string GetJsonString(JsonMonitorRecords_Result inJsonMonitorRecords)
        {
            return Serialize<JsonMonitorRecords_Result>(inJsonMonitorRecords);
        }
        #endregion
        
        #region 動作メソッド
        /// <summary>
        /// 解析情報のＪＳＯＮ文字列を取得します
        /// </summary>
        public override string GetJsonString()
        {
            // Delegates to the static overload, so the instance and static forms give identical
            // JSON.
            return GetJsonString(this);
        }
        #endregion
    }
}
