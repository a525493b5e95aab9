namespace lorrevia.com.UCS.Resource {
    using System;
    
    
    /// <summary>
    ///   指定した型を厳密に指定するリソース クラスなどを使用して、
    ///   ローカライズされた文字列を検索するためのリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class UCSPerformanceMonitorWatch {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCSPerformanceMonitorWatch() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.UCS.Resource.UCSPerformanceMonitorWatch", typeof(UCSPerformanceMonitorWatch).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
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
        ///   正常終了
        ///   に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0} issue location of source code:
        /// Row number[{1}]
        ///   に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}
        ///   に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg4100 {
            get {
                return ResourceManager.GetString("msg4100", resourceCulture);
            }
        }
        
        /// <summary>
        ///  1. Agent check override.
        ///   に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg9000 {
            get {
                return ResourceManager.GetString("msg9000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Context >> System.String
        ///   に類似しているローカリズーされた文字列を検索します。
        /// </summary>
        internal static string msg9997 {
            get {
                return ResourceManager.GetString("msg9997", resourceCulture);
            }
        }
    }
}
