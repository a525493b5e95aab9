/*
 * Describes AWS regions read from the Endpoints entries of INIAWSEnvironments, one CSV line per
 * region. Each line is parsed into a display name, a system name, an S3 Standard flag and an S3
 * endpoint host, with defaults filling missing fields. Two static lists are built lazily on first
 * access and kept for the life of the process: all regions, and only the S3 Standard regions. Both
 * are sorted case-insensitively by system name. Lookups by system name scan the full list.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorrevia.com.AWS.Common
{
    public class AWSEndpoint
    {
        #region EndPoint系統コード

        /// <summary>
        /// ap-northeast-1  東京
        /// </summary>
        public static string SystemName_Tokyo
        {
            // Fixed region codes for Tokyo and Singapore; they are not read from the INI list.
            get { return "ap-northeast-1"; }
        }

        /// <summary>
        /// ap-southeast-1	シンガポール
        /// </summary>
        public static string SystemName_Singapore
        {
            get { return "ap-southeast-1"; }
        }

        #endregion EndPoint系統コード

        #region 全てのAWSEndpoint情報

        /// <summary>
        /// 全てのAWSEndpoint情報
        /// </summary>
        private static AWSEndpoint[] s_AWSEndpoints;

        /// <summary>
        /// 全てのAWSEndpoint情報
        /// </summary>
        public static AWSEndpoint[] AWSEndpoints
        {
            get
            {
                if (s_AWSEndpoints == null)
                {
                    List<AWSEndpoint> tList = new List<AWSEndpoint>();

                    // The INI singleton already falls back to a built-in list when the section is
                    // empty, so this loop sees the configured or default regions.
                    foreach (string tEndpointString in INIAWSEnvironments.INIInstance.Endpoints)
                    {
                        AWSEndpoint tAWSEndpoint = new AWSEndpoint(tEndpointString);

                        tList.Add(tAWSEndpoint);
                    }

                    // Sorted by SystemName ignoring case, e.g. ap-northeast-1 comes before
                    // us-east-1.
                    tList.Sort(AWSEndpoint.Compare);

                    // Cached after the first build; later changes to the INI values are not seen
                    // by this property.
                    s_AWSEndpoints = tList.ToArray();
                }

                return s_AWSEndpoints;
            }
        }

        /// <summary>
        /// 全てのS3のStandard保存のAWSEndpoint
        /// </summary>
        private static AWSEndpoint[] s_AWSEndpoints_S3Standard;

        /// <summary>
        /// 全てのS3のStandard保存のAWSEndpoint
        /// </summary>
        public static AWSEndpoint[] AWSEndpoints_S3Standard
        {
            get
            {
                if (s_AWSEndpoints_S3Standard == null)
                {
                    List<AWSEndpoint> tList = new List<AWSEndpoint>();

                    // Builds its own AWSEndpoint objects from the same strings instead of
                    // filtering the cached AWSEndpoints array.
                    foreach (string tEndpointString in INIAWSEnvironments.INIInstance.Endpoints)
                    {
                        AWSEndpoint tAWSEndpoint = new AWSEndpoint(tEndpointString);

                        // Regions whose third CSV field is False are left out, e.g. an entry
                        // ending in ",False".
                        if (tAWSEndpoint.S3Standard)
                        {
                            tList.Add(tAWSEndpoint);
                        }
                    }

                    tList.Sort(AWSEndpoint.Compare);

                    s_AWSEndpoints_S3Standard = tList.ToArray();
                }

                return s_AWSEndpoints_S3Standard;
            }
        }

        /// <summary>
        /// AWSリージョン情報の取得
        /// </summary>
        /// <param name="inRegionSystemName">リージョンシステム名称</param>
        /// <returns>AWSEndpoint情報、見つからない場合はnull</returns>
        public static AWSEndpoint GetAWSEndpoint(string inRegionSystemName)
        {
            foreach (AWSEndpoint tAWSEndpoint in AWSEndpoints)
            {
                // Case-insensitive match, so "AP-NORTHEAST-1" finds ap-northeast-1; the first
                // match wins.
                if (string.Compare(tAWSEndpoint.SystemName, inRegionSystemName, true) == 0)
                {
                    return tAWSEndpoint;
                }
            }

            return null;
        }

        /// <summary>
        /// リージョンシステム名称に対するリージョン表示名称
        /// </summary>
        /// <param name="inRegionSystemName">リージョンシステム名称</param>
        /// <returns>リージョン表示名称</returns>
        public static string GetAWSRegionDisplayName(string inRegionSystemName)
        {
            AWSEndpoint tAWSEndpoint = GetAWSEndpoint(inRegionSystemName);

            if (tAWSEndpoint == null)
            {
                // An unknown system name is returned unchanged, so callers always get a printable
                // string.
                return inRegionSystemName;
            }
            else
            {
                return tAWSEndpoint.DisplayName;
            }
        }

        #endregion 全てのAWSEndpoint情報

        #region 本クラスのAWSEndpoint情報

        /// <summary>
        /// 表示名
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// 系統名
        /// </summary>
        public string SystemName { get; private set; }

        /// <summary>
        /// 編集されたAWSEndpoint情報
        /// </summary>
        public string EditedAWSEndpoint
        {
            // Joins the system name and the display name with a slash, system name first.
            get { return SystemName + "/" + DisplayName; }
        }

        /// <summary>
        /// S3バケット利用可能
        /// </summary>
        public bool S3Standard { get; private set; }

        /// <summary>
        /// S3Endpoint
        /// </summary>
        public string S3Endpoint { get; private set; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inEndpointString">Endpoint CSV文字列</param>
        public AWSEndpoint(string inEndpointString)
        {
            CSVString = inEndpointString;
        }

        /// <summary>
        /// CSV文字列の生成・設定
        /// </summary>
        public string CSVString
        {
            get
            {
                CSV tCSV = new CSV(4);

                tCSV[0] = DisplayName;
                tCSV[1] = SystemName;
                tCSV[2] = S3Standard.ToString();
                tCSV[3] = S3Endpoint;

                // Always writes four fields, so parsing this output takes the explicit-value
                // branches below.
                return tCSV.Plain;
            }
            private set
            {
                CSV tCSV = new CSV(value, CSV.StringStyle.Plain);

                this.DisplayName = tCSV[0];
                this.SystemName = tCSV[1];

                // With only two fields, S3 Standard defaults to true.
                if (tCSV.Items.Length == 2)
                {
                    S3Standard = true;
                }
                else
                {
                    // bool.Parse accepts only true or false (case-insensitive), so any other third
                    // field throws here.
                    S3Standard = bool.Parse(tCSV[2]);
                }

                if (tCSV.Items.Length < 4)
                {
                    // With fewer than four fields the host is derived from the system name, e.g.
                    // us-west-2 gives s3-us-west-2.amazonaws.com.
                    S3Endpoint = "s3-" + SystemName + ".amazonaws.com";
                }
                else
                {
                    S3Endpoint = tCSV[3];
                }
            }
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="inX">比較対象1</param>
        /// <param name="inY">比較対象2</param>
        /// <returns>比較結果</returns>
        public static int Compare(AWSEndpoint inX, AWSEndpoint inY)
        {
            // Used by both list builders; case-insensitive on SystemName, the same rule
            // GetAWSEndpoint matches by.
            return string.Compare(inX.SystemName, inY.SystemName, true);
        }

        #endregion 本クラスのAWSEndpoint情報
    }
}
