/*
 * Runs the BRGFolderRemove command from Commands/ and checks two things: that it removes a whole
 * folder tree, nested files included, and that it reports a missing -f argument and a folder that
 * does not exist. Each run sends a single newline as standard input.
 */
using System.IO;
using Xunit;

namespace lorrevia.com.Tests
{
    public class ConsoleProgramTests
    {
        public ConsoleProgramTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void BRGFolderRemove_RemovesTheTree()
        {
            string l_Folder = TestEnvironment.NewFolder("remove");
            Directory.CreateDirectory(Path.Combine(l_Folder, "a", "b"));
            File.WriteAllText(Path.Combine(l_Folder, "a", "b", "f.txt"), "x");
            File.WriteAllText(Path.Combine(l_Folder, "g.txt"), "y");

            // The path is quoted so that spaces in the temp path stay part of one argument.
            int l_Exit = TestEnvironment.Run("Commands/BRGFolderRemove.exe", "-f \"" + l_Folder + "\"", "\n", out string l_Out, out string l_Err);

            Assert.Equal(0, l_Exit);
            Assert.Contains("Complete!", l_Out);
            Assert.False(Directory.Exists(l_Folder));
        }

        [Fact]
        public void BRGFolderRemove_RefusesMissingArgumentAndMissingFolder()
        {
            TestEnvironment.Run("Commands/BRGFolderRemove.exe", "", "\n", out string l_NoArgument, out _);
            // Both refusals are checked through standard output only; the exit codes of these runs
            // are ignored.
            Assert.Contains("Argument Keyword Not Found", l_NoArgument);

            string l_Missing = Path.Combine(TestEnvironment.NewFolder("remove"), "missing");
            TestEnvironment.Run("Commands/BRGFolderRemove.exe", "-f \"" + l_Missing + "\"", "\n", out string l_NotFound, out _);
            Assert.Contains("Not Found Folder Path", l_NotFound);
        }
    }
}
