/*
 * Adds nothing to ResourceBase: each constructor passes its assembly, resource name or calling
 * object straight to the matching base constructor.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// Lb4のリソース
    /// この名前は使用されなくなったが、
    /// 将来の共通化について関連づけておこう。
    /// </summary>
    public class LB4Resource : ResourceBase
    {

        public LB4Resource(System.Reflection.Assembly inCallingAssembly): base(inCallingAssembly)
        {
        }

        public LB4Resource(string inResourceName): base(inResourceName)
        {
        }

        public LB4Resource(object inCallingObject)
            : base(inCallingObject)
        {
        }
    }
}
