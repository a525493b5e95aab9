namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// WebProxy LevelServer 用(BRGWebProxy.ini)
    /// </summary>
    public class INIWebProxy : INIWebProxyBase
    {
        /// <summary>
        /// Server-level proxy file. It is always read from the shared Bridge system's ini folder.
        /// </summary>
        private const string c_FileName = @"BRGWebProxy.ini";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public INIWebProxy()
            : base(BRGEnvironments.BridgeSystemCD, c_FileName)
        {
        }
    }
}
