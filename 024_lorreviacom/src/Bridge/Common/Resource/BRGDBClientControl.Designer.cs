namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。項目ごとに大文字と小文字が区別されるルックアップ、
    ///   文字列の書式設定などを行います。このクラスは、StronglyTypedResourceBuilder
    ///   クラスによって ResGen または Visual Studio を使用して、自動的に生成されました。
    ///   メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    ///   ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    ///   例: lorrevia.com.Bridge.Common.Resource.BRGDBClientControl.msg1010 です。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGDBClientControl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGDBClientControl() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGDBClientControl", typeof(BRGDBClientControl).Assembly);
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
        ///   &apos;障害時モードに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1010 {
            get {
                return ResourceManager.GetString("msg1010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;処理を終了します。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1020 {
            get {
                return ResourceManager.GetString("msg1020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;起動モードのチェックに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1030 {
            get {
                return ResourceManager.GetString("msg1030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;DB接続に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1090 {
            get {
                return ResourceManager.GetString("msg1090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害情報の通知処理に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1100 {
            get {
                return ResourceManager.GetString("msg1100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;該当する通知先が未設定のため通知しませんでした。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1110 {
            get {
                return ResourceManager.GetString("msg1110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;該当するプロトコルが対応外のため通知しませんでした。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1120 {
            get {
                return ResourceManager.GetString("msg1120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;相手のコネクションが切断されています。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1130 {
            get {
                return ResourceManager.GetString("msg1130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害情報資格通知：処理を終了// 障害情報{0}：ailDBClient通知&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害情報資格通知：処理を開始 // 障害情報{0}：DBClient通知&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2010 {
            get {
                return ResourceManager.GetString("msg2010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害情報資格通知：処理を終了 // 障害情報{0}：DBClient通知&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2020 {
            get {
                return ResourceManager.GetString("msg2020", resourceCulture);
            }
        }
    }
}
