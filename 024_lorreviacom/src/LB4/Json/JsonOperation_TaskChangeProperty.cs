using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1
// 2020.12.28 [ST4改良No.12] リリース2 - 他 - LB4 API
// 2021.02.16 [WD4S-10312] Developing a function that executes a set number of Tasks (Series No)
// 2021.10.18 [WD4H-650, WD4H-651] 実行中のタスクの情報を変更する機能を実装する。
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4/api/Operation/ChangeProperty//api/Operation/Task/ChangeProperty の JSON データ(要求、結果)
    /// </summary>
    [DataContract]
    public class JsonOperation_TaskChangeProperty : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonOperation_TaskChangeProperty GetObject(string inJsonString) { return Deserialize<JsonOperation_TaskChangeProperty>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonChangeScheduleTime"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonOperation_TaskChangeProperty inJsonChangeScheduleTime) { return Serialize<JsonOperation_TaskChangeProperty>(inJsonChangeScheduleTime); }


        
        /// <summary>
        /// 同じ構成のタスクを処理する場合の制御内容(SameTaskControl)
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonSameTaskControlCode? SameTaskControl  { get; set; }


       /// <summary>
        /// タスクの一時停止設定時間(分)
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? PauseSettingTimeMinutes  { get; set; }

        /// <summary>
        /// 生成子
        /// </summary>
        public JsonOperation_TaskChangeProperty()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
