using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2021.09.24 [WD4H-632,WD4H-633,WD4H-634] - Taskのコピー作成　機能を実装する。
// 2021.10.29 [WD4H-655] - MODIFY the specifies that the string must conform to the specified format
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4/api/Operation/CopyTask /api/Organization/OwnerCD/Operation/Task/CopyTask の JSON データ（要求)
    /// </summary>
    [DataContract]
    public class JsonOperation_CopyTask : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonOperation_CopyTask GetObject(string inJsonString) { return Deserialize<JsonOperation_CopyTask>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonCopyTask"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonOperation_CopyTask inJsonCopyTask) { return Serialize<JsonOperation_CopyTask>(inJsonCopyTask); }


        /// <summary>
        /// コピー先の OwnerCD
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ToOwnerCD { get; set; }


        /// <summary>
        /// 新しいTaskで利用するTaskCD
        /// </summary>
        /// <param name="inNewTaskCD">新しいTaskで利用するTaskCD</param>
        /// <returns></returns>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string NewTaskCD { get; set; }

        /// <summary>
        /// 生成子
        /// </summary>
        public JsonOperation_CopyTask()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
