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
    internal class BRGNTService {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal BRGNTService() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGNTService", typeof(BRGNTService).Assembly);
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

        internal static string msg10 {
            get {
                return ResourceManager.GetString("msg10", resourceCulture);
            }
        }

        internal static string msg11 {
            get {
                return ResourceManager.GetString("msg11", resourceCulture);
            }
        }

        internal static string msg12 {
            get {
                return ResourceManager.GetString("msg12", resourceCulture);
            }
        }

        internal static string msg13 {
            get {
                return ResourceManager.GetString("msg13", resourceCulture);
            }
        }

        internal static string msg14 {
            get {
                return ResourceManager.GetString("msg14", resourceCulture);
            }
        }

        internal static string msg15 {
            get {
                return ResourceManager.GetString("msg15", resourceCulture);
            }
        }

        internal static string msg16 {
            get {
                return ResourceManager.GetString("msg16", resourceCulture);
            }
        }

        internal static string msg20 {
            get {
                return ResourceManager.GetString("msg20", resourceCulture);
            }
        }

        internal static string msg21 {
            get {
                return ResourceManager.GetString("msg21", resourceCulture);
            }
        }

        internal static string msg22 {
            get {
                return ResourceManager.GetString("msg22", resourceCulture);
            }
        }

        internal static string msg30 {
            get {
                return ResourceManager.GetString("msg30", resourceCulture);
            }
        }

        internal static string msg31 {
            get {
                return ResourceManager.GetString("msg31", resourceCulture);
            }
        }

        internal static string msg32 {
            get {
                return ResourceManager.GetString("msg32", resourceCulture);
            }
        }

        internal static string msg33 {
            get {
                return ResourceManager.GetString("msg33", resourceCulture);
            }
        }

        internal static string msg40 {
            get {
                return ResourceManager.GetString("msg40", resourceCulture);
            }
        }

        internal static string msg50 {
            get {
                return ResourceManager.GetString("msg50", resourceCulture);
            }
        }

        internal static string msg60 {
            get {
                return ResourceManager.GetString("msg60", resourceCulture);
            }
        }

        internal static string msg65000 {
            get {
                return ResourceManager.GetString("msg65000", resourceCulture);
            }
        }

        internal static string msg65001 {
            get {
                return ResourceManager.GetString("msg65001", resourceCulture);
            }
        }

        internal static string msg70 {
            get {
                return ResourceManager.GetString("msg70", resourceCulture);
            }
        }

        internal static string msg80 {
            get {
                return ResourceManager.GetString("msg80", resourceCulture);
            }
        }

        internal static string msg81 {
            get {
                return ResourceManager.GetString("msg81", resourceCulture);
            }
        }

        internal static string msg82 {
            get {
                return ResourceManager.GetString("msg82", resourceCulture);
            }
        }

        internal static string msg98 {
            get {
                return ResourceManager.GetString("msg98", resourceCulture);
            }
        }
    }
}
