/*
 * Checks that WaitMutex excludes other holders of the same name in two cases. Across processes, a
 * helper program is compiled with mcs, run with mono, and holds the lock until it reads a line,
 * while a thread in the test waits for the lock. In one process, the holding thread can take the
 * name again, and another thread waits until the outer hold is released. doStartWaiter runs a
 * thread that signals an event once it holds the lock and then releases it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    public class WaitMutexTests
    {
        public WaitMutexTests()
        {
            TestEnvironment.Ensure();
        }

        /// <summary>Second process: takes the lock, says so, keeps it until a line comes in.</summary>
        private const string c_HelperSource =
            "class Helper\n" +
            "{\n" +
            "    static void Main(string[] inArgs)\n" +
            "    {\n" +
            "        using (new lorrevia.com.Bridge.Common.WaitMutex(inArgs[0], 10))\n" +
            "        {\n" +
            "            System.Console.WriteLine(\"locked\");\n" +
            "            System.Console.ReadLine();\n" +
            "        }\n" +
            "    }\n" +
            "}\n";

        /// <summary>
        /// The event is set only inside the using block, so a signal proves the thread held the
        /// lock. Leaving the block releases the lock again.
        /// </summary>
        private static Thread doStartWaiter(string inName, ManualResetEvent inAcquired)
        {
            Thread l_Thread = new Thread(() =>
            {
                using (new WaitMutex(inName, 10))
                {
                    inAcquired.Set();
                }
            });
            l_Thread.Start();
            return l_Thread;
        }

        [Fact]
        public void SecondProcessIsExcluded()
        {
            // Fixed names, so runs do not leave new lock files behind.
            string l_Name = "lorrevia.com.Tests.WaitMutexTests.SecondProcess";
            // The lock name stays fixed, but the work folder gets a GUID suffix so separate runs
            // do not share compiled files.
            string l_Folder = Path.Combine(Path.GetTempPath(), l_Name + "." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_Folder);
            try
            {
                string l_DllPath = typeof(WaitMutex).Assembly.Location;
                // The assembly is copied into the working folder so that mcs can resolve the bare
                // file name given to -r and the helper can load it at run time.
                File.Copy(l_DllPath, Path.Combine(l_Folder, Path.GetFileName(l_DllPath)));
                File.WriteAllText(Path.Combine(l_Folder, "Helper.cs"), c_HelperSource);
                using (Process l_Compile = Process.Start(new ProcessStartInfo("mcs", "-out:Helper.exe -r:" + Path.GetFileName(l_DllPath) + " Helper.cs") { WorkingDirectory = l_Folder, UseShellExecute = false }))
                {
                    l_Compile.WaitForExit();
                    // A nonzero exit code means the helper did not compile, and the test stops
                    // here.
                    Assert.Equal(0, l_Compile.ExitCode);
                }

                ProcessStartInfo l_Info = new ProcessStartInfo("mono", "Helper.exe " + l_Name);
                l_Info.WorkingDirectory = l_Folder;
                l_Info.UseShellExecute = false;
                // Standard input releases the helper when a line is written to it. Standard output
                // reports when the helper holds the lock.
                l_Info.RedirectStandardInput = true;
                l_Info.RedirectStandardOutput = true;
                using (Process l_Helper = Process.Start(l_Info))
                {
                    // ReadLine blocks until the helper prints "locked", so the waiter below starts
                    // only after the other process holds the lock.
                    Assert.Equal("locked", l_Helper.StandardOutput.ReadLine());

                    ManualResetEvent l_Acquired = new ManualResetEvent(false);
                    Thread l_Thread = doStartWaiter(l_Name, l_Acquired);
                    // No signal for a full second shows that the waiter is blocked by the helper
                    // process.
                    Assert.False(l_Acquired.WaitOne(1000));

                    // The empty line ends the helper's ReadLine, so it leaves its using block and
                    // releases the lock. The waiter then has up to ten seconds to get it.
                    l_Helper.StandardInput.WriteLine();
                    Assert.True(l_Acquired.WaitOne(10000));
                    l_Thread.Join();
                    l_Helper.WaitForExit();
                }
            }
            finally
            {
                // The recursive delete removes the copied assembly, the source and the compiled
                // helper.
                Directory.Delete(l_Folder, true);
            }
        }

        [Fact]
        public void SameThreadNestsOtherThreadWaits()
        {
            string l_Name = "lorrevia.com.Tests.WaitMutexTests.SameThread";
            ManualResetEvent l_Acquired = new ManualResetEvent(false);
            Thread l_Thread;
            // Nesting on the same thread must not deadlock, or the test would hang inside this
            // block.
            using (new WaitMutex(l_Name, 10))
            {
                // The holder takes the name again without waiting for itself.
                using (new WaitMutex(l_Name, 10))
                {
                }
                l_Thread = doStartWaiter(l_Name, l_Acquired);
                // The outer hold is still active, so the waiter must not get the lock within 500
                // ms.
                Assert.False(l_Acquired.WaitOne(500));
            }
            // Leaving the outer using releases the name, and the waiting thread acquires it.
            Assert.True(l_Acquired.WaitOne(10000));
            l_Thread.Join();
        }
    }
}
