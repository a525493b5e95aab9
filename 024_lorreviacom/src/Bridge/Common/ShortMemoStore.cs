/*
 * Holds short memos under a fixed application name and one owner ID derived from the bridge system
 * code. Each save sets the memo to expire five minutes later.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    // ショートメモストア
    public class ShortMemoStore : MemoStoreBase
    {
        const string c_AppName = "BRGWebForm/ShortMemoStore";

        // セーブする場合のオーナーID
        private static string s_SaveOwnerID = null;

        // セーブする場合のオーナーID
        public static string SaveOwnerID
        {
            get
            {
                // The owner ID is resolved on first use and then shared by all instances.
                if (s_SaveOwnerID == null)
                    s_SaveOwnerID = Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD);

                return s_SaveOwnerID;
            }
        }

        // 新しいストアの生成
        public ShortMemoStore()
            : base(c_AppName, SaveOwnerID, UseTypeCode.DIRMemoStore)
        {
        }


        // 保存してあるストアを復元
        public ShortMemoStore(string inMemoID)
            : base(c_AppName, SaveOwnerID, UseTypeCode.DIRMemoStore, inMemoID)
        {
        }

        // ここで、Expiretimeを設定してセーブ
        public override void Save()
        {
            // The expiry is recomputed on every save: a save at 10:00 UTC expires at 10:05, and
            // saving again extends it.
            ExpireTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddMinutes(5));
            base.Save();
        }
    }
}
