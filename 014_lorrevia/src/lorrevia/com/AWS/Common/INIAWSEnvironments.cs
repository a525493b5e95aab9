/*
 * Loads AWS settings from AWSEnvironments.ini into a lazily created singleton. The file's folder
 * comes from AWSEnvironments.BRGEnvironments. The private constructor reads each value once, with
 * a default for any entry that is missing. After that the values are exposed through private-set
 * properties, so they stay fixed for the process. AWSEndpoint reads Endpoints to build its region
 * lists. When the Endpoints section has no entries, a built-in list of 18 regions is used instead.
 */
using System.Collections.Generic;
using System.Linq;
//
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWSシステム環境情報 Singnton
    /// </summary>
    public class INIAWSEnvironments
    {
        #region 定義

        /// <summary>
        /// シングルトン
        /// </summary>
        private static INIAWSEnvironments s_INIAWSEnvironments;

        /// <summary>
        /// INIインスタンス
        /// </summary>
        public static INIAWSEnvironments INIInstance
        {
            get
            {
                if (s_INIAWSEnvironments == null)
                {
                    // The constructor is private, so this is the only place an instance is made;
                    // the INI file is read on first access only.
                    s_INIAWSEnvironments = new INIAWSEnvironments();
                }

                return s_INIAWSEnvironments;
            }
        }

        #endregion 定義

        #region セクション名定義

        /// <summary>
        /// EC2
        /// </summary>
        private const string c_EC2_HTTPTimeoutMilliseconds = "EC2_HTTPTimeoutMilliseconds";

        /// <summary>
        /// S3
        /// </summary>
        private const string c_S3_HTTPTimeoutMilliseconds = "S3_HTTPTimeoutMilliseconds";

        /// <summary>
        /// RDS
        /// </summary>
        private const string c_RDS_HTTPTimeoutMilliseconds = "RDS_HTTPTimeoutMilliseconds";

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        private const string c_EC2InstanceMetaData_FQDN = "EC2InstanceMetaData_FQDN";

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        private const string c_EC2InstanceMetaData_Port = "EC2InstanceMetaData_Port";

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        private const string c_EC2InstanceMetaData_SecurityCredentials_URI = "EC2InstanceMetaData_SecurityCredentials_URI";

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        private const string c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds = "EC2InstanceMetaData_SecurityCredentials_CycleSeconds";

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        private const string c_EC2InstanceMetaData_HTTPTimeoutMilliseconds = "EC2InstanceMetaData_HTTPTimeoutMilliseconds";

        /// <summary>
        /// S3のEndpoint情報、国、表示名、系統名、
        /// </summary>
        private const string c_Endpoints = "Endpoints";

        #endregion セクション名定義

        #region プロパティ

        /// <summary>
        /// EC2WebService処理タイムアウト
        /// </summary>
        public int EC2_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// S3WebService処理タイムアウト
        /// </summary>
        public int S3_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// RDSWebService処理タイムアウト
        /// </summary>
        public int RDS_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        public string EC2InstanceMetaData_FQDN { get; private set; }

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        public int EC2InstanceMetaData_Port { get; private set; }

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        public string EC2InstanceMetaData_SecurityCredentials_URI { get; private set; }

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        public int EC2InstanceMetaData_SecurityCredentials_CycleSeconds { get; private set; }

        /// <summary>
        /// EC2Metadata情報
        /// </summary>
        public int EC2InstanceMetaData_HTTPTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// S3のEndpoint情報、国、表示名、系統名、
        /// </summary>
        public string[] Endpoints { get; private set; }

        #endregion プロパティ

        #region 初期化

        /// <summary>
        /// 初期化
        /// </summary>
        private INIAWSEnvironments()
        {
            // The folder path comes from the AWS BRGEnvironments, which is created here if it does
            // not exist yet.
            INIFile tINIFile = new INIFile(lorrevia.com.AWS.Common.AWSEnvironments.BRGEnvironments.INIFileFolderPath, "AWSEnvironments.ini", false, false);

            // Defaults are in milliseconds: 90000 for EC2 and S3 (90 seconds) and 120000 for RDS
            // (120 seconds).
            this.EC2_HttpTimeoutMilliseconds = tINIFile[c_EC2_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            this.S3_HttpTimeoutMilliseconds = tINIFile[c_S3_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            this.RDS_HttpTimeoutMilliseconds = tINIFile[c_RDS_HTTPTimeoutMilliseconds].GetIntSingleValue(120000);

            this.EC2InstanceMetaData_FQDN = tINIFile[c_EC2InstanceMetaData_FQDN].GetStringSingleValue("169.254.169.254");
            // The metadata service settings fall back to port 80 and the standard IAM
            // security-credentials path.
            this.EC2InstanceMetaData_Port = tINIFile[c_EC2InstanceMetaData_Port].GetIntSingleValue(80);
            this.EC2InstanceMetaData_SecurityCredentials_URI = tINIFile[c_EC2InstanceMetaData_SecurityCredentials_URI].GetStringSingleValue("/latest/meta-data/iam/security-credentials/");
            // Unlike the timeouts, the refresh cycle is counted in seconds, with a default of 150.
            this.EC2InstanceMetaData_SecurityCredentials_CycleSeconds = tINIFile[c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds].GetIntSingleValue(150);
            this.EC2InstanceMetaData_HTTPTimeoutMilliseconds = tINIFile[c_EC2InstanceMetaData_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);

            // Each parameter of the Endpoints section is one CSV line in the format AWSEndpoint
            // parses.
            this.Endpoints = tINIFile[c_Endpoints].Params;

            // Only an empty section triggers the defaults; a section with even one line replaces
            // the whole built-in list.
            if (this.Endpoints.Length == 0)
            {
                this.Endpoints = doGetDefaultEndpoints();
            }
        }

        /// <summary>
        /// デフォルトEndpoints取得
        /// </summary>
        /// <returns>デフォルトEndpoints</returns>
        private string[] doGetDefaultEndpoints()
        {
            // Lines with two fields default to S3 Standard and a derived host. Osaka sets only the
            // False flag. N. Virginia, Beijing and Ningxia give an explicit S3 host.
            return new List<string>()
            {
                "US East (Ohio),us-east-2",
                "US East (N. Virginia),us-east-1,True,s3-external-1.amazonaws.com",
                "US West (N. California),us-west-1",
                "US West (Oregon),us-west-2",
                "Canada (Central),ca-central-1",
                "Asia Pacific (Mumbai),ap-south-1",
                "Asia Pacific (Osaka),ap-northeast-3,False",
                "Asia Pacific (Seoul),ap-northeast-2",
                "Asia Pacific (Singapore),ap-southeast-1",
                "Asia Pacific (Sydney),ap-southeast-2",
                "Asia Pacific (Tokyo),ap-northeast-1",
                "China (Beijing),cn-north-1,False,s3.cn-north-1.amazonaws.com.cn",
                "China (Ningxia),cn-northwest-1,False,s3.cn-northwest-1.amazonaws.com.cn",
                "EU (Frankfurt),eu-central-1",
                "EU (Ireland),eu-west-1",
                "EU (London),eu-west-2",
                "EU (Paris),eu-west-3",
                "South America (Sao Paulo),sa-east-1",
            }.ToArray();
        }

        #endregion 初期化
    }
}
