/*
 * Loads AWS-related settings from AWSEnvironments.ini, found in the folder given by
 * AWSEnvironments.BRGEnvironments, and exposes them as read-only properties. INIInstance creates
 * the single instance on first use, and every value is read once in the private constructor, each
 * with a named fallback value. The file is not read again afterwards. AWSEndpoint builds its
 * region lists from Endpoints, which falls back to a built-in region list when the file supplies
 * none.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    public class INIAWSEnvironments
    {
        #region INIInstance
        static INIAWSEnvironments s_INIAWSEnvironments;

        /// <summary>
        /// The first access runs the constructor and reads the file; later accesses reuse that
        /// result.
        /// </summary>
        public static INIAWSEnvironments INIInstance
        {
            get
            {
                if (s_INIAWSEnvironments == null)
                {
                    s_INIAWSEnvironments = new INIAWSEnvironments();
                }

                return s_INIAWSEnvironments;
            }
        }
        #endregion

        public int EC2_HttpTimeoutMilliseconds { get; private set; }
        public int S3_HttpTimeoutMilliseconds { get; private set; }
        public int RDS_HttpTimeoutMilliseconds { get; private set; }

        public string EC2InstanceMetaData_FQDN { get; private set; }
        public int EC2InstanceMetaData_Port { get; private set; }
        public string EC2InstanceMetaData_SecurityCredentials_URI { get; private set; }
        public int EC2InstanceMetaData_SecurityCredentials_CycleSeconds { get; private set; }
        public int EC2InstanceMetaData_HTTPTimeoutMilliseconds { get; private set; }
        
        /// <summary>
        /// Raw CSV region lines, parsed into region objects by AWSEndpoint.
        /// </summary>
        public string[] Endpoints { get; private set; }

        #region private INIAWSEnvironments()
        private const string c_EC2_HTTPTimeoutMilliseconds = "EC2_HTTPTimeoutMilliseconds";
        private const string c_S3_HTTPTimeoutMilliseconds = "S3_HTTPTimeoutMilliseconds";
        private const string c_RDS_HTTPTimeoutMilliseconds = "RDS_HTTPTimeoutMilliseconds";

        private const string c_EC2InstanceMetaData_FQDN = "EC2InstanceMetaData_FQDN";
        private const string c_EC2InstanceMetaData_Port = "EC2InstanceMetaData_Port";
        private const string c_EC2InstanceMetaData_SecurityCredentials_URI = "EC2InstanceMetaData_SecurityCredentials_URI";
        private const string c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds = "EC2InstanceMetaData_SecurityCredentials_CycleSeconds";
        private const string c_EC2InstanceMetaData_HTTPTimeoutMilliseconds = "EC2InstanceMetaData_HTTPTimeoutMilliseconds";

        private const string c_Endpoints = "Endpoints";

        private INIAWSEnvironments()
        {
            INIFile l_INIFile = new INIFile(AWSEnvironments.BRGEnvironments.INIFileFolderPath, "AWSEnvironments.ini", false, false);

            this.EC2_HttpTimeoutMilliseconds = l_INIFile[c_EC2_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);  // EC2 Default TimeOut:90(sec)
            this.S3_HttpTimeoutMilliseconds = l_INIFile[c_S3_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);    // S3 Default TimeOut:90(sec)
            this.RDS_HttpTimeoutMilliseconds = l_INIFile[c_RDS_HTTPTimeoutMilliseconds].GetIntSingleValue(120000);  // RDS Default TimeOut:120(sec)

            // Default値: http://docs.aws.amazon.com/ja_jp/AWSEC2/latest/UserGuide/ec2-instance-metadata.html#instancedata-data-categories
            this.EC2InstanceMetaData_FQDN = l_INIFile[c_EC2InstanceMetaData_FQDN].GetStringSingleValue("169.254.169.254");
            this.EC2InstanceMetaData_Port = l_INIFile[c_EC2InstanceMetaData_Port].GetIntSingleValue(80);

            // Default値: http://docs.aws.amazon.com/ja_jp/AWSEC2/latest/UserGuide/iam-roles-for-amazon-ec2.html#instance-metadata-security-credentials
            this.EC2InstanceMetaData_SecurityCredentials_URI = l_INIFile[c_EC2InstanceMetaData_SecurityCredentials_URI].GetStringSingleValue("/latest/meta-data/iam/security-credentials/");
            // The cycle length is in seconds, unlike the neighbouring settings, which are in
            // milliseconds.
            this.EC2InstanceMetaData_SecurityCredentials_CycleSeconds = l_INIFile[c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds].GetIntSingleValue(150);
            this.EC2InstanceMetaData_HTTPTimeoutMilliseconds = l_INIFile[c_EC2InstanceMetaData_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);  // EC2 InstanceMetaData Default TimeOut:90(sec)

            // Params holds every value under the Endpoints key, one region line each. Only an
            // empty set brings in the built-in list, so the file replaces the defaults entirely
            // and cannot extend them.
            this.Endpoints = l_INIFile[c_Endpoints].Params;
            if (this.Endpoints.Length == 0)
            {
                this.Endpoints = this.doGetDefaultEndpoints();
            }
        }

        /// <summary>
        /// Lines use the AWSEndpoint CSV form. Two-field lines get S3Standard true and host
        /// "s3-&lt;system name&gt;.amazonaws.com", so Oregon gets s3-us-west-2.amazonaws.com. N.
        /// Virginia overrides its host, and Osaka sets S3Standard to false.
        /// </summary>
        private string[] doGetDefaultEndpoints()
        {
            List<string> l_List = new List<string>();
            l_List.Add("US East (Ohio),us-east-2");
            l_List.Add("US East (N. Virginia),us-east-1,True,s3-external-1.amazonaws.com");
            l_List.Add("US West (N. California),us-west-1");
            l_List.Add("US West (Oregon),us-west-2");
            l_List.Add("Canada (Central),ca-central-1");
            l_List.Add("Asia Pacific (Mumbai),ap-south-1");
            l_List.Add("Asia Pacific (Osaka),ap-northeast-3,False");
            l_List.Add("Asia Pacific (Seoul),ap-northeast-2");
            l_List.Add("Asia Pacific (Singapore),ap-southeast-1");
            l_List.Add("Asia Pacific (Sydney),ap-southeast-2");
            l_List.Add("Asia Pacific (Tokyo),ap-northeast-1");
            l_List.Add("China (Beijing),cn-north-1,False,s3.cn-north-1.amazonaws.com.cn");  // S3=No
            l_List.Add("China (Ningxia),cn-northwest-1,False,s3.cn-northwest-1.amazonaws.com.cn");  // S3=No
            l_List.Add("EU (Frankfurt),eu-central-1");
            l_List.Add("EU (Ireland),eu-west-1");
            l_List.Add("EU (London),eu-west-2");
            l_List.Add("EU (Paris),eu-west-3");
            l_List.Add("South America (Sao Paulo),sa-east-1");
            return l_List.ToArray();
        }
        #endregion
    }
}
