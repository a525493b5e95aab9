/*
 * Describes one AWS region as a display name, system name, S3 standard-storage flag and S3 host,
 * parsed from a comma-separated string. Static members lazily build cached arrays from the
 * Endpoints list in INIAWSEnvironments, each sorted with Compare. One array holds every entry; the
 * other holds only entries whose S3Standard flag is set. Lookups by system name search the full
 * array, and the display-name helper falls back to the system name when nothing matches. Each
 * cache is filled on its first read and not rebuilt, so later changes to the INI list are not
 * seen.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// AWSエンドポイント情報
    /// </summary>
    public class AWSEndpoint
    {
        #region スタティック・メンバー

        /// <summary>
        /// AWSリージョン情報:東京リジョンシステム名
        /// </summary>
        public static string SystemName_Tokyo
        {
            get
            {
                // Hard-coded region code; GetAWSEndpoint resolves it to an entry only if the
                // endpoint list contains this system name.
                return "ap-northeast-1";
            }
        }

        /// <summary>
        /// AWSリージョン情報:シンガポールリージョンシステム名
        /// </summary>
        public static string SystemName_Singapore
        {
            get
            {
                return "ap-southeast-1";
            }
        }

        /// <summary>
        /// AWSエンドポイント情報一式
        /// </summary>
        private static AWSEndpoint[] s_AWSEndpoints;

        /// <summary>
        /// AWSエンドポイント情報一式
        /// </summary>
        public static AWSEndpoint[] AWSEndpoints
        {
            get
            {
                // Built on the first read only; the null check is the sole guard, so later reads
                // return the same array instance.
                if (s_AWSEndpoints == null)
                {
                    List<AWSEndpoint> List = new List<AWSEndpoint>();

                    foreach (string EndpointString in INIAWSEnvironments.INIInstance.Endpoints)
                    {
                        // Each string goes through the CSVString parser, so a malformed entry
                        // throws here on first access.
                        List.Add(new AWSEndpoint(EndpointString));
                    }

                    //表示名順
                    List.Sort(Compare);

                    // The array is ordered by Compare, which sorts by SystemName ignoring case,
                    // not by display name.
                    s_AWSEndpoints = List.ToArray();
                }

                return s_AWSEndpoints;
            }
        }

        /// <summary>
        /// 標準ストレージのAWSエンドポイント情報一式
        /// </summary>
        private static AWSEndpoint[] s_AWSEndpoints_S3Standard;

        /// <summary>
        /// 標準ストレージのAWSエンドポイント情報一式
        /// </summary>
        public static AWSEndpoint[] AWSEndpoints_S3Standard
        {
            get
            {
                if (s_AWSEndpoints_S3Standard == null)
                {
                    List<AWSEndpoint> List = new List<AWSEndpoint>();

                    foreach (string EndpointString in INIAWSEnvironments.INIInstance.Endpoints)
                    {
                        AWSEndpoint endpoint = new AWSEndpoint(EndpointString);
                        // Endpoints built here are separate instances from those in AWSEndpoints,
                        // so the same region in the two arrays is not the same object.
                        if (endpoint.S3Standard)
                        {
                            List.Add(endpoint);
                        }
                    }

                    //表示名順
                    List.Sort(Compare);

                    s_AWSEndpoints_S3Standard = List.ToArray();
                }

                return s_AWSEndpoints_S3Standard;
            }
        }

        /// <summary>
        /// リージョン情報を取得する
        /// </summary>
        /// <param name="inRegionSystemName">リージョンシステム名</param>
        /// <returns>リージョン情報</returns>
        public static AWSEndpoint GetAWSEndpoint(string inRegionSystemName)
        {
            // Linear, case-insensitive search of the full list, so regions without S3 standard
            // support are found too. The first match wins, and null is returned when nothing
            // matches.
            foreach (AWSEndpoint endpoint in AWSEndpoints)
            {
                if (string.Compare(endpoint.SystemName, inRegionSystemName, true) == 0)
                {
                    return endpoint;
                }
            }

            return null;
        }

        /// <summary>
        /// リージョンシステム名からリージョン表示名を取得する
        /// </summary>
        /// <param name="inRegionSystemName">リージョンシステム名</param>
        /// <returns>リージョン表示名</returns>
        public static string GetAWSRegionDisplayName(string inRegionSystemName)
        {
            AWSEndpoint endpoint = GetAWSEndpoint(inRegionSystemName);

            // With no match the input comes back unchanged, so an unknown region code is shown as
            // that code.
            if (endpoint == null)
            {
                //初期インストール前の状態を想定
                return inRegionSystemName;
            }
            else
            {
                return endpoint.DisplayName;
            }
        }

        #endregion

        #region パブリック・メンバー

        /// <summary>
        /// AWSエンドポイント情報:エンドポイント表示名
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// AWSエンドポイント情報:エンドポイントシステム名
        /// </summary>
        public string SystemName { get; private set; }

        /// <summary>
        /// Webコンソールの表示情報
        /// </summary>
        public string EditedAWSEndpoint
        {
            get
            {
                // For example, the Tokyo default entry yields "ap-northeast-1/Asia Pacific
                // (Tokyo)".
                return SystemName + "/" + DisplayName;
            }
        }

        /// <summary>
        /// S3の標準ストレージクラスをサポートするか
        /// </summary>
        public bool S3Standard { get; private set; }

        /// <summary>
        /// WebコンソールにてS3のアクセスキーを採番する際のS3エンドポイント情報
        /// </summary>
        public string S3Endpoint { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// AWSエンドポイント情報クラスを生成します
        /// </summary>
        /// <param name="inEndpointString">AWSエンドポイント情報文字列</param>
        public AWSEndpoint(string inEndpointString)
        {
            // All fields are set through the private CSVString setter, which also fills defaults
            // for omitted fields.
            CSVString = inEndpointString;
        }

        #endregion

        #region 文字列化

        /// <summary>
        /// AWSエンドポイント情報文字列
        /// </summary>
        public string CSVString
        {
            get
            {
                // Always writes four fields, so a string parsed with defaults comes back out with
                // those defaults spelled out.
                return
                    new CSV(4)
                    {
                        [0] = DisplayName,
                        [1] = SystemName,
                        [2] = S3Standard.ToString(),
                        [3] = S3Endpoint
                    }.Plain;
            }

            private set
            {
                CSV csv = new CSV(value, CSV.StringStyle.Plain);
                DisplayName = csv[0];
                SystemName = csv[1];

                // A two-field entry means S3 standard storage is supported. With three or more
                // fields the third goes to bool.Parse, which accepts True or False in any letter
                // case and throws FormatException otherwise.
                if (csv.Items.Length == 2)
                {
                    S3Standard = true;
                }
                else
                {
                    S3Standard = bool.Parse(csv[2]);
                }

                // With fewer than four fields the S3 host is derived from the system name. For
                // example, "Asia Pacific (Osaka),ap-northeast-3,False" gets S3Standard false and
                // S3Endpoint "s3-ap-northeast-3.amazonaws.com".
                if (csv.Items.Length < 4)
                {
                    S3Endpoint = "s3-" + SystemName + ".amazonaws.com";
                }
                else
                {
                    S3Endpoint = csv[3];
                }
            }
        }

        #endregion

        #region 静的処理

        /// <summary>
        /// 比較を行います（リージョンシステム名の順で比較）
        /// </summary>
        /// <param name="inX">リージョンX</param>
        /// <param name="inY">リージョンY</param>
        /// <returns>比較結果</returns>
        public static int Compare(AWSEndpoint inX, AWSEndpoint inY)
        {
            // Case-insensitive comparison on SystemName, used as the sort key for both cached
            // arrays.
            return string.Compare(inX.SystemName, inY.SystemName, true);
        }

        #endregion
    }
}
