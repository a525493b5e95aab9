using System;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1
// 2020.12.28 [ST4改良No.12] リリース2 - 他 - LB4 API

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4/api/Operation/ChangeScheduleTime//api/Operation/Task/ChangeScheduleTime の JSON データ(要求、結果)
    /// </summary>
    [DataContract]
    public class JsonOperation_ChangeScheduleTime : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonOperation_ChangeScheduleTime GetObject(string inJsonString) { return Deserialize<JsonOperation_ChangeScheduleTime>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonChangeScheduleTime"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonOperation_ChangeScheduleTime inJsonChangeScheduleTime) { return Serialize<JsonOperation_ChangeScheduleTime>(inJsonChangeScheduleTime); }


        /// <summary>
        /// 1970/01/01 00:00.00秒UTCからの経過ミリ秒
        /// (ChangeScheduleTime - Request)
        /// (ChangeScheduleTime - Result のレスポンスにはこのメンバーは含まれない)
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Int64? ScheduleTime { get; set; }

        /// <summary>
        /// ScheduleTimeプロパティのUTC日付時刻データ - Utility Process Only (Transfer Control)
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime ScheduleTime_UTCDateTime
        {
            // This returns null when ScheduleTime is absent, so an omitted time never turns into
            // the 1970 epoch. ScheduleTime is Unix milliseconds in UTC: 60,000 means 1970-01-01
            // 00:01:00 UTC.
            get { return GetUTCDateTime_Null(ScheduleTime); }
            // This writes through to ScheduleTime, the only time member that is serialized.
            // Because of EmitDefaultValue = false, a null here leaves the field out of the JSON
            // entirely.
            set { ScheduleTime = GetTimeNumber_Null(value); }
        }
        // ※ ISO 8601 の日付時刻データの方式で指示してくる LB4 API コール子を実装する場合、
        //     コール子側のプログラムですぐ ScheduleTime プロパティ(Unix ms)に変換すること。
        //     具体的には、コール子は ISO 8601 で受け取り、UTCDateTimeData クラスインスタンスを GetISO8601String_UTC メソッドで
        //     文字列化した後、UTCDateTimeData クラスインスタンスを ParseISO8601UTCString メソッドで復元し、
        //     UTCDateTimeData.GetUnixTime_Nullable メソッドで ScheduleTime プロパティに変換しておくこと。
        //     ↑ 変数が変わらないように。

        /// <summary>
        /// 生成子
        /// </summary>
        public JsonOperation_ChangeScheduleTime()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }



    }

}
