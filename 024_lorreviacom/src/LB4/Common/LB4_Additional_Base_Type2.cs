/*
 * Base for entries of the form StepCD:Value. It splits the encoded text with the CSV class on ':'
 * and then passes both parts through CheckStepCD and the subclass's CheckValue.
 */
using System;
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>Valueを1つ持つ付与情報基底クラス</summary>
	public abstract class LB4_Additional_Base_Type2 : LB4_Additional_Base
	{
		/// <summary>Valueのサニタイズ</summary>
		/// <param name="inValue">Value</param>
		/// <returns>サニタイズ済みValue</returns>
		/// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected abstract string CheckValue(string inValue);

		///------------------------------------------------

		/// <summary>Value</summary> 
		protected string Value { get; set; }


		/// <summary>文字列分解</summary>
		/// <param name="inString">付与情報CSV</param>
		internal override void SetEncodeString(string inString)
		{
			//--- StepCD + : + Value ---
			//--- CSV(rfc4180)にする為"はquot ---
			//--- ただしValueに":"が含まれる場合はquotで括る ---
			CSV c = new CSV(inString.Trim(), ':');
			// With no fields, step and value are both empty. With one field, that field is the
			// value alone. In both cases the empty step becomes "#ALL" in CheckStepCD.
			if (c.Items.Length == 0)
			{
				this.StepCD = string.Empty;
				this.Value = string.Empty;
			}
			else if (c.Items.Length == 1)
			{
				this.StepCD = string.Empty;
				this.Value = c[0];
			}
			else if (c.Items.Length == 2)
			{
				this.StepCD = c[0];
				this.Value = c[1];
			}
			else
			{
				// More than two fields means the value itself held unquoted colons. All fields
				// after the first are joined back with ':', so S1:a:b gives step S1 and value a:b.
				this.StepCD = c[0];
				StringBuilder bb = new StringBuilder();
				bb.Append(c[1]);
				for (int i=2; i<c.Items.Length; i++)
                {
					bb.Append(':');
					bb.Append(c[i]);
				}
				this.Value = bb.ToString();
			}

			// The checks run after splitting, so the stored step and value are the normalized
			// forms the checks return.
			this.StepCD = CheckStepCD(this.StepCD);
			this.Value = CheckValue(this.Value);
		}
	}
}
