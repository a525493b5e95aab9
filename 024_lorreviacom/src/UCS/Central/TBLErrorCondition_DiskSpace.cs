/*
 * Stores one free-disk-space error condition: a drive name, a minimum free byte count and a
 * minimum free percentage. These round-trip through the base class's encoded ErrorConditionValue
 * string. Each constructor lets the base load the string, decodes it into the fields or applies
 * defaults when it is empty, and then registers GetErrorConditionValue. That callback writes the
 * fields back in the same three-slot order.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 障害検出条件 - ディスク空き容量 - エラー条件管理テーブル - (SQL Server専用)
    /// </summary>
    public class TBLErrorCondition_DiskSpace : TBLErrorCondition
    {
        /// <summary>
        /// ドライブ文字
        /// </summary>
        private string m_DriveName;

        /// <summary>
        /// 下限空き容量 (byte)
        /// </summary>
        private long m_FreeMinBytes;

        /// <summary>
        /// 下限空き容量 (%)
        /// </summary>
        private int m_FreeMinPercent;

        /// <summary>
        /// ドライブ文字
        /// </summary>
        public string DriveName { get { return m_DriveName; } set { m_DriveName = value; } }

        /// <summary>
        /// 下限空き容量 (byte)
        /// </summary>
        public long FreeMinBytes { get { return m_FreeMinBytes; } set { m_FreeMinBytes = value; } }

        /// <summary>
        /// 下限空き容量 (%)
        /// </summary>
        public int FreeMinPercent { get { return m_FreeMinPercent; } set { m_FreeMinPercent = value; } }

        /// <summary>
        /// フィールドを初期化する
        /// </summary>
        public TBLErrorCondition_DiskSpace()
            : base(ErrorConditionTypeCode.DiskSpace)
        {
            // Fields are filled from ErrorConditionValue before the encoder callback is
            // registered, so they are never left unset once construction finishes.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定したリーダーを利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_DiskSpace(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定した符号化文字列を利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_DiskSpace(string inEncodeString)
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
            // The empty-value defaults are an empty drive name, -1 for the byte minimum and 10 for
            // the percent minimum.
            if (ErrorConditionValue.Length == 0)
            {
                m_DriveName = string.Empty;
                m_FreeMinBytes = -1;
                m_FreeMinPercent = 10;
                return;
            }

            // Slot 1 goes through long.Parse rather than int.Parse, so byte counts beyond the int
            // range survive the round trip; either parse throws on non-numeric text.
            BSTRX bstr = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            m_DriveName = bstr[0];
            m_FreeMinBytes = long.Parse(bstr[1]);
            m_FreeMinPercent = int.Parse(bstr[2]);
        }

        /// <summary>
        /// 自身のフィールドから障害検出条件値を取得する
        /// </summary>
        private void GetErrorConditionValue()
        {
            // The byte count is written with long.ToString. The defaults therefore encode as the
            // slots "", "-1" and "10".
            BSTRX bstr = new BSTRX(3);
            bstr[0] = m_DriveName;
            bstr[1] = m_FreeMinBytes.ToString();
            bstr[2] = m_FreeMinPercent.ToString();
            ErrorConditionValue = bstr.Base64Extension;
        }
    }
}
