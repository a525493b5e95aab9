/*
 * Extends node selection to accept the placeholder "%NodeCD%" in any letter case and return it in
 * the constant's spelling. Every other node code goes to the base check.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    public class LB4_Additional_SelectNode_WebHook : LB4_Additional_SelectNode
    {
        public const string c_NodeCD = "%NodeCD%";

        public LB4_Additional_SelectNode_WebHook() : base()
        {
        }

        #region 追加処理

        /// <summary>
        /// NodeCD のチェック
        /// </summary>
        /// <param name="inNodeCD"></param>
        /// <param name="outNodeCD"></param>
        /// <returns></returns>
        protected override bool CheckNodeCD(string inNodeCD, out string outNodeCD)
        {
            // For example, "%nodecd%" matches and is returned as "%NodeCD%".
            if (string.Compare(inNodeCD, c_NodeCD, true) == 0)
            {
                outNodeCD = c_NodeCD;
                return true;
            }

            return base.CheckNodeCD(inNodeCD, out outNodeCD);
        }

        #endregion 追加処理
    }
}
