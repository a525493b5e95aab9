/*
 * Models an error condition of the TCP-port kind. Its three settings are condition type, endpoint
 * text and response time in milliseconds. They are stored in the base class's ErrorConditionValue
 * string as a three-item BSTRX in Base64Extension style. Each constructor lets the base obtain
 * that string, unpacks it into the properties, and then registers GetErrorConditionValue as the
 * base callback so the properties can be packed back. When that callback runs is decided by
 * TBLErrorCondition.
 */
using System;
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Error Condition : TCP Port
    /// </summary>
    public class TBLErrorCondition_TCPPort : TBLErrorCondition
    {
        /// <summary>
        /// Condition Type を設定するタイプコード
        /// </summary>
        public enum ConditionTypeCode
        {
            /// <summary>条件設定なし</summary>
            NoCondition   = 100,
            /// <summary>表示文字列部分一致</summary>
            Display       = 200,
            /// <summary>FQDN 完全一致</summary>
            FQDN          = 300,
            /// <summary>Port番号</summary>
            PortNumber    = 310,
        }
        public ConditionTypeCode ConditionType { get; set; }
        public string            EndpointString { get; set; }
        public int               ResponseMilliSeconds { get; set; }

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public TBLErrorCondition_TCPPort() : base(ErrorConditionTypeCode.TCPPort)
        {
            // Unpacking happens before the callback is registered. The three constructors differ
            // only in how the base gets ErrorConditionValue: from the type code, a DB row, or an
            // encoded string.
            SetErrorConditionValue() ;
            SetCallBack(new CallBackMethod(GetErrorConditionValue)) ;
        }
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="inSqlReader">TBLErrorCondition Record Reader</param>
        public TBLErrorCondition_TCPPort(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            SetErrorConditionValue() ;
            SetCallBack(new CallBackMethod(GetErrorConditionValue)) ;
        }
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="inEncodeString">ErrorConditionValue</param>
        public TBLErrorCondition_TCPPort(string inEncodeString) : base(inEncodeString)
        {
            SetErrorConditionValue() ;
            SetCallBack(new CallBackMethod(GetErrorConditionValue)) ;
        }
        /// <summary>
        /// [Private]Condition Type を設定
        /// </summary>
        private void SetErrorConditionValue()
        {
            // An empty stored value means nothing has been set yet. Defaults are applied and no
            // parsing is attempted.
            if (ErrorConditionValue.Length == 0)
            {
                ConditionType = ConditionTypeCode.NoCondition ;
                EndpointString = string.Empty ;
                // The default response time is 10000 ms, which is 10 seconds.
                ResponseMilliSeconds = 10000;
                return ;
            }
            BSTRX tmpBSTRX = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension) ;

            // Items are read by position: 0 is the type code as decimal text, 1 is the endpoint,
            // and 2 is the response time. int.Parse throws FormatException if item 0 or item 2 is
            // not a number.
            ConditionType      = (ConditionTypeCode)int.Parse(tmpBSTRX[0]) ;
            EndpointString     = tmpBSTRX[1] ;
            ResponseMilliSeconds = int.Parse(tmpBSTRX[2]) ;
        }
        /// <summary>
        /// [Private]ErrorConditionValue を設定
        /// </summary>
        private void GetErrorConditionValue()
        {
            // This writes the same three positions that SetErrorConditionValue reads, so both
            // methods must change together. For example, PortNumber with 5000 ms packs "310",
            // EndpointString and "5000".
            BSTRX tmpBSTRX = new BSTRX(3) ;

            tmpBSTRX[0] = ((int)ConditionType).ToString() ;
            tmpBSTRX[1] = EndpointString ;
            tmpBSTRX[2] = ResponseMilliSeconds.ToString() ;
            this.ErrorConditionValue = tmpBSTRX.Base64Extension ;
        }
        #endregion
    }
}
