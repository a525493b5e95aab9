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
    internal class BRGUnzipTool {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGUnzipTool() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGUnzipTool", typeof(BRGUnzipTool).Assembly);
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
        internal static string msg1001 {
            get {
                return ResourceManager.GetString("msg1001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} はサポートされていません。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1002 {
            get {
                return ResourceManager.GetString("msg1002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   すべてのファイルが正常に解凍されました。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1011 {
            get {
                return ResourceManager.GetString("msg1011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定した条件に合うファイルが見つかりませんでした。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1012 {
            get {
                return ResourceManager.GetString("msg1012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   解凍作業中に例外が発生しました： {0}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1013 {
            get {
                return ResourceManager.GetString("msg1013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定したプログラムは {0} 個あります。これから処理を始めます。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2001 {
            get {
                return ResourceManager.GetString("msg2001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理を終了しました。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2099 {
            get {
                return ResourceManager.GetString("msg2099", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存先のフォルダがありません。新規作成します：{0}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3001 {
            get {
                return ResourceManager.GetString("msg3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   作業用のフォルダが見つかりません：{0}
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3002 {
            get {
                return ResourceManager.GetString("msg3002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理を始めます。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4001 {
            get {
                return ResourceManager.GetString("msg4001", resourceCulture);
            }
        }
    }
}
