/*
 * Gives the AWS subsystem its fixed system code and a BRGEnvironments instance built once for that
 * code. INIAWSEnvironments uses it to find the folder of its INI file.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    public class AWSEnvironments
    {
        #region 環境定義

        /// <summary>
        /// このシステムの、システムコード
        /// </summary>
        public static string SystemCD
        {
            get { return "AWS"; }
        }

        /// <summary>
        /// このシステムの、BRG環境情報
        /// </summary>
        private static BRGEnvironments s_BRGEnvironments;

        /// <summary>
        /// このシステムの、BRG環境情報
        /// </summary>
        public static BRGEnvironments BRGEnvironments
        {
            get
            {
                if (s_BRGEnvironments == null)
                {
                    // Created on first access and reused afterwards; later reads return the same
                    // instance.
                    s_BRGEnvironments = new BRGEnvironments(SystemCD);
                }

                return s_BRGEnvironments;
            }
        }

        #endregion 環境定義
    }
}
