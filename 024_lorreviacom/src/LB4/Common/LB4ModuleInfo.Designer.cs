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
    internal class LB4ModuleInfo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LB4ModuleInfo() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.LB4.Common.LB4ModuleInfo", typeof(LB4ModuleInfo).Assembly);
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
        ///   実行開始時の実行開始処理 {0} を開始しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行開始時の実行開始処理 {0} の開始に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1100 {
            get {
                return ResourceManager.GetString("msg1100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行開始時の実行開始処理 {0} の実行開始時に予期しない例外が発生しました。開始時点の (説明付き) 直前の処理 {1} がキャンセルする可能性があります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1200 {
            get {
                return ResourceManager.GetString("msg1200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行開始時の実行開始処理 {0} の完了が確認できなかったので終了起動しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1300 {
            get {
                return ResourceManager.GetString("msg1300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行開始時の実行開始処理 {0} の開始に失敗した（異常終了した）ので終了起動しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg1400 {
            get {
                return ResourceManager.GetString("msg1400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行開始時の実行開始処理 {0} を完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行終了時の実行開始処理 {0} を開始しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行終了時の実行開始処理 {0} の開始に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3100 {
            get {
                return ResourceManager.GetString("msg3100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行終了時の実行開始処理 {0} の実行開始時に予期しない例外が発生しました。開始時点の (説明付き) 直前の処理 {1} がキャンセルする可能性があります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg3200 {
            get {
                return ResourceManager.GetString("msg3200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行終了時の実行開始処理 {0} を完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行終了時の実行開始処理 {0} が失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4010 {
            get {
                return ResourceManager.GetString("msg4010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行終了時の実行開始処理 {0} の終了を確認できませんでした（キャンセルされました）。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg4020 {
            get {
                return ResourceManager.GetString("msg4020", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} はパスしました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }
    }
}
