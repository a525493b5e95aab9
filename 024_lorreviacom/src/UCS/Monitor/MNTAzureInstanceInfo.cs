/*
 * Holds one Azure instance's name and status, and converts to and from a two-item BSTRX Plain
 * string, which is how MNTAzureInstance nests each instance in its records.
 */
namespace lorrevia.com.UCS.Monitor
{
    using lorrevia.com.Bridge.Common;

    /// <summary>
    /// Azureインスタンス情報を表すクラスです。
    /// </summary>
    public class MNTAzureInstanceInfo
    {
        /// <summary>
        /// Azureインスタンス名を格納します。
        /// </summary>
        string m_AzureInstanceName = null;

        /// <summary>
        /// Azureステータスを格納します。
        /// </summary>
        string m_AzureStatus = null;

        /// <summary>
        /// Azureインスタンス名を取得設定します。
        /// </summary>
        public string AzureInstanceName
        {
            get { return m_AzureInstanceName; }
            set { m_AzureInstanceName = value; }
        }

        /// <summary>
        /// Azureステータスを取得設定します。
        /// </summary>
        public string AzureStatus
        {
            get { return m_AzureStatus; }
            set { m_AzureStatus = value; }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public MNTAzureInstanceInfo()
        {
            // The parameterless constructor starts both fields as empty strings, so EncodeString
            // always has two values to write.
            m_AzureInstanceName = string.Empty;
            m_AzureStatus = string.Empty;
        }

        /// <summary>
        /// BSTRXで作成したEncodeStringからオブジェクトを作成します。
        /// </summary>
        /// <param name="inEncodeString">BSTRXで作成したEncodeString</param>
        public MNTAzureInstanceInfo(string inEncodeString)
        {
            // Parsing goes through the private setter, so this constructor and EncodeString share
            // one field order.
            this.EncodeString = inEncodeString;
        }

        /// <summary>
        /// BSTRXで作成したEncodeStringを取得設定します。
        /// </summary>
        public string EncodeString
        {
            get
            {
                // The name goes to item 0 and the status to item 1; the setter reads back the same
                // indexes, so the two must change together.
                BSTRX bstrx = new BSTRX(2);
                bstrx[0] = m_AzureInstanceName;
                bstrx[1] = m_AzureStatus;
                return bstrx.Plain;
            }
            private set
            {
                // The input must hold at least two items, since items 0 and 1 are read without any
                // check.
                BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Plain);
                m_AzureInstanceName = bstrx[0];
                m_AzureStatus = bstrx[1];
            }
        }
    }
}
