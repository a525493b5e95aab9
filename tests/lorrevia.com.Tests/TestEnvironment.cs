using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace lorrevia.com.Tests
{
    /// <summary>
    /// One temporary machine for the whole test run: Mono's registry and event log are pointed at a
    /// temp folder, and the Bridge root folder is set where BRGEnvironments reads it (the registry).
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string BaseFolder = Path.Combine(Path.GetTempPath(), "lorrevia-tests-" + Process.GetCurrentProcess().Id);
        public static readonly string RootFolder = Path.Combine(BaseFolder, "root");
        public static readonly string RepoFolder = doFindRepo();

        static TestEnvironment()
        {
            Directory.CreateDirectory(Path.Combine(BaseFolder, "eventlog", "Application"));
            Directory.CreateDirectory(Path.Combine(BaseFolder, "eventlog", "System"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(BaseFolder, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(BaseFolder, "eventlog"));
            using (RegistryKey l_Key = Registry.LocalMachine.CreateSubKey(@"Software\Bridge\CommonValues"))
            {
                l_Key.SetValue("RootFolderPath", RootFolder);
            }
        }

        /// <summary>
        /// Call first in every test class: sets the machine up once.
        /// </summary>
        public static void Ensure()
        {
        }

        /// <summary>
        /// UCS root folder of the test machine (the registry value HKLM\Software\Bridge\UCS\UCSRootFolderPath).
        /// </summary>
        public static readonly string UCSRootFolder = Path.Combine(BaseFolder, "ucs");

        /// <summary>
        /// Owner of this node in the agent settings EnsureUCS writes.
        /// </summary>
        public const string OwnerCD = "A001";

        private static bool s_UCSReady;

        /// <summary>
        /// Call first in a test class that uses the UCS classes in this process: points the UCS root
        /// at UCSRootFolder and writes this node's agent settings (UCSAgentENV.ini) once.
        /// </summary>
        public static void EnsureUCS()
        {
            if (s_UCSReady) return;
            using (RegistryKey l_Key = Registry.LocalMachine.CreateSubKey(@"Software\Bridge\UCS"))
            {
                l_Key.SetValue("UCSRootFolderPath", UCSRootFolder);
            }
            // Another test class may have loaded the UCS settings before the root was set.
            lorrevia.com.UCS.Common.INISystem.Reload();
            lorrevia.com.UCS.Common.INIAgentENV.OwnerID = "OWNERID-" + OwnerCD;
            lorrevia.com.UCS.Common.INIAgentENV.OwnerCD = OwnerCD;
            lorrevia.com.UCS.Common.INIAgentENV.NodeID = "NODEID-01";
            lorrevia.com.UCS.Common.INIAgentENV.WebServicePassword = "node-password";
            lorrevia.com.UCS.Common.INIAgentENV.WebGate = new lorrevia.com.UCS.Common.INIAgentENV_WebGate("webgate.example", 443);
            lorrevia.com.UCS.Common.INIAgentENV.Save();
            s_UCSReady = true;
        }

        /// <summary>A TCP port of 127.0.0.1 nothing listens on (free when asked).</summary>
        public static int GetFreePort()
        {
            TcpListener l_Listener = new TcpListener(IPAddress.Loopback, 0);
            l_Listener.Start();
            int l_Port = ((IPEndPoint)l_Listener.LocalEndpoint).Port;
            l_Listener.Stop();
            return l_Port;
        }

        public static string NewFolder(string inName)
        {
            string l_Path = Path.Combine(BaseFolder, inName + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_Path);
            return l_Path;
        }

        /// <summary>
        /// A machine of its own for the programs a test starts: a Mono registry whose RootFolderPath is
        /// inBase/root, and UCSSystem.ini in its UCS INI folder pointing the UCS root at inBase/ucs.
        /// Returns the variables to run the programs with.
        /// </summary>
        public static Dictionary<string, string> NewMachine(string inBase)
        {
            string l_Key = Path.Combine(inBase, "registry", "LocalMachine", "software", "bridge", "commonvalues");
            Directory.CreateDirectory(l_Key);
            File.WriteAllText(Path.Combine(l_Key, "values.xml"),
                "<values>\n<value name=\"RootFolderPath\"\ntype=\"string\">" + Path.Combine(inBase, "root") + "</value>\n</values>\n");
            string l_INIFolder = Path.Combine(inBase, "root", "INIFile", "UCS");
            Directory.CreateDirectory(l_INIFolder);
            File.WriteAllText(Path.Combine(l_INIFolder, "UCSSystem.ini"), "[UCSRootFolderPath]\n" + Path.Combine(inBase, "ucs") + "\n");
            return new Dictionary<string, string> { { "MONO_REGISTRY_PATH", Path.Combine(inBase, "registry") } };
        }

        /// <summary>
        /// Runs a program of bin/ under mono with this test machine's environment
        /// (plus inEnvironment's variables, when given). Console.ReadKey takes no redirected input:
        /// with inTerminal the program runs in a terminal of `script`, which types inInput into it.
        /// </summary>
        public static int Run(string inExePath, string inArguments, string inInput, out string outStdout, out string outStderr, IDictionary<string, string> inEnvironment = null, bool inTerminal = false)
        {
            using (Process l_Process = Start(inExePath, inArguments, inEnvironment, inTerminal))
            {
                l_Process.StandardInput.Write(inInput);
                l_Process.StandardInput.Close();
                var l_Stderr = l_Process.StandardError.ReadToEndAsync();
                outStdout = l_Process.StandardOutput.ReadToEnd();
                outStderr = l_Stderr.Result;
                l_Process.WaitForExit();
                return l_Process.ExitCode;
            }
        }

        /// <summary>
        /// Starts a program of bin/ as Run does, with its input and outputs redirected, and leaves it running.
        /// </summary>
        public static Process Start(string inExePath, string inArguments, IDictionary<string, string> inEnvironment = null, bool inTerminal = false)
        {
            string l_Command = "\"" + Path.Combine(RepoFolder, "bin", inExePath) + "\" " + inArguments;
            ProcessStartInfo l_Info = new ProcessStartInfo(inTerminal ? "script" : "mono", inTerminal ? "-qec \"mono " + l_Command.Replace("\"", "\\\"") + "\" /dev/null" : l_Command)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            if (inEnvironment != null)
            {
                foreach (KeyValuePair<string, string> l_Variable in inEnvironment) l_Info.EnvironmentVariables[l_Variable.Key] = l_Variable.Value;
            }
            return Process.Start(l_Info);
        }

        private static string doFindRepo()
        {
            DirectoryInfo l_Dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(l_Dir.FullName, "lorrevia.sln"))) l_Dir = l_Dir.Parent;
            return l_Dir.FullName;
        }
    }
}
