/*
 * Extends tag selection to accept the placeholder "%ScalingTag%" in any letter case and return it
 * in the constant's spelling. All other tags go to the base check.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    public class LB4_Additional_SelectTag_WebHook : LB4_Additional_SelectTag
    {
        public const string c_ScalingTag = "%ScalingTag%";

        public LB4_Additional_SelectTag_WebHook() : base()
        {
        }

        #region 追加処理

        /// <summary>
        /// Tag のチェック
        /// </summary>
        /// <param name="inTag"></param>
        /// <param name="outTag"></param>
        /// <returns></returns>
        protected override bool CheckTag(string inTag, out string outTag)
        {
            // For example, "%SCALINGTAG%" passes and comes back as "%ScalingTag%".
            if (string.Compare(inTag, c_ScalingTag, true) == 0)
            {
                outTag = c_ScalingTag;
                return true;
            }

            return base.CheckTag(inTag, out outTag);
        }

        #endregion 追加処理
    }
}
