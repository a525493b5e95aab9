namespace lorrevia.com.LB4.Common {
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
    internal class LB4InstanceViewer1 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LB4InstanceViewer1() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.LB4.Common.LB4InstanceViewer1", typeof(LB4InstanceViewer1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource 検索に対する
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
        ///   プロジェクト {0} を開始しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} の開始に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1100 {
            get {
                return ResourceManager.GetString("msg1100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} の実行開始時に予期しない例外が発生しました。開始時点の (説明付き) 直前の処理 {1} がキャンセルする可能性があります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1200 {
            get {
                return ResourceManager.GetString("msg1200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} を中断しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} の中断に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3010 {
            get {
                return ResourceManager.GetString("msg3010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} の実行終了時に予期しない例外が発生しました。終了時点の (説明付き) 直前の処理 {1} がキャンセルする可能性があります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} は完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg8000 {
            get {
                return ResourceManager.GetString("msg8000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} はパスしました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg8010 {
            get {
                return ResourceManager.GetString("msg8010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} は顧客NG終了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg8020 {
            get {
                return ResourceManager.GetString("msg8020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} は警告終了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg8030 {
            get {
                return ResourceManager.GetString("msg8030", resourceCulture);
            }
        }
    }
}
