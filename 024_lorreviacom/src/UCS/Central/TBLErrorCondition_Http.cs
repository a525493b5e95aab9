/*
 * Holds the settings of an HTTP error condition: a ConditionType, an endpoint string and a
 * response time in milliseconds. Each constructor decodes these from the inherited
 * ErrorConditionValue, or uses defaults when it is empty. It then registers GetErrorConditionValue
 * through SetCallBack to pack them back as three Base64Extension BSTRX items.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    // TBLErrorCondition を継承する場合に　sealed はつけない。
    // TBLMessageCustomize と関連を持たせるため。
    public class TBLErrorCondition_Http : TBLErrorCondition
    {
        // ----- enum 等 -----
        public enum ConditionTypeCode
        {
            /// <summary>
            /// Each value is stored as its integer, so renumbering a member changes how values
            /// already stored will decode.
            /// </summary>
            NoCondition = 100,
            Display = 200,
            Use = 300,
                        // 数値はかぶらないこと
        }

        // ----- Property関連 -----
        // C06401
        public ConditionTypeCode ConditionType
        {
            get;
            set;
        }

        // C06402
        public string EndpointString
        {
            get;
            set;
        }

        // C06403
        public int ResponseMilliSeconds
        {
            get;
            set;
        }

        // ----- メソッド関連 -----
        public TBLErrorCondition_Http() : base(ErrorConditionTypeCode.Http)
        {
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        public TBLErrorCondition_Http(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        public TBLErrorCondition_Http(string inEncodeString) : base(inEncodeString)
        {
            SetErrorConditionValue();
            this.SetCallBack(GetErrorConditionValue);
        }

        private void SetErrorConditionValue()
        {
            // An empty stored value gives the defaults: NoCondition, no endpoint and 10000 ms.
            if (this.ErrorConditionValue.Length == 0)
            {
                this.ConditionType = ConditionTypeCode.NoCondition;
                this.EndpointString = string.Empty;
                this.ResponseMilliSeconds = 10000; // 初期値
                return;
            }

            BSTRX aDecoder = new BSTRX(this.ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
            // Positions 0 to 2 must match GetErrorConditionValue. int.Parse throws on non-numeric
            // text, and the cast accepts integers that name no member of the enum.
            this.ConditionType = (ConditionTypeCode)int.Parse(aDecoder[0]);
            this.EndpointString = aDecoder[1];
            this.ResponseMilliSeconds = int.Parse(aDecoder[2]);
        }

        private void GetErrorConditionValue()
        {
            // The enum goes out as its integer so that the cast above can read it back.
            BSTRX aEncoder = new BSTRX(3);
            aEncoder[0] = ((int)ConditionType).ToString(); 
            aEncoder[1] = EndpointString;
            aEncoder[2] = ResponseMilliSeconds.ToString();

            this.ErrorConditionValue = aEncoder.Base64Extension;
        }
    }
}
