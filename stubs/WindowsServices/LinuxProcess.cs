// Stand-in for what the Windows service manager and WMI know about processes: read from /proc,
// and signals sent with kill(2).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace WindowsServices
{
    /// <summary>
    /// Process facts from /proc and signals to processes.
    /// </summary>
    internal static class LinuxProcess
    {
        public const int SIGUSR1 = 10;
        public const int SIGUSR2 = 12;
        public const int SIGTERM = 15;

        [DllImport("libc", SetLastError = true)]
        private static extern int kill(int inPID, int inSignal);

        /// <summary>
        /// Sends a signal; false when the process is gone.
        /// </summary>
        public static bool Signal(int inPID, int inSignal)
        {
            return kill(inPID, inSignal) == 0;
        }

        /// <summary>
        /// The fields of /proc/&lt;pid&gt;/stat after the command name (state first, then the parent id),
        /// or null when the process does not exist. The name may hold blanks and parentheses, so
        /// the fields start after the last ')'.
        /// </summary>
        private static string[] readStat(int inPID)
        {
            if (inPID <= 0) return null;
            string l_Stat;
            try
            {
                l_Stat = File.ReadAllText("/proc/" + inPID.ToString() + "/stat");
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            int l_Index = l_Stat.LastIndexOf(')');
            if (l_Index < 0) return null;
            return l_Stat.Substring(l_Index + 1).Trim().Split(' ');
        }

        /// <summary>
        /// True while the process runs; an ended process its parent has not yet waited for (Z, X) is gone.
        /// </summary>
        public static bool Exists(int inPID)
        {
            string[] l_Fields = readStat(inPID);
            if (l_Fields == null) return false;
            return l_Fields[0] != "Z" && l_Fields[0] != "X";
        }

        /// <summary>
        /// True when the process has a handler for the signal (the SigCgt mask of /proc/&lt;pid&gt;/status).
        /// </summary>
        public static bool CatchesSignal(int inPID, int inSignal)
        {
            string[] l_Lines;
            try
            {
                l_Lines = File.ReadAllLines("/proc/" + inPID.ToString() + "/status");
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            foreach (string l_Line in l_Lines)
            {
                if (!l_Line.StartsWith("SigCgt:")) continue;
                ulong l_Mask = ulong.Parse(l_Line.Substring(7).Trim(), System.Globalization.NumberStyles.HexNumber);
                return (l_Mask & (1UL << (inSignal - 1))) != 0;
            }
            return false;
        }

        /// <summary>
        /// The parent process id, or -1 when the process does not exist.
        /// </summary>
        public static int GetParentProcessId(int inPID)
        {
            string[] l_Fields = readStat(inPID);
            if (l_Fields == null || l_Fields.Length < 2) return -1;
            return int.Parse(l_Fields[1]);
        }

        /// <summary>
        /// The command line as Windows shows it: arguments joined by blanks, an argument holding a
        /// blank (or empty) in double quotes. Null when there is none (kernel threads, ended processes).
        /// </summary>
        public static string GetCommandLine(int inPID)
        {
            byte[] l_Bytes;
            try
            {
                l_Bytes = File.ReadAllBytes("/proc/" + inPID.ToString() + "/cmdline");
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            if (l_Bytes.Length == 0) return null;

            string[] l_Arguments = Encoding.UTF8.GetString(l_Bytes).TrimEnd('\0').Split('\0');
            List<string> l_Words = new List<string>();
            foreach (string l_Argument in l_Arguments)
            {
                if (l_Argument.Length == 0 || l_Argument.IndexOf(' ') >= 0) l_Words.Add("\"" + l_Argument + "\"");
                else l_Words.Add(l_Argument);
            }
            return string.Join(" ", l_Words.ToArray());
        }
    }
}
