using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// センターサーバDB接続（共通DB）クラス
    /// Connection to the UCS common database (owners Z01T, shared DBs Z31T ...), whose place
    /// and login come from UCSCentralENV.ini (INICentralENV_AccessInfo). The connection is open
    /// from construction until Dispose.
    /// </summary>
    public class UCSDBConnectCommon : DisposeBase
    {
        /// <summary>
        /// Settings read once per process
        /// </summary>
        private static INICentralENV_AccessInfo s_INICentralENV_AccessInfo = null;

        private string m_APPName;
        private System.Data.SqlClient.SqlConnection m_SQLConnection;

        /// <summary>
        /// 共通DB接続情報（UCSCentralENV.ini）
        /// </summary>
        public static INICentralENV_AccessInfo INICentralENV_AccessInfo
        {
            get
            {
                if (s_INICentralENV_AccessInfo == null)
                    s_INICentralENV_AccessInfo = new INICentralENV_AccessInfo();
                return s_INICentralENV_AccessInfo;
            }
        }

        /// <summary>
        /// アプリケーション名
        /// </summary>
        public string APPName { get { return m_APPName; } }

        /// <summary>
        /// SQLConnectクラス
        /// </summary>
        public System.Data.SqlClient.SqlConnection SQLConnection { get { return m_SQLConnection; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inAPPName">アプリケーション名</param>
        public UCSDBConnectCommon(string inAPPName)
        {
            SetRelease(new ReleaseMethod(this.Release));

            try
            {
                m_APPName = inAPPName;
                m_SQLConnection = new System.Data.SqlClient.SqlConnection(UCSDBConnectOwner.GetSQLConnectString(
                    inAPPName,
                    INICentralENV_AccessInfo.CommonDBHost,
                    INICentralENV_AccessInfo.CommonDBPort.ToString(),
                    INICentralENV_AccessInfo.CommonDBName,
                    INICentralENV_AccessInfo.CommonDBUser,
                    INICentralENV_AccessInfo.CommonDBPassword));
                m_SQLConnection.Open();
            }
            catch
            {
                // The caller never receives the object, so a connection that failed to open is
                // disposed here.
                if (m_SQLConnection != null)
                {
                    m_SQLConnection.Dispose();
                    m_SQLConnection = null;
                }
                throw;
            }
        }

        /// <summary>
        /// Closes the connection (returns it to the pool)
        /// </summary>
        private void Release()
        {
            if (m_SQLConnection == null) { return; }

            m_SQLConnection.Dispose();
            m_SQLConnection = null;
        }
    }
}
