/*
 * Holds the settings for a database-space error condition: a database name, a minimum number of
 * free bytes and a minimum free percent. These are kept in the base class's ErrorConditionValue
 * string. Each constructor first lets the base build from a type code, a reader row or an encoded
 * string. It then unpacks ErrorConditionValue into the three fields. Last, it registers
 * GetErrorConditionValue as the callback that packs the fields back into ErrorConditionValue.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLErrorCondition_DBSpace : TBLErrorCondition
    {
        #region DBSpace Public Data Structure Section

        private string m_DBName;
        private long m_FreeMinBytes;
        private int m_FreeMinPercent;

        public string DBName
        {
            get { return m_DBName; }
            set { m_DBName = value; }
        }

        public long FreeMinBytes
        {
            get { return m_FreeMinBytes; }
            set { m_FreeMinBytes = value; }
        }

        public int FreeMinPercent
        {
            get { return m_FreeMinPercent; }
            set { m_FreeMinPercent = value; }
        }

        #endregion


        #region DBSpace Public Method Section

        public TBLErrorCondition_DBSpace()
            : base(ErrorConditionTypeCode.DBSpace)
        {
            // Runs after the base constructor, so it parses whatever ErrorConditionValue the base
            // left.
            SetErrorConditionValue();
            SetCallBack(new CallBackMethod(GetErrorConditionValue));
        }

        public TBLErrorCondition_DBSpace(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(new CallBackMethod(GetErrorConditionValue));
        }

        public TBLErrorCondition_DBSpace(string inEncodeString)
            : base(inEncodeString)
        {
            SetErrorConditionValue();
            SetCallBack(new CallBackMethod(GetErrorConditionValue));
        }

        #endregion


        #region DBSpace Private Method Section

        private void SetErrorConditionValue()
        {
            // An empty value gives the defaults: no name, -1 bytes and 10 percent.
            if (ErrorConditionValue.Length == 0)
            {
                m_DBName = string.Empty;
                m_FreeMinBytes = -1;
                m_FreeMinPercent = 10;
            }
            else
            {
                // The positions are read as name, bytes, percent and must match the order
                // GetErrorConditionValue writes. A non-numeric item 1 or 2 makes long.Parse or
                // int.Parse throw, which aborts construction.
                BSTRX l_BSTRX = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
                m_DBName = l_BSTRX[0];
                m_FreeMinBytes = long.Parse(l_BSTRX[1]);
                m_FreeMinPercent = int.Parse(l_BSTRX[2]);
            }
        }

        private void GetErrorConditionValue()
        {
            // Three items in the same order SetErrorConditionValue reads them, then encoded back
            // into ErrorConditionValue.
            BSTRX l_BSTRX = new BSTRX(3);
            l_BSTRX[0] = m_DBName;
            l_BSTRX[1] = m_FreeMinBytes.ToString();
            l_BSTRX[2] = m_FreeMinPercent.ToString();
            ErrorConditionValue = l_BSTRX.Base64Extension;
        }

        #endregion
    }
}
