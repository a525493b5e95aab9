/*
 * Holds one allocation record (department, destination number, cost center number and disabled
 * flag) and converts it to and from a four-item BSTRX plain string. Instances can only be
 * constructed inside the assembly, either empty or from such a string. Same compares all four
 * values against loose arguments.
 */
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
    public class CostMove
    {

        /// <summary>
        /// 配賦先部課名を取得/設定します。
        /// </summary>
        public string DepartmentName { get; set; }

        /// <summary>
        /// 宛先番号を取得/設定します。
        /// </summary>
        public string DestinationNumber { get; set; }

        /// <summary>
        /// 移動先原価部門コードを取得/設定します。
        /// </summary>
        public string CostCenterNumber { get; set; }

        /// <summary>
        /// 無効を取得/設定します。
        /// </summary>
        public bool Disable { get; set; }

        /// <summary>
        /// Every text field starts as an empty string, not null; Same treats null and empty as
        /// different.
        /// </summary>
        internal CostMove()
        {
            DepartmentName = string.Empty;
            DestinationNumber = string.Empty;
            CostCenterNumber = string.Empty;
            Disable = false;
        }

        internal CostMove(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }

        /// <summary>
        /// Field order 0 to 3 is the storage format, and the getter and setter must agree on it.
        /// Disable is written with bool.ToString, as "True" or "False".
        /// </summary>
        internal string EncodeString
        {
            get
            {
                var mEncodeString = new BSTRX(4);

                mEncodeString[0] = DepartmentName;
                mEncodeString[1] = DestinationNumber;
                mEncodeString[2] = CostCenterNumber;
                mEncodeString[3] = Disable.ToString();

                return mEncodeString.Plain;
            }
            private set
            {
                var mEncodeString = new BSTRX(value, BSTRX.StringStyle.Plain);
                DepartmentName = mEncodeString[0];
                DestinationNumber = mEncodeString[1];
                CostCenterNumber = mEncodeString[2];
                // bool.Parse accepts True or False in any case and throws FormatException for
                // other text, so a damaged fourth item makes construction fail.
                Disable = bool.Parse(mEncodeString[3]);
            }
        }

        /// <summary>
        /// 全メンバ変数が同じであることを検査します。
        /// </summary>
        /// <param name="inCostMove_Disable">inCostMove.無効</param>
        /// <param name="inCostMove_DepartmentName">inCostMove.配賦先部課名</param>
        /// <param name="inCostMove_DestinationNumber">inCostMove.宛先番号</param>
        /// <param name="inCostMove_CostCenterNumber">inCostMove.移動先原価部門コード</param>
        /// <returns>全メンバ変数が一致する場合はTrueを返します。</returns>
        public bool Same(
            bool inCostMove_Disable,
            string inCostMove_DepartmentName, string inCostMove_DestinationNumber, string inCostMove_CostCenterNumber
        )
        {
            // Uses ordinal, case-sensitive string equality; null and empty are different values.
            if (DepartmentName != inCostMove_DepartmentName) return false;
            if (DestinationNumber != inCostMove_DestinationNumber) return false;
            if (CostCenterNumber != inCostMove_CostCenterNumber) return false;
            if (Disable != inCostMove_Disable) return false;
            return true;
        }

    }
}
