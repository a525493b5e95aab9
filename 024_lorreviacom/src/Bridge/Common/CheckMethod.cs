/*
 * Static validation helpers for port numbers, character classes and encodings, mail addresses, JAN
 * check digits, control characters, and URL or host resolution. The digit, letter and hex checks
 * share one RegularExpression pipeline. That pipeline trims redundant '^.*' and '.*$' anchors
 * through doAdjustRegular, can slim the input with GetSlimText4RegularExpression, and turns any
 * regex failure into false. The encoding checks first require IsAllowedString and then round-trip
 * the text through an encoding. CheckURL parses the URL with Uri and hands the host to CheckFQDN,
 * which resolves it through DNS and applies the exclusion and public/private rules read from
 * BRGEnvironments and IPEnvironments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Net;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// データ検査に関して定義されたメソッド群です。
    /// </summary>
    public class CheckMethod
    {
		/// <summary>
		/// Reflects whether the operating system is 64-bit, not whether the current process is.
		/// </summary>
		public static int CPUSize
		{
			get
			{
				if (Environment.Is64BitOperatingSystem)
				{
					return 64;
				}
				else
				{
					return 32;
				}
			}
		}

		public static bool IsWellKnownPort(string inData)
		{
			int LintDummy;
			return IsWellKnownPort(inData, out LintDummy);
		}

		/// <summary>
		/// The parsed value is left in outPort even when the range check fails; if parsing fails,
		/// TryParse leaves it at 0 and the method returns false.
		/// </summary>
		public static bool IsWellKnownPort(string inData, out int outPort)
		{
			if (!int.TryParse(inData, out outPort))
			{
				return false;
			}

			return IsWellKnownPort(outPort);
		}

		/// <summary>
		/// Accepts 0 through 1023 inclusive; negative values are rejected explicitly.
		/// </summary>
		public static bool IsWellKnownPort(int inPort)
		{
			if (inPort < 0)
			{
				return false;
			}

			if (inPort > 1023)
			{
				return false;
			}

			return true;
		}

		public static bool IsRegisterdPort(string inData)
		{
			int LintDummy;
			return IsRegisterdPort(inData, out LintDummy);
		}

		public static bool IsRegisterdPort(string inData, out int outPort)
		{
			if (!int.TryParse(inData, out outPort))
			{
				return false;
			}

			return IsRegisterdPort(outPort);
		}

		/// <summary>
		/// Accepts 1024 through 49151 inclusive, so 49152 and above fail.
		/// </summary>
		public static bool IsRegisterdPort(int inPort)
		{
			if (inPort < 1024)
			{
				return false;
			}

			if (inPort > 49151)
			{
				return false;
			}

			return true;
		}

		public static bool IsServerPort(string inData)
		{
			int LintDummy;
			return IsServerPort(inData, out LintDummy);
		}

		public static bool IsServerPort(string inData, out int outPort)
		{
			if (!int.TryParse(inData, out outPort))
			{
				return false;
			}

			return IsServerPort(outPort);
		}

		/// <summary>
		/// The union of the two ranges, so any value from 0 to 49151 passes.
		/// </summary>
		public static bool IsServerPort(int inPort)
		{
			if (IsWellKnownPort(inPort))
			{
				return true;
			}

			if (IsRegisterdPort(inPort))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// The shorter overloads fill in defaults: case-sensitive, no slimming, and, via the
		/// four-argument overload, yen conversion applied to the pattern but not to the input.
		/// </summary>
		public static bool RegularExpression(string inString, string inRegular)
		{
			return RegularExpression(
				inString,
				inRegular, 
				false, 
				false);
		}

		public static bool RegularExpression(
			string inString, 
			string inRegular, 
			bool inIgnoreCase)
		{
			return RegularExpression(
				inString, 
				inRegular, 
				inIgnoreCase, 
				false);
		}

		/// <summary>
		/// Chooses whether a string is passed through ConvertMethod.UTF8_Yen2Backslash before
		/// matching.
		/// </summary>
		public enum YenMarkConvertCode : int
		{
			Convert = 100,
			NoConvert = 200,
		}

		public static bool RegularExpression(
			string inString, 
			string inRegular, 
			bool inIgnoreCase, 
			bool inSlimText)
		{
			return RegularExpression(
				inString, 
				YenMarkConvertCode.NoConvert, 
				inRegular, 
				YenMarkConvertCode.Convert, 
				inIgnoreCase, 
				inSlimText);
		}

		/// <summary>
		/// Steps run in a fixed order: adjust the pattern, optionally slim the input, pick the
		/// options, then apply yen conversion to the pattern and input as requested. Conversion
		/// therefore sees the already slimmed text.
		/// </summary>
		public static bool RegularExpression(
			string inString, 
			YenMarkConvertCode inStringConvert, 
			string inRegular, 
			YenMarkConvertCode inRegularConvert, 
			bool inIgnoreCase, 
			bool inSlimText)
		{
			string LstrRegular = doAdjustRegular(inRegular);
			// A null result from doAdjustRegular means the pattern imposes no constraint, so the
			// method reports a match without running any regex, even for a null input.
			if (LstrRegular == null)
			{
				return true;
			}

			string LstrTargetDecoded;
			if (inSlimText)
			{
				LstrTargetDecoded = GetSlimText4RegularExpression(inString);
			}
			else
			{
				LstrTargetDecoded = inString;
			}

			RegexOptions LobjRegexOptions;
			if (inIgnoreCase)
			{
				LobjRegexOptions = RegexOptions.IgnoreCase;
			}
			else
			{
				LobjRegexOptions = RegexOptions.None;
			}

			if (inRegularConvert == YenMarkConvertCode.Convert)
			{
				LstrRegular = ConvertMethod.UTF8_Yen2Backslash(LstrRegular);
			}

			if (inStringConvert == YenMarkConvertCode.Convert)
			{
				LstrTargetDecoded = ConvertMethod.UTF8_Yen2Backslash(LstrTargetDecoded);
			}

			// An invalid pattern, or a null input reaching Regex.IsMatch, throws inside the try
			// and is reported as no match.
			try
			{
				return Regex.IsMatch(LstrTargetDecoded, LstrRegular, LobjRegexOptions);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns null to signal "matches anything". Any pattern starting with "^.*$" is treated
		/// that way, as is a pattern that becomes empty after trimming, or the empty string.
		/// Otherwise a leading "^.*" and a trailing ".*$" are cut off, and the rest is used
		/// unanchored. For example, "^.*abc.*$" becomes "abc".
		/// </summary>
		private static string doAdjustRegular(string inRegular)
		{
			if (inRegular == null)
			{
				return null;
			}

			string LstrRegular = inRegular;

			if (LstrRegular.StartsWith("^.*$"))
			{
				return null;
			}

			if (LstrRegular.StartsWith("^.*"))
			{
				LstrRegular = LstrRegular.Substring(3);
			}

			if (LstrRegular.EndsWith(".*$"))
			{
				LstrRegular = LstrRegular.Substring(0, LstrRegular.Length - 3);
			}

			if (LstrRegular.Length == 0)
			{
				return null;
			}

			return LstrRegular;
		}

		/// <summary>
		/// Uses the same adjust and slim steps as RegularExpression but applies no yen conversion.
		/// It returns the text of every match in order. A match-all pattern, a failing regex and no
		/// matches all yield an empty array.
		/// </summary>
		public static string[] GetMatchStrings_RegularExpression(
			string inString,
			string inRegular,
			bool inIgnoreCase,
			bool inSlimText)
		{
			string LstrRegular = doAdjustRegular(inRegular);
			if (LstrRegular == null)
			{
				return new string[] { };
			}

			string LstrTargetDecoded;
			if (inSlimText)
			{
				LstrTargetDecoded =
					GetSlimText4RegularExpression(
					inString);
			}
			else
			{
				LstrTargetDecoded = inString;
			}

			RegexOptions LobjRegexOptions;
			if (inIgnoreCase)
			{
				LobjRegexOptions = RegexOptions.IgnoreCase;
			}
			else
			{
				LobjRegexOptions = RegexOptions.None;
			}

			try
			{
				MatchCollection LobjMatchCollection = 
					Regex.Matches(
					LstrTargetDecoded,
					LstrRegular,
					LobjRegexOptions);

				if (LobjMatchCollection.Count == 0)
				{
					return new string[] { };
				}

				List<string> LobjMatches = new List<string>();

				foreach (System.Text.RegularExpressions.Match LobjMatch in LobjMatchCollection)
				{
					LobjMatches.Add(LstrTargetDecoded.Substring(LobjMatch.Index, LobjMatch.Length));
				}

				return LobjMatches.ToArray();
			}
			catch (Exception)
			{
				return new string[] { };
			}
		}

		/// <summary>
		/// Normalises text before matching. Each line break becomes a single tab, half-width and
		/// full-width spaces are removed, and leading and trailing tabs are trimmed. For example, "
		/// a b\r\n" becomes "\ta b\t" and then "ab". Empty or all-tab input gives an empty string;
		/// null input throws at the first Replace.
		/// </summary>
		public static string GetSlimText4RegularExpression(string inString)
		{
			string LstrBinding;

			// "\r\n" and "\n\r" are replaced before the lone "\r" and "\n" so each pair becomes
			// one tab rather than two.
			LstrBinding = inString;

			//label return ×　制御文字
			LstrBinding = LstrBinding.Replace("\r\n", "\t");
			LstrBinding = LstrBinding.Replace("\n\r", "\t");
			LstrBinding = LstrBinding.Replace("\r", "\t");
			LstrBinding = LstrBinding.Replace("\n", "\t");

			// ×　スペース（半角）
			LstrBinding = LstrBinding.Replace(" ", string.Empty);
			// ×　スペース（全角）
			LstrBinding = LstrBinding.Replace("　", string.Empty);

			// Fstart stays -1 only when every remaining character is a tab.
			int Fstart = -1;
			int i;
			for (i = 0; i < LstrBinding.Length; i++)
			{
				if (LstrBinding[i] != '\t')
				{
					Fstart = i;
					break;
				}
			}

			if (Fstart == -1)
			{
				return string.Empty;
			}

			int Fend = -1;
			for (i = LstrBinding.Length - 1; i > -1; i--)
			{
				if (LstrBinding[i] != '\t')
				{
					Fend = i;
					break;
				}
			}

			// When nothing needs trimming, the string is returned without a Substring copy.
			if (Fstart == 0)
			{
				if (Fend == LstrBinding.Length - 1)
				{
					return LstrBinding;
				}
			}

			int Length = Fend - Fstart + 1;
			LstrBinding = LstrBinding.Substring(Fstart, Length);

			return LstrBinding;
		}

		/// <summary>
		/// Builds a pattern from a file wildcard. "*.*" gives an empty string, which
		/// RegularExpression treats as match-all. "abc*.*" gives "^abc.*". "file.*" gives
		/// "(^file\.|^file$)", so the name matches with any extension or with none. "a?.txt" gives
		/// "^a.\.txt$".
		/// </summary>
		public static string GetWildCard2Regular(string inWildCard)
		{
			if (inWildCard == "*.*")
			{
				return string.Empty;
			}
			else if (inWildCard.EndsWith("*.*"))
			{
				return "^" + doWildCard_Escape_Replace(inWildCard.Substring(0, inWildCard.Length - 3));
			}
			else if (inWildCard.EndsWith(".*"))
			{
				string LstrBase;
				LstrBase = doWildCard_Escape_Replace(inWildCard.Substring(0, inWildCard.Length - 2));
				return "(^" + LstrBase + "\\.|^" + LstrBase + "$)";
			}
			else
			{
				return "^" + doWildCard_Escape_Replace(inWildCard) + "$";
			}
		}

		/// <summary>
		/// Regex.Escape first neutralises every metacharacter, including the dots. Only the escaped
		/// '*' and '?' are then turned back into ".*" and ".".
		/// </summary>
		private static string doWildCard_Escape_Replace(string inWildCard)
		{
			return
				Regex.Escape(inWildCard).
				Replace("\\*", ".*").
				Replace("\\?", ".");
		}

        public static bool IsInt(string inData)
        {
			int LintDummy;
            return int.TryParse(inData, out LintDummy);
        }

        public static bool IsUInt(string inData)
        {
			uint LuintDummy;
            return uint.TryParse(inData, out LuintDummy);
        }

        public static bool IsLong(string inData)
        {
            long LlngDummy;
            return long.TryParse(inData, out LlngDummy);
        }

        public static bool IsULong(string inData)
        {
            ulong LulngDummy;
            return ulong.TryParse(inData, out LulngDummy);
        }

        /// <summary>
        /// The pattern uses '*', so the empty string passes. A null input makes Regex throw, and
        /// RegularExpression turns that into false.
        /// </summary>
        public static bool IsSuji(string inData)
        {
			return RegularExpression(inData, @"^[0-9]*$");
		}

		public static bool IsEiji(string inData)
		{
			return RegularExpression(inData, "^[A-Za-z]*$");
		}

		public static bool IsEijiLarge(string inData)
		{
			return RegularExpression(inData, "^[A-Z]*$");
		}

		public static bool IsEijiSmall(string inData)
		{
			return RegularExpression(inData, "^[a-z]*$");
		}

		public static bool IsEijiSuji(string inData)
		{
			return RegularExpression(inData, "^[0-9A-Za-z]*$");
		}

		/// <summary>
		/// IsAllowedString runs first, so text with surrogate pairs or combining sequences fails.
		/// Otherwise the result is true only when encoding with TextEncode.JIS and decoding again
		/// returns the identical string.
		/// </summary>
		public static bool IsJIS(string inData)
		{
			if (!IsAllowedString(inData))
			{
				return false;
			}

			byte[] LbytData = TextEncode.JIS.GetBytes(inData);
			string LstrData = TextEncode.JIS.GetString(LbytData);
			if (inData == LstrData)
				return true;
			return false;
		}

		/// <summary>
		/// After the JIS round-trip succeeds, the text counts as single-byte only when its byte
		/// count equals its character count.
		/// </summary>
		public static bool IsSingleByteString_JIS(string inData)
		{
			if (!IsJIS(inData))
				return false;

			int LintSize = TextEncode.JIS.GetByteCount(inData);
			if (inData.Length == LintSize)
				return true;
			return false;
		}

		/// <summary>
		/// UTF-8 uses one byte only for U+0000 to U+007F. The counts are therefore equal only when
		/// every character is in that range.
		/// </summary>
		public static bool IsSingleByteString_UTF8(string inData)
		{
			int LintSize = Encoding.UTF8.GetByteCount(inData);
			if (inData.Length == LintSize)
				return true;

			return false;
		}

		public static bool IsShift_JIS(string inData)
		{
			if (!IsAllowedString(inData))
			{
				return false;
			}

			byte[] LbytData = TextEncode.Shift_JIS.GetBytes(inData);
			string LstrData = TextEncode.Shift_JIS.GetString(LbytData);
			if (inData == LstrData)
				return true;
			return false;
		}

		public static bool IsSingleByteString_Shift_JIS(string inData)
		{
			if (!IsShift_JIS(inData))
				return false;

			int LintSize = TextEncode.Shift_JIS.GetByteCount(inData);
			if (inData.Length == LintSize)
				return true;
			return false;
		}

		/// <summary>
		/// Encoding.ASCII replaces non-ASCII characters during the round-trip, so any such
		/// character makes the strings differ.
		/// </summary>
		public static bool IsASCII(string inData)
		{
			if (!IsAllowedString(inData))
			{
				return false;
			}

			byte[] LbytData = Encoding.ASCII.GetBytes(inData);
			string LstrData = Encoding.ASCII.GetString(LbytData);
			if (inData == LstrData)
				return true;
			return false;
		}

		public static bool IsHexString(string inData)
		{
			return IsHexString(inData, false);
		}

		/// <summary>
		/// Odd lengths are rejected before the regex. The '+' makes the empty string fail.
		/// Lowercase a-f pass only when inIgnoreCase is true. A null input throws at Length.
		/// </summary>
		public static bool IsHexString(string inData, bool inIgnoreCase)
		{
			if (inData.Length % 2 != 0)
			{
				return false;
			}

			return RegularExpression(inData, "^[A-F0-9]+$", inIgnoreCase);
		}

		/// <summary>
		/// The cheap structural checks run before the MailAddress constructor, which has the final
		/// say. The input must be allowed text, all single-byte, free of control characters,
		/// contain exactly one '@', and fit the configured maximum length.
		/// </summary>
		public static bool IsMailAddr(string inData)
		{
			if (!IsAllowedString(inData))
			{
				return false;
			}

			if (!IsSingleByteString_UTF8(inData))
			{
				return false;
			}

			if (Include_ControlChar(inData))
			{
				return false;
			}

			// Exactly two parts means exactly one '@'. "a@b@c" gives three parts and fails.
			string[] LstrsAddr = inData.Split('@');
			if (LstrsAddr.Length != 2)
			{
				return false;
			}

			// Both the local part and the domain are checked: neither may start or end with '.' or
			// contain any character from BRGEnvironments.EMailAddrErrorChars.
			foreach (string LstrAddr in LstrsAddr)
			{
				if (LstrAddr.StartsWith("."))
					return false;

				if (LstrAddr.EndsWith("."))
					return false;

				string LstrErrorChar = BRGEnvironments.EMailAddrErrorChars;
				for (int i = 0; i < LstrErrorChar.Length; i++)
				{
					char LchrErrorChar = LstrErrorChar[i];

					if (LstrAddr.IndexOf(LchrErrorChar) > -1)
					{
						return false;
					}
				}
			}

			if (inData.Length > BRGEnvironments.EMailAddrMaxLength)
			{
				return false;
			}

			// The constructed MailAddress is discarded; only whether the constructor throws
			// matters.
			try
			{
				new System.Net.Mail.MailAddress(inData);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Joins the addresses with ';' and skips empty entries, so { "a", "", "b" } becomes "a;b".
		/// A null element throws at Length.
		/// </summary>
		public static string CombineMailAddr(string[] inMailAddrs)
		{
			bool LblnFirst = true;

			StringBuilder LsbBuilder = new StringBuilder();
			foreach (string LstrMailAddr in inMailAddrs)
			{
				if (LstrMailAddr.Length == 0)
				{
					continue;
				}

				if (LblnFirst)
				{
					LblnFirst = false;
				}
				else
				{
					LsbBuilder.Append(";");
				}

				LsbBuilder.Append(LstrMailAddr);
			}

			return LsbBuilder.ToString();
		}

		/// <summary>
		/// The inverse of CombineMailAddr. Splits on ';', trims each entry and drops the blank
		/// ones, so " a@x ; ;b@y" gives { "a@x", "b@y" }.
		/// </summary>
		public static string[] SplitMailAddr(string inMailAddrString)
		{
			List<string> LobjMailAddrs = new List<string>();

			if (inMailAddrString.Length > 0)
			{
				string[] LstrMailAddrs = inMailAddrString.Split(';');
				foreach (string LstrMailAddr in LstrMailAddrs)
				{
					string LstrDummy = LstrMailAddr.Trim();
					if (LstrDummy.Length == 0)
					{
						continue;
					}

					LobjMailAddrs.Add(LstrDummy);
				}
			}

			return LobjMailAddrs.ToArray();
		}

		public static bool IsMailAddr_Multi(string inMailAddrString)
		{
			string[] LstrDummy;
			return IsMailAddr_Multi(inMailAddrString, out LstrDummy);
		}

		/// <summary>
		/// An input with no non-blank entries is rejected. outMailAddrs holds the split list even
		/// when the method returns false.
		/// </summary>
		public static bool IsMailAddr_Multi(string inMailAddrString, out string[] outMailAddrs)
		{
			outMailAddrs = SplitMailAddr(inMailAddrString);
			if (outMailAddrs.Length == 0)
			{
				return false;
			}

			foreach (string LstrMailAddr in outMailAddrs)
			{
				if (!IsMailAddr(LstrMailAddr))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 商品（JAN）コードチェック
		/// </summary>
		public static bool IsJAN(string inJANCD)
		{
			// IsSuji also accepts the empty string, but the length test below then rejects it.
			if (!IsSuji(inJANCD))
			{
				return false;
			}

			string LstrCheck;
			string LstrComp;
			// A 13-digit code checks its first 12 digits against the 13th.
			if (inJANCD.Length == 13)
			{
				LstrCheck = inJANCD.Substring(0, 12);
				LstrComp = inJANCD.Substring(12, 1);
			}
			else if (inJANCD.Length == 8)
			{
				// An 8-digit code is padded with five zeros to 12 digits. The zeros add nothing to
				// the sum, so the weights match the 13-digit case. For "12345670", the weighted
				// sum of "1234567" is 60, so the check digit "0" matches.
				LstrCheck = "00000" + inJANCD.Substring(0, 7);
				LstrComp = inJANCD.Substring(7, 1);
			}
			else
			{
				return false;
			}

			string LstrGetCheckCD = GetModulus10Wait31(LstrCheck);

			if (!(LstrComp == LstrGetCheckCD))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Weights the digits 3, 1, 3, 1 starting from the rightmost one, then returns 10 minus the
		/// last digit of the total, or 0 when that digit is 0. For "123": 3*3 + 2*1 + 1*3 = 14, and
		/// 10 - 4 gives "6". Any non-digit makes int.Parse throw.
		/// </summary>
		public static string GetModulus10Wait31(string inData)
		{
			int LintReverse = 0;
			int LintTotal = 0;
			int i, LintValue;

			for (i = inData.Length - 1; i > -1; i--)
			{
				LintValue = int.Parse(inData.Substring(i, 1));

				if (LintReverse == 0)
				{
					LintTotal += (LintValue * 3);
					LintReverse = 1;
				}
				else
				{
					LintTotal += LintValue;
					LintReverse = 0;
				}
			}

			// Taking the last character of the decimal string is the total modulo 10, since the
			// total is never negative.
			string LstrBefore = LintTotal.ToString();
			string LstrTarget = LstrBefore.Substring(LstrBefore.Length - 1, 1);
			int LintResult = int.Parse(LstrTarget);

			if (LintResult != 0)
			{
				LintResult = 10 - LintResult;
			}

			return LintResult.ToString();
		}

		/// <summary>
		/// Weights the digits 2, 3, 4, 5, 6, 7 starting from the rightmost one, repeating the cycle
		/// for longer input. For "123": 3*2 + 2*3 + 1*4 = 16, 16 mod 11 = 5, and 11 - 5 gives "6".
		/// </summary>
		public static string GetModulus11Wait2_7(string inData)
		{
			int LintReverse = 0;
			int LintTotal = 0;
			int i, LintValue;

			for (i = inData.Length - 1; i > -1; i--)
			{
				LintValue = int.Parse(inData.Substring(i, 1));

				if (LintReverse == 0)
				{
					LintTotal += LintValue * 2;
					LintReverse = 1;
				}
				else if (LintReverse == 1)
				{
					LintTotal += LintValue * 3;
					LintReverse = 2;
				}
				else if (LintReverse == 2)
				{
					LintTotal += LintValue * 4;
					LintReverse = 3;
				}
				else if (LintReverse == 3)
				{
					LintTotal += LintValue * 5;
					LintReverse = 4;
				}
				else if (LintReverse == 4)
				{
					LintTotal += LintValue * 6;
					LintReverse = 5;
				}
				else
				{
					LintTotal += LintValue * 7;
					LintReverse = 0;
				}
			}

			// The remainder is derived by subtraction. Remainders 0 and 1 both yield "0", so the
			// result is always a single digit.
			int LintQ = LintTotal / 11;
			int LintSyou = LintTotal - LintQ * 11;
			if (LintSyou == 0)
				return "0";
			if (LintSyou == 1)
				return "0";

			return (11 - LintSyou).ToString();
		}

		/// <summary>
		/// Weights increase 1, 2, 3 and so on from the rightmost digit. For "123": 3*1 + 2*2 + 1*3
		/// = 10, 10 mod 11 = 10, and 11 - 10 gives "1". Remainders 0 and 1 map to "0" as in
		/// GetModulus11Wait2_7.
		/// </summary>
		public static string GetModulus11Wait0(string inData)
		{
			int LintReverse = 0;
			int LintTotal = 0;
			int i, LintValue;

			for (i = inData.Length - 1; i > -1; i--)
			{
				LintReverse++;
				LintValue = int.Parse(inData.Substring(i, 1));
				LintTotal += LintValue * LintReverse;
			}

			int LintQ = LintTotal / 11;
			int LintSyou = LintTotal - LintQ * 11;
			if (LintSyou == 0)
				return "0";
			if (LintSyou == 1)
				return "0";

			return (11 - LintSyou).ToString();
		}

		/// <summary>
		/// Compares length first, then each byte in order. Null arrays throw.
		/// </summary>
		public static bool CompareBytes(byte[] inData1, byte[] inData2)
		{
			if (inData1.Length != inData2.Length)
			{
				return false;
			}

			for (int i = 0; i < inData1.Length; i++)
			{
				if (inData1[i] != inData2[i])
				{
					return false;
				}
			}
			return true;
		}

		public static bool CompareStrings(string[] inData1, string[] inData2)
		{
			return CompareStrings(inData1, inData2, false);
		}

		/// <summary>
		/// With inIgnoreCase, each pair is compared after ToLower in the current culture. Null
		/// elements throw on that path but compare normally on the case-sensitive one.
		/// </summary>
		public static bool CompareStrings(string[] inData1, string[] inData2, bool inIgnoreCase)
		{
			if (inData1.Length != inData2.Length)
			{
				return false;
			}

			if (inIgnoreCase)
			{
				for (int i = 0; i < inData1.Length; i++)
				{
					if (inData1[i].ToLower() != inData2[i].ToLower())
					{
						return false;
					}
				}
			}
			else
			{
				for (int i = 0; i < inData1.Length; i++)
				{
					if (inData1[i] != inData2[i])
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// データベースでの登録可能な文字列かどうかを判断します
		/// </summary>
		public static bool IsDBString(string inData)
		{
			return IsASCII(inData);
		}

		/// <summary>
		/// Rejects any string whose char count differs from its text-element count, such as one
		/// containing a surrogate pair or a base letter with a combining mark.
		/// </summary>
		public static bool IsAllowedString(string inString)
		{
			if (inString.Length != new System.Globalization.StringInfo(inString).LengthInTextElements)
			{
				return false;
			}

			return true;
		}

		public static int AllowedStringLength(string inString)
		{
			return new System.Globalization.StringInfo(inString).LengthInTextElements;
		}

		/// <summary>
		/// Walks the text elements one by one, skipping those listed in inExceptStrings. Elements
		/// that encode to more than one UTF-8 byte are skipped, so only single-byte characters are
		/// tested. It returns true at the first code below 32 or equal to 127.
		/// </summary>
		public static bool Include_ControlChar(string inString, string[] inExceptStrings)
		{
			StringInfo LobjSI1 = new StringInfo(inString);

			for (int i = 0; i < LobjSI1.LengthInTextElements; i++)
			{
				string LstrTarget = LobjSI1.SubstringByTextElements(i, 1);

				if (doCheckExceptString(LstrTarget, inExceptStrings))
					continue;

				byte[] LbytData = Encoding.UTF8.GetBytes(LstrTarget);
				if (LbytData.Length != 1)
				{
					continue;
				}

				int LintData = LbytData[0];
				if (LintData < 32)
				{
					return true;
				}

				if (LintData == 127)
				{
					return true;
				}
			}

			return false;
		}

		private static bool doCheckExceptString(string inString, string[] inExceptStrings)
		{
			foreach (string LstrExceptString in inExceptStrings)
			{
				if (inString == LstrExceptString)
				{
					return true;
				}
			}

			return false;
		}

		public static bool Include_ControlChar(string inString)
		{
			return Include_ControlChar(inString, new string[] { });
		}

		/// <summary>
		/// Like Include_ControlChar, but CR and LF are tolerated so multi-line text can pass.
		/// </summary>
		public static bool Include_ControlChar_MultiLine(string inString)
		{
			return Include_ControlChar(inString, new string[] { "\r", "\n" });
		}

		/// <summary>
		/// Walks the elements as Include_ControlChar does. For single-byte elements it reports true
		/// for codes below 48, for 58–64 and for 91–96, which covers space, punctuation and the
		/// control characters.
		/// </summary>
		public static bool Include_ControlChar_SymbolChar(string inString, string[] inExceptStrings)
		{
			StringInfo LobjSI1 = new StringInfo(inString);

			for (int i = 0; i < LobjSI1.LengthInTextElements; i++)
			{
				string LstrTarget = LobjSI1.SubstringByTextElements(i, 1);

				if (doCheckExceptString(LstrTarget, inExceptStrings))
					continue;

				byte[] LbytData = Encoding.UTF8.GetBytes(LstrTarget);
				if (LbytData.Length != 1)
				{
					continue;
				}

				int LintData = LbytData[0];
				if (LintData < 48)
				{
					return true;
				}
				else if (
					(LintData > 57)
					&&
					(LintData < 65))
				{
					return true;
				}
				else if (
					(LintData > 90)
					&&
					(LintData < 97))
				{
					return true;
				}
				else if (
					(LintData > 97)
					&&
					(LintData > 122))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Counts the bytes of the array returned by ConvertMethod.String2UTF8Byte.
		/// </summary>
		public static int UTF8BytesLength(string inString)
		{
			return ConvertMethod.String2UTF8Byte(inString).Length;
		}

		/// <summary>
		/// The code is uppercased before comparing, whereas IsJALRERENOwner and IsLBBOwner compare
		/// exactly, so direct callers must pass uppercase.
		/// </summary>
		public static bool IsSpecialOwnerCD(string inOwnerCD)
		{
			inOwnerCD = inOwnerCD.ToUpper();

			if (IsJALRERENOwner(inOwnerCD))
			{
				return true;
			}

			if (IsLBBOwner(inOwnerCD))
			{
				return true;
			}

			return false;
		}

		public static bool IsJALRERENOwner(string inOwnerCD)
		{
			if (inOwnerCD == "JALREREN")
				return true;

			return false;
		}

		public static bool IsLBBOwner(string inOwnerCD)
		{
			if (inOwnerCD == "LBB")
				return true;

			return false;
		}

		public enum CheckURLResult : int
		{
			OK = 100,
			HostNotFound = 200,
			IPTypeError = 300,
			URLFormatError = 400,
		}

		/// <summary>
		/// AllIP, PublicIPOnly and PrivateIPOnly share their numeric values with CheckFQDNTypeCode,
		/// and OK, HostNotFound and IPTypeError share theirs with CheckFQDNResult. CheckURL depends
		/// on this when it casts between the enums.
		/// </summary>
		public enum CheckURLTypeCode : int
		{
			AllIP = 200,
			PublicIPOnly = 300,
			PrivateIPOnly = 400,
			FQDNNoCheck = 500,
		}

		public static CheckURLResult CheckURL(string inURL, CheckURLTypeCode inCheckURLType)
		{
			Uri LobjDummy;
			return CheckURL(inURL, inCheckURLType, out LobjDummy);
		}

		/// <summary>
		/// A malformed or relative URL gives URLFormatError with outUri set to null. FQDNNoCheck
		/// returns OK after parsing alone, with no DNS lookup. Exceptions other than
		/// UriFormatException, such as one from a null URL, propagate to the caller.
		/// </summary>
		public static CheckURLResult CheckURL(
			string inURL, 
			CheckURLTypeCode inCheckURLType, 
			out Uri outUri)
		{
			try
			{
				outUri = new Uri(inURL);

				if (!string.IsNullOrEmpty(outUri.UserInfo))
				{
					return CheckURLResult.URLFormatError;
				}

				if (inCheckURLType == CheckURLTypeCode.FQDNNoCheck)
				{
					return CheckURLResult.OK;
				}

				// Both casts work only because the enum values are aligned, so a new code in one
				// enum needs a matching value in the other.
				return (CheckURLResult)CheckFQDN(
					outUri.Host,
					(CheckFQDNTypeCode)inCheckURLType);
			}
			catch (System.UriFormatException)
			{
				outUri = null;
				return CheckURLResult.URLFormatError;
			}
			catch
			{
				throw;
			}
		}

		public enum CheckFQDNResult : int
		{
			OK = 100,
			HostNotFound = 200,
			IPTypeError = 300,
		}

		public enum CheckFQDNTypeCode : int
		{
			AllIP = 200,
			PublicIPOnly = 300,
			PrivateIPOnly = 400,
		}

		/// <summary>
		/// Resolves the name and checks every returned address, and one failing IPv4 address
		/// rejects the whole host. IPv6 addresses are ignored, but at least one IPv4 address must
		/// be present. The checks run in order: class D, class E, the BRGEnvironments.ExceptIPAddrs
		/// list, then the public/private rule.
		/// </summary>
		public static CheckFQDNResult CheckFQDN(string inFQDN, CheckFQDNTypeCode inCheckFQDNType)
		{
			try
			{
				bool LblnIPv4Check = false;

				foreach (IPAddress LobjIPAddress in Dns.GetHostAddresses(inFQDN))
				{
					if (LobjIPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
					{
						LblnIPv4Check = true;
					}
					else if (LobjIPAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
					{
						// IPv6 addresses skip every check and do not set LblnIPv4Check, so an
						// IPv6-only host ends as IPTypeError.
						continue;
					}
					else
					{
						return CheckFQDNResult.IPTypeError;
					}

					byte[] LbytIP = LobjIPAddress.GetAddressBytes();

					if (LbytIP.Length != 4)
					{
						return CheckFQDNResult.HostNotFound;
					}

					int[] LintIP = IPEnvironments.GetIPAddrInt(LbytIP);

					// Each class filter applies only when its BRGEnvironments switch is on.
					if (BRGEnvironments.ExceptIPClassD)
					{
						if (IPEnvironments.IsClassD(LintIP))
						{
							return CheckFQDNResult.IPTypeError;
						}
					}

					if (BRGEnvironments.ExceptIPClassE)
					{
						if (IPEnvironments.IsClassE(LintIP))
						{
							return CheckFQDNResult.IPTypeError;
						}
					}

					foreach (ExceptIPAddr LobjExceptIPAddr in BRGEnvironments.ExceptIPAddrs)
					{
						if (LobjExceptIPAddr.Match(LintIP))
						{
							return CheckFQDNResult.IPTypeError;
						}
					}

					// Under PrivateIPOnly a private address continues and a public one fails.
					// Under PublicIPOnly a private address fails. AllIP skips this step.
					if (inCheckFQDNType != CheckFQDNTypeCode.AllIP)
					{
						if (IPEnvironments.CheckPrivateIP(LbytIP))
						{
							if (inCheckFQDNType != CheckFQDNTypeCode.PublicIPOnly)
							{
								continue;
							}

							return CheckFQDNResult.IPTypeError;
						}
						else
						{
							if (inCheckFQDNType == CheckFQDNTypeCode.PrivateIPOnly)
							{
								return CheckFQDNResult.IPTypeError;
							}
						}
					}
				}

				// Reached when no IPv4 address was returned at all.
				if (!LblnIPv4Check)
				{
					return CheckFQDNResult.IPTypeError;
				}

				return CheckFQDNResult.OK;
			}
			catch (System.Net.Sockets.SocketException LobjException)
			{
				//ホストが不明
				if (LobjException.ErrorCode == 11001)
				{
					return CheckFQDNResult.HostNotFound;
				}

				// NoData
				if (LobjException.ErrorCode == 11002)
				{
					return CheckFQDNResult.HostNotFound;
				}

				// NoRecovery
				if (LobjException.ErrorCode == 11003)
				{
					return CheckFQDNResult.HostNotFound;
				}

				//Try Again
				if (LobjException.ErrorCode == 11004)
				{
					return CheckFQDNResult.HostNotFound;
				}

				// Socket errors other than the four listed codes are rethrown rather than mapped
				// to a result.
				throw;
			}
			catch (System.ArgumentOutOfRangeException)
			{
				return CheckFQDNResult.HostNotFound;
			}
			catch (System.ArgumentException)
			{
				// ArgumentNullException and ArgumentOutOfRangeException both derive from
				// ArgumentException, so a null or overlong name also ends here as HostNotFound.
				return CheckFQDNResult.HostNotFound;
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Matches four dot-separated groups of one to three digits each.
		/// </summary>
		public static bool IsIPv4Addr(string inFQDN)
		{
			if (RegularExpression(inFQDN, @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$"))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true when the name contains none of the characters from
		/// Path.GetInvalidFileNameChars; a null name throws.
		/// </summary>
		public static bool CheckFileName_InvalidChar(string inFileName)
		{
			if (inFileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0)
			{
				return true;
			}

			return false;
		}

    }
}
