/*
 * Holds a person record (department name, person name and mail address) and converts it to and
 * from a three-item BSTRX plain string. It also formats a label from the department and the name.
 * EditPersonName turns full-width parentheses in the department into ASCII, wraps the department
 * in parentheses unless it is already wrapped, and appends the trimmed name. The instance overload
 * formats the object's own two fields.
 */
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{

    /// <summary>
    /// 配賦定義を表現するクラスです。
    /// </summary>
    /// <remarks>
    /// 既定値の生成はできますが、各プロパティから指定するよりは、
    /// BCLOperation.CostMove_SelectByIDName()、
    /// BCLOperation.CostMove_SelectByPrimaryKey()等
    /// により、CostMovesListのインスタンスを取得することで、
    /// 目的のインスタンスを取得することとなります。
    /// </remarks>
    public class CostPerson
    {

        /// <summary>
        /// 部課名を取得/設定します。
        /// </summary>
        public string DepartmentName { get; set; }

        /// <summary>
        /// 氏名を取得/設定します。
        /// </summary>
        public string PersonName { get; set; }

        /// <summary>
        /// 社員所属課編集名を取得します。
        /// </summary>
        /// <remarks>
        /// 部課名使用時は、氏名は部課名を括弧で囲んでから付けます。
        /// </remarks>
        public string EditPersonName()
        {
            return EditPersonName(DepartmentName, PersonName);
        }

        /// <summary>
        /// 指定した部課名と氏名を合わせて社員所属課編集名にして取得します。
        /// </summary>
        /// <param name="inDepartmentName">部課名</param>
        /// <param name="inPersonName">氏名</param>
        /// <returns>社員所属課編集名</returns>
        /// <remarks>
        /// 部課名使用時は、氏名は部課名を括弧で囲んでから付けます。
        /// </remarks>
        public static string EditPersonName(string inDepartmentName, string inPersonName)
        {
            StringBuilder mStr = new StringBuilder();

            // Both inputs are trimmed, so a null department or person name throws
            // NullReferenceException.
            string mDepartmentName = inDepartmentName.Trim();
            // A blank or whitespace-only department adds nothing, so the result is just the
            // trimmed name.
            if (string.IsNullOrEmpty(mDepartmentName) == false)
            {
                mDepartmentName = mDepartmentName.Replace("（", "(");
                mDepartmentName = mDepartmentName.Replace("）", ")");
                // 部課名がカッコで始まらず終わらない場合はつける
                if (CheckMethod.RegularExpression(mDepartmentName, @"^\(.*\)$", true) == true)
                {
                    // Already wrapped: "（Sales）" becomes "(Sales)" and is kept, giving
                    // "(Sales)Name". Any text starting with ( and ending with ) counts, including
                    // "(A)(B)".
                    mStr.Append(mDepartmentName);
                }
                else
                {
                    // Otherwise parentheses are added around the whole text: "Sales" gives
                    // "(Sales)Name", and "(Sales" gives "((Sales)Name".
                    mStr.Append("(");
                    mStr.Append(mDepartmentName);
                    mStr.Append(")");
                }
            }

            // No separator is inserted between the closing parenthesis and the name.
            mStr.Append(inPersonName.Trim());

            return mStr.ToString();
        }

        /// <summary>
        /// メールアドレスを取得/設定します。
        /// </summary>
        public string MailAddr { get; set; }

        /// <summary>
        /// Text fields start empty, not null, so EditPersonName on a fresh instance returns an
        /// empty string.
        /// </summary>
        internal CostPerson()
        {
            DepartmentName = string.Empty;
            PersonName = string.Empty;
            MailAddr = string.Empty;
        }

        internal CostPerson(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }

        /// <summary>
        /// Order 0 department, 1 person name, 2 mail address is the storage format shared by the
        /// getter and setter.
        /// </summary>
        internal string EncodeString
        {
            get
            {
                var mEncodeString = new BSTRX(3);
                
                mEncodeString[0] = DepartmentName;
                mEncodeString[1] = PersonName;
                mEncodeString[2] = MailAddr;

                return mEncodeString.Plain;
            }
            private set
            {
                var mEncodeString = new BSTRX(value, BSTRX.StringStyle.Plain);
                DepartmentName = mEncodeString[0];
                PersonName = mEncodeString[1];
                MailAddr = mEncodeString[2];
            }
        }

        /// <summary>
        /// 全メンバ変数が同じであることを検査します。
        /// </summary>
        /// <param name="inDepartmentName">部課名</param>
        /// <param name="inPersonName">氏名</param>
        /// <param name="inMailAddr">メールアドレス</param>
        /// <returns>全メンバ変数が一致する場合はTrueを返します。</returns>
        public bool Same(
            string inDepartmentName, string inPersonName, string inMailAddr
        )
        {
            // Ordinal, case-sensitive comparison; a mail address that differs only in case counts
            // as different.
            if (DepartmentName != inDepartmentName) return false;
            if (PersonName != inPersonName) return false;
            if (MailAddr != inMailAddr) return false;
            return true;
        }

    }

}
