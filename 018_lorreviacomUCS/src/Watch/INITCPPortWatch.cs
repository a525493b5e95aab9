/*
 * Binds the file UCSTCPPortWatch.ini to INIEndpointBase, with defaults of a 1000 ms retry interval
 * and a 30000 ms timeout supplied by the two overrides.
 */
namespace lorrevia.com.UCS.Watch
{
    public class INITCPPortWatch : INIEndpointBase
    {
        #region 定数

        /// <summary>ファイル名定義。</summary>
        public const string c_FileName = "UCSTCPPortWatch.ini";

        #endregion

        #region コンストラクタ

        public INITCPPortWatch()
            : base(c_FileName)
        {
        }

        #endregion

        #region デフォルト値プロパティ

        protected override int GetDefaultRetryIntervalMilliSeconds()
        {
            return 1000;
        }

        protected override int GetDefaultTimeoutMilliSeconds()
        {
            return 30000;
        }

        #endregion
    }
}
