using System;
using System.Reflection;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Resource
{
    /// <summary>
    /// Message resources of UCS: the texts are looked up as
    /// lorrevia.com.UCS.Resource.&lt;resource name&gt;.resources in the assembly of this class.
    /// </summary>
    public class UCSResource : ResourceBase
    {
        /// <summary>
        /// Resource named after the calling assembly.
        /// </summary>
        public UCSResource(Assembly inCallingAssembly) : base(inCallingAssembly) { }

        /// <summary>
        /// Resource of the given name.
        /// </summary>
        public UCSResource(String inResourceName) : base(inResourceName) { }

        /// <summary>
        /// Resource named after the assembly of the calling object.
        /// </summary>
        public UCSResource(Object inCallingObject) : base(inCallingObject) { }
    }
}
