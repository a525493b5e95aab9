/*
 * Holds the settings of a ping error condition: a ConditionType, the host to ping and a response
 * time in milliseconds. Constructors decode ErrorConditionValue into these properties, using
 * defaults if it is empty. They then hand GetErrorConditionValue to SetCallBack, which stores the
 * three values back as Base64Extension BSTRX items.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    // TBLErrorCondition を継承する場合に　sealedはつけない。
    // TBLMessageCustomize と関連を持たせるため。
    public class TBLErrorCondition_Ping : TBLErrorCondition
    {
        // ----- enum 等 -----
        public enum ConditionTypeCode
        {
            /// <summary>
            /// Stored as its integer value inside ErrorConditionValue, so existing numbers must
            /// keep their meaning.
            /// </summary>
            NoCondition = 100,
            Display = 200,
            Use = 300,
                        // 数値はかぶらないこと
        }

        // ----- Property関連 -----
        // C06301
        public ConditionTypeCode ConditionType
        {
            get;
            set;
        }

        // C06302 
        // Ping Host Name　Text
        public string EndpointString
        {
            get;
            set;
        }

        // C06303
        public int ResponseMilliSeconds
        {
            get;
            set;
        }

        // ----- メソッド関連 -----
        public TBLErrorCondition_Ping() : base(ErrorConditionTypeCode.Ping)
        {
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        public TBLErrorCondition_Ping(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        public TBLErrorCondition_Ping(string inEncodeString) : base(inEncodeString)
        {
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        private void SetErrorConditionValue()
        {
            // An empty value gives NoCondition, an empty host and a 500 ms response time.
            if (this.ErrorConditionValue.Length == 0)
            {
                this.ConditionType = ConditionTypeCode.NoCondition;
                this.EndpointString = string.Empty;
                this.ResponseMilliSeconds = 500; // 初期値
                return;
            }

            BSTRX aDecoder = new BSTRX(this.ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            // The order here has to match GetErrorConditionValue. A non-integer item makes
            // int.Parse throw, and any integer casts to ConditionTypeCode even if no member has
            // that value.
            this.ConditionType = (ConditionTypeCode)int.Parse(aDecoder[0]);
            this.EndpointString = aDecoder[1];
            this.ResponseMilliSeconds = int.Parse(aDecoder[2]);
        }

        private void GetErrorConditionValue()
        {
            // Item 0 is the enum as an integer, item 1 the host and item 2 the milliseconds.
            BSTRX aEncoder = new BSTRX(3);
            aEncoder[0] = ((int)ConditionType).ToString();
            aEncoder[1] = EndpointString;
            aEncoder[2] = ResponseMilliSeconds.ToString();

            this.ErrorConditionValue = aEncoder.Base64Extension;
        }
    }
}
