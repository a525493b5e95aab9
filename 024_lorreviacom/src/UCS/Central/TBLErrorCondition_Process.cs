/*
 * Stores one process-count error condition: a process name, a minimum count and a maximum count.
 * These round-trip through the base class's encoded ErrorConditionValue string. Each constructor
 * lets the base load the string, decodes it into the fields or applies defaults when it is empty,
 * and then registers GetErrorConditionValue. That callback writes the three fields back in the
 * slot order the decoder reads.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 障害検出条件 - プロセス - エラー条件管理テーブル - (SQL Server専用)
    /// </summary>
    public class TBLErrorCondition_Process : TBLErrorCondition
    {
        /// <summary>
        /// プロセス名
        /// </summary>
        private string m_ProcessName;

        /// <summary>
        /// プロセス数 (最小値)
        /// </summary>
        private int m_ProcessMinCount;

        /// <summary>
        /// プロセス数 (最大値)
        /// </summary>
        private int m_ProcessMaxCount;

        /// <summary>
        /// プロセス名
        /// </summary>
        public string ProcessName { get { return m_ProcessName; } set { m_ProcessName = value; } }

        /// <summary>
        /// プロセス数 (最小値)
        /// </summary>
        public int ProcessMinCount { get { return m_ProcessMinCount; } set { m_ProcessMinCount = value; } }

        /// <summary>
        /// プロセス数 (最大値)
        /// </summary>
        public int ProcessMaxCount { get { return m_ProcessMaxCount; } set { m_ProcessMaxCount = value; } }

        /// <summary>
        /// フィールドを初期化する
        /// </summary>
        public TBLErrorCondition_Process()
            : base(ErrorConditionTypeCode.Process)
        {
            // The fields must be populated from the base's ErrorConditionValue before anything
            // reads them, so decoding comes straight after the base constructor.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定したリーダーを利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_Process(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }

        /// <summary>
        /// 指定した符号化文字列を利用してフィールドを初期化する
        /// </summary>
        public TBLErrorCondition_Process(string inEncodeString)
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
            // The empty-value defaults are an empty process name, a minimum count of 1 and a
            // maximum count of -1.
            if (ErrorConditionValue.Length == 0)
            {
                m_ProcessName = string.Empty;
                m_ProcessMinCount = 1;
                m_ProcessMaxCount = -1;
                return;
            }

            // Slot 0 is the name, slot 1 the minimum and slot 2 the maximum. Both counts use
            // int.Parse, which throws on non-numeric or out-of-range text.
            BSTRX bstr = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            m_ProcessName = bstr[0];
            m_ProcessMinCount = int.Parse(bstr[1]);
            m_ProcessMaxCount = int.Parse(bstr[2]);
        }

        /// <summary>
        /// 自身のフィールドから障害検出条件値を取得する
        /// </summary>
        private void GetErrorConditionValue()
        {
            // With the defaults this produces the slots "", "1" and "-1". Reordering these lines
            // would swap fields on the next decode.
            BSTRX bstr = new BSTRX(3);
            bstr[0] = m_ProcessName;
            bstr[1] = m_ProcessMinCount.ToString();
            bstr[2] = m_ProcessMaxCount.ToString();
            ErrorConditionValue = bstr.Base64Extension;
        }
    }
}
