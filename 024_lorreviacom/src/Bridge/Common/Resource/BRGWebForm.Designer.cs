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
    internal class BRGWebForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGWebForm() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGWebForm", typeof(BRGWebForm).Assembly);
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
        ///   {0} を受け取りました。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} はサポートされていません。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1001 {
            get {
                return ResourceManager.GetString("msg1001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}, host: {1}, already opened.に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   WebClient is not opened. host: {0}に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2001 {
            get {
                return ResourceManager.GetString("msg2001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HTTPサーバからの{0}回連続した応答がありません。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3001 {
            get {
                return ResourceManager.GetString("msg3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   HTTPServer: {0}:{1} is changed to {2}に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4001 {
            get {
                return ResourceManager.GetString("msg4001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定された URL '{0}' で通信中に障害 '{1}' が発生しました。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6010 {
            get {
                return ResourceManager.GetString("msg6010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定された URL '{0}' で HTTP 障害 '{1}' が発生しました。
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6020 {
            get {
                return ResourceManager.GetString("msg6020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定された URL で ファイルの受信中に障害 '{0}' が発生しました。(URL: '{1}')
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6030 {
            get {
                return ResourceManager.GetString("msg6030", resourceCulture);
            }
        }
    }
}
