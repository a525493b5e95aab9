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
    internal class InstallRun2 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal InstallRun2() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.InstallRun2", typeof(InstallRun2).Assembly);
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
