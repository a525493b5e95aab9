/*
 * Describes AWS regions parsed from the Endpoints lines of INIAWSEnvironments and offers cached,
 * sorted lists of them. Each line is CSV: display name, region system name, an optional S3Standard
 * flag and an optional S3 host; the CSVString setter fills in the missing fields. Both lists are
 * built on first access and then kept for the process, so later INI changes are not picked up.
 * Lookups by system name search the full list.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    public class AWSEndpoint
    {
        public static string SystemName_Tokyo { get { return "ap-northeast-1"; } }
        public static string SystemName_Singapore { get { return "ap-southeast-1"; } }

        #region AWSEndpoints, AWSEndpoints_OnlyS3Standard
        static AWSEndpoint[] s_AWSEndpoints;
        static AWSEndpoint[] s_AWSEndpoints_S3Standard;

        /// <summary>
        /// Built once on first read and sorted case-insensitively by SystemName, so ap-northeast-1
        /// comes before us-east-1.
        /// </summary>
        public static AWSEndpoint[] AWSEndpoints
        {
            get
            {
                if (s_AWSEndpoints == null)
                {
                    List<AWSEndpoint> l_AWSEndpointList = new List<AWSEndpoint>();

                    foreach (string each in INIAWSEnvironments.INIInstance.Endpoints)
                    {
                        l_AWSEndpointList.Add(new AWSEndpoint(each));
                    }
                    l_AWSEndpointList.Sort(AWSEndpoint.Compare);

                    s_AWSEndpoints = l_AWSEndpointList.ToArray();
                }

                return s_AWSEndpoints;
            }
        }

        /// <summary>
        /// Keeps only entries whose S3Standard is true; with the built-in defaults this drops
        /// ap-northeast-3 and both China regions.
        /// </summary>
        public static AWSEndpoint[] AWSEndpoints_S3Standard
        {
            get
            {
                if (s_AWSEndpoints_S3Standard == null)
                {
                    List<AWSEndpoint> l_AWSEndpointList = new List<AWSEndpoint>();

                    foreach (string each in INIAWSEnvironments.INIInstance.Endpoints)
                    {
                        AWSEndpoint l_AWSEndpoint = new AWSEndpoint(each);
                        if (l_AWSEndpoint.S3Standard)
                        {
                            l_AWSEndpointList.Add(l_AWSEndpoint);
                        }
                    }
                    l_AWSEndpointList.Sort(AWSEndpoint.Compare);

                    s_AWSEndpoints_S3Standard = l_AWSEndpointList.ToArray();
                }

                return s_AWSEndpoints_S3Standard;
            }
        }
        #endregion

        /// <summary>
        /// Case-insensitive linear search that returns null when nothing matches; "AP-NORTHEAST-1"
        /// finds the Tokyo entry.
        /// </summary>
        public static AWSEndpoint GetAWSEndpoint(string inRegionSystemName)
        {
            foreach (AWSEndpoint each in AWSEndpoints)
            {
                if (string.Compare(each.SystemName, inRegionSystemName, true) == 0)
                {
                    return each;
                }
            }

            return null;
        }

        /// <summary>
        /// An unknown region falls back to the given name itself instead of null.
        /// </summary>
        public static string GetAWSRegionDisplayName(string inRegionSystemName)
        {
            AWSEndpoint l_AWSEndpoint = AWSEndpoint.GetAWSEndpoint(inRegionSystemName);
            if (l_AWSEndpoint == null)
            {
                return inRegionSystemName;
            }
            else
            {
                return l_AWSEndpoint.DisplayName;
            }
        }

        public string DisplayName { get; private set; }
        public string SystemName { get; private set; }

        /// <summary>
        /// Gives, for example, "ap-northeast-1/Asia Pacific (Tokyo)".
        /// </summary>
        public string EditedAWSEndpoint
        {
            get
            {
                return this.SystemName + "/" + this.DisplayName;
            }
        }

        public bool S3Standard { get; private set; }
        public string S3Endpoint { get; private set; }

        public AWSEndpoint(string inEndpointString)
        {
            this.CSVString = inEndpointString;
        }

        public string CSVString
        {
            get
            {
                // Always writes all four fields, so defaults filled in on parse are written out
                // explicitly even if the source line had only two fields.
                return (new CSV(4) { [0] = this.DisplayName, [1] = this.SystemName, [2] = this.S3Standard.ToString(), [3] = this.S3Endpoint }).Plain;
            }
            private set
            {
                CSV l_CSV = new CSV(value, CSV.StringStyle.Plain);
                this.DisplayName = l_CSV[0];
                this.SystemName = l_CSV[1];
                // Two fields mean S3Standard defaults to true. With three or more fields, field 2
                // must parse as a bool or bool.Parse throws. With fewer than four fields the host
                // is built from the system name, so "us-west-2" gives
                // "s3-us-west-2.amazonaws.com".
                if (l_CSV.Items.Length == 2)
                {
                    this.S3Standard = true;
                }
                else
                {
                    this.S3Standard = bool.Parse(l_CSV[2]);
                }
                if (l_CSV.Items.Length < 4)
                {
                    this.S3Endpoint = "s3-" + this.SystemName + ".amazonaws.com";
                }
                else
                {
                    this.S3Endpoint = l_CSV[3];
                }
            }
        }

        /// <summary>
        /// Orders by SystemName only, ignoring case; display names do not affect the order.
        /// </summary>
        public static int Compare(AWSEndpoint inX, AWSEndpoint inY)
        {
            return string.Compare(inX.SystemName, inY.SystemName, true);
        }
    }
}
