using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Rest;

namespace lorrevia.com.Bridge.Rest {
    /// <summary>
    /// BRG REST プロトコル実行での例外
    /// </summary>
    public class BRGRestException : UserException {

        /// <summary>
        /// 例外を引き起こしたBRG REST メッセージ結果情報
        /// </summary>
        public BRGResultInfo BRGResultInfo { get; private set; }

        #region コンストラクタ
        /// <summary>
        /// 指定したBRG REST メッセージ結果情報と共に例外を意味する新しいインスタンスを初期化します
        /// </summary>
        /// <param name="inBRGResultInfo">例外を引き起こしたBRG REST メッセージ結果情報</param>
        public BRGRestException(BRGResultInfo inBRGResultInfo) : base(inBRGResultInfo.ExceptionMessage) {
            // The base message comes from inBRGResultInfo.ExceptionMessage, so a null result info
            // throws before this line runs.
            this.BRGResultInfo = inBRGResultInfo;
        }

        /// <summary>
        /// 指定したBRG REST メッセージ結果情報および指定したエラー メッセージと共に、
        /// 例外を意味する新しいインスタンスを初期化します
        /// </summary>
        /// <param name="inMessage">エラーの原因を反映するメッセージ</param>
        /// <param name="inBRGResultInfo">例外を引き起こしたBRG REST メッセージ結果情報</param>
        public BRGRestException(string inMessage, BRGResultInfo inBRGResultInfo) : base(inMessage) {
            // The caller's message replaces the result's own message, but the result info is still
            // kept for inspection.
            this.BRGResultInfo = inBRGResultInfo;
        }
        #endregion
    }
}
