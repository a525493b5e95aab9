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
    internal class BRGLogViewer {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal BRGLogViewer() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorrevia.com.Bridge.Common.Resource.BRGLogViewer", typeof(BRGLogViewer).Assembly);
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

        internal static string msg1100 {
            get {
                return ResourceManager.GetString("msg1100", resourceCulture);
            }
        }

        internal static string msg1500 {
            get {
                return ResourceManager.GetString("msg1500", resourceCulture);
            }
        }

        internal static string msg1501 {
            get {
                return ResourceManager.GetString("msg1501", resourceCulture);
            }
        }

        internal static string msg1502 {
            get {
                return ResourceManager.GetString("msg1502", resourceCulture);
            }
        }

        internal static string msg1511 {
            get {
                return ResourceManager.GetString("msg1511", resourceCulture);
            }
        }

        internal static string msg1600 {
            get {
                return ResourceManager.GetString("msg1600", resourceCulture);
            }
        }

        internal static string msg2000 {
            get {
                return ResourceManager.GetString("msg2000", resourceCulture);
            }
        }

        internal static string msg2010 {
            get {
                return ResourceManager.GetString("msg2010", resourceCulture);
            }
        }

        internal static string msg2020 {
            get {
                return ResourceManager.GetString("msg2020", resourceCulture);
            }
        }

        internal static string msg2030 {
            get {
                return ResourceManager.GetString("msg2030", resourceCulture);
            }
        }

        internal static string msg3000 {
            get {
                return ResourceManager.GetString("msg3000", resourceCulture);
            }
        }
    }
}
