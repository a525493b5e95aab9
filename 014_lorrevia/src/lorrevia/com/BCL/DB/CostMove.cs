/*
 * Holds one cost department link: a department name, a destination number, a cost center number
 * and a disabled flag. It converts to and from a four-field BSTRX encoded string. Instances are
 * created only inside this assembly, either empty or from such a string. Same compares every field
 * against supplied values.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 費用部門情報
    /// </summary>
    public class CostMove
    {
        /// <summary>
        /// 表示用部門名
        /// </summary>
        /// <value>表示用部門名</value>
        public string DepartmentName { get; set; }

        /// <summary>
        /// 配賦先部門番号
        /// </summary>
        public string DestinationNumber { get; set; }

        /// <summary>
        /// 費用配賦率
        /// </summary>
        public string CostCenterNumber { get; set; }

        /// <summary>
        /// リンク使用中止
        /// </summary>
        public bool Disable { get; set; }

        /// <summary>
        /// 形状復元用（非公開）
        /// </summary>
        internal CostMove()
        {
            // The empty constructor sets empty strings rather than nulls and leaves the link
            // enabled.
            DepartmentName = string.Empty;
            DestinationNumber = string.Empty;
            CostCenterNumber = string.Empty;
            Disable = false;
        }

        /// <summary>
        /// 形状復元用（非公開）
        /// </summary>
        /// <param name="inEncodeString">エンコード文字列</param>
        internal CostMove(string inEncodeString) { EncodeString = inEncodeString; }

        /// <summary>
        /// エンコード文字列（内部専用）
        /// </summary>
        internal string EncodeString
        {
            get
            {
                BSTRX tBSTRX = new BSTRX(4);

                tBSTRX[0] = DepartmentName;
                tBSTRX[1] = DestinationNumber;
                tBSTRX[2] = CostCenterNumber;
                // The flag is written as True or False, which the setter's bool.Parse reads back.
                tBSTRX[3] = Disable.ToString();

                return tBSTRX.Plain;
            }
            private set
            {
                // The field order must match the getter: department, destination, cost center,
                // disabled flag.
                BSTRX tBSTRX = new BSTRX(value, BSTRX.StringStyle.Plain);

                DepartmentName = tBSTRX[0];
                DestinationNumber = tBSTRX[1];
                CostCenterNumber = tBSTRX[2];
                // A fourth field that is neither true nor false makes bool.Parse throw.
                Disable = bool.Parse(tBSTRX[3]);
            }
        }

        /// <summary>
        /// 等価判定
        /// </summary>
        /// <returns>真偽値</returns>
        public bool Same(
            bool inCostMove_Disable,
            string inCostMove_DepartmentName, string inCostMove_DestinationNumber, string inCostMove_CostCenterNumber)
        {
            // Plain string equality, so case and surrounding spaces count as differences.
            if (DepartmentName != inCostMove_DepartmentName) { return false; }
            if (DestinationNumber != inCostMove_DestinationNumber) { return false; }
            if (CostCenterNumber != inCostMove_CostCenterNumber) { return false; }
            if (Disable != inCostMove_Disable) { return false; }

            return true;
        }
    }
}
