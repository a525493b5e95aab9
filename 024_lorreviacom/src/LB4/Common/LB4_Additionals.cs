/*
 * Static helpers for lists of one additional-information type T. GetMembers parses a list string
 * into entries, CheckDuplicateMembers rejects repeats, the GetStepMembers variants pick the
 * entries that apply to a step, and GetString encodes a list back. Parsing splits the text with
 * Func_Common.String2Items and drops blank items. It then creates each entry with new T() and lets
 * SetEncodeString decode and validate it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>付与情報一覧基底クラス</summary>
	/// <typeparam name="T">付与情報基底クラス</typeparam>
	public class LB4_Additionals<T> where T : LB4_Additional_Base, new()
	{
		/// <summary>文字列分解</summary>
		/// <param name="inString">付与情報CSV</param>
		/// <returns>付与情報一覧</returns>
		public static T[] GetMembers(string inString)
		{
			string value = inString.Trim();
			// Empty or whitespace-only input yields an empty array rather than an error.
			if (string.IsNullOrEmpty(value)) return new T[0];

			string[] members = Func_Common.String2Items(value);
			List<string> memberList = new List<string>();
			foreach (string s in members)
			{
				string s2 = s.Trim();
				if (s2.Length != 0) memberList.Add(s2);
			}
			string[] members2 = memberList.ToArray();

			T[] result = new T[members2.Length];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = new T();
				result[i].SetEncodeString(members2[i]);
			}

			// The duplicate check runs only after every item has decoded, so a decode error in any
			// item is thrown first. CheckDuplicateMembers sorts result in place, so the returned
			// array is in Compare order, not input order.
			if (!CheckDuplicateMembers(result)) throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Duplicate, "Duplicate Additional Object:" + inString);

			//-----------
			return result;
			//-----------
		}

		/// <summary>付与情報一覧の重複チェック</summary>
		/// <param name="inTs">付与情報一覧</param>
		/// <returns>true:問題なし、false:重複</returns>
		public static bool CheckDuplicateMembers(T[] inTs)
		{
			if (inTs.Length <= 1) return true;

			// Sorting puts entries that compare as equal next to each other, so checking each
			// neighbouring pair finds every equal pair. The caller's array is reordered.
			Array.Sort(inTs, new Comparison<T>(Compare));
			for (int i=1; i<inTs.Length; i++)
			{
				if (inTs[i-1].Compare(inTs[i]) == 0) return false;
			}
            
			T[] stepTs;
			T[] allTs;
			SeparateMembers(inTs, out stepTs, out allTs);

			//--- StepCD + #ALL の重複チェック ---
			foreach (T all in allTs)
			{
				foreach (T step in stepTs)
				{
					// A step-specific entry whose value matches an "#ALL" entry is also a
					// duplicate. For environment variables, "#ALL:PATH:x" together with
					// "S1:PATH:x" is rejected.
					if (all.SameValue(step)) return false;
				}
			}
			//---

			//-----------
			return true;
			//-----------
		}

		/// <summary>Key比較</summary>
		/// <param name="inX">first</param>
		/// <param name="inY">second</param>
		/// <returns>比較結果((-1:x&lt;y、0:x==y、1:x&gt;y))</returns>
		public static int Compare(LB4_Additional_Base inX, LB4_Additional_Base inY)
		{
			return inX.Compare(inY);
		}



		/// <summary>付与情報一覧の抽出(指定Step＋Step付与なし)</summary>
		/// <param name="inTs">付与情報一覧</param>
		/// <param name="inStepCD">StepCD</param>
		/// <returns>付与情報一覧</returns>
		public static T[] GetStepMembers(T[] inTs, string inStepCD)
		{
			List<T> members = new List<T>();
			foreach (T i in inTs)
			{
				// Returns the entries for inStepCD (exact, case-sensitive match) plus every "#ALL"
				// entry, keeping input order.
				if (i.StepCD == inStepCD || i.IsAllStep) members.Add(i);				
			}
			return members.ToArray();
		}


		/// <summary>付与情報一覧の抽出</summary>
		/// <param name="inTs">付与情報一覧</param>
		/// <param name="inStepCD">StepCD</param>
		/// <param name="inCenterNode">CenterNodeフラグ</param>
		/// <returns>付与情報一覧</returns>
		public static T[] GetStepMembers_Select(T[] inTs, string inStepCD, bool inCenterNode)
		{
			List<T> members = new List<T>();
			foreach (T i in inTs)
			{
				if (i.IsAllStep)
				{
					// For a center node, "#ALL" entries are left out and only entries naming this
					// exact step are returned. Otherwise the result is the same as GetStepMembers.
					if (inCenterNode) continue;
				}
				else
				{
					if (!(i.StepCD == inStepCD)) continue;				
				}
				members.Add(i);				
			}
			return members.ToArray();
		}


		/// <summary>付与情報一覧文字列取得</summary>
		/// <param name="inTs">付与情報一覧</param>
		/// <returns>付与情報一覧文字列</returns>
		public static string GetString(T[] inTs)
		{
			string[] result = new string[inTs.Length];
			for (int i = 0; i < inTs.Length; i++) result[i] = inTs[i].EncodeString;
			// Each entry's EncodeString is collected in array order and joined by
			// Func_Common.Items2String.
			return Func_Common.Items2String(result);
		}

		/// <summary>付与情報一覧分離(StepCD/ALL)</summary>
		/// <param name="inTs">付与情報一覧</param>
		/// <param name="outTs_StepCD">付与情報一覧(StepCD指定)</param>
		/// <param name="outTs_All">付与情報一覧(ALL指定)</param>
		public static void SeparateMembers(T[] inTs, out T[] outTs_StepCD, out T[] outTs_All)
		{
			List<T> stepCDList = new List<T>();
			List<T> allList = new List<T>();
			foreach (T i in inTs)
			{
				// Every entry goes to exactly one of the two arrays, chosen by IsAllStep, and
				// input order is kept in each.
				if (i.IsAllStep)
				{
					allList.Add(i);
				}
				else
				{
					stepCDList.Add(i);
				}
			}
			outTs_StepCD = stepCDList.ToArray();
			outTs_All = allList.ToArray();
		}

	}
}
