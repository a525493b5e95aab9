using System;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1
// 2020.12.28 [ST4改良No.12] リリース2 - 他 - LB4 API

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4/api/Operation/ChangeStatus の JSON データ(要求、結果)
    /// </summary>
    [DataContract]
    public class JsonOperation_ChangeStatus : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonOperation_ChangeStatus GetObject(string inJsonString) { return Deserialize<JsonOperation_ChangeStatus>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonChangeScheduleTime"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonOperation_ChangeStatus inJsonChangeScheduleTime) { return Serialize<JsonOperation_ChangeStatus>(inJsonChangeScheduleTime); }



        /// <summary>
        /// 変更内容
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonChangeStatusFunctionCode ChangeStatusFunction { get; set; }

        /// <summary>
        /// 1970/01/01 00:00.00秒UTCからの経過ミリ秒
        /// <seealso cref="ChangeStatusFunction"/> 参照
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Int64? ScheduleTime { get; set; }

        /// <summary>
        /// ScheduleTimeプロパティのUTC日付時刻データ - Utility Process Only (Transfer Control)
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime ScheduleTime_UTCDateTime
        {
            // A null ScheduleTime reads as null. Whether a time is needed at all depends on
            // ChangeStatusFunction, which is the required member of this request.
            get { return GetUTCDateTime_Null(ScheduleTime); }
            // Setting a UTC time stores it as Unix milliseconds in ScheduleTime. For example,
            // 1970-01-01 00:00:01 UTC is stored as 1,000. Setting null removes the member from the
            // serialized output.
            set { ScheduleTime = GetTimeNumber_Null(value); }
        }
        // ※ ISO 8601 の日付時刻データの方式で指示してくる LB4 API コール子を実装する場合、
        //     コール子側のプログラムですぐ ScheduleTime プロパティ(Unix ms)に変換すること。
        //     具体的には、コール子は ISO 8601 で受け取り、UTCDateTimeData クラスインスタンスを GetISO8601String_UTC メソッドで
        //     文字列化した後、UTCDateTimeData クラスインスタンスを ParseISO8601UTCString メソッドで復元し、
        //     UTCDateTimeData.GetUnixTime_Nullable メソッドで ScheduleTime プロパティに変換しておくこと。
        //     ↑ 変数が変わらないように。

        /// <summary>
        /// 処理成功と認識してくれるReturn_CD
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? CompleteReturnCD { get; set; }



        /// <summary>
        /// 生成子
        /// </summary>
        public JsonOperation_ChangeStatus()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
