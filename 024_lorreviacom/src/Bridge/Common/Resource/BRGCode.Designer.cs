namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。項目ごとに大文字と小文字が区別されるルックアップ、
    ///   文字列の書式設定などを行います。このクラスは、StronglyTypedResourceBuilder
    ///   クラスによって ResGen または Visual Studio を使用して、自動的に生成されました。
    ///   メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    ///   ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    ///   例: lorrevia.com.Bridge.Common.Resource.BRGCode.Description_AnonymosDownloadPassword です。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGCode {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGCode() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGCode", typeof(BRGCode).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   'Ａｎｏｎｙｍｏｓダウンロードパスワード' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AnonymosDownloadPassword {
            get {
                return ResourceManager.GetString("Description_AnonymosDownloadPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'アプリケーションＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ApplicationCD {
            get {
                return ResourceManager.GetString("Description_ApplicationCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'アプリケーションＣＤ（前方一致）' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ApplicationCD4Query {
            get {
                return ResourceManager.GetString("Description_ApplicationCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'アプリケーション名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ApplicationName {
            get {
                return ResourceManager.GetString("Description_ApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＡＷＳアクセスキー' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSAccessKey {
            get {
                return ResourceManager.GetString("Description_AWSAccessKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＡＷＳ認証情報ファイル名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSCertificateName {
            get {
                return ResourceManager.GetString("Description_AWSCertificateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＡＷＳ認証情報ファイルパスワード' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSCredentialPassword {
            get {
                return ResourceManager.GetString("Description_AWSCredentialPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＥＣ２インスタンスＩＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSEC2InstanceID {
            get {
                return ResourceManager.GetString("Description_AWSEC2InstanceID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＡＷＳリージョンＩＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSRegionSystemName {
            get {
                return ResourceManager.GetString("Description_AWSRegionSystemName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＡＷＳＳ３バケット名' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSS3BucketName {
            get {
                return ResourceManager.GetString("Description_AWSS3BucketName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＡＷＳシークレットアクセスキー' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_AWSSecretAccessKey {
            get {
                return ResourceManager.GetString("Description_AWSSecretAccessKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '事業者ＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_BillingCD {
            get {
                return ResourceManager.GetString("Description_BillingCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'カレンダーＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CalendarCD {
            get {
                return ResourceManager.GetString("Description_CalendarCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'カレンダーＣＤ（前方一致）' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CalendarCD4Query {
            get {
                return ResourceManager.GetString("Description_CalendarCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'カレンダー名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CalendarName {
            get {
                return ResourceManager.GetString("Description_CalendarName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '認証情報ファイル名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CertificateName {
            get {
                return ResourceManager.GetString("Description_CertificateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'クラスＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ClassCD {
            get {
                return ResourceManager.GetString("Description_ClassCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'クラスＣＤ（前方一致）' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ClassCD4Query {
            get {
                return ResourceManager.GetString("Description_ClassCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'クラス名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ClassName {
            get {
                return ResourceManager.GetString("Description_ClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'クラウドＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CloudCD {
            get {
                return ResourceManager.GetString("Description_CloudCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'カウンターＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CounterCD {
            get {
                return ResourceManager.GetString("Description_CounterCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'カウンター名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CounterName {
            get {
                return ResourceManager.GetString("Description_CounterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'キー' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomKey {
            get {
                return ResourceManager.GetString("Description_CustomKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'キー値' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomKeyString {
            get {
                return ResourceManager.GetString("Description_CustomKeyString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'カスタム注文名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomOrderName {
            get {
                return ResourceManager.GetString("Description_CustomOrderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '値' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomValueString {
            get {
                return ResourceManager.GetString("Description_CustomValueString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'カスタム条件ＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_CustomWatchCD {
            get {
                return ResourceManager.GetString("Description_CustomWatchCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'データセットＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DatasetCD {
            get {
                return ResourceManager.GetString("Description_DatasetCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'データセット名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DatasetName {
            get {
                return ResourceManager.GetString("Description_DatasetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '所属ＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DepartmentCD {
            get {
                return ResourceManager.GetString("Description_DepartmentCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '所属ＣＤ（前方一致）' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DepartmentCD4Query {
            get {
                return ResourceManager.GetString("Description_DepartmentCD4Query", resourceCulture);
            }
        }

        /// <summary>
        /// 所属名称 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DepartmentName {
            get {
                return ResourceManager.GetString("Description_DepartmentName", resourceCulture);
            }
        }

        /// <summary>
        ///   '表示用プロセス名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DisplayProcessName {
            get {
                return ResourceManager.GetString("Description_DisplayProcessName", resourceCulture);
            }
        }

        /// <summary>
        ///   '注釈' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_DTSComments {
            get {
                return ResourceManager.GetString("Description_DTSComments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'フック名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_HookName {
            get {
                return ResourceManager.GetString("Description_HookName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'Ｐ－ｓｔｏｒｅＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreCD {
            get {
                return ResourceManager.GetString("Description_INIStoreCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'Ｐ－ｓｔｏｒｅＣＤ（前方一致）' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreCD4Query {
            get {
                return ResourceManager.GetString("Description_INIStoreCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'データ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreData {
            get {
                return ResourceManager.GetString("Description_INIStoreData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'キー' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreKey {
            get {
                return ResourceManager.GetString("Description_INIStoreKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'Ｐ－ｓｔｏｒｅ名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_INIStoreName {
            get {
                return ResourceManager.GetString("Description_INIStoreName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '引数' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobArguments {
            get {
                return ResourceManager.GetString("Description_JobArguments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '引数数' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobArgumentsNumber {
            get {
                return ResourceManager.GetString("Description_JobArgumentsNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ジョブＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobCD {
            get {
                return ResourceManager.GetString("Description_JobCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ジョブＣＤ（前方一致）' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobCD4Query {
            get {
                return ResourceManager.GetString("Description_JobCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ジョブ名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobName {
            get {
                return ResourceManager.GetString("Description_JobName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ジョブ情報' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobStoreData {
            get {
                return ResourceManager.GetString("Description_JobStoreData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ジョブ情報キー' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_JobStoreKey {
            get {
                return ResourceManager.GetString("Description_JobStoreKey", resourceCulture);
            }
        }

        /// <summary>
        ///   'ＬＢＭＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4ModuleCD {
            get {
                return ResourceManager.GetString("Description_LB4ModuleCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢＭコメント' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4ModuleDescription {
            get {
                return ResourceManager.GetString("Description_LB4ModuleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢＭ名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4ModuleName {
            get {
                return ResourceManager.GetString("Description_LB4ModuleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢＳＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4StepCD {
            get {
                return ResourceManager.GetString("Description_LB4StepCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢＳ名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4StepName {
            get {
                return ResourceManager.GetString("Description_LB4StepName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '状態' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4Tag {
            get {
                return ResourceManager.GetString("Description_LB4Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢTASKＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4TaskCD {
            get {
                return ResourceManager.GetString("Description_LB4TaskCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢTASKコメント' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4TaskDescription {
            get {
                return ResourceManager.GetString("Description_LB4TaskDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢTASK名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4TaskName {
            get {
                return ResourceManager.GetString("Description_LB4TaskName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢ変数キー' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4Variable_Key {
            get {
                return ResourceManager.GetString("Description_LB4Variable_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢ変数値' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4Variable_Value {
            get {
                return ResourceManager.GetString("Description_LB4Variable_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＢＢログメッセージ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LBBLogMessage {
            get {
                return ResourceManager.GetString("Description_LBBLogMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＬＦ番号' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LogicalFileName {
            get {
                return ResourceManager.GetString("Description_LogicalFileName", resourceCulture);
            }
        }

        /// <summary>
        ///   'メール通知ＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MailNotificationCD {
            get {
                return ResourceManager.GetString("Description_MailNotificationCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'メール通知名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MailNotificationName {
            get {
                return ResourceManager.GetString("Description_MailNotificationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '本文' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_Message_Body {
            get {
                return ResourceManager.GetString("Description_Message_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '件名' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_Message_Subject {
            get {
                return ResourceManager.GetString("Description_Message_Subject", resourceCulture);
            }
        }

        /// <summary>
        ///   'メッセージＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MessageCD {
            get {
                return ResourceManager.GetString("Description_MessageCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '22-111の通常メールで利用' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MessageCD_General {
            get {
                return ResourceManager.GetString("Description_MessageCD_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '30-XXX で利用' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MessageCD_SendXXXEx {
            get {
                return ResourceManager.GetString("Description_MessageCD_SendXXXEx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'キーワード' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_MOKeyword {
            get {
                return ResourceManager.GetString("Description_MOKeyword", resourceCulture);
            }
        }

        /// <summary>
        ///   'ノードＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NodeCD {
            get {
                return ResourceManager.GetString("Description_NodeCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ノードＣＤ（前方一致）' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NodeCD4Query {
            get {
                return ResourceManager.GetString("Description_NodeCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ノード名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NodeName {
            get {
                return ResourceManager.GetString("Description_NodeName", resourceCulture);
            }
        }

        /// <summary>
        ///   '除外通知ＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NotificationExceptCD {
            get {
                return ResourceManager.GetString("Description_NotificationExceptCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '除外通知名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NotificationExceptName {
            get {
                return ResourceManager.GetString("Description_NotificationExceptName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '通知ルートＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NotificationRouteCD {
            get {
                return ResourceManager.GetString("Description_NotificationRouteCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '通知ルート名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_NotificationRouteName {
            get {
                return ResourceManager.GetString("Description_NotificationRouteName", resourceCulture);
            }
        }

        /// <summary>
        ///   'オーナー属性ＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerAttributeCD {
            get {
                return ResourceManager.GetString("Description_OwnerAttributeCD", resourceCulture);
            }
        }

        /// <summary>
        ///   '0:全件' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD_AllPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD_AllPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '2:「-（ハイフン）」ならスキップ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD_AutoPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD_AutoPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '1:上位オーナーＣＤごと' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD_ManualPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD_ManualPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '0:登録済みのオーナー全件' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD4Query_AllPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD4Query_AllPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '2:「-（ハイフン）」ならスキップ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD4Query_AutoPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD4Query_AutoPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '1:上位オーナーが前方一致' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerCD4Query_ManualPattern {
            get {
                return ResourceManager.GetString("Description_OwnerCD4Query_ManualPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'オーナー名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_OwnerName {
            get {
                return ResourceManager.GetString("Description_OwnerName", resourceCulture);
            }
        }

        /// <summary>
        ///   '電話通知ＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_PhoneNotificationCD {
            get {
                return ResourceManager.GetString("Description_PhoneNotificationCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '電話通知名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_PhoneNotificationName {
            get {
                return ResourceManager.GetString("Description_PhoneNotificationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '電話番号' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_PhoneNumber {
            get {
                return ResourceManager.GetString("Description_PhoneNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   'プロセス名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ProcessName {
            get {
                return ResourceManager.GetString("Description_ProcessName", resourceCulture);
            }
        }

        /// <summary>
        ///   'キューＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_QueueCD {
            get {
                return ResourceManager.GetString("Description_QueueCD", resourceCulture);
            }
        }

        /// <summary>
        ///   '営業店種別グループＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_SalesNodeTypeGroupCD {
            get {
                return ResourceManager.GetString("Description_SalesNodeTypeGroupCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＤＢＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_SharedDBCD {
            get {
                return ResourceManager.GetString("Description_SharedDBCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＤＢグループＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_SharedDBGroupCD {
            get {
                return ResourceManager.GetString("Description_SharedDBGroupCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＴＡＳＫＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_TaskCD {
            get {
                return ResourceManager.GetString("Description_TaskCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   '前方一致ＴＡＳＫＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_TaskCD4Query {
            get {
                return ResourceManager.GetString("Description_TaskCD4Query", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＴＡＳＫ名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_TaskName {
            get {
                return ResourceManager.GetString("Description_TaskName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'トークン情報' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_Token {
            get {
                return ResourceManager.GetString("Description_Token", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ｗｅｂゲートルートＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebGateRouteCD {
            get {
                return ResourceManager.GetString("Description_WebGateRouteCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＷＥＢユーザーＣＤ' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebUserCD {
            get {
                return ResourceManager.GetString("Description_WebUserCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＷＥＢユーザー名称' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebUserName {
            get {
                return ResourceManager.GetString("Description_WebUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＷＥＢユーザーパスワード' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebUserPassword {
            get {
                return ResourceManager.GetString("Description_WebUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   'ＷＥＢユーザー特記事項' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_WebUserRemarks {
            get {
                return ResourceManager.GetString("Description_WebUserRemarks", resourceCulture);
            }
        }

        /// <summary>
        ///   'ＺＩＰパスワード' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_ZIPPassword {
            get {
                return ResourceManager.GetString("Description_ZIPPassword", resourceCulture);
            }
        }

        /// <summary>
        ///   '引数' に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Description_LB4Arguments {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
    }
}
