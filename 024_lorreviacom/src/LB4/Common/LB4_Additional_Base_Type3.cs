/*
 * Base for entries of the form StepCD:Key:Value, parsed from colon-separated CSV text. The parts
 * are normalized through CheckStepCD, then the subclass's CheckKey, then CheckValue.
 */
using System;
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>Keyと、Valueのある付与情報基底クラス</summary>
	public abstract class LB4_Additional_Base_Type3 : LB4_Additional_Base
	{
		/// <summary>Keyのサニタイズ</summary>
		/// <param name="inKey">Key</param>
		/// <returns>サニタイズ済みKey</returns>
		/// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected abstract string CheckKey(string inKey);


		/// <summary>Valueのサニタイズ</summary>
		/// <param name="inValue">Value</param>
		/// <returns>サニタイズ済みValue</returns>
		/// <exception cref="LB4_Additional_DecodeException">デコード失敗</exception>
		protected abstract string CheckValue(string inValue);

		///-------------------------------------------

		/// <summary>Key名</summary> 
		public string Key { get; protected set; }

		/// <summary>Value名</summary> 
		public string Value { get; protected set; }


		/// <summary>文字列分解</summary>
		/// <param name="inString">付与情報CSV</param>
		internal override void SetEncodeString(string inString)
		{
			//--- StepCD + : + Key + : + Value ---
			//--- CSV(rfc4180)にする為"はquot ---
			//--- ただしValueに":"が含まれる場合はquotで括る ---
			CSV c = new CSV(inString.Trim(), ':');
			if (c.Items.Length == 0)
			{
				this.StepCD = string.Empty;
				this.Key = string.Empty;
				this.Value = string.Empty;
			}
			else if (c.Items.Length == 1)
			{
				// A single field is taken as the key, with an empty step and an empty value.
				this.StepCD = string.Empty;
				this.Key = c[0];
				this.Value = string.Empty;
			}
			else if (c.Items.Length == 2)
			{
				// Two fields are read as Key:Value. The exception is a leading empty field, as in
				// ":PATH", which gives key PATH and an empty value. The step is empty in both
				// cases and later becomes "#ALL".
				if (string.IsNullOrEmpty(c[0]))
				{
					//--- :Key 対応 ---
					this.StepCD = string.Empty;
					this.Key = c[1];
					this.Value = string.Empty;
				}
				else
                {
					this.StepCD = string.Empty;
					this.Key = c[0];
					this.Value = c[1];
				}
			}
			else if (c.Items.Length == 3)
			{
				// Three fields map directly; for example, S1:PATH:x gives step S1, key PATH and
				// value x.
				this.StepCD = c[0];
				this.Key = c[1];
				this.Value = c[2];
			}
			else
			{
				// With four or more fields, everything after the key is rejoined with ':'; for
				// example, S1:URL:http:x gives value http:x.
				this.StepCD = c[0];
				this.Key = c[1];
				StringBuilder bb = new StringBuilder();
				bb.Append(c[2]);
				for (int i=3; i<c.Items.Length; i++)
                {
					bb.Append(':');
					bb.Append(c[i]);
				}
				this.Value = bb.ToString();
			}

			// The step is checked first, so an invalid step raises its error before the key or
			// value is examined.
			this.StepCD = CheckStepCD(this.StepCD);
			this.Key = CheckKey(this.Key);
			this.Value = CheckValue(this.Value);
		}
	}
}
