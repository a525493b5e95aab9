using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ログ データエラー
    /// </summary>
    public class LogDataException : UserException
    {
        #region == 標準コンストラクタ ==
        /// <summary>
        /// ログ データエラー
        /// </summary>
        public LogDataException ( int inReadSequence, int inRecordSequence, System.Exception inException )
            : base ( "Bridge Log Data Error" + Environment.NewLine +
                  "Sequence#:" + inReadSequence.ToString ( "#,##0" ) + "(Line#:" + inRecordSequence.ToString ( "#,##0" ) + ")" + Environment.NewLine + Environment.NewLine +
                  GetExceptionSimpleMessage ( inException ), inException ) { }
        #endregion
    }
}
