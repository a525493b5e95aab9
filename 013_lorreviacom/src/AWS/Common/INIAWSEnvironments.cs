/*
 * Loads AWS settings once from AWSEnvironments.ini and exposes them as read-only properties
 * through a lazily created single instance. The private constructor finds the INI folder through
 * AWSEnvironments.BRGEnvironments and reads each key with a fallback default. When the Endpoints
 * key has no values, it substitutes a built-in region list. AWSEndpoint parses those endpoint
 * strings, so the list format here must follow its CSV rules.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// INIファイル情報
    /// </summary>
    public class INIAWSEnvironments
    {
        #region static メンバー

        private static INIAWSEnvironments s_INIAWSEnvironments;

        /// <summary>
        /// INIファイル情報インスタンス取得
        /// </summary>
        public static INIAWSEnvironments INIInstance
        {
            get
            {
                // Created on the first INIInstance read. The INI file is read only at that point,
                // so later edits to it within the same process are not picked up.
                if (s_INIAWSEnvironments == null)
                {
                    s_INIAWSEnvironments = new INIAWSEnvironments();
                }

                return s_INIAWSEnvironments;
            }
        }

        #endregion

        #region INIキー

        /// <summary>
        /// Key names looked up in the INI file; changing one changes which INI entry feeds its
        /// property.
        /// </summary>
        private const string c_EC2_HTTPTimeoutMilliseconds = "EC2_HTTPTimeoutMilliseconds";
        private const string c_S3_HTTPTimeoutMilliseconds = "S3_HTTPTimeoutMilliseconds";
        private const string c_RDS_HTTPTimeoutMilliseconds = "RDS_HTTPTimeoutMilliseconds";
        private const string c_EC2InstanceMetaData_FQDN = "EC2InstanceMetaData_FQDN";
        private const string c_EC2InstanceMetaData_Port = "EC2InstanceMetaData_Port";
        private const string c_EC2InstanceMetaData_SecurityCredentials_URI = "EC2InstanceMetaData_SecurityCredentials_URI";
        private const string c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds = "EC2InstanceMetaData_SecurityCredentials_CycleSeconds";
        private const string c_EC2InstanceMetaData_HTTPTimeoutMilliseconds = "EC2InstanceMetaData_HTTPTimeoutMilliseconds";
        private const string c_Endpoints = "Endpoints";

        #endregion

        #region member

        /// <summary>
        /// AWS-EC2:HTTPタイムアウト時間 (ミリ秒)
        /// </summary>
        public int EC2_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// AWS-S3:HTTPタイムアウト時間 (ミリ秒)
        /// </summary>
        public int S3_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// AWS-RDS:HTTPタイムアウト時間 (ミリ秒)
        /// </summary>
        public int RDS_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// EC2インスタンス・メタデータ:FQDN
        /// </summary>
        public string EC2InstanceMetaData_FQDN { get; private set; }

        /// <summary>
        /// EC2インスタンス・メタデータ:Port番号
        /// </summary>
        public int EC2InstanceMetaData_Port { get; private set; }

        /// <summary>
        /// EC2インスタンス・メタデータ:セキュリティ証明書取得URI
        /// </summary>
        public string EC2InstanceMetaData_SecurityCredentials_URI { get; private set; }

        /// <summary>
        /// EC2インスタンス・メタデータ:セキュリティ証明書取得周期(秒)
        /// </summary>
        public int EC2InstanceMetaData_SecurityCredentials_CycleSeconds { get; private set; }

        /// <summary>
        /// EC2インスタンス・メタデータ:HTTPタイムアウト時間 (ミリ秒)
        /// </summary>
        public int EC2InstanceMetaData_HTTPTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// エンドポイント情報
        /// </summary>
        public string[] Endpoints { get; private set; }

        #endregion
       
        #region コンストラクタ

        /// <summary>
        /// 生成
        /// </summary>
        private INIAWSEnvironments()
        {
            // The folder comes from the AWS BRGEnvironments, so creating this instance also
            // creates that one if it does not exist yet.
            INIFile ini = new INIFile(AWSEnvironments.BRGEnvironments.INIFileFolderPath, "AWSEnvironments.ini", false, false);

            // Each Get...SingleValue call takes the value used when the key yields none: 90
            // seconds for EC2 and S3, and 120 seconds for RDS below.
            EC2_HttpTimeoutMilliseconds = ini[c_EC2_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            S3_HttpTimeoutMilliseconds = ini[c_S3_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            RDS_HttpTimeoutMilliseconds = ini[c_RDS_HTTPTimeoutMilliseconds].GetIntSingleValue(120000);
            EC2InstanceMetaData_FQDN = ini[c_EC2InstanceMetaData_FQDN].GetStringSingleValue("169.254.169.254");
            EC2InstanceMetaData_Port = ini[c_EC2InstanceMetaData_Port].GetIntSingleValue(80);
            EC2InstanceMetaData_SecurityCredentials_URI = ini[c_EC2InstanceMetaData_SecurityCredentials_URI].GetStringSingleValue("/latest/meta-data/iam/security-credentials/");
            // Credentials are fetched again every 150 seconds unless the INI sets another period.
            EC2InstanceMetaData_SecurityCredentials_CycleSeconds = ini[c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds].GetIntSingleValue(150);
            EC2InstanceMetaData_HTTPTimeoutMilliseconds = ini[c_EC2InstanceMetaData_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);

            // Params carries every value listed under the Endpoints key. Any non-empty list fully
            // replaces the built-in one, with no merging.
            Endpoints = ini[c_Endpoints].Params;
            if (Endpoints.Length == 0)
            {
                Endpoints = doGetDefaultEndpoints();
            }
        }

        private string[] doGetDefaultEndpoints()
        {
            // Eighteen default regions in AWSEndpoint's CSV format. Two fields mean S3 standard
            // support and an "s3-" plus system name host. A third field overrides the support
            // flag, and a fourth sets the host, as for N. Virginia and the two China regions.
            return new System.Collections.Generic.List<string>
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
        #endregion
    }
}
