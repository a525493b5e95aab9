/*
 * Lazily creates one BRGEnvironments for the system code "AWS" and caches it for the process;
 * INIAWSEnvironments uses it to locate its INI folder.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    public class AWSEnvironments
    {
        public static string SystemCD { get { return "AWS"; } }

        static BRGEnvironments s_BRGEnvironments;
        public static BRGEnvironments BRGEnvironments
        {
            get
            {
                if (s_BRGEnvironments == null)
                {
                    s_BRGEnvironments = new BRGEnvironments(AWSEnvironments.SystemCD);
                }

                return s_BRGEnvironments;
            }
        }
    }
}
