/*
 * Supplies the fixed system code "AWS" and one lazily created BRGEnvironments for it, which
 * INIAWSEnvironments uses to locate its INI folder.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{

    /// <summary>
    /// クラウドストレージに関するクラスが使用するシステム名を提供します。
    /// </summary>
    public class AWSEnvironments
    {

        /// <summary>
        /// Created on the first BRGEnvironments read and reused afterwards.
        /// </summary>
        private static BRGEnvironments s_BRGEnvironments;

        /// <summary>
        /// システム名を提供します。
        /// </summary>
        public static string SystemCD { get { return "AWS"; } }

        /// <summary>
        /// 環境を提供します。
        /// </summary>
        public static BRGEnvironments BRGEnvironments {
            get
            {
                if (s_BRGEnvironments == null)
                {
                    s_BRGEnvironments = new BRGEnvironments(SystemCD);
                }

                return s_BRGEnvironments;
            }
        }
       
    }

}
