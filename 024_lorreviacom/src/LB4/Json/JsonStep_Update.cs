/*
 * Describes the JSON body for changing an existing step. Unlike the insert contract, every member
 * here, StepName and the four timeout minutes included, is optional and nullable, so a key absent
 * from the request stays null and can be told apart from an explicit 0, false or empty value.
 * There are no ModuleType or ModuleKey properties, so such keys in the input are not read into
 * this class. GetObject and the static and instance GetJsonString methods move instances to and
 * from JSON through JsonBase. ScriptText_String and AcceptReturnCDsString give non-serialized
 * views of the ScriptText and AcceptReturnCDs arrays.
 */
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// StepInstance登録時のJson入力定義項目
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class JsonStep_Update : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Jsonをコンストラクトします。
        /// </summary>
        /// <param name="inJsonString">パースするJson文字列</param>
        public static JsonStep_Update GetObject(string inJsonString)
        {
            // No member here is IsRequired, so even an empty JSON object parses, giving an
            // instance whose serialized properties are all null. Callers have to treat null as
            // "not given" rather than as a value to store.
            return lorrevia.com.Bridge.Json.JsonBase.Deserialize<JsonStep_Update>(inJsonString);
        }

        /// <summary>
        /// JsonStep_Updateインスタンスを直列化します
        /// </summary>
        /// <param name="inJsonStep_Update">直列化するJsonTaskインスタンス</param>
        public static string GetJsonString(JsonStep_Update inJsonStep_Update)
        {
            // Members holding null are omitted, except CompleteExpression and AbortExpression,
            // whose EmitDefaultValue true keeps them in the output even when null. For example, an
            // instance with only StepName set is written with three keys: StepName,
            // CompleteExpression and AbortExpression. The four timeouts here are int?, so unlike
            // the insert contract they disappear from the output when unset rather than showing 0.
            return lorrevia.com.Bridge.Json.JsonBase.Serialize<JsonStep_Update>(inJsonStep_Update);
        }

        /// <summary>
        /// JsonStep_Updateの新しいインスタンスを構成します。
        /// </summary>
        public JsonStep_Update()
        {
        }
        
        #region " 派生クラスにオーバーライドが必要なメソッド群 "

        /// <summary>
        /// Json文字列を作成します。
        /// </summary>
        public override string GetJsonString()
        {
            // The single argument resolves to the static GetJsonString(JsonStep_Update), not to
            // this override, so there is no recursion. Code holding a JsonBase reference gets this
            // class's JSON through it.
            return GetJsonString(this);
        }
        #endregion

        #region " StepCD プロパティ "
        
        /// <summary>
        /// ステップコードを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string StepCD { get; set; }

        #endregion

        #region " StepName プロパティ "
        
        /// <summary>
        /// ステップ名を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string StepName { get; set; }

        #endregion
        
        #region " AgentType プロパティ "
        
        /// <summary>
        /// エージェント種別を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonAgentTypeCode? AgentType { get; set; }

        #endregion

        #region " ModulePath プロパティ "
        
        /// <summary>
        /// モジュールパスを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string ModulePath { get; set; }

        #endregion

        #region " ScriptText
        
        /// <summary>
        /// スクリプト本文を行毎に取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
             EmitDefaultValue = false
            ,IsRequired       = false)]
        public string[] ScriptText { get; set; }

        #endregion

        #region " ScriptText_String "

        /// <summary>
        /// スクリプト本文を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public string ScriptText_String
        {
            // Reading merges the ScriptText lines into one string through MergeScriptStrings on
            // each access. The result reflects ScriptText as it is now, including the null it
            // keeps when the request omitted it.
            get
            {
                return lorrevia.com.Bridge.Common.Code_LB4ScriptText.MergeScriptStrings(this.ScriptText);
            }
            // Writing splits the given text with SplitScriptText and replaces ScriptText entirely.
            // Setting this property therefore also marks ScriptText as given, since the serialized
            // array is no longer null unless SplitScriptText returns null.
            set
            {
                this.ScriptText = lorrevia.com.Bridge.Common.Code_LB4ScriptText.SplitScriptText(value);
            }
        }
        #endregion

        #region " ScriptType プロパティ "
        
        /// <summary>
        /// スクリプト種別を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

        #endregion
        
        #region " Arguments プロパティ "

        /// <summary>
        /// 引数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string Arguments { get; set; }

        #endregion

        #region " LockAdd_Arguments プロパティ "

        /// <summary>
        /// 引数がInsertの継続設定なら下位は自動設定された値を使用し、今後引数が追加されても上位は自動追加しないかを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? LockAdd_Arguments { get; set; }

        #endregion

        #region " EnvironmentVariables プロパティ "

        /// <summary>
        /// 環境変数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        #endregion

        #region " LockAdd_EnvironmentVariables プロパティ "

        /// <summary>
        /// 環境変数がInsertの継続設定なら下位は自動設定された値を使用し、今後環境変数が追加されても上位は自動追加しないかを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? LockAdd_EnvironmentVariables { get; set; }

        #endregion

        #region " StartPendingTimeMinutes プロパティ "

        /// <summary>
        ///  モジュールの実行待機時間（0分から14日分（分で指定））を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int? StartPendingTimeMinutes { get; set; }

        #endregion

        #region " StandardOutputEncoding プロパティ "

        /// <summary>
        /// 標準出力文字エンコードを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonConsoleEncodingCode? StandardOutputEncoding { get; set; }

        #endregion

        #region " StandardErrorOutputEncoding プロパティ "

        /// <summary>
        /// 標準エラー出力文字エンコードを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonConsoleEncodingCode? StandardErrorOutputEncoding { get; set; }

        #endregion

        #region " AcceptReturnCDs プロパティ "
        
        /// <summary>
        /// 正常終了戻り値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int[] AcceptReturnCDs { get; set; }

        #endregion

        #region " AcceptReturnCDsString プロパティ"
        
        /// <summary>
        /// 正常終了戻り値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public string AcceptReturnCDsString
        {
            // The property is read-only and excluded from JSON. It presents AcceptReturnCDs as one
            // string for callers that need text.
            get
            {
                // MergeCSVString runs on every read. AcceptReturnCDs is null when the request left
                // it out, and the resulting text in that case is decided by MergeCSVString.
                return lorrevia.com.Bridge.Common.Code_LB4BaseInts.MergeCSVString(this.AcceptReturnCDs);
            }
        }
        #endregion

        #region " CompleteExpression プロパティ "
        
        /// <summary>
        /// 終了判定条件を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // nullを空文字としても使うため、nullを残さずに出力する
            IsRequired       = false)]
        public string CompleteExpression { get; set; }

        #endregion

        #region " AbortExpression プロパティ "
        
        /// <summary>
        /// アボート判定条件を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // nullを空文字としても使うため、nullを残さずに出力する
            IsRequired       = false)]
        public string AbortExpression { get; set; }

        #endregion

        #region " CheckStandardErrorOutput プロパティ "
        
        /// <summary>
        /// エラー出力確認を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? CheckStandardErrorOutput { get; set; }

        #endregion

        #region " WaitingTimeoutMinutes_1st プロパティ "
        
        /// <summary>
        ///  初回待機タイムアウト値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int? WaitingTimeoutMinutes_1st { get; set; }

        #endregion
        
        #region " WaitingTimeoutMinutes_Repeat プロパティ "
        
        /// <summary>
        /// 再実行待機タイムアウト値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int? WaitingTimeoutMinutes_Repeat { get; set; }
        
        #endregion

        #region " RunningTimeoutMinutes_1st プロパティ "
        
        /// <summary>
        ///  初回実行タイムアウト値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int? RunningTimeoutMinutes_1st { get; set; }

        #endregion
        
        #region " RunningTimeoutMinutes_Repeat プロパティ "
        
        /// <summary>
        /// 再実行実行タイムアウト値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int? RunningTimeoutMinutes_Repeat { get; set; }

        #endregion

        #region " ShutdownRequest プロパティ "
        
        /// <summary>
        /// シャットダウン要求を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }

        #endregion

        #region " AccessKeyID プロパティ "
        
        /// <summary>
        /// Linuxモジュールを実行／中止する権限があるLinuxコンピュータのユーザーIDを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string AccessKeyID { get; set; }

        #endregion

        #region " AccessKeyPassword プロパティ "
        
        /// <summary>
        /// Linuxモジュールを実行／中止する権限があるLinuxコンピュータのユーザーログオンパスワードを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string AccessKeyPassword { get; set; }

        #endregion

        #region " DataDownload プロパティ "

        /// <summary>
        /// データダウンロードフラグを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? DataDownload { get; set; }

        #endregion

        #region " DataUpload プロパティ "
        
        /// <summary>
        /// アップロードデータディレクトリを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? DataUpload { get; set; }

        #endregion


        #region " TargetTags プロパティ "
        
        /// <summary>
        /// タグ名を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string[] TargetTags { get; set; }

        #endregion

        #region " LockAdd_TargetTags プロパティ "

        /// <summary>
        /// タグがInsertの継続設定なら下位は自動設定された値を使用し、今後タグが追加されても上位は自動追加しないかを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? LockAdd_TargetTags { get; set; }

        #endregion
        
        #region " TargetNodeCDs プロパティ "
        
        /// <summary>
        ///  ノード名を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string[] TargetNodeCDs { get; set; }

        #endregion

        #region " LockAdd_TargetNodeCDs プロパティ "

        /// <summary>
        /// ノード名がInsertの継続設定なら下位は自動設定された値を使用し、今後ノード名が追加されても上位は自動追加しないかを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? LockAdd_TargetNodeCDs { get; set; }

        #endregion

        #region " NextSteps プロパティ "
        
        /// <summary>
        /// 連絡先ステップ情報を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonStep_RelayInfo[] NextSteps { get; set; }

        #endregion
    }
}
