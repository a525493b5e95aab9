/*
 * Provides Linux readings for four Windows performance counter categories by parsing text from
 * /proc and /sys. Serves decides whether a category takes this path, and GetInstanceNames lists
 * its instances. The constructor rejects unknown counter names, and NextValue returns a value each
 * time it is called. Memory counters and Current Bandwidth are read directly as absolute values.
 * The other counters take a raw sample through doSample and report its change against the sample
 * kept in m_LastSample and m_LastSampleTime. Those two fields belong to one instance, so a single
 * object must be sampled repeatedly to get rates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Linux (Mono): the Windows performance counters the watch tasks read, taken from /proc and /sys.
    /// Mono has no Memory, PhysicalDisk or full Network Interface category (unknown ones read 0), so on
    /// Unix CounterMonitor and InstanceMonitor ask this class first for these four categories:
    /// Processor (/proc/stat), Memory (/proc/meminfo: MemAvailable, MemTotal + SwapTotal, Committed_AS), PhysicalDisk (/proc/diskstats of the disks in
    /// /sys/block with a device), Network Interface (/proc/net/dev, /sys/class/net/&lt;if&gt;/speed).
    /// Rate counters, like Windows ones, read 0 on the first sample and then the rate since the last.
    /// </summary>
    public class ProcCounter
    {
        private const string c_Processor = "Processor";
        private const string c_Memory = "Memory";
        private const string c_PhysicalDisk = "PhysicalDisk";
        private const string c_NetworkInterface = "Network Interface";
        private const string c_Total = "_Total";

        private readonly string m_CategoryName;
        private readonly string m_CounterName;
        private readonly string m_InstanceName;
        private double[] m_LastSample;
        private DateTime m_LastSampleTime;

        /// <summary>
        /// Unix で、/proc から読むカテゴリか？
        /// </summary>
        public static bool Serves(string inCategoryName)
        {
            // Off Unix every category returns false, so callers use a real PerformanceCounter
            // instead.
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return false;
            }
            // Exact, case-sensitive matches against the four category names.
            return inCategoryName == c_Processor || inCategoryName == c_Memory || inCategoryName == c_PhysicalDisk || inCategoryName == c_NetworkInterface;
        }

        /// <summary>
        /// カテゴリのインスタンス名 (単一インスタンスのカテゴリは空の配列)
        /// </summary>
        public static string[] GetInstanceNames(string inCategoryName)
        {
            List<string> localNames = new List<string>();
            if (inCategoryName == c_Processor)
            {
                foreach (string[] localFields in doReadFields("/proc/stat"))
                {
                    // Per-CPU lines such as "cpu12" become instance "12". The aggregate "cpu" line
                    // has length 3 and is skipped, and _Total stands in for it.
                    if (localFields[0].StartsWith("cpu") && localFields[0].Length > 3)
                    {
                        localNames.Add(localFields[0].Substring(3));
                    }
                }
                localNames.Add(c_Total);
            }
            else if (inCategoryName == c_PhysicalDisk)
            {
                localNames.AddRange(doGetDiskNames());
                localNames.Add(c_Total);
            }
            else if (inCategoryName == c_NetworkInterface)
            {
                // Network Interface has no _Total, and loopback is left out. Memory falls through
                // every branch and returns an empty array as a single-instance category.
                localNames.AddRange(doReadNetDev().Keys.Where(localName => localName != "lo"));
            }
            return localNames.ToArray();
        }

        /// <summary>
        /// コンストラクタ (カウンタ名が無い場合は Windows 同様 InvalidOperationException)
        /// </summary>
        public ProcCounter(string inCategoryName, string inCounterName, string inInstanceName)
        {
            m_CategoryName = inCategoryName;
            m_CounterName = inCounterName;
            m_InstanceName = inInstanceName;
            // Only the counter name is checked here. A missing instance surfaces later, on the
            // first sample that looks it up.
            if (doGetCounterIndex() < 0)
            {
                throw new InvalidOperationException("Counter '" + inCounterName + "' does not exist in the category '" + inCategoryName + "'");
            }
        }

        private int doGetCounterIndex()
        {
            string[] localCounterNames;
            if (m_CategoryName == c_Processor)
            {
                localCounterNames = new string[] { "% Processor Time" };
            }
            else if (m_CategoryName == c_Memory)
            {
                localCounterNames = new string[] { "Available Bytes", "Commit Limit", "Committed Bytes" };
            }
            else if (m_CategoryName == c_PhysicalDisk)
            {
                localCounterNames = new string[] { "% Disk Time", "% Idle Time" };
            }
            else
            {
                localCounterNames = new string[] { "Current Bandwidth", "Bytes Received/sec", "Bytes Sent/sec" };
            }
            // The position is meaningful to NextValue. Memory maps 0 to available, 1 to limit and
            // 2 to committed. Disk maps 0 to disk time and 1 to idle. Network maps 0 to bandwidth
            // and maps 1 and 2 onto sample slots 0 and 1. Any category other than the first three
            // uses the network list.
            return Array.IndexOf(localCounterNames, m_CounterName);
        }

        /// <summary>
        /// 次の値 (PerformanceCounter.NextValue と同じ)
        /// </summary>
        public float NextValue()
        {
            int localIndex = doGetCounterIndex();
            if (m_CategoryName == c_Memory)
            {
                Dictionary<string, double> localMemInfo = new Dictionary<string, double>();
                foreach (string[] localFields in doReadFields("/proc/meminfo"))
                {
                    // /proc/meminfo reports kB, so "MemTotal: 2048 kB" becomes 2097152 bytes.
                    localMemInfo[localFields[0].TrimEnd(':')] = double.Parse(localFields[1]) * 1024.0;
                }
                // Commit Limit is, as on Windows, physical memory plus paging space (the kernel's
                // CommitLimit is only enforced under strict overcommit and is often below Committed_AS)
                if (localIndex == 1)
                {
                    return (float)(localMemInfo["MemTotal"] + localMemInfo["SwapTotal"]);
                }
                // Index 0 reads MemAvailable and index 2 reads Committed_AS.
                return (float)localMemInfo[localIndex == 0 ? "MemAvailable" : "Committed_AS"];
            }
            if (m_CategoryName == c_NetworkInterface && localIndex == 0)
            {
                // Mb/s, -1 or unreadable for virtual interfaces
                double localSpeed;
                // doCheckInstance throws if the interface is not in /proc/net/dev.
                string localSpeedPath = "/sys/class/net/" + doCheckInstance(doReadNetDev().Keys) + "/speed";
                try
                {
                    // The file holds Mb/s, so 1000 becomes 1e9 bits per second. Negative values
                    // clamp to 0, and only IOException is caught here.
                    localSpeed = double.Parse(File.ReadAllText(localSpeedPath).Trim());
                }
                catch (IOException)
                {
                    localSpeed = 0;
                }
                return (float)(Math.Max(0, localSpeed) * 1000000.0);
            }

            // The new sample and its time are stored before the first-sample check, so even the
            // first call leaves a baseline for the next one.
            DateTime localNow = DateTime.UtcNow;
            double[] localSample = doSample();
            double[] localLastSample = m_LastSample;
            DateTime localLastSampleTime = m_LastSampleTime;
            m_LastSample = localSample;
            m_LastSampleTime = localNow;
            // The first call on a new object returns 0. CounterMonitor's constructor makes this
            // call, so its later Monitor calls get real rates.
            if (localLastSample == null)
            {
                return 0f;
            }
            double localMilliseconds = (localNow - localLastSampleTime).TotalMilliseconds;
            if (m_CategoryName == c_Processor)
            {
                // [busy, total] jiffies
                double localTotal = localSample[1] - localLastSample[1];
                // If busy jiffies rose by 30 while total jiffies rose by 120, the result is 25%.
                return localTotal <= 0 ? 0f : (float)((localSample[0] - localLastSample[0]) / localTotal * 100.0);
            }
            if (m_CategoryName == c_PhysicalDisk)
            {
                // [io milliseconds, disk count]
                double localBusy = localMilliseconds <= 0 ? 0 : (localSample[0] - localLastSample[0]) / localSample[1] / localMilliseconds * 100.0;
                return (float)(localIndex == 0 ? localBusy : 100.0 - Math.Min(100.0, localBusy));
            }
            // [received bytes, sent bytes]
            return localMilliseconds <= 0 ? 0f : (float)((localSample[localIndex - 1] - localLastSample[localIndex - 1]) * 1000.0 / localMilliseconds);
        }

        private double[] doSample()
        {
            if (m_CategoryName == c_Processor)
            {
                // _Total reads the aggregate "cpu" line.
                string localCPU = m_InstanceName == c_Total ? "cpu" : "cpu" + m_InstanceName;
                foreach (string[] localFields in doReadFields("/proc/stat"))
                {
                    if (localFields[0] == localCPU)
                    {
                        // user nice system idle iowait irq softirq steal
                        double[] localValues = localFields.Skip(1).Take(8).Select(double.Parse).ToArray();
                        double localTotal = localValues.Sum();
                        return new double[] { localTotal - localValues[3] - localValues[4], localTotal };
                    }
                }
                throw doNoInstance();
            }
            if (m_CategoryName == c_PhysicalDisk)
            {
                // A named disk must be one of the /sys/block devices that doGetDiskNames returns.
                string[] localDisks = m_InstanceName == c_Total ? doGetDiskNames() : new string[] { doCheckInstance(doGetDiskNames()) };
                double localIOMilliseconds = 0;
                foreach (string[] localFields in doReadFields("/proc/diskstats"))
                {
                    if (localDisks.Contains(localFields[2]))
                    {
                        // In /proc/diskstats, field 2 is the device name and field 12 is the
                        // milliseconds spent doing I/O.
                        localIOMilliseconds += double.Parse(localFields[12]);
                    }
                }
                // Max(1, …) keeps the later division finite when no disk is found.
                return new double[] { localIOMilliseconds, Math.Max(1, localDisks.Length) };
            }
            Dictionary<string, double[]> localNetDev = doReadNetDev();
            return localNetDev[doCheckInstance(localNetDev.Keys)];
        }

        private string doCheckInstance(IEnumerable<string> inInstanceNames)
        {
            if (!inInstanceNames.Contains(m_InstanceName))
            {
                throw doNoInstance();
            }
            return m_InstanceName;
        }

        private InvalidOperationException doNoInstance()
        {
            return new InvalidOperationException("Instance '" + m_InstanceName + "' does not exist in the specified Category '" + m_CategoryName + "'");
        }

        private static string[] doGetDiskNames()
        {
            // Only /sys/block entries that have a device subdirectory count. Sorting by name keeps
            // the order of instance names stable.
            return new DirectoryInfo("/sys/block").GetDirectories()
                .Where(localDirectory => Directory.Exists(Path.Combine(localDirectory.FullName, "device")))
                .Select(localDirectory => localDirectory.Name).OrderBy(localName => localName).ToArray();
        }

        /// <summary>
        /// /proc/net/dev: interface -> [received bytes, sent bytes]
        /// </summary>
        private static Dictionary<string, double[]> doReadNetDev()
        {
            Dictionary<string, double[]> localNetDev = new Dictionary<string, double[]>();
            foreach (string localLine in File.ReadAllLines("/proc/net/dev"))
            {
                // Lines without a colon are skipped. The interface name is the trimmed text before
                // the colon.
                int localColon = localLine.IndexOf(':');
                if (localColon < 0)
                {
                    continue;
                }
                string[] localFields = localLine.Substring(localColon + 1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // After the colon, field 0 is received bytes and field 8 is transmitted bytes.
                localNetDev[localLine.Substring(0, localColon).Trim()] = new double[] { double.Parse(localFields[0]), double.Parse(localFields[8]) };
            }
            return localNetDev;
        }

        private static IEnumerable<string[]> doReadFields(string inPath)
        {
            // Fields are split on spaces and tabs. Lines with fewer than two fields are dropped,
            // so callers can index [1] safely.
            return File.ReadAllLines(inPath)
                .Select(localLine => localLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(localFields => localFields.Length > 1);
        }
    }
}
