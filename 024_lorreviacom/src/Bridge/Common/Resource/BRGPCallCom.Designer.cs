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
    internal class BRGPCallCom {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal BRGPCallCom() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGPCallCom", typeof(BRGPCallCom).Assembly);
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

        internal static string msg23 {
            get {
                return ResourceManager.GetString("msg23", resourceCulture);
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

        internal static string msg51 {
            get {
                return ResourceManager.GetString("msg51", resourceCulture);
            }
        }

        internal static string msg52 {
            get {
                return ResourceManager.GetString("msg52", resourceCulture);
            }
        }

        internal static string msg60 {
            get {
                return ResourceManager.GetString("msg60", resourceCulture);
            }
        }

        internal static string msg61 {
            get {
                return ResourceManager.GetString("msg61", resourceCulture);
            }
        }

        internal static string msg62 {
            get {
                return ResourceManager.GetString("msg62", resourceCulture);
            }
        }

        internal static string msg63 {
            get {
                return ResourceManager.GetString("msg63", resourceCulture);
            }
        }

        internal static string msg64 {
            get {
                return ResourceManager.GetString("msg64", resourceCulture);
            }
        }

        internal static string msg65 {
            get {
                return ResourceManager.GetString("msg65", resourceCulture);
            }
        }

        internal static string msg66 {
            get {
                return ResourceManager.GetString("msg66", resourceCulture);
            }
        }

        internal static string msg67 {
            get {
                return ResourceManager.GetString("msg67", resourceCulture);
            }
        }

        internal static string msg68 {
            get {
                return ResourceManager.GetString("msg68", resourceCulture);
            }
        }

        internal static string msg69 {
            get {
                return ResourceManager.GetString("msg69", resourceCulture);
            }
        }

        internal static string msg70 {
            get {
                return ResourceManager.GetString("msg70", resourceCulture);
            }
        }

        internal static string msg71 {
            get {
                return ResourceManager.GetString("msg71", resourceCulture);
            }
        }

        internal static string msg72 {
            get {
                return ResourceManager.GetString("msg72", resourceCulture);
            }
        }

        internal static string msg73 {
            get {
                return ResourceManager.GetString("msg73", resourceCulture);
            }
        }

        internal static string msg74 {
            get {
                return ResourceManager.GetString("msg74", resourceCulture);
            }
        }

        internal static string msg75 {
            get {
                return ResourceManager.GetString("msg75", resourceCulture);
            }
        }

        internal static string msg76 {
            get {
                return ResourceManager.GetString("msg76", resourceCulture);
            }
        }

        internal static string msg77 {
            get {
                return ResourceManager.GetString("msg77", resourceCulture);
            }
        }

        internal static string msg78 {
            get {
                return ResourceManager.GetString("msg78", resourceCulture);
            }
        }

        internal static string msg79 {
            get {
                return ResourceManager.GetString("msg79", resourceCulture);
            }
        }

        internal static string msg9001 {
            get {
                return ResourceManager.GetString("msg9001", resourceCulture);
            }
        }

        internal static string msg9999 {
            get {
                return ResourceManager.GetString("msg9999", resourceCulture);
            }
        }
    }
}
