using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using lorrevia.com.UCS.Monitor;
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

        public static string NewFolder(string inName)
        {
            string l_Path = Path.Combine(BaseFolder, inName + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_Path);
            return l_Path;
        }

        /// <summary>
        /// Runs a program of bin/ under mono with this test machine's environment
        /// (plus inEnvironment's variables, when given).
        /// </summary>
        public static int Run(string inExePath, string inArguments, string inInput, out string outStdout, out string outStderr, IDictionary<string, string> inEnvironment = null)
        {
            ProcessStartInfo l_Info = new ProcessStartInfo("mono", "\"" + Path.Combine(RepoFolder, "bin", inExePath) + "\" " + inArguments)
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
            using (Process l_Process = Process.Start(l_Info))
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

        private static string doFindRepo()
        {
            DirectoryInfo l_Dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(l_Dir.FullName, "lorrevia.sln"))) l_Dir = l_Dir.Parent;
            return l_Dir.FullName;
        }
    }

    /// <summary>
    /// A machine of one test for programs run out of process: a Mono registry (MONO_REGISTRY_PATH) whose
    /// RootFolderPath is its Bridge root, UCSSystem.ini there pointing the UCS root at a folder beside it,
    /// and the agent's UCSAgentENV.ini.
    /// </summary>
    public sealed class TestMachine
    {
        public readonly string Folder;
        public readonly string INIFolder;
        public readonly string UCSRoot;
        private readonly Dictionary<string, string> m_Environment;

        public TestMachine(string inAgentENV)
        {
            Folder = TestEnvironment.NewFolder("machine");
            string l_Key = Path.Combine(Folder, "registry", "LocalMachine", "software", "bridge", "commonvalues");
            Directory.CreateDirectory(l_Key);
            File.WriteAllText(Path.Combine(l_Key, "values.xml"),
                "<values>\n<value name=\"RootFolderPath\"\ntype=\"string\">" + RootFolder + "</value>\n</values>\n");
            INIFolder = Path.Combine(RootFolder, "INIFile", "UCS");
            Directory.CreateDirectory(INIFolder);
            UCSRoot = Path.Combine(Folder, "ucs");
            File.WriteAllText(Path.Combine(INIFolder, "UCSSystem.ini"), "[UCSRootFolderPath]\n" + UCSRoot + "\n");
            File.WriteAllText(Path.Combine(INIFolder, "UCSAgentENV.ini"), inAgentENV);
            m_Environment = new Dictionary<string, string> { { "MONO_REGISTRY_PATH", Path.Combine(Folder, "registry") } };
        }

        public string RootFolder
        {
            get { return Path.Combine(Folder, "root"); }
        }

        public int Run(string inExePath, string inArguments, out string outStdout, out string outStderr)
        {
            return TestEnvironment.Run(inExePath, inArguments, string.Empty, out outStdout, out outStderr, m_Environment);
        }

        /// <summary>
        /// Starts a program of bin/ on this machine without waiting: under mono, or as a service under
        /// mono-service (lock file in the machine folder). Its output goes to &lt;machine&gt;/&lt;exe&gt;.out.
        /// </summary>
        public Process Start(string inExePath, string inArguments, bool inAsService)
        {
            string l_ExePath = Path.Combine(TestEnvironment.RepoFolder, "bin", inExePath);
            string l_Command = inAsService
                ? "mono-service --no-daemon -l:" + Path.Combine(Folder, inExePath + ".lock") + " -d:" + Path.GetDirectoryName(l_ExePath) + " "
                : "mono ";
            ProcessStartInfo l_Info = new ProcessStartInfo("/bin/sh", "-c \"exec " + l_Command + "'" + l_ExePath + "' " + inArguments + " >>'" + Path.Combine(Folder, inExePath + ".out") + "' 2>&1\"")
            {
                UseShellExecute = false,
            };
            foreach (KeyValuePair<string, string> l_Variable in m_Environment) l_Info.EnvironmentVariables[l_Variable.Key] = l_Variable.Value;
            return Process.Start(l_Info);
        }

        /// <summary>
        /// Every record in the owner's queue folder.
        /// </summary>
        public MNTBase[] ReadQueue(string inOwnerCD)
        {
            DirectoryInfo l_Queue = new DirectoryInfo(Path.Combine(UCSRoot, "Pool", inOwnerCD, "Queue"));
            if (l_Queue.Exists == false)
            {
                return new MNTBase[0];
            }
            return l_Queue.GetFiles().SelectMany(l_File => MNTBase.GetUCSMonitorFile(l_File.FullName)).ToArray();
        }
    }
}
