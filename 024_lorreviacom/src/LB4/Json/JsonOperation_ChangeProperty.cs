using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1
// 2020.12.28 [ST4改良No.12] リリース2 - 他 - LB4 API
// 2021.01.29 [WD4S-10189] 対象Node条件・実行日時予約時間帯条件・対象Tag条件と日毎時刻設定とが連動しない不具合改修
// 2021.06.04 [WD4H-616] 概要　MODIFY API Redmine #7439 Step_Monitor.Arguments120 to 200 chars (Webix V6?v 7?)
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4/api/Operation/ChangeProperty/api/Organization/OwnerCD/Operation/Task/ChangeProperty の JSON データ(要求、結果)
    /// </summary>
    [DataContract]
    public class JsonOperation_ChangeProperty : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonOperation_ChangeProperty GetObject(string inJsonString) { return Deserialize<JsonOperation_ChangeProperty>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonChangeScheduleTime"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonOperation_ChangeProperty inJsonChangeScheduleTime) { return Serialize<JsonOperation_ChangeProperty>(inJsonChangeScheduleTime); }


        /// <summary>
        /// スクリプトファイルのフルパス
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModulePath { get; set; }

        /// <summary>
        /// スクリプトテキスト.
        /// 全角文字は、原則サポートしない。
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] ScriptText { get; set; }

        /// <summary>
        /// ScriptText プロパティの文字列表現
        /// </summary>
        [IgnoreDataMember]
        public string ScriptText_String
        {
            // Reading joins the ScriptText lines into one string, and writing splits a string back
            // into lines. Round-trip behaviour, including null and empty text, depends on the
            // Code_LB4ScriptText helpers.
            get { return Code_LB4ScriptText.MergeScriptStrings(this.ScriptText); }
            // Setting this replaces the serialized ScriptText array. The string form itself is
            // never sent, because it is marked IgnoreDataMember.
            set { this.ScriptText = Code_LB4ScriptText.SplitScriptText(value); }
        }


        /// <summary>
        /// スクリプトの種類
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

        /// <summary>
        /// コマンド引数.
        /// 全角文字は、原則サポートしない。
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string Arguments { get; set; }


        /// <summary>
        /// 環境変数．ALL_STEP_ENV とは、ALL_STEP_ENV に指定した値で上書き可能
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        /// <summary>
        /// 処理成功と認識するリターンコード
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] AcceptReturnCDs { get; set; }

        /// <summary>
        /// AcceptReturnCDs  プロパティの文字列表現
        /// </summary>
        [IgnoreDataMember]
        public string AcceptReturnCDsString { get { return Code_LB4BaseInts.MergeCSVString(this.AcceptReturnCDs); } }

        /// <summary>
        /// 処理終了と認識してくれる条件式
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string CompleteExpression { get; set; }

        /// <summary>
        /// 処理中断指示 条件式
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string AbortExpression { get; set; }


        /// <summary>
        /// 標準エラー出力をチェックする場合 true
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? CheckStandardErrorOutput { get; set; }


        /// <summary>
        /// 機械停止 要求
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }


        /// <summary>
        /// AccessKeyID
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AccessKeyID { get; set; }

        /// <summary>
        /// AccessKeyPassword
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AccessKeyPassword { get; set; }


        /// <summary>
        /// Executable起動タイムアウト時間
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? StartPendingTimeMinutes { get; set; }

        /// <summary>
        /// 起動待ちタイムアウト時間(初回)
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? WaitingTimeoutMinutes_1st { get; set; }

        /// <summary>
        /// 起動待ちタイムアウト時間(二回目以降)
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? WaitingTimeoutMinutes_Repeat { get; set; }

        /// <summary>
        /// 実行中タイムアウト時間(初回)
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? RunningTimeoutMinutes_1st { get; set; }

        /// <summary>
        /// 実行中タイムアウト時間(二回目以降)
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? RunningTimeoutMinutes_Repeat { get; set; }



        /// <summary>
        /// 対象Tag
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] TargetTags { get; set; }

        /// <summary>
        /// 対象NodeSetting
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] TargetNodeCDs { get; set; }



        /// <summary>
        /// 生成子
        /// </summary>
        public JsonOperation_ChangeProperty()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
