/*
 * Loads AWS connection settings from AWSEnvironments.ini once per process and serves them through
 * a lazily created singleton. The constructor opens the file in the folder given by
 * AWSEnvironments.BRGEnvironments. It reads each timeout and the instance-metadata host, port,
 * path and refresh interval, passing a fallback value for each, and takes the Endpoints entry as
 * raw CSV records. When that entry yields none, a built-in list of region records is used instead;
 * AWSEndpoint parses and sorts these records.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWSEnvironments.iniの各項目を格納したクラスのインスタンスです。
    /// </summary>
    public class INIAWSEnvironments
    {
        /// <summary>
        /// Set on the first INIInstance read; later reads return the same object, so edits to the
        /// INI are not seen until the process restarts.
        /// </summary>
        private static INIAWSEnvironments s_INIAWSEnvironments;

        /// <summary>
        /// Each constant is the INI entry name read for the property of matching name.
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

        /// <summary>
        /// 各項目を格納したクラスのインスタンスへの参照を提供します。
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

        /// <summary>
        /// EC2_HttpTimeoutMilliseconds (90000 ミリ秒)
        /// </summary>
        public int EC2_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// S3_HttpTimeoutMilliseconds (90000 ミリ秒)
        /// </summary>
        public int S3_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// RDS_HttpTimeoutMilliseconds (120000 ミリ秒)
        /// </summary>
        public int RDS_HttpTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// EC2InstanceMetaData_FQDN (169.254.169.254)
        /// </summary>
        public string EC2InstanceMetaData_FQDN { get; private set; }

        /// <summary>
        /// EC2InstanceMetaData_Port (80)
        /// </summary>
        public int EC2InstanceMetaData_Port { get; private set; }

        /// <summary>
        /// EC2InstanceMetaData_SecurityCredentials_URI (/latest/meta-data/iam/security-credentials/)
        /// </summary>
        public string EC2InstanceMetaData_SecurityCredentials_URI { get; private set; }

        /// <summary>
        /// EC2InstanceMetaData_SecurityCredentials_CycleSeconds (150)
        /// </summary>
        public int EC2InstanceMetaData_SecurityCredentials_CycleSeconds { get; private set; }

        /// <summary>
        /// EC2InstanceMetaData_HTTPTimeoutMilliseconds (90000 ミリ秒)
        /// </summary>
        public int EC2InstanceMetaData_HTTPTimeoutMilliseconds { get; private set; }

        /// <summary>
        /// Endpoints
        /// </summary>
        public string[] Endpoints { get; private set; }

        /// <summary>
        /// Private, so INIInstance is the only way to get an instance.
        /// </summary>
        private INIAWSEnvironments()
        {
            // The folder comes from the BRGEnvironments created for system code "AWS".
            var mIniFile = new INIFile(AWSEnvironments.BRGEnvironments.INIFileFolderPath, "AWSEnvironments.ini", false, false);

            // Each getter receives the value listed in the property's summary as its argument:
            // 90000 for EC2 and S3, 120000 for RDS.
            EC2_HttpTimeoutMilliseconds = mIniFile[c_EC2_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            S3_HttpTimeoutMilliseconds = mIniFile[c_S3_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);
            RDS_HttpTimeoutMilliseconds = mIniFile[c_RDS_HTTPTimeoutMilliseconds].GetIntSingleValue(120000);

            EC2InstanceMetaData_FQDN = mIniFile[c_EC2InstanceMetaData_FQDN].GetStringSingleValue("169.254.169.254");
            EC2InstanceMetaData_Port = mIniFile[c_EC2InstanceMetaData_Port].GetIntSingleValue(80);
            EC2InstanceMetaData_SecurityCredentials_URI = mIniFile[c_EC2InstanceMetaData_SecurityCredentials_URI].GetStringSingleValue("/latest/meta-data/iam/security-credentials/");
            EC2InstanceMetaData_SecurityCredentials_CycleSeconds = mIniFile[c_EC2InstanceMetaData_SecurityCredentials_CycleSeconds].GetIntSingleValue(150);
            EC2InstanceMetaData_HTTPTimeoutMilliseconds = mIniFile[c_EC2InstanceMetaData_HTTPTimeoutMilliseconds].GetIntSingleValue(90000);

            // Params is taken as the list of endpoint records, each in the CSV form that
            // AWSEndpoint.CSVString parses.
            Endpoints = mIniFile[c_Endpoints].Params;

            // Only an empty list switches to the built-in records; any configured endpoint
            // replaces the whole built-in list rather than adding to it.
            if (Endpoints.Length == 0)
            {
                Endpoints = doGetDefaultEndpoints();
            }
        }

        /// <summary>
        /// Returns 18 records. Two-field records count as S3-standard with host "s3-" plus the
        /// system name. The Osaka and both China records carry False, so AWSEndpoints_S3Standard
        /// gets 15 of them. N. Virginia and the China records give their S3 host explicitly. Order
        /// here does not matter, because AWSEndpoint sorts by system name.
        /// </summary>
        private string[] doGetDefaultEndpoints()
        {
            var mEndpoints = new List<string>();

            mEndpoints.Add("US East (Ohio),us-east-2");
            mEndpoints.Add("US East (N. Virginia),us-east-1,True,s3-external-1.amazonaws.com");
            mEndpoints.Add("US West (N. California),us-west-1");
            mEndpoints.Add("US West (Oregon),us-west-2");
            mEndpoints.Add("Canada (Central),ca-central-1");
            mEndpoints.Add("Asia Pacific (Mumbai),ap-south-1");
            mEndpoints.Add("Asia Pacific (Osaka),ap-northeast-3,False");
            mEndpoints.Add("Asia Pacific (Seoul),ap-northeast-2");
            mEndpoints.Add("Asia Pacific (Singapore),ap-southeast-1");
            mEndpoints.Add("Asia Pacific (Sydney),ap-southeast-2");
            mEndpoints.Add("Asia Pacific (Tokyo),ap-northeast-1");
            mEndpoints.Add("China (Beijing),cn-north-1,False,s3.cn-north-1.amazonaws.com.cn");
            mEndpoints.Add("China (Ningxia),cn-northwest-1,False,s3.cn-northwest-1.amazonaws.com.cn");
            mEndpoints.Add("EU (Frankfurt),eu-central-1");
            mEndpoints.Add("EU (Ireland),eu-west-1");
            mEndpoints.Add("EU (London),eu-west-2");
            mEndpoints.Add("EU (Paris),eu-west-3");
            mEndpoints.Add("South America (Sao Paulo),sa-east-1");

            return mEndpoints.ToArray();
        }

    }
}
