namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder によって自動生成されました
    // クラスを再生成するには、次のコマンドラインを使用します: 
    // ResGen または Visual Studio を使用してください。
    // メンバーを追加または削除するには、.ResX ファイルを編集して ResGen を実行し直すか、
    // または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BRGSRVStart {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal BRGSRVStart() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGSRVStart", typeof(BRGSRVStart).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }

        internal static string msg1090 {
            get {
                return ResourceManager.GetString("msg1090", resourceCulture);
            }
        }

        internal static string msg1091 {
            get {
                return ResourceManager.GetString("msg1091", resourceCulture);
            }
        }

        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }

        internal static string msg3010 {
            get {
                return ResourceManager.GetString("msg3010", resourceCulture);
            }
        }

        internal static string msg9000 {
            get {
                return ResourceManager.GetString("msg9000", resourceCulture);
            }
        }

        internal static string msg9010 {
            get {
                return ResourceManager.GetString("msg9010", resourceCulture);
            }
        }

        internal static string msg9020 {
            get {
                return ResourceManager.GetString("msg9020", resourceCulture);
            }
        }

        internal static string msg9900 {
            get {
                return ResourceManager.GetString("msg9900", resourceCulture);
            }
        }
    }
}
