using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// /api/task/StepSelect/UpdateのJSONデータ構成-次遷移Stepを決める条件判定Stepの個別設定値
    /// JSONデータ(要求、結果)
    /// </summary>
    [DataContract]
    public class JsonStepSelect_Update : JsonBase
    {
        #region #JsonBase関連staticメソッド

        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonStepSelect_Update GetObject(string inJsonString) { return Deserialize<JsonStepSelect_Update>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonStepSelect_Update"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonStepSelect_Update inJsonStepSelect_Update) { return Serialize<JsonStepSelect_Update>(inJsonStepSelect_Update); }

    #endregion

    #region #生成子(Public)

    /// <summary>
    /// 生成子
    /// </summary>
    public JsonStepSelect_Update()
    {
    }

    #endregion

        #region #IDEメンバー整理

#pragma warning disable CS1591

        /// <summary>
        /// プロパティ:Step_ForeignSelect.StepSelectType, Step_MultiSelect.StepSelectType
        /// 入力(未使用) 無効
        /// 出力(/api/Task/GetTransport) 必須
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonStepSelectTypeCode StepSelectType { get; set; }

        /// <summary>
        /// プロパティ:Step_ForeignSelect.StepSelectKey, Step_MultiSelect.StepSelectKey
        /// 入力(未使用) 無効
        /// 出力(/api/Task/GetTransport) 必須
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepSelectKey { get; set; }

    #pragma warning restore CS1591

        #endregion #IDEメンバー整理

        #region ========  オーバーライドメソッドの実装  ========

        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion ====  オーバーライドメソッドの実装  ========

    }// JsonStepSelect_Update
}
