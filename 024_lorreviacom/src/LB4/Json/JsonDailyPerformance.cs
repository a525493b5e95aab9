/*
 * JSON record of one day's usage figures: a date string plus step, module and transfer counters,
 * with a second set of counters suffixed Type2. Every member is marked required. The static
 * GetJsonString and GetObject convert through JsonBase's Serialize and Deserialize.
 */
using lorrevia.com.Bridge.Json;

using System.Runtime.Serialization;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonDailyPerformance : JsonBase
    {
        #region Getter/Setter

        /// <summary>
        /// JsonDailyPerformance 変換（Object⇒Json）
        /// </summary>
        /// <param name="inJsonDailyPerformance"></param>
        /// <returns></returns>
        public static string GetJsonString(JsonDailyPerformance inJsonDailyPerformance) { return Serialize(inJsonDailyPerformance); }

        /// <summary>
        /// JsonDailyPerformance インスタンス生成（Json⇒Object）
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonDailyPerformance GetObject(string inJsonString) { return Deserialize<JsonDailyPerformance>(inJsonString); }

        #endregion Getter/Setter


        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        public JsonDailyPerformance()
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
        /// The date is kept as a plain string and not parsed here. It is marked not to emit its
        /// default, so a null date is left out even though the member is required.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PerformanceDate { get; set; }

        /// <summary>
        /// The counters are marked to be emitted even when zero, so a day with no activity still
        /// shows explicit zeros.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int OwnerStepCount { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int CenterStepCount { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int PublicModuleCount { get; set; }

        /// <summary>
        /// The Type2 trio mirrors the first three counters, field for field.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int OwnerStepCount_Type2 { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int CenterStepCount_Type2 { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int PublicModuleCount_Type2 { get; set; }

        /// <summary>
        /// The three sizes are long, so totals beyond the int range fit.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long DataUploadSize { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long DataDownloadSize { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long ModuleDownloadSize { get; set; }

        #endregion プロパティ
    }
}
