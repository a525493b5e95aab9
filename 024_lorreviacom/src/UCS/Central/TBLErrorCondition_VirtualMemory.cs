/*
 * Stores one virtual-memory error condition: a minimum free byte count, a minimum free percentage
 * and a duration in minutes. These round-trip through the base class's encoded ErrorConditionValue
 * string. Each constructor lets the base load the string, decodes it into the fields or applies
 * defaults, and then registers GetErrorConditionValue to re-encode them. Both threshold getters
 * turn a stored 0 into -1.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 障害検出条件 - 仮想メモリ容量 - エラー条件管理テーブル - (SQL Server専用)
    /// </summary>
    public class TBLErrorCondition_VirtualMemory : TBLErrorCondition
    {
        /// <summary>
        /// 下限空き容量 (byte)
        /// </summary>
        private long m_FreeMinBytes;

        /// <summary>
        /// 下限空き容量 (%)
        /// </summary>
        private int m_FreeMinPercent;

        /// <summary>
        /// 検出継続到達時間 (分)
        /// </summary>
        private int m_LimitMinutes;

        /// <summary>
        /// 下限空き容量 (byte)
        /// </summary>
        public long FreeMinBytes 
        { 
            get 
            {
                // A stored 0 reads as -1 and any other value is returned as stored. For example, a
                // decoded "0" gives FreeMinBytes == -1, while 1048576 comes back unchanged.
                if (m_FreeMinBytes == 0) return -1;
                return m_FreeMinBytes;
            }
            // The setter keeps the raw value, so assigning 0 stores 0 and the getter then reports
            // -1.
            set { m_FreeMinBytes = value; } 
        }

        /// <summary>
        /// 下限空き容量 (%)
        /// </summary>
        public int FreeMinPercent 
        { 
            get 
            {
                // The percentage follows the same rule: a stored 0 is reported as -1.
                if (m_FreeMinPercent == 0) return -1;
                return m_FreeMinPercent;
            }
            set { m_FreeMinPercent = value; } 
        }

        /// <summary>
        /// 検出継続到達時間 (分)
        /// </summary>
        public int LimitMinutes { get { return m_LimitMinutes; } set { m_LimitMinutes = value; } }

        /// <summary>
        /// フィールドを初期化する
        /// </summary>
        public TBLErrorCondition_VirtualMemory()
            : base(ErrorConditionTypeCode.VirtualMemory)
        {
            // ErrorConditionValue is decoded as soon as the base constructor returns, so the
            // properties are valid before any caller sees the object.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定したリーダーを利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_VirtualMemory(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定した符号化文字列を利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_VirtualMemory(string inEncodeString)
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
            // With nothing encoded, the byte minimum defaults to -1, the percent minimum to 10 and
            // the duration to 15 minutes.
            if (ErrorConditionValue.Length == 0)
            {
                m_FreeMinBytes = -1;
                m_FreeMinPercent = 10;
                m_LimitMinutes = 15;
                return;
            }
            // There is no name slot, so the order is 0 bytes via long.Parse, 1 percent and 2
            // minutes via int.Parse.
            BSTRX bstr = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            m_FreeMinBytes = long.Parse(bstr[0]);
            m_FreeMinPercent = int.Parse(bstr[1]);
            m_LimitMinutes = int.Parse(bstr[2]);
        }

        /// <summary>
        /// 自身のフィールドから障害検出条件値を取得する
        /// </summary>
        private void GetErrorConditionValue()
        {
            BSTRX bstr = new BSTRX(3);
            // The encoder writes the raw fields, not the properties. A stored 0 is therefore
            // encoded as "0" even though the getter reports -1.
            bstr[0] = m_FreeMinBytes.ToString();
            bstr[1] = m_FreeMinPercent.ToString();
            bstr[2] = m_LimitMinutes.ToString();
            ErrorConditionValue = bstr.Base64Extension;
        }
    }
}
