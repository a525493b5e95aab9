/*
 * Top-level API error message: one error code, value and description, plus an Errors array of
 * JsonBadRequestMember entries, serialized through JsonBase. The single-error constructors put the
 * same values at the top level and in the only array element. The array constructor copies the
 * first element's values to the top level.
 */
using System.Runtime.Serialization;

namespace lorrevia.com.Bridge.Json
{
    /// <summary>
    /// APIエラー情報
    /// </summary>
    public class JsonErrorInfo : JsonBase
    {
        /// <summary>
        /// JSON文字列からObjectを生成
        /// </summary>
        public static JsonErrorInfo GetObject ( string inJsonString ) { return Deserialize<JsonErrorInfo> ( inJsonString ); }
        /// <summary>
        /// Jsonerror情報からJSON文字列を生成
        /// </summary>
        public static string GetJsonString ( JsonErrorInfo inJsonError ) { return Serialize<JsonErrorInfo> ( inJsonError ); }
        public JsonErrorInfo ()
        {
            ErrorCD = string.Empty;
            ErrorValue = string.Empty;
            ErrorDescription = string.Empty;
            // An empty array rather than null, so Errors serializes as [] when there are no
            // errors.
            Errors = new JsonBadRequestMember[0];
        }
        public JsonErrorInfo ( string inErrorCD, string inErrorDescription )
        {
            ErrorCD = inErrorCD;
            ErrorDescription = inErrorDescription;

            // The top-level fields and the single entry carry the same code and description.
            Errors = new JsonBadRequestMember[1];
            Errors[0] = new JsonBadRequestMember ( inErrorCD, inErrorDescription );
        }
        public JsonErrorInfo ( string inErrorCD, string inErrorValue, string inErrorDescription )
        {
            ErrorCD = inErrorCD;
            ErrorValue = inErrorValue;
            ErrorDescription = inErrorDescription;

            Errors = new JsonBadRequestMember[1];
            Errors[0] = new JsonBadRequestMember ( inErrorCD, inErrorValue, inErrorDescription );
        }
        /// <summary>
        /// エラーの配列から生成
        /// </summary>
        public JsonErrorInfo ( JsonBadRequestMember[] inErrors )
        {
            // inErrors must not be null, because its Length is read next; the array is stored as
            // given, not copied.
            Errors = inErrors;
            if ( Errors.Length == 0 )
            {
                ErrorCD = string.Empty;
                ErrorValue = string.Empty;
                ErrorDescription = string.Empty;
                return;
            }

            // With several errors, the first one fills the top-level fields: two members with
            // codes E1 and E2 give ErrorCD E1.
            ErrorCD = Errors[0].ErrorCD;
            ErrorValue = Errors[0].ErrorValue;
            ErrorDescription = Errors[0].ErrorDescription;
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

        /// <summary>
        /// 複数エラー
        /// </summary>
        [DataMember] public JsonBadRequestMember[] Errors { get; set; }
    }
}
