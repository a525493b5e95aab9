namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。項目ごとに大文字と小文字が区別されるルックアップ、
    ///   文字列の書式設定などを行います。このクラスは、StronglyTypedResourceBuilder
    ///   クラスによって ResGen または Visual Studio を使用して、自動的に生成されました。
    ///   メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    ///   ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    ///   例: lorrevia.com.Bridge.Common.Resource.BRGFileReplicaSRV.msg5000 です。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGFileReplicaSRV {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGFileReplicaSRV() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGFileReplicaSRV", typeof(BRGFileReplicaSRV).Assembly);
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
        ///   &apos;他のプロセスで起動されています。他のプロセスを停止してから実行してください。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;処理を終了します。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5010 {
            get {
                return ResourceManager.GetString("msg5010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害時モードに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5020 {
            get {
                return ResourceManager.GetString("msg5020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;起動モードのチェックに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5030 {
            get {
                return ResourceManager.GetString("msg5030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;ＵＣServerプロセスが他のプロセスに通知しました。（ＵＣＳの局名が更新されました）&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5098 {
            get {
                return ResourceManager.GetString("msg5098", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;処理を終了します。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5099 {
            get {
                return ResourceManager.GetString("msg5099", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;不正終了しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5199 {
            get {
                return ResourceManager.GetString("msg5199", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;不正終了しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5299 {
            get {
                return ResourceManager.GetString("msg5299", resourceCulture);
            }
        }
    }
}
