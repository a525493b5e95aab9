namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。項目ごとに大文字と小文字が区別されるルックアップ、
    ///   文字列の書式設定などを行います。このクラスは、StronglyTypedResourceBuilder
    ///   クラスによって ResGen または Visual Studio を使用して、自動的に生成されました。
    ///   メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    ///   ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    ///   例: lorrevia.com.Bridge.Common.Resource.BRGConsole.msg1001 です。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGConsole {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGConsole() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGConsole", typeof(BRGConsole).Assembly);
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
        ///   &apos;使用方法: {0} [-e {1}] [-l {2}] DATACD&apos; に類似しているローカライズされた文字列を検索します。
        ///他はすべて TypedStringResource を参照
        /// </summary>
        internal static string msg1001 {
            get {
                return ResourceManager.GetString("msg1001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;DB接続に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg65000 {
            get {
                return ResourceManager.GetString("msg65000", resourceCulture);
            }
        }
    }
}
