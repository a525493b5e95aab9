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
    internal class BRGArchiveTester {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BRGArchiveTester() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGArchiveTester", typeof(BRGArchiveTester).Assembly);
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
        ///   Tar.gzファイル展開中後死活監視実行（IOD12794暫定対応 にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   死活監視アーカイブ展開中ファイル数 = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1010 {
            get {
                return ResourceManager.GetString("msg1010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   死活監視アーカイブ展開中ファイルサイズ = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1020 {
            get {
                return ResourceManager.GetString("msg1020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   死活監視アーカイブ展開結果 確定 にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1030 {
            get {
                return ResourceManager.GetString("msg1030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   正解データあり にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tar.gzファイル展開中完了（IOD12794暫定対応 にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーカイブ展開中ファイル数 = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3010 {
            get {
                return ResourceManager.GetString("msg3010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーカイブ展開中ファイルサイズ = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3020 {
            get {
                return ResourceManager.GetString("msg3020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーカイブ展開結果 確定 にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3030 {
            get {
                return ResourceManager.GetString("msg3030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   正解データあり にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zip展開中、開始 にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zipファイル展開中ファイル数 = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5010 {
            get {
                return ResourceManager.GetString("msg5010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zipファイル展開中ファイルサイズ = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5020 {
            get {
                return ResourceManager.GetString("msg5020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   zipファイル展開中、ファイル正解データ = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5030 {
            get {
                return ResourceManager.GetString("msg5030", resourceCulture);
            }
        }
        
        /// <summary>
        ///   zipファイル展開中、完了 にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5040 {
            get {
                return ResourceManager.GetString("msg5040", resourceCulture);
            }
        }
        
        /// <summary>
        ///   圧縮ファイル展開成功 にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg6000 {
            get {
                return ResourceManager.GetString("msg6000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tar.gzアーカイブ展開中、スキップ一連番号不整合 No = {0}, VID = {1}, Ext = {2} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg8000 {
            get {
                return ResourceManager.GetString("msg8000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tar.gzアーカイブ展開中、スキップ非FA, VN を含まない = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg8010 {
            get {
                return ResourceManager.GetString("msg8010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーカイブ展開中、スキップ一連番号不整合 No = {0}, VID = {1}, Ext = {2} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg9000 {
            get {
                return ResourceManager.GetString("msg9000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーカイブ展開中、スキップ非FA, VN を含まない = {0} にローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg9010 {
            get {
                return ResourceManager.GetString("msg9010", resourceCulture);
            }
        }
    }
}
