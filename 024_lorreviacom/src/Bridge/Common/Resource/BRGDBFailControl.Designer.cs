namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。項目ごとに大文字と小文字が区別されるルックアップ、
    ///   文字列の書式設定などを行います。このクラスは、StronglyTypedResourceBuilder
    ///   クラスによって ResGen または Visual Studio を使用して、自動的に生成されました。
    ///   メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    ///   ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    ///   例: lorrevia.com.Bridge.Common.Resource.BRGDBFailControl.msg1010 です。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGDBFailControl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGDBFailControl() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGDBFailControl", typeof(BRGDBFailControl).Assembly);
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
        ///   &apos;障害発生ＣＤ登録処理を開始します。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤの作成に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2010 {
            get {
                return ResourceManager.GetString("msg2010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤ登録処理を終了します。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2020 {
            get {
                return ResourceManager.GetString("msg2020", resourceCulture);
            }
        }

        /// <summary>
        ///   &apos;障害発生ＣＤの作成に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤ({0})の登録に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3010 {
            get {
                return ResourceManager.GetString("msg3010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤの作成に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤ({0})の登録に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4010 {
            get {
                return ResourceManager.GetString("msg4010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤとオーナーの関連付けに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4020 {
            get {
                return ResourceManager.GetString("msg4020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤ({0})とオーナー({1})の登録に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4030 {
            get {
                return ResourceManager.GetString("msg4030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤとオーナーの関連付けに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4040 {
            get {
                return ResourceManager.GetString("msg4040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤ({0})とオーナー({1})の登録に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4050 {
            get {
                return ResourceManager.GetString("msg4050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤとオーナーの関連付け(ALLPATTERN)に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4060 {
            get {
                return ResourceManager.GetString("msg4060", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤ({0})とオーナー({1})の登録に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4070 {
            get {
                return ResourceManager.GetString("msg4070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;障害発生ＣＤの作成に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }
    }
}
