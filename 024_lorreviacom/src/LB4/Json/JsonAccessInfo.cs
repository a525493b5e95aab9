/*
 * JSON shape for access information, with four optional strings: an access key, a secret access
 * key, a system name and a bucket name. The static GetJsonString and GetObject convert through
 * JsonBase's Serialize and Deserialize, and the instance GetJsonString forwards to the static one.
 */
using lorrevia.com.Bridge.Json;

using System.Runtime.Serialization;

namespace lorrevia.com.LB4.Json
{
    public class JsonAccessInfo : JsonBase
    {
        #region Getter/Setter

        /// <summary>
        /// JsonAccessInfo 変換（Object⇒Json）
        /// </summary>
        /// <param name="inJsonAccessInfo"></param>
        /// <returns></returns>
        public static string GetJsonString(JsonAccessInfo inJsonAccessInfo) { return Serialize(inJsonAccessInfo); }

        /// <summary>
        /// JsonAccessInfo インスタンス生成（Json⇒Object）
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonAccessInfo GetObject(string inJsonString) { return Deserialize<JsonAccessInfo>(inJsonString); }

        #endregion Getter/Setter


        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        public JsonAccessInfo()
        {
        }

        #endregion コンストラクター

        #region serialize methods

        /// <summary>
        /// Object -> Json 文字列
        /// </summary>
        /// <returns></returns>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion serialize methods

        #region プロパティ
        /// <summary>
        /// Each member is optional and marked not to be emitted at its default, so an unset value
        /// is left out of the JSON rather than written as null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKey { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string SecretAccessKey { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string SystemName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string BucketName { get; set; }

        #endregion プロパティ
    }
}
