/*
 * Validates queue codes by trimming and uppercasing them, then checking emptiness, a 32-unit limit
 * and the pattern in that order.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// RMQキューコードの妥当性チェック
    /// </summary>
    public class Code_QueueCD
    {
        public enum CheckResultCode
        {
            OK = 0,
            Empty = 100,
            Overflow = 200,
            FormatError = 300
        }

        /// <summary>
        /// A letter followed by up to 31 digits, uppercase letters or underscores, so 1 to 32
        /// characters. "q_1" becomes "Q_1" and passes, while "1Q" fails.
        /// </summary>
        private const string c_Pattern_QueueCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

        public static CheckResultCode Check(string inQueueCD, out string outQueueCD)
        {
            // Null reports Empty with an empty output.
            if (inQueueCD == null) { outQueueCD = string.Empty; return CheckResultCode.Empty; }
            outQueueCD = inQueueCD.Trim().ToUpper();
            if (outQueueCD.Length == 0) { return CheckResultCode.Empty; }
            if ((CheckMethod.AllowedStringLength(outQueueCD) > 32)) { return CheckResultCode.Overflow; }
            if (!CheckMethod.RegularExpression(outQueueCD, c_Pattern_QueueCD, true)) { return CheckResultCode.FormatError; }
            return CheckResultCode.OK;
        }

        public static string Description { get { return ResourceDescription.GetMessage("Description_QueueCD"); } }
    }
}
