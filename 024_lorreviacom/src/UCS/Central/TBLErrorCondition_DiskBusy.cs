/*
 * Stores one disk-occupancy error condition: a drive name, a maximum busy percentage and a
 * duration in minutes. These round-trip through the base class's ErrorConditionValue string. Every
 * constructor has the base supply that string, decodes it into the fields (or uses defaults when
 * empty), and then registers GetErrorConditionValue with the base. That callback rebuilds the
 * string from the fields in the fixed slot order that the decoder expects.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 障害検出条件 - ディスク占有率 - エラー条件管理テーブル
    /// </summary>
    public class TBLErrorCondition_DiskBusy : TBLErrorCondition
    {
        /// <summary>
        /// ドライブ文字
        /// </summary>
        private string m_DriveName;

        /// <summary>
        /// 最大占有率 (%)
        /// </summary>
        private int m_BusyMaxPercent;

        /// <summary>
        /// 検出継続到達時間 (分)
        /// </summary>
        private int m_LimitMinutes;

        /// <summary>
        /// ドライブ文字
        /// </summary>
        public string DriveName { get { return m_DriveName; } set { m_DriveName = value; } }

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
        public TBLErrorCondition_DiskBusy()
            : base(ErrorConditionTypeCode.DiskBusy)
        {
            // The base constructor must have run first, because SetErrorConditionValue reads
            // ErrorConditionValue to decide between decoding and defaults.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定したリーダーを利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_DiskBusy(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定した符号化文字列を利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_DiskBusy(string inEncodeString)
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
            // Nothing encoded yet, so the defaults apply: an empty drive name, 90 percent busy and
            // 15 minutes.
            if (ErrorConditionValue.Length == 0)
            {
                m_DriveName = string.Empty;
                m_BusyMaxPercent = 90;
                m_LimitMinutes = 15;
                return;
            }

            // Reads slots 0–2 in the same order the encoder writes them. A non-numeric slot 1 or 2
            // makes int.Parse throw, which aborts construction.
            BSTRX bstr = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            m_DriveName = bstr[0];
            m_BusyMaxPercent = int.Parse(bstr[1]);
            m_LimitMinutes = int.Parse(bstr[2]);
        }

        /// <summary>
        /// 自身のフィールドから障害検出条件値を取得する
        /// </summary>
        private void GetErrorConditionValue()
        {
            // Writes drive, percent and minutes as strings. For example, drive "C" with 85 and 10
            // becomes the slots "C", "85" and "10" before encoding.
            BSTRX bstr = new BSTRX(3);
            bstr[0] = m_DriveName;
            bstr[1] = m_BusyMaxPercent.ToString();
            bstr[2] = m_LimitMinutes.ToString();
            ErrorConditionValue = bstr.Base64Extension;
        }
    }
}
