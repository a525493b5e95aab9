using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// モジュール管理情報 要素
    /// </summary>
    [DataContract]
    public class JsonLibrary : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonLibrary GetObject(string inJsonString) { return Deserialize<JsonLibrary>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonLibrary"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonLibrary inJsonLibrary) { return Serialize<JsonLibrary>(inJsonLibrary); }


        /// <summary>
        /// モジュール数
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int ModuleCount { get; set; }

        //// ※モジュール数は、Status="Deleted" を除く。

        /// <summary>
        /// モジュールのバージョン数
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int ModuleVersionCount { get; set; }

        /// <summary>
        /// モジュール管理ファイルの合計容量
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public long LibrarySize { get; set; }

        //// ※バイト数単位

        /// <summary>
        /// モジュール管理ファイルの最大許容容量
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public long MaximumLibrarySize { get; set; }

        //// ※バイト数単位


        /// <summary>
        /// 生成子
        /// </summary>
        public JsonLibrary()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }
}
