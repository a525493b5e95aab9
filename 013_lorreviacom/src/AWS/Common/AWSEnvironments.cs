/*
 * Exposes the system code "AWS" and one lazily created BRGEnvironments built from it, which other
 * AWS classes use to locate their settings.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWS環境クラス
    /// </summary>
    public class AWSEnvironments
    {
        /// <summary>
        /// システムCD
        /// </summary>
        public static string SystemCD { get { return "AWS"; } }


        private static BRGEnvironments s_BRGEnvironments;

        /// <summary>
        /// 環境クラス
        /// </summary>
        public static BRGEnvironments BRGEnvironments
        {
            get
            {
                // Created on first read and reused afterwards; INIAWSEnvironments finds its INI
                // folder through this instance.
                if (s_BRGEnvironments == null)
                {
                    s_BRGEnvironments = new BRGEnvironments(SystemCD);
                }
                return s_BRGEnvironments;
            }
        }
    }
}
