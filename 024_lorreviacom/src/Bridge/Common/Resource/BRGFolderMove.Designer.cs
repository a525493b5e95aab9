namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。項目ごとに大文字と小文字が区別されるルックアップ、
    ///   文字列の書式設定などを行います。このクラスは、StronglyTypedResourceBuilder
    ///   クラスによって ResGen または Visual Studio を使用して、自動的に生成されました。
    ///   メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    ///   ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    ///   例: lorrevia.com.Bridge.Common.Resource.BRGFolderMove.msg1000 です。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGFolderMove {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGFolderMove() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGFolderMove", typeof(BRGFolderMove).Assembly);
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
        ///   &apos;処理を開始要求を受け付けました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;データ収集処理の起動に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1600 {
            get {
                return ResourceManager.GetString("msg1600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;監視対象ファイルディレクトリのチェックに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1620 {
            get {
                return ResourceManager.GetString("msg1620", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;監視対象者ｶﾚﾝﾄﾞʡは存在しません。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1630 {
            get {
                return ResourceManager.GetString("msg1630", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;開始日_終了日には、必ず開始日＜＝終了日となるように設定してください。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1640 {
            get {
                return ResourceManager.GetString("msg1640", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;開始時刻_終了時刻には、必ず開始時刻＜＝終了時刻となるように設定してください。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1650 {
            get {
                return ResourceManager.GetString("msg1650", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;保管ディレクトリが必須項目です。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1655 {
            get {
                return ResourceManager.GetString("msg1655", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;ﾌｧｲﾙ移動処理の起動に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1660 {
            get {
                return ResourceManager.GetString("msg1660", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;ﾌｧｲﾙ移動処理成功したのでｽｷｯﾌﾟ(【 番号：{0}、日時：{1} 】)&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1670 {
            get {
                return ResourceManager.GetString("msg1670", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;ＵＣＣの収集処理の起動に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1680 {
            get {
                return ResourceManager.GetString("msg1680", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;ﾌｧｲﾙ移動処理は終了しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1690 {
            get {
                return ResourceManager.GetString("msg1690", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;監視対象のＤＢへの接続に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;監視対象ファイルディレクトリのチェックに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2010 {
            get {
                return ResourceManager.GetString("msg2010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;監視対象ファイルディレクトリ({0})が存在しません。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2020 {
            get {
                return ResourceManager.GetString("msg2020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;保管ディレクトリのチェックに失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2030 {
            get {
                return ResourceManager.GetString("msg2030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;ﾌｧｲﾙ移動処理が失敗しました ( 番号：03123410 )&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2040 {
            get {
                return ResourceManager.GetString("msg2040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;ファイル移動失敗したのでスキップ(【 番号：{0}、日時：{1} 】)&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2050 {
            get {
                return ResourceManager.GetString("msg2050", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;保管ディレクトリへのコピー、保管ディレクトリからコピーした監視対象ファイルディレクトリに対する削除は失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2090 {
            get {
                return ResourceManager.GetString("msg2090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;起動に失敗しました。&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }
    }
}
