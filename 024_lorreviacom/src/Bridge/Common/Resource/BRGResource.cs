using System.CodeDom;

using System.Reflection;

namespace lorrevia.com.Bridge.Common.Resource {
    /// <summary>
    /// lorrevia.com.Bridge.Common.Resourceの文字列リソースとファイルリソースを操作するクラスです
    /// </summary>
    public class BRGResource : ResourceBase {
        /// <summary>
        /// 文字列リソースまたはファイルリソースの名前空間を定義するアセンブリを呼出して、新しいインスタンスを初期化します
        /// </summary>
        public BRGResource(Assembly inCallingAssembly) : base(inCallingAssembly) { }

        /// <summary>
        /// 文字列リソースまたはファイルリソースの名前空間を定義するアセンブリの名前を呼出して、新しいインスタンスを初期化します
        /// </summary>
        public BRGResource(string inResourceName) : base(inResourceName) { }

        /// <summary>
        /// 文字列リソースまたはファイルリソースの名前空間を定義するアセンブリを呼出して、新しいインスタンスを初期化します
        /// </summary>
        public BRGResource(object inCallingObject) : base(inCallingObject) { }

    }

}
