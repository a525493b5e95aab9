using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// /api/task/StepRelay/UpdateのJSONデータ構成-中継Step(次Stepの判定前に置かれるStep)の個別設定値
    /// JSONデータ(要求、結果)
    /// </summary>
    [DataContract]
    public class JsonStepRelay_Update : JsonBase
    {
        #region #JsonBase関連staticメソッド

        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonStepRelay_Update GetObject(string inJsonString) { return Deserialize<JsonStepRelay_Update>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonStepRelay_Update"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonStepRelay_Update inJsonStepRelay_Update) { return Serialize<JsonStepRelay_Update>(inJsonStepRelay_Update); }

    #endregion

    #region #生成子(Public)

    /// <summary>
    /// 生成子
    /// </summary>
    public JsonStepRelay_Update()
    {
    }

    #endregion

    #region #IDEメンバー整理

#pragma warning disable CS1591

        /// <summary>
        /// プロパティ:Step_MultiSelect.SelectReturnCDs
        /// 入力(未使用) 無効
        /// 出力(/api/Task/GetTransport) 条件付き
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] SelectReturnCDs { get; set; }

    #pragma warning restore CS1591

        #endregion #IDEメンバー整理

        #region ========  オーバーライドメソッドの実装  ========

        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion ====  オーバーライドメソッドの実装  ========

    }// JsonStepRelay_Update
}
