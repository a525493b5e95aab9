/*
 * Holds a cost contact person, made of a department name, a person name and a mail address, and
 * converts it to and from a three-field BSTRX encoded string. EditPersonName builds a display
 * name: the trimmed department in parentheses, followed by the trimmed person name. Full-width
 * parentheses in the department are turned into ASCII first, and a department that is already
 * wrapped in parentheses is not wrapped again. Same compares all three fields exactly.
 */
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 費用担当者情報
    /// </summary>
    public class CostPerson
    {
        /// <summary>
        /// 表示用部門名
        /// </summary>
        /// <value>表示用部門名</value>
        public string DepartmentName { get; set; }

        /// <summary>
        /// 表示用担当者名
        /// </summary>
        /// <value>表示用担当者名</value>
        public string PersonName { get; set; }

        /// <summary>
        /// 本インスタンスの部門名＋担当者名から担当者表示名を生成
        /// </summary>
        /// <returns>担当者表示名</returns>
        public string EditPersonName()
        {
            // Uses this instance's own fields; because Trim is called on both, a null name here
            // throws.
            return EditPersonName(DepartmentName, PersonName);
        }

        /// <summary>
        /// 部門名＋担当者名から担当者表示名を生成
        /// </summary>
        /// <param name="inDepartmentName">部門名</param>
        /// <param name="inPersonName">担当者名</param>
        /// <returns>担当者表示名</returns>
        public static string EditPersonName(string inDepartmentName, string inPersonName)
        {
            StringBuilder tEdit = new StringBuilder();
            // Trim is called before the emptiness test, so a department of only spaces adds
            // nothing and the result is just the person name.
            string tDepartmentName = inDepartmentName.Trim();

            if (!string.IsNullOrEmpty(tDepartmentName))
            {
                // Normalises full-width parentheses, so a department already wrapped in full-width
                // parentheses comes out ASCII-wrapped and is not wrapped twice.
                tDepartmentName = tDepartmentName.Replace("（", "(");
                tDepartmentName = tDepartmentName.Replace("）", ")");

                // Any text that starts with ( and ends with ) counts as already wrapped, e.g.
                // "(A)(B)" is kept as it is.
                if (CheckMethod.RegularExpression(tDepartmentName, @"^\(.*\)$", true))
                {
                    tEdit.Append(tDepartmentName);
                }
                else
                {
                    // Otherwise the department is wrapped, e.g. "Sales" becomes "(Sales)", and
                    // "(Sales" becomes "((Sales)".
                    tEdit.Append("(");
                    tEdit.Append(tDepartmentName);
                    tEdit.Append(")");
                }
            }

            // The person name follows with no separator, e.g. "Sales" and " Clerk " give
            // "(Sales)Clerk".
            tEdit.Append(inPersonName.Trim());

            return tEdit.ToString();
        }

        /// <summary>
        /// メールアドレス
        /// </summary>
        /// <value>メールアドレス</value>
        public string MailAddr { get; set; }

        /// <summary>
        /// 形状復元用（非公開）
        /// </summary>
        internal CostPerson()
        {
            DepartmentName = string.Empty;
            PersonName = string.Empty;
            MailAddr = string.Empty;
        }

        /// <summary>
        /// 形状復元用（非公開）
        /// </summary>
        /// <param name="inEncodeString">エンコード文字列</param>
        internal CostPerson(string inEncodeString) { EncodeString = inEncodeString; }

        /// <summary>
        /// エンコード文字列（内部専用）
        /// </summary>
        internal string EncodeString
        {
            get
            {
                BSTRX tBSTRX = new BSTRX(3);

                tBSTRX[0] = DepartmentName;
                tBSTRX[1] = PersonName;
                tBSTRX[2] = MailAddr;

                // Field order is department, person, mail address; the setter reads them back by
                // the same indexes.
                return tBSTRX.Plain;
            }
            private set
            {
                BSTRX tBSTRX = new BSTRX(value, BSTRX.StringStyle.Plain);

                DepartmentName = tBSTRX[0];
                PersonName = tBSTRX[1];
                MailAddr = tBSTRX[2];
            }
        }

        /// <summary>
        /// 等価判定
        /// </summary>
        /// <param name="inDepartmentName">部門名</param>
        /// <param name="inPersonName">担当者名</param>
        /// <param name="inMailAddr">メールアドレス</param>
        /// <returns>真偽値</returns>
        public bool Same(
            string inDepartmentName, string inPersonName, string inMailAddr)
        {
            // Exact string comparison of the raw fields; EditPersonName's normalisation is not
            // applied here.
            if (DepartmentName != inDepartmentName) { return false; }
            if (PersonName != inPersonName) { return false; }
            if (MailAddr != inMailAddr) { return false; }

            return true;
        }
    }
}
