/*
 * Holds one IP address and subnet mask pair for IIS IP security. The CSV constructor accepts one
 * or two items and checks both values with IPEnvironments.CheckIP; the two-string constructor
 * stores its arguments without checking them.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// IISのIPセキュリティ設定
    /// </summary>
    public class INICentralValues_IIS_IPSecurity
    {
        #region == プロパティ ==
        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IPAddress { get; private set; }
        /// <summary>
        /// サブネットマスク
        /// </summary>
        public string SubnetMask { get; private set; }
        #endregion

        #region == コンストラクタ ==
        /// <summary>
        /// IPアドレスとサブネットマスクから生成
        /// </summary>
        public INICentralValues_IIS_IPSecurity ( string inIPAddress, string inSubnetMask )
        {
            IPAddress = inIPAddress;
            SubnetMask = inSubnetMask;
        }
        /// <summary>
        /// CSV文字列から生成
        /// </summary>
        public INICentralValues_IIS_IPSecurity ( string inCSVString )
        {
            CSV wCSV = new CSV ( inCSVString, CSV.StringStyle.Plain );

            if ( wCSV.Items.Length == 1 )
            {
                IPAddress = wCSV[0];
                SubnetMask = "255.255.255.255";
            }
            else if ( wCSV.Items.Length == 2 )
            {
                IPAddress = wCSV[0];
                SubnetMask = wCSV[1];
            }
            else throw new UserException (
                "INICentralValues Error/" +
                $"{nameof ( INICentralValues_IIS_IPSecurity )} : " + inCSVString );

            if ( !IPEnvironments.CheckIP ( IPAddress ) ) throw new UserException (
                "INICentralValues Error/" +
                $"{nameof ( INICentralValues_IIS_IPSecurity )}/{nameof ( IPAddress )} : " + inCSVString );
            // The mask goes through the same check as an address, and its error message labels it
            // NetworkMask.
            if ( !IPEnvironments.CheckIP ( SubnetMask ) ) throw new UserException (
                "INICentralValues Error/" +
                $"{nameof ( INICentralValues_IIS_IPSecurity )}/NetworkMask : " + inCSVString );
        }
        #endregion
    }
}
