/*
 * Counts pending work files per owner and in total, either by scanning local folders or by reading
 * a JSON snapshot. The parameterless constructor scans the pool queue for .ucsmonitor files and
 * three other folders for .ucsmail, .ucswebhook and .ucsmonitor files. Each scan builds one
 * WorkInProgressMember per owner folder that holds files, and ArrayMerge then combines the four
 * lists, with doMatch adding the counts of members that share an owner code. WorkInProgressMember
 * keeps its four counts in one array shared by the named properties and the indexer, so one
 * scanning routine can fill any count by position. Both classes convert to and from their JSON
 * counterparts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Json;

namespace lorrevia.com.UCS.Common
{
    public class WorkInProgress
    {
        /// <summary>
        /// Per-owner counts, filled either by the merged scan or by the JSON setter.
        /// </summary>
        public WorkInProgressMember[] WorkInProgressMembers { get; private set; }

        public Int32 Count
        {
            // Sum of the four category totals, e.g. 3 monitor, 2 mail, 0 webhook and 1 statistics
            // file give 6.
            get { return MonitorCount + MailCount + WebHookCount + StatisticsCount; }
        }

        /// <summary>
        /// Category totals across all owners; the scan sets them from the counting routines' return
        /// values, the JSON setter by summing member counts.
        /// </summary>
        public Int32 MonitorCount { get; private set; }
        public Int32 MailCount { get; private set; }
        public Int32 WebHookCount { get; private set; }
        public Int32 StatisticsCount { get; private set; }

        public JsonWorkInProgress JsonWorkInProgress
        {
            get
            {
                // A new JSON object is built on each read, one entry per member in the same order,
                // so changing it does not change this instance.
                JsonWorkInProgress lv_jwip = new JsonWorkInProgress();

                lv_jwip.Members = new JsonWorkInProgressMember[WorkInProgressMembers.Length];

                for (Int32 i = 0; i < WorkInProgressMembers.Length; i++) lv_jwip.Members[i] = WorkInProgressMembers[i].JsonWorkInProgressMember;

                return lv_jwip;
            }

            private set
            {
                // Totals are reset first so the setter yields totals for exactly the given
                // members.
                this.MonitorCount = 0;
                this.MailCount = 0;
                this.WebHookCount = 0;
                this.StatisticsCount = 0;

                List<WorkInProgressMember> lv_memberList = new List<WorkInProgressMember>();

                // Each JSON member both adds to the totals and becomes a WorkInProgressMember,
                // keeping totals and members in step, e.g. members with mail counts 2 and 5 give
                // MailCount 7.
                foreach (JsonWorkInProgressMember lv_jwipm in value.Members)
                {
                    this.MonitorCount += lv_jwipm.MonitorCount;
                    this.MailCount += lv_jwipm.MailCount;
                    this.WebHookCount += lv_jwipm.WebHookCount;
                    this.StatisticsCount += lv_jwipm.StatisticsCount;

                    lv_memberList.Add(new WorkInProgressMember(lv_jwipm));
                }

                this.WorkInProgressMembers = lv_memberList.ToArray();
            }
        }

        /// <summary>
        /// Rebuilds the state from a received snapshot without touching the file system.
        /// </summary>
        public WorkInProgress(JsonWorkInProgress inJsonWorkInProgress)
        {
            this.JsonWorkInProgress = inJsonWorkInProgress;
        }

        public WorkInProgress()
        {
            // The folders are scanned once, at construction; the counts are a snapshot and do not
            // follow later file changes.
            doGetProgressInfo();
        }

        private void doGetProgressInfo()
        {
            List<WorkInProgressMember> lv_monitor = new List<WorkInProgressMember>();
            List<WorkInProgressMember> lv_mail = new List<WorkInProgressMember>();
            List<WorkInProgressMember> lv_webhook = new List<WorkInProgressMember>();
            List<WorkInProgressMember> lv_statistics = new List<WorkInProgressMember>();

            // Each routine returns its category total and appends per-owner members; the index 1,
            // 2 or 3 selects the Mail, WebHook or Statistics slot of each member's count array.
            // Statistics reuses the .ucsmonitor extension but reads its own folder.
            MonitorCount = doCheckMonitorFile(lv_monitor);
            MailCount = doCheckOtherFile(lv_mail, 1, INISystem.MailFolderPath, ".ucsmail");
            WebHookCount = doCheckOtherFile(lv_webhook, 2, INISystem.WebHookFolderPath, ".ucswebhook");
            StatisticsCount = doCheckOtherFile(lv_statistics, 3, INISystem.StatisticsFolderPath, ".ucsmonitor");

            // Members are compared by owner code ignoring case, and doMatch folds the counts of a
            // matched pair into one member.
            using (ArrayMerge<WorkInProgressMember> lv_am = new ArrayMerge<WorkInProgressMember>(
                new Comparison<WorkInProgressMember>(doCompareWorkInProgressMember),
                new ArrayMerge<WorkInProgressMember>.Merge_Match<WorkInProgressMember>(doMatch)
                ))
            {
                // Three successive merges: monitor with mail, that result with webhook, then that
                // result with statistics.
                WorkInProgressMembers = lv_am.Exec(lv_monitor.ToArray(), lv_mail.ToArray());
                WorkInProgressMembers = lv_am.Exec(WorkInProgressMembers, lv_webhook.ToArray());
                WorkInProgressMembers = lv_am.Exec(WorkInProgressMembers, lv_statistics.ToArray());
            }
        }

        private Int32 doCompareWorkInProgressMember(WorkInProgressMember inX, WorkInProgressMember inY)
        {
            // Case-insensitive comparison of owner codes, so folders named "abc" and "ABC" compare
            // equal.
            return String.Compare(inX.OwnerCD, inY.OwnerCD, true);
        }

        private WorkInProgressMember doMatch(WorkInProgressMember inX, WorkInProgressMember inY)
        {
            // Adds all four counts of inY into inX and returns inX, so the first member is changed
            // in place.
            inX.MonitorCount += inY.MonitorCount;
            inX.MailCount += inY.MailCount;
            inX.WebHookCount += inY.WebHookCount;
            inX.StatisticsCount += inY.StatisticsCount;

            return inX;
        }

        private Int32 doCheckMonitorFile(List<WorkInProgressMember> inWorkInProgressMemberList)
        {
            // Monitor files sit one level deeper than the others, in a pool queue folder under
            // each owner folder. A missing pool folder counts as zero and adds no members.
            System.IO.DirectoryInfo lv_di = new System.IO.DirectoryInfo(INISystem.PoolFolderPath);
            if (!lv_di.Exists) return 0;

            System.IO.DirectoryInfo[] lv_ownerdirs = FileControl.GetSortingFoldersByFolderName(lv_di);

            Int32 lv_intTotal = 0;

            foreach (System.IO.DirectoryInfo lv_ownerdir in lv_ownerdirs)
            {
                String lv_strOwnerCD;
                // Folders whose names fail the owner code check are skipped; the code returned by
                // Check_All, not the raw folder name, becomes the member's OwnerCD.
                if (Code_OwnerCD.Check_All(lv_ownerdir.Name, out lv_strOwnerCD) == CheckCodeResultCode.OK)
                {
                    System.IO.DirectoryInfo lv_poolqueuedir = new System.IO.DirectoryInfo(System.IO.Path.Combine(lv_ownerdir.FullName, UCSEnvironments.PoolQueueFolderName));
                    if (lv_poolqueuedir.Exists)
                    {
                        System.IO.FileInfo[] lv_files = FileControl.GetFileInfosWithWildCard(lv_poolqueuedir, "*.ucsmonitor");
                        // Owners with no matching files add no member, so the list holds only
                        // owners with pending work.
                        if (lv_files.Length > 0)
                        {
                            lv_intTotal += lv_files.Length;

                            WorkInProgressMember lv_wipm = new WorkInProgressMember(lv_strOwnerCD);

                            lv_wipm.MonitorCount += lv_files.Length;

                            inWorkInProgressMemberList.Add(lv_wipm);
                        }
                    }
                }
            }

            return lv_intTotal;
        }

        /// <summary>
        /// Counts files laid out as root, owner folder, then *extension; inCountIndex picks which
        /// count slot of the new member receives the file count and must be 0 to 3, the size of the
        /// member's count array.
        /// </summary>
        private Int32 doCheckOtherFile(List<WorkInProgressMember> inWorkInProgressMemberList, Int32 inCountIndex, String inFolderPath, String inFileExtension)
        {
            System.IO.DirectoryInfo lv_di = new System.IO.DirectoryInfo(inFolderPath);
            if (!lv_di.Exists) return 0;

            System.IO.DirectoryInfo[] lv_ownerdirs = FileControl.GetSortingFoldersByFolderName(lv_di);

            Int32 lv_intTotal = 0;

            foreach (System.IO.DirectoryInfo lv_ownerdir in lv_ownerdirs)
            {
                String lv_strOwnerCD;
                if (Code_OwnerCD.Check_All(lv_ownerdir.Name, out lv_strOwnerCD) == CheckCodeResultCode.OK)
                {
                    System.IO.FileInfo[] lv_files = FileControl.GetFileInfosWithWildCard(lv_ownerdir, "*" + inFileExtension);
                    if (lv_files.Length > 0)
                    {
                        lv_intTotal += lv_files.Length;

                        WorkInProgressMember lv_wipm = new WorkInProgressMember(lv_strOwnerCD);

                        // E.g. with inCountIndex 2 and 4 files, WebHookCount becomes 4 and the
                        // other counts stay 0.
                        lv_wipm[inCountIndex] += lv_files.Length;

                        inWorkInProgressMemberList.Add(lv_wipm);
                    }
                }
            }

            return lv_intTotal;
        }

    }

    /// <summary>
    /// Pending-work counts for one owner, held in a four-slot array shared by the named properties
    /// and the indexer.
    /// </summary>
    public class WorkInProgressMember
    {
        public String OwnerCD { get; private set; }

        /// <summary>
        /// Four slots once a constructor has run: [0] monitor, [1] mail, [2] webhook, [3]
        /// statistics.
        /// </summary>
        private Int32[] m_Count;

        public Int32 Count
        {
            get { return MonitorCount + MailCount + WebHookCount + StatisticsCount; }
        }

        public Int32 MonitorCount { get { return m_Count[0]; } set { m_Count[0] = value; } }
        public Int32 MailCount { get { return m_Count[1]; } set { m_Count[1] = value; } }
        public Int32 WebHookCount { get { return m_Count[2]; } set { m_Count[2] = value; } }
        public Int32 StatisticsCount { get { return m_Count[3]; } set { m_Count[3] = value; } }

        /// <summary>
        /// index num => [0]Monitor [1]Mail [2]WebHook [3]Statistics
        /// </summary>
        public Int32 this[Int32 inIndex]
        {
            // An index outside 0 to 3 throws IndexOutOfRangeException from the array.
            get { return m_Count[inIndex]; }
            set { m_Count[inIndex] = value; }
        }

        public JsonWorkInProgressMember JsonWorkInProgressMember
        {
            get
            {
                // Copies the owner code and the four counts into a new JSON object.
                return new JsonWorkInProgressMember()
                {
                    OwnerCD = this.OwnerCD,
                    MonitorCount = MonitorCount,
                    MailCount = MailCount,
                    WebHookCount = WebHookCount,
                    StatisticsCount = StatisticsCount
                };
            }

            private set
            {
                this.OwnerCD = value.OwnerCD;

                // The array must be allocated before the count properties are assigned, because
                // they write straight into it.
                m_Count = new Int32[4];

                MonitorCount = value.MonitorCount;
                MailCount = value.MailCount;
                WebHookCount = value.WebHookCount;
                StatisticsCount = value.StatisticsCount;
            }
        }

        public WorkInProgressMember(String inOwnerCD)
        {
            this.OwnerCD = inOwnerCD;

            m_Count = new Int32[4];

            MonitorCount = 0;
            MailCount = 0;
            WebHookCount = 0;
            StatisticsCount = 0;
        }

        /// <summary>
        /// Goes through the private setter so the owner code and counts come from the JSON member.
        /// </summary>
        public WorkInProgressMember(JsonWorkInProgressMember inJsonWorkInProgressMember)
        {
            this.JsonWorkInProgressMember = inJsonWorkInProgressMember;
        }
    }

}
