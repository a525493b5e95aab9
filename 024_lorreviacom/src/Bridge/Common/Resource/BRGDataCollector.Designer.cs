namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。項目ごとに大文字と小文字が区別されるルックアップ、
    ///   文字列の書式設定などを行います。このクラスは、StronglyTypedResourceBuilder
    ///   クラスによって ResGen または Visual Studio を使用して、自動的に生成されました。
    ///   メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    ///   ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    ///   例: lorrevia.com.Bridge.Common.Resource.BRGDataCollector.msg1001 です。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGDataCollector {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGDataCollector() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGDataCollector", typeof(BRGDataCollector).Assembly);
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
        ///   &apos;ＦＮ０：{0}
        ///ＦＮ１：{1}
        ///ＦＮ２：{2}&apos; に類似しているローカライズされた文字列を検索します。
        ///共通処理
        /// </summary>
        internal static string msg1001 {
            get {
                return ResourceManager.GetString("msg1001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;データ収集処理の開始に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1002 {
            get {
                return ResourceManager.GetString("msg1002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;データ収集処理を終了します。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1003 {
            get {
                return ResourceManager.GetString("msg1003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;データ収集処理の実行に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1011 {
            get {
                return ResourceManager.GetString("msg1011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;カスタム監視の実行に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1012 {
            get {
                return ResourceManager.GetString("msg1012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;カスタム監視情報の取得に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1013 {
            get {
                return ResourceManager.GetString("msg1013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;カスタム注文情報の取得に失敗しました。処理対象が取得できないため、異常終了しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1014 {
            get {
                return ResourceManager.GetString("msg1014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;通知先が設定されていません。該当するプロセスの保護監視処理が未稼動の可能性があります。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1021 {
            get {
                return ResourceManager.GetString("msg1021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;通知先のプロトコルが対応外なため、通知できません。(現在は未対応)&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1022 {
            get {
                return ResourceManager.GetString("msg1022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;重複する通知先が設定されています。該当する監視定義にて設定してください。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1023 {
            get {
                return ResourceManager.GetString("msg1023", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;プロトコルが対応外のため、通知できません。該当する監視定義にて設定してください。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1024 {
            get {
                return ResourceManager.GetString("msg1024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害通知の作成に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1099 {
            get {
                return ResourceManager.GetString("msg1099", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;重複起動しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2001 {
            get {
                return ResourceManager.GetString("msg2001", resourceCulture);
            }
        }
    }
}
