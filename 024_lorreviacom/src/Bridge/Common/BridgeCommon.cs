using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Uses the same role names as UserRoleTypeCode but with different numbers, for example
    /// EnterpriseAdmin is 200 here and 1000 there. Convert between them by name, not by numeric
    /// cast.
    /// </summary>
    public enum AuthTypeCode : Int32
    {
        /// <summary>
        /// コントローラー管理者
        /// </summary>
        FullController = 100,

        /// <summary>
        /// エンタープライズ管理者
        /// </summary>
        EnterpriseAdmin = 200,

        /// <summary>
        /// ノード管理者
        /// </summary>
        NodeAdmin = 250,

        /// <summary>
        /// サービス管理者
        /// </summary>
        ServiceAdmin = 300,

        /// <summary>
        /// 一般ユーザー
        /// </summary>
        User = 400,

        /// <summary>
        /// 営業担当者
        /// </summary>
        Sales = 900,

        /// <summary>
        /// すべて
        /// </summary>
        All = 999
    }

    /// <summary>
    /// 動作形態
    /// </summary>
    public enum AutoStartFuncCode : int
    {
        /// <summary>
        /// AutoStart
        /// </summary>
        TRUE = 100,

        /// <summary>
        /// UserControll
        /// </summary>
        FALSE = 200,

        /// <summary>
        /// AutoStart Limited
        /// </summary>
        LIMITED = 300
    }

    /// <summary>
    /// 課徴金Attributeタイプ区分
    /// </summary>
    public enum BillingAttributeTypeCode : Int32
    {
        /// <summary>
        /// 正規
        /// </summary>
        Sales = 100,

        /// <summary>
        /// 自動課徴
        /// </summary>
        Online = 200,

        /// <summary>
        /// 内部売上
        /// </summary>
        Internal = 300,

        /// <summary>
        /// 社内調整
        /// </summary>
        Admin = 900
    }

    /// <summary>
    /// Format of log text: plain, or Base64 extension text.
    /// </summary>
    public enum BridgeLogFormatCode : Int32
    {
        /// <summary>
        /// 平分しそのままの表記
        /// </summary>
        Plain = 100,

        /// <summary>
        /// Base64ExTextの表記
        /// </summary>
        Base64Extension = 200
    }

    /// <summary>
    /// Result of a path check. OK is 100 and each failure has its own code.
    /// </summary>
    public enum CheckPathResultCode : Int32
    {
        /// <summary>
        /// 正常なパスです
        /// </summary>
        OK = 100,

        /// <summary>
        /// パスに使用できない文字が存在します
        /// </summary>
        InvalidPathChar = 200,

        /// <summary>
        /// ファイル／フォルダーが存在しません
        /// </summary>
        InvalidObject = 300,

        /// <summary>
        /// 親フォルダーが存在しません
        /// </summary>
        ParentNotFound = 310,

        /// <summary>
        /// 指定した場所にはフォルダーを作成できません
        /// </summary>
        RootNotFound = 320,
    }

    /// <summary>
    /// Returns true to ask a folder cleaner to stop.
    /// </summary>
    public delegate bool FolderCleanerCancelCheckDelegate();

    /// <summary>
    /// 緊急度区分
    /// </summary>
    public enum LogLevelCode : Int32
    {
        /// <summary>
        /// 低 1000は処理終了次点で強制発報
        /// </summary>
        Low = 10,

        /// <summary>
        ///　中
        /// </summary>
        Middle = 20,

        /// <summary>
        /// 高
        /// </summary>
        High = 30,

        /// <summary>
        /// 毎回発報
        /// </summary>
        EveryTime = 99
    }

    /// <summary>
    /// ログメッセージ区分
    /// </summary>
    public enum LogRecTypeCode : int
    {
        /// <summary>
        /// インフォメーション
        /// </summary>
        Information = 10,

        /// <summary>
        /// 冗長なメッセージ
        /// </summary>
        Verbose = 11,

        /// <summary>
        /// 高優先度のメッセージ
        /// </summary>
        LogAlways = 12,

        /// <summary>
        /// 注意が必要なメッセージ
        /// </summary>
        Warning = 20,

        /// <summary>
        /// エラーのメッセージ
        /// </summary>
        Error = 30,

        /// <summary>
        /// クリティカルメッセージ
        /// </summary>
        Critical = 40,

        /// <summary>
        /// 成功の監査メッセージ
        /// </summary>
        SuccessAudit = 110,

        /// <summary>
        /// 失敗の監査メッセージ
        /// </summary>
        FailureAudit = 120,

        /// <summary>
        /// デバッグ イベントで使われるメッセージ
        /// </summary>
        Debug = 810,

        /// <summary>
        /// Fallback for a log record type that matches no other value.
        /// </summary>
        Unknown = 910
    };

    /// <summary>
    /// Memo格納時発報
    /// </summary>
    public delegate void MemoStoreBeforeSaveEventHandler(Object sender, MemoStoreBeforeSaveEventArgs e);

    /// <summary>
    /// Callback that releases a resource.
    /// </summary>
    public delegate void ReleaseMethod();

    /// <summary>
    /// フォルダーの使用用途
    /// </summary>
    public enum UseTypeCode : int
    {
        /// <summary>
        /// 非正規化データ格納FolderStore
        /// </summary>
        DIRMemoStore = 100,

        /// <summary>
        /// LBBJobStore
        /// </summary>
        LBBJobStore = 200
    }
}
