/*
 * Validates owner codes for queries against a manual pattern, an auto pattern or either, all
 * through one shared routine. It also derives an owner ID by hashing a code that passes the
 * combined check. Null or blank input is accepted as OK with an empty output, so the enum has no
 * Empty value.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// （クエリ用）ユーザーコードの妥当性チェック
    /// </summary>
    public class Code_OwnerCD4Query
    {
        public enum CheckResultCode
        {
            OK = 0,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// ユーザー登録で使用
        /// </summary>
        private const string c_Pattern_OwnerCD_Manual = @"^[A-Z]([0-9]|[A-Z]|_){0,15}$";
        /// <summary>
        /// 自身接続のユーザー登録で使用
        /// </summary>
        private const string c_Pattern_OwnerCD_Auto = @"^[A-Z]@([0-9]|[A-Z]|_){0,14}$";

        public static CheckResultCode Check_Manual(string inOwnerCD, out string outOwnerCD)
        {
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual }, inOwnerCD, out outOwnerCD);
        }

        /// <summary>
        /// Normalizes once and applies the shared 16-unit limit. It then tries the given patterns
        /// in order and returns OK on the first match, giving FormatError only when none matches.
        /// </summary>
        private static CheckResultCode doCheckOwnerCD(string[] inOwnerCDPattens, string inOwnerCD, out string outOwnerCD)
        {
            if (inOwnerCD == null) { outOwnerCD = string.Empty; return CheckResultCode.OK; }
            outOwnerCD = inOwnerCD.Trim().ToUpper();
            if (outOwnerCD.Length == 0) { return CheckResultCode.OK; }
            // Sixteen is the longest length either pattern allows.
            if ((CheckMethod.AllowedStringLength(outOwnerCD) > 16)) { return CheckResultCode.Overflow; }
            foreach (string Pattern in inOwnerCDPattens)
                if (CheckMethod.RegularExpression(outOwnerCD, Pattern, true)) { return CheckResultCode.OK; }
            return CheckResultCode.FormatError;
        }

        public static string Description_Manual { get { return ResourceDescription.GetMessage("Description_OwnerCD4Query_ManualPattern"); } }

        public static CheckResultCode Check_Auto(string inOwnerCD, out string outOwnerCD)
        {
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Auto }, inOwnerCD, out outOwnerCD);
        }

        public static string Description_Auto { get { return ResourceDescription.GetMessage("Description_OwnerCD4Query_AutoPattern"); } }

        public static CheckResultCode Check_All(string inOwnerCD, out string outOwnerCD)
        {
            // Passing both patterns accepts a code that fits either form.
            return doCheckOwnerCD(new string[] { c_Pattern_OwnerCD_Manual, c_Pattern_OwnerCD_Auto }, inOwnerCD, out outOwnerCD);
        }

        public static string Description_All { get { return ResourceDescription.GetMessage("Description_OwnerCD4Query_AllPattern"); } }

        /// <summary>
        /// ユーザー認識コードからユーザーIDを生成し取得する
        /// （ユーザーコードの整合性チェック後生成）
        /// </summary>
        public static string GetID(string inOwnerCD)
        {
            string OwnerCD;
            // Check_All also normalizes, so " a@b " and "A@B" hash the same. Blank or null input
            // passes this check and reaches the hash as an empty string.
            if (Check_All(inOwnerCD, out OwnerCD) != CheckResultCode.OK) { throw new UserException("Invalid OwnerCD by GetOwnerID : " + inOwnerCD); }
            // Returns the MD5 digest of the normalized code's UTF-8 bytes as a hex string.
            return ConvertMethod.Byte2HexString(ConvertMethod.GetMD5_UTF8(OwnerCD));
        }
    }
}
