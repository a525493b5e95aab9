/*
 * Stores one CPU-occupancy error condition as three fields that round-trip through the encoded
 * ErrorConditionValue string kept by the base class. Each constructor lets the base fill that
 * string first. SetErrorConditionValue then unpacks it into the CPU name, maximum percentage and
 * duration in minutes, or applies defaults when it is empty. GetErrorConditionValue is handed to
 * the base as a callback and packs the fields back into the string in the same slot order.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 障害検出条件 - CPU占有率 - エラー条件管理テーブル - (SQL Server専用)
    /// </summary>
    public class TBLErrorCondition_CPUBusy : TBLErrorCondition
    {
        /// <summary>
        /// CPU名
        /// </summary>
        private string m_CPUName;

        /// <summary>
        /// 最大占有率 (%)
        /// </summary>
        private int m_BusyMaxPercent;

        /// <summary>
        /// 検出継続到達時間 (分)
        /// </summary>
        private int m_LimitMinutes;

        /// <summary>
        /// CPU名
        /// </summary>
        public string CPUName { get { return m_CPUName; } set { m_CPUName = value; } }

        /// <summary>
        /// 最大占有率 (%)
        /// </summary>
        public int BusyMaxPercent { get { return m_BusyMaxPercent; } set { m_BusyMaxPercent = value; } }

        /// <summary>
        /// 検出継続到達時間 (分)
        /// </summary>
        public int LimitMinutes { get { return m_LimitMinutes; } set { m_LimitMinutes = value; } }

        /// <summary>
        /// フィールドを初期化する
        /// </summary>
        public TBLErrorCondition_CPUBusy()
            : base(ErrorConditionTypeCode.CPUBusy)
        {
            // Decoding runs only after the base constructor has set ErrorConditionValue, so the
            // fields reflect whatever the base loaded; if that value is empty, the defaults apply.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定したリーダーを利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_CPUBusy(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定した符号化文字列を利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_CPUBusy(string inEncodeString)
            : base(inEncodeString)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 障害検出条件値からフィールドを設定する
        /// </summary>
        private void SetErrorConditionValue()
        {
            // An empty value gives an empty CPU name, 90 percent and 15 minutes, and a later
            // encode writes exactly these if no property changes.
            if (ErrorConditionValue.Length == 0)
            {
                m_CPUName = string.Empty;
                m_BusyMaxPercent = 90;
                m_LimitMinutes = 15;
                return;
            }

            // Slot order must match GetErrorConditionValue: 0 name, 1 percent, 2 minutes.
            // int.Parse throws FormatException when slot 1 or 2 is not an integer string.
            BSTRX bstr = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            m_CPUName = bstr[0];
            m_BusyMaxPercent = int.Parse(bstr[1]);
            m_LimitMinutes = int.Parse(bstr[2]);
        }

        /// <summary>
        /// 自身のフィールドから障害検出条件値を取得する
        /// </summary>
        private void GetErrorConditionValue()
        {
            // With the defaults, the three slots hold "", "90" and "15" before they are joined
            // into the Base64Extension form.
            BSTRX bstr = new BSTRX(3);
            bstr[0] = m_CPUName;
            bstr[1] = m_BusyMaxPercent.ToString();
            bstr[2] = m_LimitMinutes.ToString();
            ErrorConditionValue = bstr.Base64Extension;
        }
    }
}
