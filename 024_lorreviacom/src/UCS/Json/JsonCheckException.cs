using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Jsonのチェック例外
    /// </summary>
    public class JsonCheckException:UserException
    {
        /// <summary>
        /// 例外の作成
        /// </summary>
        public JsonCheckException(string inMessage):base(inMessage)
        {
        }
    }
}
