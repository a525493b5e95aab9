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
    internal class BRGInstaller {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal BRGInstaller() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGInstaller", typeof(BRGInstaller).Assembly);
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

        internal static string msg100 {
            get {
                return ResourceManager.GetString("msg100", resourceCulture);
            }
        }

        internal static string msg1000 {
            get {
                return ResourceManager.GetString("msg1000", resourceCulture);
            }
        }

        internal static string msg1010 {
            get {
                return ResourceManager.GetString("msg1010", resourceCulture);
            }
        }

        internal static string msg1020 {
            get {
                return ResourceManager.GetString("msg1020", resourceCulture);
            }
        }

        internal static string msg1070 {
            get {
                return ResourceManager.GetString("msg1070", resourceCulture);
            }
        }

        internal static string msg1090 {
            get {
                return ResourceManager.GetString("msg1090", resourceCulture);
            }
        }

        internal static string msg1100 {
            get {
                return ResourceManager.GetString("msg1100", resourceCulture);
            }
        }

        internal static string msg1400 {
            get {
                return ResourceManager.GetString("msg1400", resourceCulture);
            }
        }

        internal static string msg1410 {
            get {
                return ResourceManager.GetString("msg1410", resourceCulture);
            }
        }

        internal static string msg1420 {
            get {
                return ResourceManager.GetString("msg1420", resourceCulture);
            }
        }

        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }

        internal static string msg2070 {
            get {
                return ResourceManager.GetString("msg2070", resourceCulture);
            }
        }

        internal static string msg2080 {
            get {
                return ResourceManager.GetString("msg2080", resourceCulture);
            }
        }

        internal static string msg2090 {
            get {
                return ResourceManager.GetString("msg2090", resourceCulture);
            }
        }

        internal static string msg2100 {
            get {
                return ResourceManager.GetString("msg2100", resourceCulture);
            }
        }

        internal static string msg2110 {
            get {
                return ResourceManager.GetString("msg2110", resourceCulture);
            }
        }

        internal static string msg2115 {
            get {
                return ResourceManager.GetString("msg2115", resourceCulture);
            }
        }

        internal static string msg2120 {
            get {
                return ResourceManager.GetString("msg2120", resourceCulture);
            }
        }

        internal static string msg2125 {
            get {
                return ResourceManager.GetString("msg2125", resourceCulture);
            }
        }

        internal static string msg2300 {
            get {
                return ResourceManager.GetString("msg2300", resourceCulture);
            }
        }

        internal static string msg4000 {
            get {
                return ResourceManager.GetString("msg4000", resourceCulture);
            }
        }

        internal static string msg5000 {
            get {
                return ResourceManager.GetString("msg5000", resourceCulture);
            }
        }

        internal static string msg5010 {
            get {
                return ResourceManager.GetString("msg5010", resourceCulture);
            }
        }

        internal static string msg5020 {
            get {
                return ResourceManager.GetString("msg5020", resourceCulture);
            }
        }

        internal static string msg5100 {
            get {
                return ResourceManager.GetString("msg5100", resourceCulture);
            }
        }

        internal static string msg5200 {
            get {
                return ResourceManager.GetString("msg5200", resourceCulture);
            }
        }

        internal static string msg7000 {
            get {
                return ResourceManager.GetString("msg7000", resourceCulture);
            }
        }

        internal static string msg7100 {
            get {
                return ResourceManager.GetString("msg7100", resourceCulture);
            }
        }

        internal static string msg7110 {
            get {
                return ResourceManager.GetString("msg7110", resourceCulture);
            }
        }

        internal static string msg7120 {
            get {
                return ResourceManager.GetString("msg7120", resourceCulture);
            }
        }

        internal static string msg7125 {
            get {
                return ResourceManager.GetString("msg7125", resourceCulture);
            }
        }

        internal static string msg7130 {
            get {
                return ResourceManager.GetString("msg7130", resourceCulture);
            }
        }

        internal static string msg7140 {
            get {
                return ResourceManager.GetString("msg7140", resourceCulture);
            }
        }

        internal static string msg7150 {
            get {
                return ResourceManager.GetString("msg7150", resourceCulture);
            }
        }

        internal static string msg7160 {
            get {
                return ResourceManager.GetString("msg7160", resourceCulture);
            }
        }

        internal static string msg7165 {
            get {
                return ResourceManager.GetString("msg7165", resourceCulture);
            }
        }

        internal static string msg7170 {
            get {
                return ResourceManager.GetString("msg7170", resourceCulture);
            }
        }

        internal static string msg7175 {
            get {
                return ResourceManager.GetString("msg7175", resourceCulture);
            }
        }

        internal static string msg7180 {
            get {
                return ResourceManager.GetString("msg7180", resourceCulture);
            }
        }

        internal static string msg7185 {
            get {
                return ResourceManager.GetString("msg7185", resourceCulture);
            }
        }

        internal static string msg7200 {
            get {
                return ResourceManager.GetString("msg7200", resourceCulture);
            }
        }

        internal static string msg7210 {
            get {
                return ResourceManager.GetString("msg7210", resourceCulture);
            }
        }

        internal static string msg7300 {
            get {
                return ResourceManager.GetString("msg7300", resourceCulture);
            }
        }

        internal static string msg7310 {
            get {
                return ResourceManager.GetString("msg7310", resourceCulture);
            }
        }

        internal static string msg7320 {
            get {
                return ResourceManager.GetString("msg7320", resourceCulture);
            }
        }

        internal static string msg7500 {
            get {
                return ResourceManager.GetString("msg7500", resourceCulture);
            }
        }

        internal static string msg7510 {
            get {
                return ResourceManager.GetString("msg7510", resourceCulture);
            }
        }

        internal static string msg7550 {
            get {
                return ResourceManager.GetString("msg7550", resourceCulture);
            }
        }

        internal static string msg9999 {
            get {
                return ResourceManager.GetString("msg9999", resourceCulture);
            }
        }
    }
}
