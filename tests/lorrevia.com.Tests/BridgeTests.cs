/*
 * Tests shared Bridge and AWS helpers with xUnit. They cover the code validators and their
 * descriptions, the owner settings file, credential strings, the environments settings file, file
 * size text, the child process timeout, additional-argument lists and a step JSON round trip.
 * xUnit builds a new instance for every fact, so the constructor runs TestEnvironment.Ensure
 * before each test. The owner test depends on that environment's bridge settings folder not yet
 * holding BRGOwner.ini when INIOwner is first used.
 */
using System;
using System.IO;
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    public class BridgeTests
    {
        public BridgeTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void CodeValidatorResultsAndDescription()
        {
            string l_Value;
            // Check trims and upper-cases its input before it validates, so " node-1 " gives OK
            // with the out value "NODE-1".
            Assert.Equal(Code_NodeCD.CheckResultCode.OK, Code_NodeCD.Check(" node-1 ", out l_Value));
            Assert.Equal("NODE-1", l_Value);
            // A value of only spaces counts as Empty rather than a format error, and a
            // 33-character value is over the length limit.
            Assert.Equal(Code_NodeCD.CheckResultCode.Empty, Code_NodeCD.Check("   ", out l_Value));
            Assert.Equal(Code_NodeCD.CheckResultCode.Overflow, Code_NodeCD.Check(new string('A', 33), out l_Value));
            // A value that starts with a digit fails the format check even though its length is
            // fine.
            Assert.Equal(Code_NodeCD.CheckResultCode.FormatError, Code_NodeCD.Check("1ABC", out l_Value));
            Assert.Equal("Node CD", Code_NodeCD.Description);
        }

        [Fact]
        public void DescriptionTakesValuesFromOne()
        {
            Assert.Equal("AWS credential file password (1 to 50 characters: letters, digits and -+_*=@[]^{}()$!%&#<>?:;/|.)", Code_AWSCredentialPassword.Description);
        }

        [Fact]
        public void INIOwnerSavesMissingFileAndReadsEditedValues()
        {
            // The owner file lives in the INI folder of the bridge system's environment, the same
            // folder INIOwner reads and writes.
            string l_FilePath = Path.Combine(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, "BRGOwner.ini");

            // The first use creates the missing file with the defaults.
            Assert.False(INIOwner.Enable);
            Assert.Empty(INIOwner.SelectOwnerCDs);
            Assert.True(File.Exists(l_FilePath));

            // The owner codes are written B then A. The assertion below expects A, B, so INIOwner
            // returns them sorted and not in file order.
            File.WriteAllText(l_FilePath, "[Enable]\ntrue\n[SelectOwnerCDs]\nB\nA\n");
            // INIOwner keeps its values statically after first use, so the edited file is seen
            // only after Reload.
            INIOwner.Reload();

            Assert.True(INIOwner.Enable);
            Assert.Equal(new[] { "A", "B" }, INIOwner.SelectOwnerCDs);
        }

        [Fact]
        public void AWSCredentialRoundTrip()
        {
            // The string built from the access key and secret must parse back into the same two
            // values through the string constructor.
            string l_CredentialString = new AWSCredential("AKIAEXAMPLE", "secret/Key+1").CredentialString;

            AWSCredential l_Credential = new AWSCredential(l_CredentialString);
            Assert.Equal("AKIAEXAMPLE", l_Credential.AccessKey);
            Assert.Equal("secret/Key+1", l_Credential.SecretAccessKey);
            // A fresh GUID goes into every string.
            Assert.NotEqual(l_CredentialString, AWSCredential.GetCredentialString("AKIAEXAMPLE", "secret/Key+1"));
        }

        [Fact]
        public void INIEnvironmentsKeepsTheDefaultINIHttpHostWhenTheFileHasNoHostList()
        {
            string l_Folder = TestEnvironment.NewFolder("inienv");
            // Only the port section is written, so every other member must keep its default.
            File.WriteAllText(Path.Combine(l_Folder, INIEnvironments.c_FileName), "[INIHttpPort]\n8080\n");

            INIEnvironments l_INIEnvironments = new INIEnvironments(l_Folder);

            Assert.Equal(8080, l_INIEnvironments.INIHttpPort);
            Assert.Equal(new[] { "127.0.0.1" }, l_INIEnvironments.INIHttpFQDNs);
            Assert.False(l_INIEnvironments.AcceptUnconfirmedRemoteCertificate);
        }

        [Fact]
        public void EditFileSizeExtensionUsesTheGivenUnitAndRounding()
        {
            // 1587 / 1024 = 1.5498…, which Floor cuts at two decimals to 1.54. 1587 / 1048576 =
            // 0.0015…, which Ceiling lifts to 0.01. The raw byte count follows in parentheses with
            // a thousands separator.
            Assert.Equal("1.54 KB (1,587)", FileControl.EditFileSizeExtension(1587, FileControl.EditMathTypeCode.Floor));
            Assert.Equal("0.01 MB (1,587)", FileControl.EditFileSizeExtension(1587, FileControl.SizeUnit.MB, FileControl.EditMathTypeCode.Ceiling));
        }

        [Fact]
        public void ProcessRedirect_KillsAChildThatOutlivesItsTimeout()
        {
            // With a 500 ms timeout, "sleep 30" must be ended long before its 30 s. The 15 s bound
            // leaves room for a slow machine.
            using (ProcessRedirect l_Process = new ProcessRedirect { TimeoutMilliseconds = 500 })
            {
                l_Process.StartInfo.FileName = "sleep";
                l_Process.StartInfo.Arguments = "30";
                System.Diagnostics.Stopwatch l_Watch = System.Diagnostics.Stopwatch.StartNew();
                l_Process.Start();
                // The timeout kills the child; the redirected output does not hold the caller until it ends.
                Assert.True(l_Watch.Elapsed.TotalSeconds < 15, "Start returned after " + l_Watch.Elapsed);
            }
        }

        [Fact]
        public void LB4Arguments_StartingWithAQuotedPath_SurviveTheRoundTrip()
        {
            // The text after "#ALL:" is one quoted value in which each doubled quote stands for a
            // single quote. It yields the arguments "my file.txt" -q with the quotes kept.
            LB4.Common.LB4_Additional_Arguments[] l_Members = LB4.Common.LB4_Additionals<LB4.Common.LB4_Additional_Arguments>.GetMembers("#ALL:\"\"\"my file.txt\"\" -q\"");
            Assert.Equal("\"my file.txt\" -q", l_Members[0].Arguments);

            // GetString must quote the arguments again so that a second GetMembers gives back the
            // same text. Arguments that begin with a quote are the case that has to survive this.
            string l_Text = LB4.Common.LB4_Additionals<LB4.Common.LB4_Additional_Arguments>.GetString(l_Members);
            Assert.Equal("\"my file.txt\" -q", LB4.Common.LB4_Additionals<LB4.Common.LB4_Additional_Arguments>.GetMembers(l_Text)[0].Arguments);
        }

        [Fact]
        public void LB4StepInsert_WithoutStepCD_IsSentAndReadBack()
        {
            // No StepCD asks for a new step code.
            string l_Json = LB4.Json.JsonStep_Insert.GetJsonString(new LB4.Json.JsonStep_Insert { StepName = "Step 1", WaitingTimeoutMinutes_1st = 5 });

            // The JSON must carry the missing StepCD as null and not as an empty code.
            LB4.Json.JsonStep_Insert l_Back = LB4.Json.JsonStep_Insert.GetObject(l_Json);
            Assert.Null(l_Back.StepCD);
            Assert.Equal("Step 1", l_Back.StepName);
            Assert.Equal(5, l_Back.WaitingTimeoutMinutes_1st);
        }
    }
}
