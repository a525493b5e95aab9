using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ログ ヘッダーエラー
    /// </summary>
    public class LogHeadException : UserException
    {
        #region == 標準コンストラクタ ==
        /// <summary>
        /// ログ ヘッダーエラー
        /// </summary>
        public LogHeadException ( System.Exception inException )
            : base ( "Bridge Log Header Error" + Environment.NewLine + Environment.NewLine +
                  GetExceptionSimpleMessage ( inException ), inException ) { }
        #endregion
    }
}
