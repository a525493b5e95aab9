namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder
    // (本建築では ResGen あるいは Visual Studio) のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class InstallRun1 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal InstallRun1() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.InstallRun1", typeof(InstallRun1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべてのリソース検索に対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   {0} を受け取りました。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bridge の動作に最も影響する設定グループの初期値を、 環境 INIファイルにセットしました。以下を理解して設定するか、 後にインストールしてください
        ///
        ///
        ///記載されていない設定は、システム内部に備わってい [文字列の切り詰め]&quot;) を検索します。
        /// </summary>
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [AppCloudCommon.ini] の設定について
        ///   ■MyAppCloudCDと、
        ///   　MyAppCloudFQDNとMyAppCloudPort
        ///   ・MyAppCloudCD: 自分のAppCloudのガスクラウドコードを設定します。この設定は、自分の[店舗ガスクラウド/管理者ガスクラウド]のガスクラウドコードと同一でなければなりません。ここが間違っていると、タイムテーブルやエスクローが動きません。
        ///   ・MyAppCloudFQDN &amp; MyAppCloudPort:
        ///   ・システムはログ記録を自分のドメイン上に保存するために、また供給調整処理の結果を自分の [A [文字列の切り詰め]&quot;) を検索します。
        /// </summary>
        internal static string msg4100 {
            get {
                return ResourceManager.GetString("msg4100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インストールの処理を始めます。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インストールの処理を正常に終了しました。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5100 {
            get {
                return ResourceManager.GetString("msg5100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   何もしていなければ、システムガスコード／ガスクラウドコードの初期値をセットしました： {0}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6000 {
            get {
                return ResourceManager.GetString("msg6000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   すでにシステムガスコード／ガスクラウドコードがありました： {0}_{1}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6100 {
            get {
                return ResourceManager.GetString("msg6100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bridgeのガスの初期値をセットしました： {0}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6200 {
            get {
                return ResourceManager.GetString("msg6200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bridgeのガスがありました： {0}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6300 {
            get {
                return ResourceManager.GetString("msg6300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bridgeのガスの値が間違っています： {0}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6900 {
            get {
                return ResourceManager.GetString("msg6900", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インストールの処理中です。{0}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg9000 {
            get {
                return ResourceManager.GetString("msg9000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インストールの処理中ですが、データベースへの接続に失敗しました。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg9800 {
            get {
                return ResourceManager.GetString("msg9800", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インストールの処理中ですが、異常が発生しました。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg9900 {
            get {
                return ResourceManager.GetString("msg9900", resourceCulture);
            }
        }
    }
}
