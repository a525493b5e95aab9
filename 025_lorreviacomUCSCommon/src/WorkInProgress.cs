/*
 * Counts the pending work files for each owner code (the monitor queue under the pool folder, plus
 * the mail, WebHook and statistics folders) and keeps both per-owner counts and grand totals. The
 * parameterless constructor scans the disk, building one list per file kind, then merges the lists
 * by owner code so each owner appears once with its counts summed. The other constructor rebuilds
 * the same state from the JSON relay objects, and the JsonWorkInProgress getter turns the members
 * back into relay objects. WorkInProgressMember stores its four counts in one array, so a count
 * can be set either by property or by index.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Json;
using System.IO;

namespace lorrevia.com.UCS.Common
{
    // 実行中 担当者情報管理
    public class WorkInProgress
    {
        // 実行中の処理中担当者リスト
        public WorkInProgressMember[] WorkInProgressMembers { get; private set; }

        // 実行中の処理中ファイル総数
        public int Count { get { return this.MonitorCount + this.MailCount + this.WebHookCount + this.StatisticsCount; } }

        // 実行中の処理中監視ファイル総数
        public int MonitorCount { get; private set; }

        // 実行中の処理中メールファイル総数
        public int MailCount { get; private set; }

        // 実行中の処理中WebHookファイル総数
        public int WebHookCount { get; private set; }

        // 実行中の処理中集計情報ファイル総数
        public int StatisticsCount { get; private set; }

        // 自身をリレーションクラスの実態を含まない中継クラスにして返却
        public JsonWorkInProgress JsonWorkInProgress
        {
            // Only the per-member counts go into the relay object; the four totals are not
            // carried, and the setter recomputes them from the members.
            get
            {
                JsonWorkInProgress ret = new JsonWorkInProgress();
                ret.Members = new JsonWorkInProgressMember[this.WorkInProgressMembers.Length];
                for (int i = 0; i < this.WorkInProgressMembers.Length; ++i) ret.Members[i] = this.WorkInProgressMembers[i].JsonWorkInProgressMember;
                return ret;
            }
            private set
            {
                // The totals are reset first because the loop below adds into them.
                this.MonitorCount = 0;
                this.MailCount = 0;
                this.WebHookCount = 0;
                this.StatisticsCount = 0;

                List<WorkInProgressMember> memberList = new List<WorkInProgressMember>();

                // A null Members array throws NullReferenceException here; an empty array leaves
                // zero members and all totals at 0.
                foreach (JsonWorkInProgressMember json in value.Members)
                {
                    this.MonitorCount += json.MonitorCount;
                    this.MailCount += json.MailCount;
                    this.WebHookCount += json.WebHookCount;
                    this.StatisticsCount += json.StatisticsCount;

                    memberList.Add(new WorkInProgressMember(json));
                }

                this.WorkInProgressMembers = memberList.ToArray();
            }
        }

        // コンストラクタ / 中継クラスから自身を形成
        public WorkInProgress(JsonWorkInProgress inJsonWorkInProgress)
        {
            // Goes through the private setter, so the totals and member array come from the JSON
            // alone and no folder is scanned.
            this.JsonWorkInProgress = inJsonWorkInProgress;
        }

        // コンストラクタ / 実体から自身を形成
        public WorkInProgress()
        {
            //各ファイルの情報を使用して形成
            this.doGetProgressInfo();
        }

        // 作業中ファイル情報の取得
        private void doGetProgressInfo()
        {
            // Each file kind gets its own list so the merge steps below can combine them one kind
            // at a time.
            List<WorkInProgressMember> monitorMemberList = new List<WorkInProgressMember>();
            List<WorkInProgressMember> otherMemberList1 = new List<WorkInProgressMember>();
            List<WorkInProgressMember> otherMemberList2 = new List<WorkInProgressMember>();
            List<WorkInProgressMember> otherMemberList3 = new List<WorkInProgressMember>();

            //各フォルダ配下のOwnerCDフォルダから処理中ファイルを探索

            this.MonitorCount = this.doCheckMonitorFile(monitorMemberList);
            // The index passed (1, 2, 3) selects the matching m_Count slot, so mail counts land in
            // MailCount, WebHook counts in WebHookCount and so on.
            this.MailCount = this.doCheckOtherFile(otherMemberList1, 1, INISystem.MailFolderPath, ".ucsmail");
            this.WebHookCount = this.doCheckOtherFile(otherMemberList2, 2, INISystem.WebHookFolderPath, ".ucswebhook");
            // Statistics files are matched by the ".ucsmonitor" extension, but only in
            // StatisticsFolderPath, so they are counted apart from the pool queue files.
            this.StatisticsCount = this.doCheckOtherFile(otherMemberList3, 3, INISystem.StatisticsFolderPath, ".ucsmonitor");

            //情報を集めて一括処理
            using (ArrayMerge<WorkInProgressMember> procMerge = new ArrayMerge<WorkInProgressMember>(this.doCompareWorkInProgressMember, this.doMatch))
            {
                // The merges are chained: monitor plus mail first, then that result with WebHook,
                // then with statistics. The comparer and doMatch decide when two entries are the
                // same owner and how their counts combine.
                this.WorkInProgressMembers = procMerge.Exec(monitorMemberList.ToArray(), otherMemberList1.ToArray());
                this.WorkInProgressMembers = procMerge.Exec(this.WorkInProgressMembers, otherMemberList2.ToArray());
                this.WorkInProgressMembers = procMerge.Exec(this.WorkInProgressMembers, otherMemberList3.ToArray());
            }
        }

        // 担当者コードの比較
        private int doCompareWorkInProgressMember(WorkInProgressMember inX, WorkInProgressMember inY)
        {
            // The comparison ignores case, so folders named "a01" and "A01" count as the same
            // owner and their counts are summed.
            return string.Compare(inX.OwnerCD, inY.OwnerCD, true);
        }

        // 同一担当者の件数を合算
        private WorkInProgressMember doMatch(WorkInProgressMember inX, WorkInProgressMember inY)
        {
            // Adds into inX and returns it, so the first entry of a matched pair is changed in
            // place and carries the sum. For example, Monitor 2 plus Mail 1 gives Monitor 2, Mail
            // 1, Count 3.
            inX.MonitorCount += inY.MonitorCount;
            inX.MailCount += inY.MailCount;
            inX.WebHookCount += inY.WebHookCount;
            inX.StatisticsCount += inY.StatisticsCount;

            return inX;
        }

        // Poolフォルダ配下の処理中監視ファイル
        private int doCheckMonitorFile(List<WorkInProgressMember> inWorkInProgressMemberList)
        {
            // Returns the number of .ucsmonitor files across all owners and adds one member per
            // owner folder that has any.
            DirectoryInfo folderPath = new DirectoryInfo(INISystem.PoolFolderPath);

            //監視先フォルダが存在しない場合0
            if (folderPath.Exists == false) return 0;

            int retCount = 0;

            DirectoryInfo[] subFolders = FileControl.GetSortingFoldersByFolderName(folderPath);

            foreach (DirectoryInfo subFolder in subFolders)
            {
                //フォルダがOwnerCD形式かチェック
                string ownerCD;
                // Subfolders whose names fail the owner code check are skipped entirely.
                if (Code_OwnerCD.Check_All(subFolder.Name, out ownerCD) == Code_OwnerCD.CheckResultCode.OK)
                {
                    //一つ深いキューフォルダ
                    DirectoryInfo workPoolFolder = new DirectoryInfo(Path.Combine(subFolder.FullName, UCSEnvironments.PoolQueueFolderName));
                                                                                      
                    if (workPoolFolder.Exists)
                    {
                        FileInfo[] files = FileControl.GetFileInfosWithWildCard(workPoolFolder, "*.ucsmonitor");

                        // Owners with no files get no entry, so the merged list holds only owners
                        // that have pending work.
                        if (files.Length > 0)
                        {
                            //処理中のファイルが存在していたら加算
                            retCount += files.Length;

                            WorkInProgressMember add = new WorkInProgressMember(ownerCD);
                            add.MonitorCount += files.Length;
                            inWorkInProgressMemberList.Add(add);
                        }
                    }
                }
            }

            return retCount;
        }

        //監視ファイル以外の探索(メール,WebHook,集計情報)
        // inWorkInProgressMemberList : 追加先リスト
        // inCountIndex : 0 = monitor, 1 = mail, 2 = WebHook, 3 = statistics
        // inFileExtension : .ucsmonitor, .ucsmail, .ucswebhook, .ucsmonitor
        private int doCheckOtherFile(List<WorkInProgressMember> inWorkInProgressMemberList, int inCountIndex, string inFolderPath, string inFileExtension)
        {
            // Works like doCheckMonitorFile, but searches for files directly inside each owner
            // folder and writes the count into the slot given by inCountIndex.
            DirectoryInfo folderPath = new DirectoryInfo(inFolderPath);

            if (folderPath.Exists == false) return 0;
           
            int retCount = 0;

            DirectoryInfo[] subFolders = FileControl.GetSortingFoldersByFolderName(folderPath);
            
            foreach (DirectoryInfo subFolder in subFolders)
            {
                //フォルダがOwnerCD形式かチェック
                string ownerCD;
                if (Code_OwnerCD.Check_All(subFolder.Name, out ownerCD) == Code_OwnerCD.CheckResultCode.OK)
                {
                    // The wildcard is built from the extension, for example "*" + ".ucsmail" gives
                    // "*.ucsmail".
                    FileInfo[] files = FileControl.GetFileInfosWithWildCard(subFolder, "*" + inFileExtension);

                    if (files.Length > 0)
                    {
                        retCount += files.Length;

                        WorkInProgressMember add = new WorkInProgressMember(ownerCD);
                        // The member is new, so its slot starts at 0 and ends up equal to
                        // files.Length.
                        add[inCountIndex] += files.Length;
                        inWorkInProgressMemberList.Add(add);
                    }
                }
            }

            return retCount;
        }
    }

    //(担当者情報) 実行中の処理中担当者情報
    public class WorkInProgressMember
    {
        /// <summary>
        /// Slot order is 0 monitor, 1 mail, 2 WebHook, 3 statistics. The named properties and the
        /// indexer all read and write this one array.
        /// </summary>
        private int[] m_Count;

        // 担当者情報
        public string OwnerCD { get; private set; }

        // 総数
        public int Count { get { return this.MonitorCount + this.MailCount + this.WebHookCount + this.StatisticsCount; } }

        // 実行中の監視ファイル数
        public int MonitorCount { get { return this.m_Count[0]; } set { this.m_Count[0] = value; } }

        // 実行中のメールファイル数
        public int MailCount { get { return this.m_Count[1]; } set { this.m_Count[1] = value; } }

        // 実行中のWebHookファイル数
        public int WebHookCount { get { return this.m_Count[2]; } set { this.m_Count[2] = value; } }

        // 実行中の集計情報ファイル数
        public int StatisticsCount { get { return this.m_Count[3]; } set { this.m_Count[3] = value; } }

        // カウント型による整数にアクセスするインデクサー
        public int this[int inIndex] { get { return this.m_Count[inIndex]; } set { this.m_Count[inIndex] = value; } }

        // 自身をリレーションクラスの実態を含まない中継クラスにして返却
        public JsonWorkInProgressMember JsonWorkInProgressMember
        {
            get
            {
                // Creates a new relay object on each read, holding a snapshot of the current
                // counts.
                return new JsonWorkInProgressMember() { OwnerCD = this.OwnerCD, MonitorCount = this.MonitorCount, MailCount = this.MailCount, WebHookCount = this.WebHookCount, StatisticsCount = this.StatisticsCount };
            }
            private set
            {
                this.OwnerCD = value.OwnerCD;
                // The array must be allocated before the count setters below, since each of them
                // writes into m_Count.
                this.m_Count = new int[4];
                this.MonitorCount = value.MonitorCount;
                this.MailCount = value.MailCount;
                this.WebHookCount = value.WebHookCount;
                this.StatisticsCount = value.StatisticsCount;
            }
        }

        // コンストラクタ / 新しい実体
        public WorkInProgressMember(string inOwnerCD)
        {
            this.OwnerCD = inOwnerCD;
            // Allocated before the count properties are assigned; otherwise those setters would
            // write into a null array.
            this.m_Count = new int[4];
            this.MonitorCount = 0;
            this.MailCount = 0;
            this.WebHookCount = 0;
            this.StatisticsCount = 0;
        }

        // コンストラクタ / 中継クラスから自身を形成
        public WorkInProgressMember(JsonWorkInProgressMember inJsonWorkInProgressMember)
        {
            this.JsonWorkInProgressMember = inJsonWorkInProgressMember;
        }
    }
}
