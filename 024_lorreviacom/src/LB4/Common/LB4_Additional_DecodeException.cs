/*
 * Exception raised when additional-information text fails to decode. ReasonCode gives the kind of
 * failure and ErrorValue holds the offending text. The reason values are grouped by thousands:
 * 1000 is empty input, 2000 is format, 3000 and above are duplicates and per-field checks (3051
 * and 3052 are sub-cases of Arguments), and 4000 is the step code.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>付与情報DecodeException</summary>
	public class LB4_Additional_DecodeException : UserException
	{

		/// <summary>Decode失敗原因</summary>
		public enum ReasonCode
		{
			/// <summary>Empty</summary> 
			Empty = 1000,
			/// <summary>エンコード書式エラー</summary> 
			FormatError = 2000,
			/// <summary>重複</summary> 
			Duplicate = 3000,
			/// <summary>環境変数Key</summary> 
			VariableKey = 3010,
			/// <summary>環境変数Value</summary> 
			VariableValue = 3020,
			/// <summary>対象機器</summary> 
			NodeCD = 3030,
			/// <summary>対象Tag</summary> 
			Tag = 3040,
			/// <summary>Arguments</summary> 
			Arguments = 3050,
			/// <summary>Arguments 変更Key</summary> 
			Arguments_ChangeKey = 3051,
			/// <summary>Arguments 変更Value</summary> 
			Arguments_ChangeValue = 3052,
			/// <summary>StepCD</summary> 
			StepCD = 4000,
		}

		/// <summary>Decode失敗原因</summary>
		public LB4_Additional_DecodeException.ReasonCode Reason { get; private set; }

		/// <summary>エラー情報</summary>
		public string ErrorValue { get; private set; }

		///----------------------------------------------------------------

		/// <summary>コンストラク</summary>
		/// <param name="inReason">Decode失敗原因</param>
		/// <param name="inMessage">Message</param>
		public LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode inReason, string inMessage) : base(inMessage)
		{
			this.Reason = inReason;
			// With no error value given, the property is set to an empty string rather than null,
			// so readers can use it without a null check.
			this.ErrorValue = string.Empty;
		}


		/// <summary>コンストラク</summary>
		/// <param name="inReason">Decode失敗原因</param>
		/// <param name="inErrorValue">エラー情報</param>
		/// <param name="inMessage">Message</param>
		public LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode inReason, string inErrorValue, string inMessage) : base(inMessage)
		{
			this.Reason = inReason;
			this.ErrorValue = inErrorValue;
		}
	}
}
