using System;

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Cloud access key type. None means no key.
    /// </summary>
    public enum JsonAccessKeyTypeCode : int
    {
        None = 100,
        Amazon = 200,
        Azure = 300
    }

    /// <summary>
    /// Agent platform.
    /// </summary>
    public enum JsonAgentTypeCode : int
    {
        WindowsAgent = 100,
        LinuxAgent = 200
    }

    /// <summary>
    /// Requested status change. The values are not contiguous.
    /// </summary>
    public enum JsonChangeStatusFunctionCode : int
    {
        Retry = 100,
        CancelRequest = 200,
        ForceComplete = 300,
        ForceCancel = 600,
    }

    public enum JsonConsoleEncodingCode : int
    {
        Default = 100,
        UTF8 = 200,
        Unicode = 300,
        ShiftJIS = 400,
    }

    /// <summary>
    /// Source that started a task run.
    /// </summary>
    public enum JsonEnterTypeCode : int
    {
        Scheduler = 100,
        WebRequest = 200,
        UserTask = 300,
        WebHook = 400,
        API = 900
    }

    /// <summary>
    /// 実行状況区分
    /// </summary>
    public enum JsonHistoryStatusCode : int
    {
        /// <summary>
        /// 実行中
        /// </summary>
        Running = 100,

        /// <summary>
        /// 正常終了
        /// </summary>
        Success = 200,

        /// <summary>
        /// 戻り値NG
        /// </summary>
        ReturnCDError = 300,

        /// <summary>
        /// スクリプト内でのエラー（正常系に見えるエラーをスタンダードエラーに出力している）
        /// </summary>
        StandardErrorOutput = 310,

        /// <summary>
        /// 内容［environment_error]
        /// </summary>
        EnvironmentError = 320,

        /// <summary>
        /// 結果データofrow
        /// </summary>
        DataOverflow = 330,

        /// <summary>
        /// 中断
        /// </summary>
        Cancel = 800,

        /// <summary>
        /// 中断失敗
        /// </summary>
        CancelFailed = 810,

        /// <summary>
        /// 環境起因有り
        /// </summary>
        Exception = 900,
    }

    /// <summary>
    /// 休日補正区分
    /// </summary>
    public enum JsonHolidayShiftTypeCode : int
    {
        /// <summary>
        /// スキップ
        /// </summary>
        Skip = 10,

        /// <summary>
        /// １日前倒し
        /// </summary>
        Back1 = 21,

        /// <summary>
        /// ２日前倒し
        /// </summary>
        Back2 = 22,

        /// <summary>
        /// １日リスケ
        /// </summary>
        Next1 = 31,

        /// <summary>
        /// ２日リスケ
        /// </summary>
        Next2 = 32,

        /// <summary>
        /// AllHoliday has no description and sits between the shift values and NoShift.
        /// </summary>
        AllHoliday = 100,

        /// <summary>
        /// 補正しない
        /// </summary>
        NoShift = 999
    }

    /// <summary>
    /// LB4メッセージパラメータ区分
    /// </summary>
    public enum JsonLB4MessageCD : Int32
    {
        /// <summary>
        /// Step messages are grouped by phase: 1000 start, 2xxx inbound transfer, 4xxx process,
        /// 5xxx outbound transfer, 9xxx end. Within a pair, the end code is the start code plus 90.
        /// </summary>
        StepStart = 1000,

        PublicModuleDownloadStart = 2000,
        PublicModuleDownloadEnd = 2090,
        PublicModuleUnZIPStart = 2100,
        PublicModuleUnZIPEnd = 2190,

        //OwnerModule使用でDownloadする場合。Transfer未docking動の可能性
        PrivateModuleDownloadStart = 2200,
        PrivateModuleDownloadEnd = 2290,
        PrivateModuleUnZIPStart = 2300,
        PrivateModuleUnZIPEnd = 2390,

        DataDownloadStart = 2400,
        DataDownloadEnd = 2490,
        DataUnZIPStart = 2500,
        DataUnZIPEnd = 2590,

        ProcessStart = 4000,
        ProcessCancelRequest = 4800,
        ProcessKillStart = 4805,
        ProcessKillComplete = 4810,
        ProcessKillWarning = 4815,
        ProcessKillError = 4820,
        ProcessEnd = 4900,

        DataZIPStart = 5000,
        DataZIPEnd = 5090,
        DataUploadStart = 5100,
        DataUploadEnd = 5190,


        StepComplete = 9000,
        StepCanceled = 9100,
        StepCancelFailed = 9110,
        StepError_ReturnCD = 9200,
        StepError_StandardErrorOutputMessage = 9300,
        StepError_StandardOutputMessage = 9310,
        StepError_DataOverflow = 9400,
        ShutdownRequest = 9700,
        RejectShutdownRequest = 9710,
        StepError_Environment = 9800,
        StepError_Exception = 9900
    }

    /// <summary>
    /// Message severity. Values are 100, 500 and 900.
    /// </summary>
    public enum JsonLB4MessageTypeCode : Int32
    {
        Information = 100,
        Warning = 500,
        Error = 900
    }

    public enum JsonLB4TransportDataTypeCode : int
    {
        /// <summary>
        /// 共通（オーナー・オーナー配下・センター管理が使用可能）プログラム
        /// </summary>
        PublicModule = 100,

        /// <summary>
        /// オーナー配下プログラム
        /// </summary>
        PrivateModule = 110,

        /// <summary>
        /// データ
        /// </summary>
        Data = 200
    }

    public enum JsonLB4TransportDirectionTypeCode : int
    {
        /// <summary>
        /// アップロード
        /// </summary>
        Upload = 100,

        /// <summary>
        /// ダウンロード
        /// </summary>
        Download = 200
    }

    /// <summary>
    /// 転送者区分
    /// </summary>
    public enum JsonLB4TransporterTypeCode : int
    {
        /// <summary>
        /// Who transfers data. The values separate owner-side senders from center-side ones.
        /// </summary>
        Owner_Agent = 100,
        Owner_Tool = 200,
        Center_Agent = 500
    }

    /// <summary>
    /// モジュール区分
    /// </summary>
    public enum JsonModuleTypeCode : int
    {
        /// <summary>
        /// センター管理モジュール
        /// </summary>
        Public = 100,

        /// <summary>
        /// オーナー配下モジュール
        /// </summary>
        Private = 200,

        /// <summary>
        ///　スクリプト直書き
        /// </summary>
        Script = 700,

        /// <summary>
        /// ローカルファイル
        /// </summary>
        LocalFile = 900
    }

    /// <summary>
    /// 公開範囲区分
    /// </summary>
    public enum JsonOpenRangeCode : int
    {
        /// <summary>
        /// ALL
        /// </summary>
        ALL = 100,

        /// <summary>
        /// Limited
        /// </summary>
        Limited = 200,

        /// <summary>
        /// Private
        /// </summary>
        Private = 300
    }

    /// <summary>
    /// 実行ノード区分
    /// </summary>
    public enum JsonRunNodeTypeCode : int
    {
        /// <summary>
        /// オーナーノード
        /// </summary>
        OwnerNode = 100,

        /// <summary>
        /// センターノード
        /// </summary>
        CenterNode = 200
    }


    /// <summary>
    /// 同一タスク起動試行時の制御
    /// </summary>
    public enum JsonSameTaskControlCode : int
    {
        /// <summary>
        /// 並列起動
        /// </summary>
        ParallelExec = 100,

        /// <summary>
        /// 後続を一時停止
        /// </summary>
        Pause = 200,

        /// <summary>
        /// 後続を中止
        /// </summary>
        Cancel = 290,

        /// <summary>
        /// 同一は強制クローズ
        /// </summary>
        Retry = 300
    }

    /// <summary>
    /// スケジューラー動作要件（実行周期）
    /// </summary>
    public enum JsonScheduleTypeCode : int
    {
        /// <summary>
        /// 毎日
        /// </summary>
        Daily = 10,

        /// <summary>
        /// 毎週指定spf
        /// </summary>
        Weekly1 = 20,

        /// <summary>
        /// 毎週のN日後
        /// </summary>
        Weekly2 = 30,

        /// <summary>
        /// 毎月指定spf
        /// </summary>
        Monthly1 = 40,

        /// <summary>
        /// 毎月のN日後
        /// </summary>
        Monthly2 = 50,

        /// <summary>
        /// 休日
        /// </summary>
        Holiday = 60

    }

    /// <summary>
    /// 実行スクリプト区分
    /// </summary>
    public enum JsonScriptTypeCode : int
    {
        /// <summary>
        /// Bat添付とが
        /// </summary>
        Windows_BatFile = 100,

        /// <summary>
        /// jScript
        /// </summary>
        Windows_ScriptHost_JS = 200,

        /// <summary>
        /// VBScript
        /// </summary>
        Windows_ScriptHost_VB = 210,

        /// <summary>
        /// PowerShell
        /// </summary>
        Windows_PowerShell = 300,

        /// <summary>
        /// Bash　His
        /// </summary>
        Linux_Shell = 1000
    }

    /// <summary>
    /// シャットダウン要求
    /// </summary>
    public enum JsonShutdownRequestCode : int
    {
        /// <summary>
        /// 無し
        /// </summary>
        None = 100,

        /// <summary>
        /// シャットダウン
        /// </summary>
        Shutdown = 200,

        /// <summary>
        /// リスタート
        /// </summary>
        Restart = 300,

        /// <summary>
        /// LB4配信エージェント終了
        /// </summary>
        StopLB4Agent = 900
    }

    /// <summary>
    /// Selects a step target either by node or by tag.
    /// </summary>
    public enum JsonStepSelectTypeCode : int
    {
        Node = 100,
        Tag = 200
    }


    /// <summary>
    /// ステータス区分
    /// </summary>
    public enum JsonStepStatusCode : int
    {
        /// <summary>
        /// 実行開始前
        /// </summary>
        WaitingForTime = 100,

        /// <summary>
        /// 依存関係の実行開始待ち
        /// </summary>
        WaitingForStep = 110,

        /// <summary>
        /// 実行中
        /// </summary>
        Running = 200,

        /// <summary>
        /// 中断要求
        /// </summary>
        Canceling = 290,

        /// <summary>
        /// 正常完了
        /// </summary>
        Complete = 300,

        /// <summary>
        /// 異常終了
        /// </summary>
        Abort = 500,

        /// <summary>
        /// 中断済み
        /// </summary>
        Canceled = 600,

        /// <summary>
        /// 使用不可
        /// </summary>
        Disabled = 900,
    }

    /// <summary>
    /// 課徴金タイプ区分
    /// </summary>
    public enum JsonTaskBillingTypeCode : Int32
    {
        /// <summary>
        /// タイプ1
        /// </summary>
        Type1 = 100,

        /// <summary>
        /// タイプ2
        /// </summary>
        Type2 = 200
    }

    /// <summary>
    /// タスク付属観察ステータス
    /// </summary>
    public enum JsonTaskConditionCode : int
    {
        /// <summary>
        /// 寝てる
        /// </summary>
        Close = 100,

        /// <summary>
        /// 実行中･非監視
        /// </summary>
        Silent = 200,

        /// <summary>
        /// OK
        /// </summary>
        Good = 300,

        /// <summary>
        /// 警告
        /// </summary>
        Warning = 400,

        /// <summary>
        /// 危険
        /// </summary>
        Danger = 500,
    }

    /// <summary>
    /// Task instance status (Waiting and Running are open, the rest closed;
    /// see JsonTaskInstance.IsCloseStatus)
    /// </summary>
    public enum JsonTaskStatusCode : int
    {
        /// <summary>
        /// Not started yet
        /// </summary>
        Waiting = 100,

        /// <summary>
        /// Running
        /// </summary>
        Running = 200,

        /// <summary>
        /// Completed
        /// </summary>
        Complete = 300,

        /// <summary>
        /// Ended abnormally
        /// </summary>
        Abort = 500,

        /// <summary>
        /// Cancelled
        /// </summary>
        Canceled = 600,
    }

    /// <summary>
    /// Day of the week (schedule WeekTypes; numbered like System.DayOfWeek)
    /// </summary>
    public enum JsonWeekTypeCode : int
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6
    }
}
