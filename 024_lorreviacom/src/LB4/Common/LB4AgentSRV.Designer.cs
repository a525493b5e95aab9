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
    internal class LB4AgentSRV {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LB4AgentSRV() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.LB4.Common.LB4AgentSRV", typeof(LB4AgentSRV).Assembly);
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
        ///   プロジェクト {0} を起動しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg100 {
            get {
                return ResourceManager.GetString("msg100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} を起動できませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg110 {
            get {
                return ResourceManager.GetString("msg110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} を中断しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg200 {
            get {
                return ResourceManager.GetString("msg200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} を中断できませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg210 {
            get {
                return ResourceManager.GetString("msg210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} は完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg300 {
            get {
                return ResourceManager.GetString("msg300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始時刻になったので、プロジェクト {0} へ開始要求しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg400 {
            get {
                return ResourceManager.GetString("msg400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} の開始要求に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg490 {
            get {
                return ResourceManager.GetString("msg490", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始要求している間に予期しない例外が発生しました。開始時点の (説明付き) 直前の処理 {1} がキャンセルする可能性があります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg499 {
            get {
                return ResourceManager.GetString("msg499", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了時刻になったので、プロジェクト {0} へ中断要求しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg500 {
            get {
                return ResourceManager.GetString("msg500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロジェクト {0} の中断要求に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg590 {
            get {
                return ResourceManager.GetString("msg590", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中断要求している間に予期しない例外が発生しました。終了時点の (説明付き) 直前の処理 {1} がキャンセルする可能性があります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg599 {
            get {
                return ResourceManager.GetString("msg599", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動実行日時を進めました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg600 {
            get {
                return ResourceManager.GetString("msg600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   待機条件判定により待機解除しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg700 {
            get {
                return ResourceManager.GetString("msg700", resourceCulture);
            }
        }
        
        /// <summary>
        ///   待機条件判定で例外が発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg790 {
            get {
                return ResourceManager.GetString("msg790", resourceCulture);
            }
        }
        
        /// <summary>
        ///   待機条件判定がタイムアウトしました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg800 {
            get {
                return ResourceManager.GetString("msg800", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タイムアウト起動しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg900 {
            get {
                return ResourceManager.GetString("msg900", resourceCulture);
            }
        }
        
        /// <summary>
        ///   タイムアウト起動時に例外が発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg910 {
            get {
                return ResourceManager.GetString("msg910", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ステップ開始時、共有遅延が0でないため、共有遅延時間待ちます。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg991 {
            get {
                return ResourceManager.GetString("msg991", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モジュール監視{0}がProcessID {1}を監視しようとしています。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg997 {
            get {
                return ResourceManager.GetString("msg997", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モジュール監視{0}が完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg998 {
            get {
                return ResourceManager.GetString("msg998", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モジュール監視のポーリング中に例外が発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string msg999 {
            get {
                return ResourceManager.GetString("msg999", resourceCulture);
            }
        }
    }
}
