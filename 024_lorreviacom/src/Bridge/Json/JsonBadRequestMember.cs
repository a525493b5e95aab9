/*
 * Describes one error entry (code, value and description) sent as JSON, alone or inside
 * JsonErrorInfo.Errors. The static helpers go through JsonBase's DataContractJsonSerializer
 * methods, and Compare orders entries by error code ignoring case.
 */
using System.Runtime.Serialization;

namespace lorrevia.com.Bridge.Json
{
    /// <summary>
    /// APIエラー情報
    /// </summary>
    public class JsonBadRequestMember : JsonBase
    {
        /// <summary>
        /// JSON文字列からObjectを生成
        /// </summary>
        public static JsonBadRequestMember GetObject ( string inJsonString ) { return Deserialize<JsonBadRequestMember> ( inJsonString ); }
        /// <summary>
        /// Jsonerror情報からJSON文字列を生成
        /// </summary>
        public static string GetJsonString ( JsonBadRequestMember inJsonError ) { return Serialize<JsonBadRequestMember> ( inJsonError ); }
        /// <summary>
        /// Jsonerror情報の比較
        /// </summary>
        public static int Compare ( JsonBadRequestMember inX, JsonBadRequestMember inY ) { return string.Compare ( inX.ErrorCD, inY.ErrorCD, true ); }
        /// <summary>
        /// Every constructor sets unused strings to string.Empty, so serialized members show empty
        /// strings rather than null.
        /// </summary>
        public JsonBadRequestMember ()
        {
            ErrorCD = string.Empty;
            ErrorValue = string.Empty;
            ErrorDescription = string.Empty;
        }
        public JsonBadRequestMember ( string inErrorCD, string inErrorDescription )
        {
            ErrorCD = inErrorCD;
            ErrorValue = string.Empty;
            ErrorDescription = inErrorDescription;
        }
        public JsonBadRequestMember ( string inErrorCD, string inErrorValue, string inErrorDescription )
        {
            ErrorCD = inErrorCD;
            ErrorValue = inErrorValue;
            ErrorDescription = inErrorDescription;
        }

        /// <summary>
        /// JSON文字列の取得
        /// </summary>
        public override string GetJsonString () { return GetJsonString ( this ); }

        /// <summary>
        /// エラーコード
        /// </summary>
        [DataMember] public string ErrorCD { get; set; }
        /// <summary>
        /// エラー値
        /// </summary>
        [DataMember] public string ErrorValue { get; set; }
        /// <summary>
        /// エラー説明
        /// </summary>
        [DataMember] public string ErrorDescription { get; set; }
    }
}
