/*
 * Describes the JSON body accepted when a step is registered, as a data contract whose properties
 * are read from and written to JSON through the shared JsonBase helpers. GetObject turns a JSON
 * string into an instance, and the static and instance GetJsonString methods turn an instance back
 * into a string, so callers parse, read or adjust properties, then serialize again. StepName,
 * ModuleType and the four timeout minutes are IsRequired. Every other member is a nullable or
 * reference type with EmitDefaultValue false, so a value absent from the input stays null and is
 * left out when written again. ScriptText_String and AcceptReturnCDsString sit outside the
 * contract and only give other views of two array members.
 */
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// StepInstance登録時のJson入力定義項目
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class JsonStep_Insert : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Jsonをコンストラクトします。
        /// </summary>
        /// <param name="inJsonString">パースするJson文字列</param>
        public static JsonStep_Insert GetObject(string inJsonString)
        {
            // The type argument must name this class, because the base class builds its serializer
            // from the generic type; a different type would read a different contract. A missing
            // IsRequired member, such as StepName or any of the four timeout minutes,
            // makes deserialization fail rather than leaving a default.
            return lorrevia.com.Bridge.Json.JsonBase.Deserialize<JsonStep_Insert>(inJsonString);
        }

        /// <summary>
        /// JsonStep_Insertインスタンスを直列化します
        /// </summary>
        /// <param name="inJsonStep_Insert">直列化するJsonTaskインスタンス</param>
        public static string GetJsonString(JsonStep_Insert inJsonStep_Insert)
        {
            // The generic argument must stay JsonStep_Insert so the serializer works from this
            // class's DataMember attributes; only properties tagged DataMember take part, and the
            // IgnoreDataMember helpers are skipped. Under the data-contract rules, optional
            // members that are null do not appear in the output. ModuleType and the four timeout
            // integers carry EmitDefaultValue true, so they are written even when they hold 0 or
            // the enum's default. For example, a new instance with only StepName set is written
            // with StepName, ModuleType, CompleteExpression, AbortExpression and the four
            // timeouts, each timeout as 0.
            return lorrevia.com.Bridge.Json.JsonBase.Serialize<JsonStep_Insert>(inJsonStep_Insert);
        }

        /// <summary>
        /// JsonStep_Insertの新しいインスタンスを構成します。
        /// </summary>
        public JsonStep_Insert()
        {
        }
        
        #region " 派生クラスにオーバーライドが必要なメソッド群 "

        /// <summary>
        /// Json文字列を作成します。
        /// </summary>
        public override string GetJsonString()
        {
            // The one argument makes overload resolution pick the static
            // GetJsonString(JsonStep_Insert) above rather than this parameterless override, so the
            // call does not recurse. This override lets code that holds the object only as a
            // JsonBase get the JSON for a step without knowing its concrete type.
            return GetJsonString(this);
        }
        #endregion

        #region " StepCD プロパティ "
        
        /// <summary>
        /// ステップコードを取得または設定します。
        /// (なし時は新規ステップとして採番)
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
            IsRequired       = true)]
        public string StepName { get; set; }

        #endregion

        #region " ModuleType プロパティ "
        
        /// <summary>
        /// モジュール種別を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // Json型列挙子に対し、Empty決め打ちで値出力
            IsRequired       = true)]
        public JsonModuleTypeCode ModuleType { get; set; }

        #endregion

        #region " AgentType プロパティ "

        /// <summary>
        /// エージェント種別を取得または設定します。
        /// (ModuleType専用。なし時はマスターの[DATBF]）依存時間連携基本情報.エージェント種別）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonAgentTypeCode? AgentType { get; set; }

        #endregion

        #region " ModuleKey プロパティ "

        /// <summary>
        /// モジュール（モジュールの格納場所）を取得または設定します。
        /// (ModuleType==Relayもしくは未設定時は格納場所を決め打ちするのでなし時は空白で）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string ModuleKey { get; set; }

        #endregion

        #region " ModulePath プロパティ "
        
        /// <summary>
        /// モジュールパスを取得または設定します。
        /// (ModuleType==Relayもしくは未設定時は格納場所を決め打ちするのでなし時は空白で）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string ModulePath { get; set; }

        #endregion

        #region " Arguments プロパティ "

        /// <summary>
        /// 引数を取得または設定します。
        /// (なし時は空白で。異体字タグ使用可。lorrevia.com.Bridge.Common.Code_LB4Constants.Tag_QuotationMarkを高位／低位サロゲートペアとして指定）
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
            // The getter rebuilds the full script text from the ScriptText line array on every
            // read and caches nothing, so a later change to ScriptText is seen at once.
            get
            {
                // ScriptText is optional and stays null when the JSON had no ScriptText key.
                // MergeScriptStrings decides what such a null or empty array turns into.
                return lorrevia.com.Bridge.Common.Code_LB4ScriptText.MergeScriptStrings(this.ScriptText);
            }
            // The setter replaces the ScriptText array as a whole with the lines SplitScriptText
            // produces. Any array set earlier is dropped, not extended.
            set
            {
                // This property is IgnoreDataMember, so assigning it affects the JSON only through
                // this line: the split lines land in ScriptText, which is the member actually
                // serialized.
                this.ScriptText = lorrevia.com.Bridge.Common.Code_LB4ScriptText.SplitScriptText(value);
            }
        }
        #endregion

        #region " ScriptType プロパティ "
        
        /// <summary>
        /// スクリプト種別を取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.スクリプト種別）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

        #endregion

        #region " EnvironmentVariables プロパティ "

        /// <summary>
        /// 環境変数を取得または設定します。
        /// (最大32767文字。異体字タグは使用不可）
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
        ///  (なし時はマスターの[DATBF]依存時間連携基本情報.モジュール実行待機時間）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int? StartPendingTimeMinutes { get; set; }

        #endregion

        #region " StandardOutputEncoding プロパティ "

        /// <summary>
        /// 標準出力文字エンコードを取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.標準出力文字エンコード）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonConsoleEncodingCode? StandardOutputEncoding { get; set; }

        #endregion

        #region " StandardErrorOutputEncoding プロパティ "

        /// <summary>
        /// 標準エラー出力文字エンコードを取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.標準出力エラー文字エンコード）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonConsoleEncodingCode? StandardErrorOutputEncoding { get; set; }

        #endregion

        #region " AcceptReturnCDs プロパティ "
        
        /// <summary>
        /// 正常終了戻り値を取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.正常終了戻り値）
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
            // The property is read-only and not serialized. Assigning return codes has to go
            // through AcceptReturnCDs.
            get
            {
                // The text is produced by MergeCSVString on each read, so it follows the current
                // array. AcceptReturnCDs is null when the JSON omitted it, and the text that
                // yields is decided by MergeCSVString.
                return lorrevia.com.Bridge.Common.Code_LB4BaseInts.MergeCSVString(this.AcceptReturnCDs);
            }
        }
        #endregion

        #region " CompleteExpression プロパティ "
        
        /// <summary>
        /// 終了判定条件を取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.終了判定条件、設定が正規表現の場合は変数[UCSSG]係員待機機能.依存ステップ正規表現 の正規表現を使用）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // nullを空文字としても使うため、nullを残さずに出力する
            IsRequired       = false)]
        public string CompleteExpression { get; set; }

        #endregion

        #region " AbortExpression プロパティ "
        
        /// <summary>
        /// アボート判定条件を取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.アボート判定条件、設定が正規表現の場合は変数[UCSSG]係員待機機能.依存ステップ正規表現 の正規表現を使用）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // nullを空文字としても使うため、nullを残さずに出力する
            IsRequired       = false)]
        public string AbortExpression { get; set; }

        #endregion

        #region " CheckStandardErrorOutput プロパティ "
        
        /// <summary>
        /// エラー出力確認を取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.標準エラー出力チェック）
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
            EmitDefaultValue = true, // int型の為、0でも出力
            IsRequired       = true)]
        public int WaitingTimeoutMinutes_1st { get; set; }

        #endregion
        
        #region " WaitingTimeoutMinutes_Repeat プロパティ "
        
        /// <summary>
        /// 再実行待機タイムアウト値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // int型の為、0でも出力
            IsRequired       = true)]
        public int WaitingTimeoutMinutes_Repeat { get; set; }
        
        #endregion

        #region " RunningTimeoutMinutes_1st プロパティ "
        
        /// <summary>
        ///  初回実行タイムアウト値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // int型の為、0でも出力
            IsRequired       = true)]
        public int RunningTimeoutMinutes_1st { get; set; }

        #endregion
        
        #region " RunningTimeoutMinutes_Repeat プロパティ "
        
        /// <summary>
        /// 再実行実行タイムアウト値を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // int型の為、0でも出力
            IsRequired       = true)]
        public int RunningTimeoutMinutes_Repeat { get; set; }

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
        /// （なし時は空白で。QuotationMark・高低位サロゲートペア訳語タグ使用可）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string AccessKeyID { get; set; }

        #endregion

        #region " AccessKeyPassword プロパティ "
        
        /// <summary>
        /// Linuxモジュールを実行／中止する権限があるLinuxコンピュータのユーザーログオンパスワードを取得または設定します。
        /// （Mask必須、QuotationMark・高低位サロゲートペア訳語タグ使用可）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string AccessKeyPassword { get; set; }

        #endregion

        #region " DataDownload プロパティ "

        /// <summary>
        /// データダウンロードフラグを取得または設定します。
        /// （なし時はマスターの[DATBF]依存時間連携基本情報.データダウンロードフラグ）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? DataDownload { get; set; }

        #endregion

        #region " DataUpload プロパティ "
        
        /// <summary>
        /// アップロードデータディレクトリを取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.アップロードデータディレクトリ）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? DataUpload { get; set; }

        #endregion


        #region " TargetTags プロパティ "
        
        /// <summary>
        /// タグ名を取得または設定します。
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.対象タグ）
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
        ///  (Currently設計上意味なし。なし時はマスターの[DATBF]依存時間連携基本情報.マシン名)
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
        /// (なし時はマスターの[DATBF]依存時間連携基本情報.後続ステップID+[UCSSG]係員待機機能.Step連絡の設定による連絡先ステップ情報）
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonStep_RelayInfo[] NextSteps { get; set; }

        #endregion
    }
}
