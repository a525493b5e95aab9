/*
 * Console helpers. The colour writers set the foreground colour, write to standard output or the
 * error stream, and then restore the previous colour. The key prompts reprint the message and read
 * keys until one matches a candidate. GetPassword reads keys without echo and shows one '*' per
 * character.
 */
using System;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
	public class ConsoleCommon
	{
		public static void WriteLine(string inMessage, ConsoleColor inConsoleColor)
		{
			ConsoleColor LobjConsoleColor = Console.ForegroundColor;
			Console.ForegroundColor = inConsoleColor;
			Console.WriteLine(inMessage);
			Console.ForegroundColor = LobjConsoleColor;
		}

		public static void Write(string inMessage, ConsoleColor inConsoleColor)
		{
			ConsoleColor LobjConsoleColor = Console.ForegroundColor;
			Console.ForegroundColor = inConsoleColor;
			Console.Write(inMessage);
			Console.ForegroundColor = LobjConsoleColor;
		}

		public static void WriteLine_Error(string inMessage, ConsoleColor inConsoleColor)
		{
			ConsoleColor LobjConsoleColor = Console.ForegroundColor;
			Console.ForegroundColor = inConsoleColor;
			Console.Error.WriteLine(inMessage);
			Console.ForegroundColor = LobjConsoleColor;
		}

		public static void Write_Error(string inMessage, ConsoleColor inConsoleColor)
		{
			ConsoleColor LobjConsoleColor = Console.ForegroundColor;
			Console.ForegroundColor = inConsoleColor;
			Console.Error.Write(inMessage);
			Console.ForegroundColor = LobjConsoleColor;
		}

		public static char WriteReadKey(string inMessage, char[] inResultCandidates)
		{
			return WriteReadKey(inMessage, inResultCandidates, true);
		}

		/// <summary>
		/// Loops until a key matches a candidate, reprinting the message each time, so an empty
		/// candidate array never returns. With inIgnoreCase the lowercased key is returned, not the
		/// candidate as written.
		/// </summary>
		public static char WriteReadKey(string inMessage, char[] inResultCandidates, bool inIgnoreCase)
		{
			while (true)
			{
				Console.WriteLine();
				Console.WriteLine(inMessage);

				ConsoleKeyInfo LobjKeyInfo = Console.ReadKey();
				Console.WriteLine();
				if (inIgnoreCase)
				{
					char LchrKeyChar = char.ToLower(LobjKeyInfo.KeyChar);
					foreach (char LchrResult in inResultCandidates)
					{
						if (LchrKeyChar == char.ToLower(LchrResult))
						{
							return LchrKeyChar;
						}
					}
				}
				else
				{
					foreach (char LchrResult in inResultCandidates)
					{
						if (LobjKeyInfo.KeyChar == LchrResult)
						{
							return LobjKeyInfo.KeyChar;
						}
					}
				}
			}
		}

		public static int WriteReadKey_Index(string inMessage, char[] inResultCandidates)
		{
			return WriteReadKey_Index(inMessage, inResultCandidates, true);
		}

		/// <summary>
		/// Returns the index of the first matching candidate, so with duplicate candidates the
		/// earlier index wins.
		/// </summary>
		public static int WriteReadKey_Index(string inMessage, char[] inResultCandidates, bool inIgnoreCase)
		{
			while (true)
			{
				Console.WriteLine();
				Console.WriteLine(inMessage);

				ConsoleKeyInfo LobjKeyInfo = Console.ReadKey();
				Console.WriteLine();
				if (inIgnoreCase)
				{
					char LchrKeyChar = char.ToLower(LobjKeyInfo.KeyChar);
					for (int i=0; i < inResultCandidates.Length; i++)
					{
						if (LchrKeyChar == char.ToLower(inResultCandidates[i]))
						{
							return i;
						}
					}
				}
				else
				{
					for (int i = 0; i < inResultCandidates.Length; i++)
					{
						if (LobjKeyInfo.KeyChar == inResultCandidates[i])
						{
							return i;
						}
					}
				}
			}
		}

		public static void WriteComplete()
		{
			WriteLine("Complete!", ConsoleColor.Cyan);
		}

		public static void PleaseEnterAnyKey()
		{
			Console.WriteLine("Please Enter Any Key...");
			Console.ReadKey();
		}

		public static string GetPassword(string inPrompt)
		{
			Console.Write(inPrompt + " ");
			return GetPassword();
		}

		public static string GetPassword(string inPrompt, ConsoleColor inConsoleColor)
		{
			Write(inPrompt + " ", inConsoleColor);
			return GetPassword();
		}

		/// <summary>
		/// Reads keys with interception so typed characters are not shown. Enter ends input and
		/// returns the text.
		/// </summary>
		public static string GetPassword()
		{
			StringBuilder LsbPassWord = new StringBuilder();

			while (true)
			{
				ConsoleKeyInfo LobjKeyInfo = Console.ReadKey(true);

				if (char.IsControl(LobjKeyInfo.KeyChar))
				{
					if (LobjKeyInfo.Key == ConsoleKey.Enter)
					{
						Console.WriteLine();
						return LsbPassWord.ToString();
					}

					if (LobjKeyInfo.Key == ConsoleKey.Backspace)
					{
						if (LsbPassWord.Length == 0)
						{
							Console.Beep();
						}
						else
						{
							// Backspace, space, backspace erases one '*' on screen before the last
							// character is dropped from the buffer.
							Console.Write('\b');
							Console.Write(' ');
							Console.Write('\b');

							LsbPassWord.Length -= 1;
						}
					}
					else if (LobjKeyInfo.Key == ConsoleKey.Escape)
					{
						// Escape erases one '*' per buffered character and then clears the whole
						// buffer.
						for (int i = 0; i < LsbPassWord.Length; i++)
						{
							Console.Write('\b');
							Console.Write(' ');
							Console.Write('\b');
						}
						LsbPassWord.Clear();
					}
					else
					{
						Console.Beep();
					}
				}
				else
				{
					// Without Shift the key character is kept as is. With Shift it is lowercased
					// when Caps Lock is on and uppercased otherwise.
					if ((LobjKeyInfo.Modifiers & ConsoleModifiers.Shift) == 0)
					{
						LsbPassWord.Append(LobjKeyInfo.KeyChar);
					}
					else
					{
						if (Console.CapsLock)
						{
							LsbPassWord.Append(char.ToLower(LobjKeyInfo.KeyChar));
						}
						else
						{
							LsbPassWord.Append(char.ToUpper(LobjKeyInfo.KeyChar));
						}
					}

					Console.Write("*");
				}
			}
		}
	}
}
