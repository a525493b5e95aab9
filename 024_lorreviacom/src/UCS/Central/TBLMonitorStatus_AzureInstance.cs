/*
 * Adds typed Azure instance figures on top of TBLMonitorStatus, whose MonitorKey and MonitorData
 * strings hold them in BSTRX Base64Extension form. Each constructor runs the base constructor
 * first, so the strings already hold whatever the base set or loaded. It then decodes them into
 * the three fields and registers GetMonitorKeyAndData with the base through SetCallBack, which
 * encodes the fields back into the strings. The deployment slot goes in the key, and the current
 * and ready counts go in the data.
 */
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// TBLMonitorStatus_AzureInstance
    /// MonitorStatus監視情報：Azureインスタンス情報
    /// </summary>
    public class TBLMonitorStatus_AzureInstance : TBLMonitorStatus
    {
        /// <summary>
        /// Filled from slot 0 of MonitorKey. Production when MonitorKey is empty.
        /// </summary>
        private AzureDeploymentSlotTypeCode m_AzureDeploymentSlotType;

        /// <summary>
        /// Filled from slot 0 of MonitorData, or 0 when MonitorData is empty.
        /// </summary>
        private int m_CurrentInstanceNumber;

        /// <summary>
        /// Filled from slot 1 of MonitorData, or 0 when MonitorData is empty.
        /// </summary>
        private int m_ReadyInstanceNumber;

        /// <summary>
        /// AzureDeploymentSlotType
        /// 稼働デプロイを取得、設定します。
        /// </summary>
        public AzureDeploymentSlotTypeCode AzureDeploymentSlotType
        {
            get
            {
                return m_AzureDeploymentSlotType;
            }
            set
            {
                // Changing a property changes only the field. MonitorKey and MonitorData stay as
                // they were until GetMonitorKeyAndData runs.
                m_AzureDeploymentSlotType = value;
            }
        }

        /// <summary>
        /// CurrentInstanceNumber
        /// 現在のインスタンス数を取得、設定します。
        /// </summary>
        public int CurrentInstanceNumber
        {
            get
            {
                return m_CurrentInstanceNumber;
            }
            set
            {
                m_CurrentInstanceNumber = value;
            }
        }

        /// <summary>
        /// ReadyInstanceNumber
        /// READYインスタンス数を取得、設定します。
        /// </summary>
        public int ReadyInstanceNumber
        {
            get
            {
                return m_ReadyInstanceNumber;
            }
            set
            {
                m_ReadyInstanceNumber = value;
            }
        }

        /// <summary>
        /// TBLMonitorStatus_AzureInstance
        /// コンストラクタです。
        /// </summary>
        /// <param name="inNodeID">発生元ノードのID</param>
        /// <param name="inNodeInstanceID">発生元ノードのインスタンスID</param>
        public TBLMonitorStatus_AzureInstance(string inNodeID, string inNodeInstanceID) : base(inNodeID, inNodeInstanceID, MonitorTypeCode.AzureInstance)
        {
            // 監視項目キーと監視データ情報設定
            SetMonitorKeyAndData();

            // モニター状態設定のコールバックを設定する。
            SetCallBack(GetMonitorKeyAndData);
        }

        /// <summary>
        /// TBLMonitorStatus_AzureInstance
        /// SqlDataReaderのレコードを読み込みコンストラクタです。
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLMonitorStatus_AzureInstance(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            // 監視項目キーと監視データ情報設定
            SetMonitorKeyAndData();

            // モニター状態設定のコールバックを設定する。
            SetCallBack(GetMonitorKeyAndData);
        }

        /// <summary>
        /// SetMonitorKeyAndData
        /// 監視項目キーと監視データを設定します。
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            BSTRX wkBSTRX;

            // An empty key gives Production. Otherwise slot 0 is parsed as the enum's integer
            // value, and a non-integer there throws.
            if (MonitorKey.Length == 0)
            {
                m_AzureDeploymentSlotType = AzureDeploymentSlotTypeCode.Production;
            }
            else
            {
                wkBSTRX = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);
                m_AzureDeploymentSlotType = (AzureDeploymentSlotTypeCode)int.Parse(wkBSTRX[0]);
            }

            // Both counts come from one string, with slot 0 the current count and slot 1 the ready
            // count. An empty string sets both to 0.
            if (MonitorData.Length == 0)
            {
                m_CurrentInstanceNumber = 0;
                m_ReadyInstanceNumber = 0;
            }
            else
            {
                BSTRX WkBSTRX2 = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                m_CurrentInstanceNumber = int.Parse(WkBSTRX2[0]);
                m_ReadyInstanceNumber = int.Parse(WkBSTRX2[1]);
            }
        }

        /// <summary>
        /// GetMonitorKeyAndData
        /// 監視項目キーと監視データを取得します。
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            // Writes the same slot layout that SetMonitorKeyAndData reads, so values round-trip.
            // Example: current 3 and ready 2 become the slots "3" and "2" and decode back to 3 and
            // 2.
            BSTRX wkBSTRX = new BSTRX(1);
            wkBSTRX[0] = ((int)AzureDeploymentSlotType).ToString();
            MonitorKey = wkBSTRX.Base64Extension;

            BSTRX WkBSTR2 = new BSTRX(2);
            WkBSTR2[0] = m_CurrentInstanceNumber.ToString();
            WkBSTR2[1] = m_ReadyInstanceNumber.ToString();
            MonitorData = WkBSTR2.Base64Extension;
        }

        /// <summary>
        /// ソートキー2を取得します。
        /// </summary>
        /// <returns>ソートキー2</returns>
        protected override int GetSortKey2()
        {
            // Returns the same fixed value for every instance of this class.
            return 4000;
        }

        /// <summary>
        /// ソートキー3を取得します。
        /// </summary>
        /// <returns>ソートキー3</returns>
        protected override string GetSortKey3()
        {
            // Uses the enum's name rather than its number, hex-encoded by
            // ConvertMethod.String2HexString, so different deployment slots give different third
            // keys.
            return ConvertMethod.String2HexString(AzureDeploymentSlotType.ToString());
        }
    }
}
