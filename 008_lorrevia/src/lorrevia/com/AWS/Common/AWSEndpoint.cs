/*
 * Describes cloud storage regions built from CSV records: display name, region system name, an
 * optional S3-standard flag and an optional S3 endpoint host. Two lazily filled static arrays hold
 * every configured endpoint and the subset flagged S3-standard. Both read
 * INIAWSEnvironments.INIInstance.Endpoints on first access and sort by system name, ignoring case.
 * Lookups by system name search the full array, and the display-name helper falls back to the name
 * it was given.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{

    /// <summary>
    /// 単独のクラウドストレージ エンドポイント, のリージョンシステム名, 表示名, 標準S3の表示可・不可と、S3の標準エンドポイント文字列を提供します。
    /// </summary>
    public class AWSEndpoint
    {

        /// <summary>
        /// Filled on first access to the matching property and then kept for the life of the
        /// process; each array parses the INI records separately.
        /// </summary>
        private static AWSEndpoint[] s_AWSEndpoints;
        private static AWSEndpoint[] s_AWSEndpoints_S3Standard;

        /// <summary>
        /// 東京リージョンのリージョンシステム名
        /// </summary>
        public static string SystemName_Tokyo { get {  return "ap-northeast-1"; } }

        /// <summary>
        /// シンガポールリージョンのリージョンシステム名
        /// </summary>
        public static string SystemName_Singapore { get { return "ap-southeast-1"; } }

        /// <summary>
        /// 使用できる全てのクラウドストレージ エンドポイント を提供します。
        /// </summary>
        public static AWSEndpoint[] AWSEndpoints
        {
            get {
                if (s_AWSEndpoints == null)
                {
                    var mEndpoints = new List<AWSEndpoint>();
                    // Each string is parsed by the constructor, so one record with a non-boolean
                    // third field makes bool.Parse throw and no array is cached.
                    foreach (var mEndpointString in INIAWSEnvironments.INIInstance.Endpoints)
                    {
                        mEndpoints.Add(new AWSEndpoint(mEndpointString));
                    }

                    mEndpoints.Sort(Compare);

                    s_AWSEndpoints = mEndpoints.ToArray();
                }

                return s_AWSEndpoints;
            }
        }

        /// <summary>
        /// 使用できる 標準でS3バケットを使うことができる, クラウドストレージ エンドポイントを提供します。
        /// </summary>
        public static AWSEndpoint[] AWSEndpoints_S3Standard
        {
            get
            {
                if (s_AWSEndpoints_S3Standard == null)
                {
                    var mEndpoints = new List<AWSEndpoint>();
                    foreach (var mEndpointString in INIAWSEnvironments.INIInstance.Endpoints)
                    {
                        var mEndpoint = new AWSEndpoint(mEndpointString);

                        // Records whose third field is False are left out; a two-field record
                        // counts as S3-standard.
                        if (mEndpoint.S3Standard == true)
                        {
                            mEndpoints.Add(mEndpoint);
                        }
                    }

                    mEndpoints.Sort(Compare);

                    s_AWSEndpoints_S3Standard = mEndpoints.ToArray();
                }

                return s_AWSEndpoints_S3Standard;
            }
        }

        /// <summary>
        /// リージョンシステム名が一致するクラウドストレージ エンドポイントを提供します。
        /// </summary>
        /// <param name="inRegionSystemName">リージョンシステム名</param>
        /// <returns>リージョンシステム名が一致するクラウドストレージ エンドポイント</returns>
        public static AWSEndpoint GetAWSEndpoint(string inRegionSystemName)
        {
            // Linear, case-insensitive scan: "AP-NORTHEAST-1" finds the "ap-northeast-1" entry.
            // With duplicate system names, the first one after sorting wins; null means no match.
            foreach (var mEndpoint in AWSEndpoints)
            {
                if (string.Compare(mEndpoint.SystemName, inRegionSystemName, true) == 0)
                {
                    return mEndpoint;
                }
            }

            return null;
        }

        /// <summary>
        /// リージョンシステム名が一致するクラウドストレージ エンドポイント の表示名を提供します。
        /// </summary>
        /// <param name="inRegionSystemName">リージョンシステム名</param>
        /// <returns>リージョンシステム名が一致するクラウドストレージ エンドポイント の表示名</returns>
        public static string GetAWSRegionDisplayName(string inRegionSystemName)
        {
            var mEndpoint = GetAWSEndpoint(inRegionSystemName);

            if (mEndpoint == null)
            {
                // An unknown region returns the given name unchanged instead of null.
                return inRegionSystemName;
            }

            return mEndpoint.DisplayName;
        }


        /// <summary>
        /// クラウドストレージ エンドポイントの表示名を取得します。
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// クラウドストレージ エンドポイントのリージョンシステム名を取得します。
        /// </summary>
        public string SystemName { get; private set; }

        /// <summary>
        /// クラウドストレージ エンドポイントの編集されたエンドポイント文字列を取得します。
        /// </summary>
        public string EditedAWSEndpoint
        {
            get
            {
                // Example: "ap-northeast-1/Asia Pacific (Tokyo)", with the system name first.
                return SystemName + "/" + DisplayName;
            }
        }

        /// <summary>
        /// クラウドストレージ 標準エンドポイントでS3バケットを使うことができることを取得します。
        /// </summary>
        public bool S3Standard { get; private set; }

        /// <summary>
        /// クラウドストレージ 標準S3 エンドポイント文字列を取得します。
        /// </summary>
        public string S3Endpoint { get; private set; }

        /// <summary>
        /// 新しいクラウドストレージ エンドポイントのインスタンスを初期化します。
        /// </summary>
        /// <param name="inEndpointString">クラウドストレージ エンドポイント文字列</param>
        public AWSEndpoint(string inEndpointString)
        {
            CSVString = inEndpointString;
        }

        /// <summary>
        /// クラウドストレージエンドポイントのレコードのCSV文字列を取得/設定します。
        /// </summary>
        public string CSVString
        {
            get
            {
                // Always writes four fields, so a record read with two or three fields comes back
                // in the four-field form, with "True" or "False" and the derived host filled in.
                var mCSV = new CSV(4);
                mCSV[0] = DisplayName;
                mCSV[1] = SystemName;
                mCSV[2] = S3Standard.ToString();
                mCSV[3] = S3Endpoint;

                return mCSV.Plain;
            }
            private set
            {
                var mCSV = new CSV(value, CSV.StringStyle.Plain);
                DisplayName = mCSV[0];
                SystemName = mCSV[1];
                // Two fields mean S3-standard. Three or more fields take the third through
                // bool.Parse, which accepts True or False in any case and throws otherwise.
                if (mCSV.Items.Length == 2)
                {
                    S3Standard = true;
                }
                else
                {
                    S3Standard = bool.Parse(mCSV[2]);
                }

                // Without a fourth field the host is derived: "Asia Pacific
                // (Osaka),ap-northeast-3,False" gives S3Standard false and S3Endpoint
                // "s3-ap-northeast-3.amazonaws.com".
                if (mCSV.Items.Length < 4)
                {
                    S3Endpoint = "s3-" + SystemName + ".amazonaws.com";
                }
                else
                {
                    S3Endpoint = mCSV[3];
                }
            }
        }

        /// <summary>
        /// 2つのクラウドストレージ エンドポイントを比較します。
        /// </summary>
        /// <param name="inX">1つ目のクラウドストレージ エンドポイント</param>
        /// <param name="inY">2つ目のクラウドストレージ エンドポイント</param>
        /// <returns>その比較結果。 -1: inX &lt; inY, 0: inX = inY, 1: inX &gt; inY</returns>
        public static int Compare(AWSEndpoint inX, AWSEndpoint inY)
        {
            // Ignores case, so "EU-west-1" and "eu-west-1" sort as equal; List.Sort uses only the
            // sign of the result.
            return string.Compare(inX.SystemName, inY.SystemName, true);
        }

    }
}
