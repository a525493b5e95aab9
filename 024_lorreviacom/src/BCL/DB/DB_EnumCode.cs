using System;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// アプリケーション区分
    /// </summary>
    public enum AppTypeCode : Int32
    {
        /// <summary>
        ///  Monitor 
        /// </summary>
        Monitor = 100,

        /// <summary>
        /// BolinOnlineCertification
        /// </summary>
        BOC = 200,
    }

    /// <summary>
    /// 課徴金タイプ
    /// ※他のシステムと共有する場所では　課徴金 という呼称をしている　→　これは従量課金が変形した物と言う意味
    /// </summary>
    public enum BillingAppTypeCode : Int32
    {
        /// <summary>
        /// Monitor Common Setting
        /// </summary>
        Monitor = 100,

        /// <summary>
        /// Monitor Set Node
        /// </summary>
        Monitor_Node = 110,

        /// <summary>
        /// Monitoコマンド送信
        /// </summary>
        Monitor_SendCommand = 124,

        /// <summary>
        /// Monitor Notification Setting
        /// </summary>
        Monitor_Notification = 130,

        /// <summary>
        /// Monitor Phone Call Asy at Request
        /// </summary>
        Monitor_CallPhone_Request_Automatic = 140,

        /// <summary>
        /// Monitor Phone Call Syn at Export
        /// </summary>
        Monitor_CallPhone_Request_Manual = 141,

        /// <summary>
        /// Monitor Phone Call to Japan
        /// </summary>
        Monitor_CallPhone_Japan = 150,

        /// <summary>
        /// Monitor Phone Call to Other Country
        /// </summary>
        Monitor_CallPhone_Other = 151,

        /// <summary>
        /// Monitor API Access
        /// </summary>
        Monitor_AccessAPI = 160,

        /// <summary>
        /// Bolin Online Certification
        /// </summary>
        BOC = 200,

        /// <summary>
        /// 標準データ受け渡しサービス転送量
        /// </summary>
        DTS_Standard_Upload = 300,

        /// <summary>
        /// 標準データ受け渡しサービスデータ保持量
        /// </summary>
        DTS_Standard_Data = 310,

        /// <summary>
        /// 標準データ受け渡しサービスダウンロード量
        /// </summary>
        DTS_Standard_Download = 320,

        /// <summary>
        /// 標準データ受け渡し拡張分課徴
        /// </summary>
        DTS_Extension = 390,

        /// <summary>
        /// LB4 and BCL have no description. The values are grouped by hundreds like the others: 1xx
        /// monitor, 2xx BOC, 3xx DTS, 4xx LB4.
        /// </summary>
        LB4 = 400,

        /// <summary>
        /// BCL is the highest value, set apart from the service groups.
        /// </summary>
        BCL = 9999,
    }

    /// <summary>
    /// ノードタイプ区分
    /// </summary>
    public enum BillingNodeTypeCode : Int32
    {
        /// <summary>
        /// エージェント
        /// </summary>
        Agent = 100,

        /// <summary>
        /// パターン監視オプション
        /// </summary>
        Custom0 = 200,

        /// <summary>
        /// ツール監視オプション
        /// </summary>
        Custom1 = 210,

        /// <summary>
        /// エンドポイント監視サービス
        /// </summary>
        EndpointWatch = 300,

        /// <summary>
        /// DTS標準
        /// </summary>
        APIWatch = 400,
    }

    /// <summary>
    /// 課徴金 確定状況
    /// </summary>
    public enum BillingStatusCode : Int32
    {
        /// <summary>
        /// 確定
        /// </summary>
        Confirmed = 0,

        /// <summary>
        /// プレ確定
        /// </summary>
        PreConfirmed = 1,

        /// <summary>
        /// 未確定
        /// </summary>
        NotConfirmed = 2
    }

    /// <summary>
    /// 課徴金タイプ区分
    /// </summary>
    public enum BillingTypeCode : Int32
    {
        /// <summary>
        /// 正規
        /// </summary>
        Sales = 100,

        /// <summary>
        /// SDE課徴分
        /// </summary>
        SDE = 200,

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
    /// データ登録元区分
    /// </summary>
    public enum DataCreatorTypeCode : Int32
    {
        /// <summary>
        /// Monitor
        /// </summary>
        AutoCompute = 100,

        /// <summary>
        /// Web管理画面
        /// </summary>
        WebUser = 200,

        /// <summary>
        /// 修正管理者
        /// </summary>
        Fixer = 900
    }

    /// <summary>
    /// Kicker料金プランコード
    /// </summary>
    public enum KickerPlanCode : Int32
    {
        /// <summary>
        /// Kickerプランコード A
        /// </summary>
        Plan_A = 100,

        /// <summary>
        /// Kickerプランコード B
        /// </summary>
        Plan_B = 200,

        /// <summary>
        /// Kickerプランコード C
        /// </summary>
        Plan_C = 300,

        /// <summary>
        /// Kickerプランコード D
        /// </summary>
        Plan_D = 400
    }

    /// <summary>
    /// 受注種別
    /// </summary>
    public enum OrderTypeCode : Int32
    {
        /// <summary>
        /// 旧内部売上データ移行分
        /// </summary>
        OldInternal = 0,

        /// <summary>
        /// Web商品ページからの注文
        /// </summary>
        Sales = 100,

        /// <summary>
        /// SDE課徴 分
        /// </summary>
        SDE = 200,

        /// <summary>
        /// 内部売上
        /// </summary>
        Internal = 300,
    }

    /// <summary>
    /// 電話番号の状態
    /// </summary>
    public enum PhoneNumberStatusCode : Int32
    {
        /// <summary>
        /// 電話番号なし
        /// </summary>
        None = 100,

        /// <summary>
        /// 認証中の状態
        /// </summary>
        Confirming = 110,

        /// <summary>
        /// 認証登録済みの状態
        /// </summary>
        Ready = 200,

        /// <summary>
        /// 認証要求を受けたが拒否
        /// </summary>
        Reject = 500
    }

    /// <summary>
    /// SDE連携完了フラグコード
    /// </summary>
    public enum SDELinkTypeCode : Int32
    {
        /// <summary>
        /// 明細未指定原因待ちステータス
        /// </summary>
        Waiting = 0,

        /// <summary>
        /// 明細指定原因済みステータス
        /// </summary>
        Complete = 100,

        /// <summary>
        /// SDE連携実施区分が非ＳＤＥ
        /// </summary>
        NotSDE = 999
    }

    /// <summary>
    /// 管理者レベル区分
    /// </summary>
    public enum UserRoleTypeCode : Int32
    {
        /// <summary>
        /// フルコントローラー管理者
        /// </summary>
        FullController = 100,

        /// <summary>
        /// コントローラー管理者
        /// </summary>
        Controller = 200,

        /// <summary>
        /// エンタープライズ管理者
        /// </summary>
        EnterpriseAdmin = 1000,

        /// <summary>
        /// ノード管理者
        /// </summary>
        NodeAdmin = 1050,

        /// <summary>
        /// サービス管理者
        /// </summary>
        ServiceAdmin = 1100,

        /// <summary>
        /// ユーザー
        /// </summary>
        User = 1200,

        /// <summary>
        /// 営業担当者(Bridge.Common.AC_ADMIN_TYPE_SALESと同じ）
        /// </summary>
        Sales = 2000
    }
}
