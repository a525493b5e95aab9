/*
 * Checks a database instance identifier. Check trims the input and returns FormatError unless the
 * text starts with a–z, continues only with a–z, digits or hyphens, does not end in a hyphen and
 * holds no "--". Only after those tests does a length above 63 give Overflow.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// AWSデータベースインスタンス識別子
    /// </summary>
    public class Code_AWSDBInstanceIdentifier {

        /// <summary>
        /// チェック結果
        /// </summary>
        public enum CheckResultCode : int {
            /// <summary>OK</summary>
            OK = 0,
            /// <summary>必須入力エラー</summary>
            Empty = 100,
            /// <summary>桁数エラー</summary>
            Overflow = 200,
            /// <summary>形式エラー</summary>
            FormatError = 300,
        }

        /// <summary>
        /// The format tests run before the length test, so an over-long identifier that is also
        /// malformed reports FormatError, not Overflow. Examples: "db-1" gives OK; "1db", "db-" and
        /// "db--1" give FormatError; 64 letters give Overflow.
        /// </summary>
        public static CheckResultCode Check(String inAWSDBInstanceIdentifier, out String outAWSDBInstanceIdentifier) {
            if (inAWSDBInstanceIdentifier == null) {
                outAWSDBInstanceIdentifier = String.Empty;
                return CheckResultCode.Empty;
            }

            outAWSDBInstanceIdentifier = inAWSDBInstanceIdentifier.Trim();
            if (outAWSDBInstanceIdentifier.Length == 0) {
                return CheckResultCode.Empty;
            }

            if (!CheckMethod.RegularExpression(outAWSDBInstanceIdentifier, @"^[a-z][0-9a-z-]*$", true)) {
                return CheckResultCode.FormatError;
            }

            if (outAWSDBInstanceIdentifier.EndsWith("-")) {
                return CheckResultCode.FormatError;
            }
            if (outAWSDBInstanceIdentifier.IndexOf("--") >= 0) {
                return CheckResultCode.FormatError;
            }

            if (outAWSDBInstanceIdentifier.Length > 63) {
                return CheckResultCode.Overflow;
            }

            return CheckResultCode.OK;
        }

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AWSDBInstanceIdentifier");
			}
		}
	
	}
}
