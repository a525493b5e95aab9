/*
 * Runs the console programs as separate processes, each against a new test machine, and checks
 * their exit codes, their output streams and the records they leave in the owner's queue folder.
 * Machine ties a per-test folder to the environment variables TestEnvironment.NewMachine returns.
 * It writes the node's agent settings into its INI folder before any run, and reads the queue back
 * by turning every queue file into monitor records. The constructor calls TestEnvironment.Ensure
 * first, so the shared setup exists before any Machine is built. The tests read the queue of owner
 * code A001, the OwnerCD set in the agent settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using lorrevia.com.UCS.Monitor;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The UCS console commands, each started from bin/ on a machine of its own: a Mono
    /// registry (MONO_REGISTRY_PATH) whose RootFolderPath is the Bridge root, UCSSystem.ini there
    /// pointing the UCS root at a temp folder, and this node's UCSAgentENV.ini beside it.
    /// </summary>
    public class ConsoleCommandTests
    {
        /// <summary>
        /// Agent settings in bracketed-key form, with each value on the line after its key. OwnerCD
        /// A001 names the queue folder the tests read, and OwnerID and NodeID are the values the
        /// tests expect in written records.
        /// </summary>
        private const string c_AgentENV = "[OwnerID]\nOWNER-0001\n[OwnerCD]\nA001\n[NodeID]\nNODE-0001\n[UseCustomWatch]\nTrue\n";

        /// <summary>
        /// xUnit creates a new instance for each test, so Ensure runs before every test.
        /// </summary>
        public ConsoleCommandTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void SendInfoEx_WritesAnInformationRecordOfTheNode()
        {
            Machine l_Machine = new Machine(c_AgentENV);

            // Exit code 0 means success; the discards drop the program's standard output and
            // error.
            Assert.Equal(0, l_Machine.Run("SendInfoEx.exe", "-s \"Disk check\" -m \"All disks fine\"", out _, out _));

            // Assert.Single fails unless the queue holds exactly one record, and Assert.IsType
            // fails unless that record is exactly an information record, so a stray extra record
            // also fails the test.
            MNTInformationMessage l_Record = Assert.IsType<MNTInformationMessage>(Assert.Single(l_Machine.ReadQueue("A001")));
            Assert.Equal("Disk check", l_Record.Subject);
            Assert.Equal("All disks fine", l_Record.MessageText);
            // No argument sets this code; the test pins the value the program writes.
            Assert.Equal("9300-050-D", l_Record.NotificationCD);
            Assert.Equal("OWNER-0001", l_Record.OwnerID);
            Assert.Equal("NODE-0001", l_Record.NodeID);
        }

        [Fact]
        public void SendInfoEx_OwnerLevel_HasNoNodeID()
        {
            Machine l_Machine = new Machine(c_AgentENV);

            // With -l owner the record is owner-level, and the check below expects the node ID to
            // be an empty string, not null.
            Assert.Equal(0, l_Machine.Run("SendInfoEx.exe", "-s Note -m Hello -l owner", out _, out _));

            Assert.Equal(string.Empty, Assert.Single(l_Machine.ReadQueue("A001")).NodeID);
        }

        [Fact]
        public void SendInfoEx_EmptySubject_IsAUsageError()
        {
            // The quoted empty string reaches the program as an empty value for -s, which it must
            // refuse before queuing anything.
            AssertUsageError("SendInfoEx.exe", "-s \"\" -m Hello", "The subject (-s) holds nothing");
        }

        [Fact]
        public void SendCustom0_WritesAValueRecordAndAStatusRecord()
        {
            Machine l_Machine = new Machine(c_AgentENV);

            Assert.Equal(0, l_Machine.Run("SendCustom0.exe", "-on Order1 -cd cpu_temp -v 42.5 -vmin 40 -vmax 45", out _, out _));
            // The second call gives only a status for the same order name and no watch code, so it
            // becomes a separate record.
            Assert.Equal(0, l_Machine.Run("SendCustom0.exe", "-on Order1 -s Warning", out _, out _));

            // The OrderBy key is false for the record with a watch code and true for the status
            // record with an empty one, and false sorts first, so the value record lands at index
            // 0 whatever order the files were read in. Cast throws if any queued record is not an
            // MNTCustom0.
            MNTCustom0[] l_Records = l_Machine.ReadQueue("A001").Cast<MNTCustom0>().OrderBy(l_Record => l_Record.CustomWatchCD.Length == 0).ToArray();
            Assert.Equal(2, l_Records.Length);
            // The watch code is upper-cased: cpu_temp on the command line is stored as CPU_TEMP.
            Assert.Equal("CPU_TEMP", l_Records[0].CustomWatchCD);
            // A value record sent without -s carries the Unknown status.
            Assert.Equal(MNTCustomBase.CustomStatusCode.Unknown, l_Records[0].CustomStatus);
            Assert.Equal(42.5f, l_Records[0].CustomValue_Average);
            Assert.Equal(40f, l_Records[0].CustomValue_Minimum);
            Assert.Equal(45f, l_Records[0].CustomValue_Maximum);
            Assert.Equal("Order1", l_Records[1].CustomOrderName);
            Assert.Equal(MNTCustomBase.CustomStatusCode.Warning, l_Records[1].CustomStatus);
        }

        [Fact]
        public void SendCustom0_MinimumAboveAverage_IsRefused()
        {
            // Here -vmin 6 is above -v 5, which the program refuses as a usage error.
            AssertUsageError("SendCustom0.exe", "-on Order1 -cd cpu_temp -v 5 -vmin 6", "-vmin cannot be used");
        }

        [Fact]
        public void ChangeNotification_WriteOff_TurnsMessageMailAndPhoneOff()
        {
            Machine l_Machine = new Machine(c_AgentENV);

            // Only -w false is given; the other switches are left to the program.
            Assert.Equal(0, l_Machine.Run("ChangeNotification.exe", "-w false", out _, out _));

            MNTOperation l_Record = Assert.IsType<MNTOperation>(Assert.Single(l_Machine.ReadQueue("A001")));
            Assert.Equal(MNTOperation.FunctionCode.ChangeNotification, l_Record.Function);
            // All three arguments come back as the text False, so turning writing off also turns
            // the message, mail and phone settings off.
            Assert.Equal(new[] { "False", "False", "False" }, l_Record.Arguments);
        }

        [Fact]
        public void ChangeNotification_WriteOffWithMailOn_IsRefused()
        {
            // Mail set to true contradicts -w false and is refused.
            AssertUsageError("ChangeNotification.exe", "-w false -m true", "With -w false, -m can only be false.");
        }

        /// <summary>
        /// The program refuses its arguments: usage exit code 12, the message on the error output, nothing queued.
        /// </summary>
        private static void AssertUsageError(string inProgram, string inArguments, string inMessage)
        {
            // Each call builds its own machine, so the empty-queue check below cannot see records
            // from another run.
            Machine l_Machine = new Machine(c_AgentENV);

            int l_Exit = l_Machine.Run(inProgram, inArguments, out _, out string l_Err);

            Assert.Equal(12, l_Exit);
            Assert.Contains(inMessage, l_Err);
            // An empty queue shows that the refusal came before any record was written.
            Assert.Empty(l_Machine.ReadQueue("A001"));
        }

        [Fact]
        public void CallLimit_RefusesTheCallAfterTheLimit()
        {
            Machine l_Machine = new Machine(c_AgentENV);
            // A count limit of 1 for ChangeNotification, in the same bracketed-key form, written
            // before the first run so both runs see it.
            File.WriteAllText(Path.Combine(l_Machine.INIFolder, "UCSSendCommand.ini"), "[ChangeNotificationMaximumCount]\n1\n");

            Assert.Equal(0, l_Machine.Run("ChangeNotification.exe", "", out _, out _));
            // The second call goes over the limit of 1, so it ends with exit code 20 and a message
            // on standard error.
            int l_Exit = l_Machine.Run("ChangeNotification.exe", "", out _, out string l_Err);

            Assert.Equal(20, l_Exit);
            Assert.Contains("Too many calls", l_Err);
            // Only the first call's record is queued; the refused call adds none.
            Assert.Single(l_Machine.ReadQueue("A001"));
        }

        [Fact]
        public void GetAgentInfo_PrintsTheAgentJson()
        {
            Machine l_Machine = new Machine(c_AgentENV);

            Assert.Equal(0, l_Machine.Run("GetAgentInfo.exe", "", out string l_Out, out string l_Err));

            // The JSON keys are in alphabetical order, and Trim removes the trailing line break.
            // CloudType, InstanceID, InstanceType and NodeType are not in the agent settings, yet
            // they still appear with fixed values.
            Assert.Equal("{\"CloudType\":0,\"InstanceID\":\"\",\"InstanceType\":100,\"NodeID\":\"NODE-0001\",\"NodeType\":100,\"OwnerCD\":\"A001\",\"OwnerID\":\"OWNER-0001\"}", l_Out.Trim());
            Assert.Equal(string.Empty, l_Err);
        }

        [Fact]
        public void GetAgentInfo_WithoutOwnerID_PrintsTheC900ErrorJson()
        {
            // Empty agent settings leave the node with no owner ID.
            Machine l_Machine = new Machine(string.Empty);

            int l_Exit = l_Machine.Run("GetAgentInfo.exe", "", out string l_Out, out string l_Err);

            Assert.Equal(16, l_Exit);
            Assert.Equal(string.Empty, l_Out);
            // The error JSON goes to standard error while standard output stays empty; StartsWith
            // leaves any further fields unchecked.
            Assert.StartsWith("{\"ErrorCD\":\"C900\",\"ErrorDescription\":\"No owner ID.\"", l_Err.Trim());
        }

        [Fact]
        public void UCSGetAzureENV_PrintsTheRoleEnvironmentOfTheStandIn()
        {
            Machine l_Machine = new Machine(c_AgentENV);
            // The settings file goes in the shared bin folder, not the machine's own folder, so
            // the finally block deletes it to keep later tests from finding it.
            string l_Settings = Path.Combine(TestEnvironment.RepoFolder, "bin", "RoleEnvironment.ini");

            // Without the settings file the program exits with 1 and prints nothing.
            Assert.Equal(1, l_Machine.Run("UCSGetAzureENV.exe", "", out string l_NoRole, out _));
            Assert.Equal(string.Empty, l_NoRole);

            File.WriteAllText(l_Settings, "DeploymentId=dep-123\nInstanceId=WebRole1_IN_0\nRoleName=WebRole1\n");
            try
            {
                Assert.Equal(0, l_Machine.Run("UCSGetAzureENV.exe", "", out string l_Out, out _));
                // Splitting on both CR and LF and dropping empty entries makes the check
                // independent of line-ending style. Each line is the program name, a key and the
                // value from the file. The keys differ from the file's: InstanceId prints as
                // InstanceName and DeploymentId as DeploymentID.
                Assert.Equal(new[] { "UCSGetAzureENV/DeploymentID:dep-123", "UCSGetAzureENV/InstanceName:WebRole1_IN_0", "UCSGetAzureENV/RoleName:WebRole1" },
                    l_Out.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
            }
            finally
            {
                File.Delete(l_Settings);
            }
        }

        /// <summary>
        /// A test machine of one test.
        /// </summary>
        private sealed class Machine
        {
            /// <summary>
            /// The machine's INI folder, where UCSAgentENV.ini and any extra settings file a test
            /// adds are written.
            /// </summary>
            public readonly string INIFolder;
            /// <summary>
            /// Folder under the machine's base that ReadQueue treats as the UCS root.
            /// </summary>
            private readonly string m_UCSRoot;
            /// <summary>
            /// Environment variables passed to every process this machine runs, as built by
            /// TestEnvironment.NewMachine.
            /// </summary>
            private readonly Dictionary<string, string> m_Environment;

            public Machine(string inAgentENV)
            {
                // A new folder for each Machine, so no two tests share queues or settings.
                string l_Base = TestEnvironment.NewFolder("console");
                m_Environment = TestEnvironment.NewMachine(l_Base);
                INIFolder = Path.Combine(l_Base, "root", "INIFile", "UCS");
                m_UCSRoot = Path.Combine(l_Base, "ucs");
                // Written after NewMachine, which must already have made the INI folder, since
                // File.WriteAllText does not create folders.
                File.WriteAllText(Path.Combine(INIFolder, "UCSAgentENV.ini"), inAgentENV);
            }

            public int Run(string inExePath, string inArguments, out string outStdout, out string outStderr)
            {
                // An empty string is passed as the program's standard input.
                return TestEnvironment.Run(inExePath, inArguments, string.Empty, out outStdout, out outStderr, m_Environment);
            }

            /// <summary>
            /// Every record in the owner's queue folder.
            /// </summary>
            public MNTBase[] ReadQueue(string inOwnerCD)
            {
                // The queue path is <UCS root>/Pool/<owner code>/Queue.
                DirectoryInfo l_Queue = new DirectoryInfo(Path.Combine(m_UCSRoot, "Pool", inOwnerCD, "Queue"));
                // A queue folder that was never created means nothing was written, so an empty
                // array is returned instead of letting GetFiles throw.
                if (l_Queue.Exists == false)
                {
                    return new MNTBase[0];
                }
                // A file can hold more than one record, so SelectMany flattens them. The order
                // follows GetFiles, which does not promise any order, so tests that read several
                // records sort them first.
                return l_Queue.GetFiles().SelectMany(l_File => MNTBase.GetUCSMonitorFile(l_File.FullName)).ToArray();
            }
        }
    }
}
