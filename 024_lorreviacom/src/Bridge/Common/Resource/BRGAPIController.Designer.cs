namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGAPIController {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGAPIController() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGAPIController", typeof(BRGAPIController).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします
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
        ///   NULL目ピーダメッセージ にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg65400 {
            get {
                return ResourceManager.GetString("msg65400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   API通信失敗 Code = {0} Message = {1} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg65401 {
            get {
                return ResourceManager.GetString("msg65401", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メーソモード不コンターコメッセージ にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg65403 {
            get {
                return ResourceManager.GetString("msg65403", resourceCulture);
            }
        }
        
        /// <summary>
        ///   NoDataメッセージ にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg65404 {
            get {
                return ResourceManager.GetString("msg65404", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムエラー発生 にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg65500 {
            get {
                return ResourceManager.GetString("msg65500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   入力エラーチェック不フォー にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg65503 {
            get {
                return ResourceManager.GetString("msg65503", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムエラー発生 システム名 = {0} メッソードID = {1} エラー内容={2} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg65999 {
            get {
                return ResourceManager.GetString("msg65999", resourceCulture);
            }
        }
    }
}
