/*
 * Defines two records used with the BCL database: a cost-move entry (department, destination
 * number, cost-center number, disabled flag) and a cost-person entry (department, person name,
 * mail address). Each converts to and from a single BSTRX Plain string through its internal
 * EncodeString property, with each field in a fixed slot. Each also offers Same to compare all its
 * fields with given values. CostPerson also builds a display name: the department in half-width
 * parentheses followed by the person name.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.Data.SqlClient;
using System.Management;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 配賦移動情報
    /// </summary>
    public class CostMove
    {
        public string DepartmentName { get; set; }
        public string DestinationNumber { get; set; }
        public string CostCenterNumber { get; set; }
        public bool Disable { get; set; }

        /// <summary>
        /// Fields start as empty strings rather than null, so EncodeString and Same work on empty
        /// strings for a new instance.
        /// </summary>
        internal CostMove()
        {
            DepartmentName = string.Empty;
            DestinationNumber = string.Empty;
            CostCenterNumber = string.Empty;
            Disable = false;
        }

        /// <summary>
        /// Sets all fields by decoding through the private EncodeString setter.
        /// </summary>
        internal CostMove(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }

        internal string EncodeString
        {
            get
            {
                // Slot order is 0 department, 1 destination, 2 cost center, 3 flag. The setter
                // reads the same slots, so both sides must change together.
                return
                    new BSTRX(4)
                    {
                        [0] = DepartmentName,
                        [1] = DestinationNumber,
                        [2] = CostCenterNumber,
                        [3] = Disable.ToString()
                    }.Plain;
            }

            private set
            {
                BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Plain);
                DepartmentName = bstrx[0];
                DestinationNumber = bstrx[1];
                CostCenterNumber = bstrx[2];
                // The flag was written with bool.ToString as True or False; bool.Parse throws
                // FormatException for any other text.
                Disable = bool.Parse(bstrx[3]);
            }
        }

        /// <summary>
        /// Compares with string !=, which is ordinal and case-sensitive, so "A" and "a" differ; a
        /// null argument matches only a null field.
        /// </summary>
        public bool Same(bool inCostMove_Disable, string inCostMove_DepartmentName, string inCostMove_DestinationNumber, string inCostMove_CostCenterNumber)
        {
            if (DepartmentName != inCostMove_DepartmentName)
            {
                return false;
            }

            if (DestinationNumber != inCostMove_DestinationNumber)
            {
                return false;
            }

            if (CostCenterNumber != inCostMove_CostCenterNumber)
            {
                return false;
            }

            if (Disable != inCostMove_Disable)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// 配賦需要者情報
    /// </summary>
    public class CostPerson
    {
        public string DepartmentName { get; set; }
        public string PersonName { get; set; }
        public string EditPersonName()
        {
            return EditPersonName(DepartmentName, PersonName);
        }

        /// <summary>
        /// 本課名と氏名をコネクトした氏名を作成する
        /// </summary>
        /// <param name="inDepartmentName">本課名</param>
        /// <param name="inPersonName">氏名</param>
        /// <returns>編集した氏名</returns>
        public static string EditPersonName(string inDepartmentName, string inPersonName)
        {
            // Neither argument may be null, since Trim is called on both.
            System.Text.StringBuilder PersonName_SB = new System.Text.StringBuilder();

            //課名
            string divdptAfter = inDepartmentName.Trim();
            // After trimming, an empty or all-space department adds nothing, and only the trimmed
            // person name is returned.
            if (!string.IsNullOrEmpty(divdptAfter))
            {
                //全角かっこ
                divdptAfter = divdptAfter.Replace("（", "(");
                // Full-width parentheses become ASCII so the wrap check below sees one form. For
                // example, "（Sales）" becomes "(Sales)" and is kept without adding another pair.
                divdptAfter = divdptAfter.Replace("）", ")");

                if (CheckMethod.RegularExpression(divdptAfter, "^\\(.*\\)$", true))
                {
                    //「()」がすでに先頭と最後に付与されている
                    PersonName_SB.Append(divdptAfter);
                }
                else
                {
                    //かっこを編集
                    PersonName_SB.Append("(");
                    // For example, department " Sales " and person " P1 " give "(Sales)P1".
                    PersonName_SB.Append(divdptAfter);
                    PersonName_SB.Append(")");
                }
            }

            PersonName_SB.Append(inPersonName.Trim());
            return PersonName_SB.ToString();
        }

        public string MailAddr { get; set; }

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

        internal string EncodeString
        {
            get
            {
                return
                    new BSTRX(3)
                    {
                        [0] = DepartmentName,
                        [1] = PersonName,
                        [2] = MailAddr
                    }.Plain;
            }

            private set
            {
                // Slots 0 to 2 must match the getter's order: department, person name, mail
                // address.
                BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Plain);
                DepartmentName = bstrx[0];
                PersonName = bstrx[1];
                MailAddr = bstrx[2];
            }
        }

        /// <summary>
        /// Field-by-field ordinal comparison on the raw fields; the edited person name plays no
        /// part.
        /// </summary>
        public bool Same(string inDepartmentName, string inPersonName, string inMailAddr)
        {
            if (DepartmentName != inDepartmentName)
            {
                return false;
            }

            if (PersonName != inPersonName)
            {
                return false;
            }

            if (MailAddr != inMailAddr)
            {
                return false;
            }

            return true;
        }
    }
}
