/*
 * Turns comma-separated configuration lines into three settings objects: a sales node type group,
 * an owner attribute and a shared database group. Each constructor parses its line with the Bridge
 * CSV reader in Plain style. It validates every item in order and throws a UserException naming
 * the first bad field, so an object is only ever built from a line that passed every check. The
 * owner attribute keeps only the codes of its shared database group and node type group. It
 * fetches the matching objects from the INISystemValues singleton the first time they are read.
 * The static Compare methods order instances by code without regard to case, and their signature
 * fits a Comparison delegate for sorting.
 */
namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 拠点ノード種類グループ初期化
    /// </summary>
    public class INISalesNodeTypeGroup
    {
        /// <summary>
        /// 拠点ノード種類グループコード
        /// </summary>
        private string m_SalesNodeTypeGroupCD;
        /// <summary>
        /// 拠点ノード種類グループコード
        /// </summary>
        public string SalesNodeTypeGroupCD { get => m_SalesNodeTypeGroupCD; }

        /// <summary>
        /// 許可拠点ノード種類コードリスト
        /// </summary>
        private AllowSalesNodeTypeCode[] m_AllowSalesNodeTypes;
        /// <summary>
        /// 許可拠点ノード種類コードリスト
        /// </summary>
        public AllowSalesNodeTypeCode[] AllowSalesNodeTypes { get => m_AllowSalesNodeTypes; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inCSVString">初期化CSV</param>
        public INISalesNodeTypeGroup(string inCSVString)
        {
            // The line must hold exactly two items: the group code, then the list of allowed node
            // types.
            lorrevia.com.Bridge.Common.CSV
                w_CSV = new lorrevia.com.Bridge.Common.CSV(inCSVString, Bridge.Common.CSV.StringStyle.Plain);
            if (w_CSV.Items.Length != 2)
                throw new Bridge.Common.UserException("SalesNodeTypeGroup CSV Invalid : ItemCount");

            // Check writes the validated code straight into the field through its out parameter.
            // Any result other than OK aborts construction, and the message carries both the raw
            // item and the result code.
            lorrevia.com.Bridge.Common.Code_SalesNodeTypeGroupCD.CheckResultCode
                w_ResultCode = lorrevia.com.Bridge.Common.Code_SalesNodeTypeGroupCD.Check(w_CSV[0], out m_SalesNodeTypeGroupCD);
            if (w_ResultCode != Bridge.Common.Code_SalesNodeTypeGroupCD.CheckResultCode.OK)
                throw new Bridge.Common.UserException("SalesNodeTypeGroup CSV Invalid : SalesNodeTypeGroupCD Error " + w_CSV[0] + " " + w_ResultCode.ToString());

            // The split drops empty entries, so "1;;2;" gives two entries, and an empty second
            // item gives a zero-length array rather than an error.
            string[] w_AllowSalesNodeTypeStrings = w_CSV[1].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            m_AllowSalesNodeTypes = new AllowSalesNodeTypeCode[w_AllowSalesNodeTypeStrings.Length];
            for (int i = 0; i < w_AllowSalesNodeTypeStrings.Length; i++)
            {
                // Each entry is parsed into its own slot of the result array, and the first entry
                // that fails ends construction with that entry in the message.
                if (lorrevia.com.Bridge.Common.EnumMethod.TryParse_Number<AllowSalesNodeTypeCode>(w_AllowSalesNodeTypeStrings[i], out m_AllowSalesNodeTypes[i]) == false)
                    throw new Bridge.Common.UserException("SalesNodeTypeGroup CSV Invalid : AllowSalesNodeType Error " + w_AllowSalesNodeTypeStrings[i]);
            }
        }
    }

    /// <summary>
    /// オーナー属性初期化
    /// </summary>
    public class INIOwnerAttribute
    {
        /// <summary>
        /// オーナー属性コード
        /// </summary>
        private string m_OwnerAttributeCD;
        /// <summary>
        /// オーナー属性コード
        /// </summary>
        public string OwnerAttributeCD { get => m_OwnerAttributeCD; }

        /// <summary>
        /// 共有データベースグループコード
        /// </summary>
        private string m_SharedDBGroupCD;
        /// <summary>
        /// 共有データベースグループコード
        /// </summary>
        public string SharedDBGroupCD { get => m_SharedDBGroupCD; }

        /// <summary>
        /// 共有データベースグループ設定
        /// </summary>
        private INISharedDBGroup m_INISharedDBGroup;
        /// <summary>
        /// 共有データベースグループ設定
        /// </summary>
        public INISharedDBGroup INISharedDBGroup
        {
            get
            {
                // The lookup runs on the first read and the result is cached. If the lookup
                // returns null, the field stays null and the lookup runs again on every later
                // read.
                if (m_INISharedDBGroup == null)
                {
                    // The result comes from whatever the INISystemValues instance holds for
                    // SharedDBGroupCD at the moment of the first read.
                    INISystemValues w_INISystemValues = INISystemValues.GetInstance();
                    m_INISharedDBGroup = w_INISystemValues.GetINISharedDBGroup(SharedDBGroupCD);
                }

                return m_INISharedDBGroup;
            }
        }

        /// <summary>
        /// 拠点ノード種類グループコード
        /// </summary>
        private string m_SalesNodeTypeGroupCD;
        /// <summary>
        /// 拠点ノード種類グループコード
        /// </summary>
        public string SalesNodeTypeGroupCD { get => m_SalesNodeTypeGroupCD; }

        /// <summary>
        /// 拠点ノード種類グループ設定
        /// </summary>
        private INISalesNodeTypeGroup m_INISalesNodeTypeGroup;
        /// <summary>
        /// 拠点ノード種類グループ設定
        /// </summary>
        public INISalesNodeTypeGroup INISalesNodeTypeGroup
        {
            get
            {
                // Same lazy pattern as INISharedDBGroup: look up by SalesNodeTypeGroupCD on first
                // read, cache the result, and retry while it is null.
                if (m_INISalesNodeTypeGroup == null)
                {
                    INISystemValues w_INISystemValues = INISystemValues.GetInstance();
                    m_INISalesNodeTypeGroup = w_INISystemValues.GetINISalesNodeTypeGroup(SalesNodeTypeGroupCD);
                }

                return m_INISalesNodeTypeGroup;
            }
        }

        /// <summary>
        /// API 使用可
        /// </summary>
        private bool m_AllowAPI;
        /// <summary>
        /// API 使用可
        /// </summary>
        public bool AllowAPI { get => m_AllowAPI; }

        /// <summary>
        /// 画面情報取得 使用可
        /// </summary>
        private bool m_AllowExtensionData;
        /// <summary>
        /// 画面情報取得 使用可
        /// </summary>
        public bool AllowExtensionData { get => m_AllowExtensionData; }

        /// <summary>
        /// カスタム監視 使用可
        /// </summary>
        private bool m_AllowCustomWatch;
        /// <summary>
        /// カスタム監視 使用可
        /// </summary>
        public bool AllowCustomWatch { get => m_AllowCustomWatch; }

        /// <summary>
        /// 拠点ノードLAN監視監視 使用可
        /// </summary>
        private bool m_AllowLocalLANWatch;
        /// <summary>
        /// 拠点ノードLAN監視監視 使用可
        /// </summary>
        public bool AllowLocalLANWatch { get => m_AllowLocalLANWatch; }

        /// <summary>
        /// 詳細統計情報 使用可
        /// </summary>
        private bool m_AllowStatistics;
        /// <summary>
        /// 詳細統計情報 使用可
        /// </summary>
        public bool AllowStatistics { get => m_AllowStatistics; }

        /// <summary>
        /// 電話番号管理 使用可
        /// </summary>
        private bool m_AllowPhoneEntry;
        /// <summary>
        /// 電話番号管理 使用可
        /// </summary>
        public bool AllowPhoneEntry { get => m_AllowPhoneEntry; }

        /// <summary>
        /// SMS 使用可
        /// </summary>
        private bool m_AllowSMS;
        /// <summary>
        /// SMS 使用可
        /// </summary>
        public bool AllowSMS { get => m_AllowSMS; }

        /// <summary>
        /// 通知電話 使用可
        /// </summary>
        private bool m_AllowCallPhone;
        /// <summary>
        /// 通知電話 使用可
        /// </summary>
        public bool AllowCallPhone { get => m_AllowCallPhone; }

        /// <summary>
        /// 通知電話(自動エスカレーション対象) 使用可
        /// </summary>
        private bool m_AllowCallPhone_Automatic;
        /// <summary>
        /// 通知電話(自動エスカレーション対象) 使用可
        /// </summary>
        public bool AllowCallPhone_Automatic { get => m_AllowCallPhone_Automatic; }

        /// <summary>
        /// 通知電話(手動エスカレーション対象) 使用可
        /// </summary>
        private bool m_AllowCallPhone_Manual;
        /// <summary>
        /// 通知電話(手動エスカレーション対象) 使用可
        /// </summary>
        public bool AllowCallPhone_Manual { get => m_AllowCallPhone_Manual; }

        /// <summary>
        /// TCPポート監視 使用可
        /// </summary>
        private bool m_AllowTCPPortWatch;
        /// <summary>
        /// TCPポート監視 使用可
        /// </summary>
        public bool AllowTCPPortWatch { get => m_AllowTCPPortWatch; }

        /// <summary>
        /// コントロールエージェント監視情報 使用可
        /// </summary>
        private bool m_UseControlAgentWatch;
        /// <summary>
        /// コントロールエージェント監視情報 使用可
        /// </summary>
        public bool UseControlAgentWatch { get => m_UseControlAgentWatch; }

        /// <summary>
        /// コントロールエージェント監視情報のエンドポイント別使用 使用可
        /// </summary>
        private bool m_UseControlEndpointSeparate;
        /// <summary>
        /// コントロールエージェント監視情報のエンドポイント別使用 使用可
        /// </summary>
        public bool UseControlEndpointSeparate { get => m_UseControlEndpointSeparate; }

        /// <summary>
        /// コントロールエージェントの電話通知先のノード別使用 使用可
        /// </summary>
        private bool m_UseControlCallPhoneNode;
        /// <summary>
        /// コントロールエージェントの電話通知先のノード別使用 使用可
        /// </summary>
        public bool UseControlCallPhoneNode { get => m_UseControlCallPhoneNode; }

        /// <summary>
        /// 通知電話(電話番号周期収集対象) 使用可
        /// </summary>
        private bool m_AllowCallPhone_Automatic_PhoneEntry;
        /// <summary>
        /// 通知電話(電話番号周期収集対象) 使用可
        /// </summary>
        public bool AllowCallPhone_Automatic_PhoneEntry { get => m_AllowCallPhone_Automatic_PhoneEntry; }

        /// <summary>
        /// DTS(Dynamic Test for SMS) 使用可
        /// </summary>
        private bool m_AllowDTS;
        public bool AllowDTS { get => m_AllowDTS; }


        /// <summary>
        /// 2段階認証 使用可
        /// </summary>
        private bool m_AllowTwoFactorAuth;
        /// <summary>
        /// 2段階認証 使用可
        /// </summary>
        public bool AllowTwoFactorAuth { get => m_AllowTwoFactorAuth; }

        /// <summary>
        /// ブラウザダウンロード 使用可
        /// </summary>
        private bool m_AllowBrowserDownload;
        /// <summary>
        /// ブラウザダウンロード 使用可
        /// </summary>
        public bool AllowBrowserDownload { get => m_AllowBrowserDownload; }

        /// <summary>
        /// WebHook連携 使用可
        /// </summary>
        private bool m_AllowWebHookRelation;
        /// <summary>
        /// WebHook連携 使用可
        /// </summary>
        public bool AllowWebHookRelation { get => m_AllowWebHookRelation; }

        /// <summary>
        /// ログ管理4.0 使用可
        /// </summary>
        private bool m_AllowLB4;
        /// <summary>
        /// ログ管理4.0 使用可
        /// </summary>
        public bool AllowLB4 { get => m_AllowLB4; }

        /// <summary>
        /// ログ管理4.0 プライベートライブラリ最大割当サイズ[MB]
        /// </summary>
        private int m_LB4_PrivateLIB_MaximumMB;
        /// <summary>
        /// ログ管理4.0 プライベートライブラリ最大割当サイズ[MB]
        /// </summary>
        public int LB4_PrivateLIB_MaximumMB { get => m_LB4_PrivateLIB_MaximumMB; }

        /// <summary>
        /// ログ管理4.0 プライベートライブラリ最大割当サイズ[バイト]
        /// </summary>
        private long m_LB4_PrivateLIB_MaximumBytes;
        /// <summary>
        /// ログ管理4.0 プライベートライブラリ最大割当サイズ[バイト]
        /// </summary>
        public long LB4_PrivateLIB_MaximumBytes { get => m_LB4_PrivateLIB_MaximumBytes; }

        /// <summary>
        /// オーナー属性初期化
        /// </summary>
        /// <param name="inCSVString">初期化CSV</param>
        public INIOwnerAttribute(string inCSVString)
        {
            // The column layout is owner attribute code, shared DB group code, an optional node
            // type group code, five required flags, then optional trailing columns. Each trailing
            // column has its own default.
            lorrevia.com.Bridge.Common.CSV
                w_CSV = new lorrevia.com.Bridge.Common.CSV(inCSVString, Bridge.Common.CSV.StringStyle.Plain);
            // Seven items is the shortest valid line: the two codes plus the five required flags.
            if (w_CSV.Items.Length < 7)
                throw new Bridge.Common.UserException("OwnerAttribute CSV Invalid : ItemCount");

            int w_NextIndex;

            // The item count alone decides the layout. With exactly 7 items there is no group
            // column: the group becomes "Default" and the flags start at item 2. With 8 or more
            // items, item 2 is always taken as the node type group code and the flags start at
            // item 3.
            if (w_CSV.Items.Length == 7)
            {
                m_SalesNodeTypeGroupCD = "Default";
                // w_NextIndex is the index of the first flag, and every later field is addressed
                // relative to it, so both layouts share the code below.
                w_NextIndex = 2;
            }
            else
            {
                lorrevia.com.Bridge.Common.Code_SalesNodeTypeGroupCD.CheckResultCode
                    w_SalesNodeTypeGroupResultCode = lorrevia.com.Bridge.Common.Code_SalesNodeTypeGroupCD.Check(w_CSV[2], out m_SalesNodeTypeGroupCD);
                if (w_SalesNodeTypeGroupResultCode != Bridge.Common.Code_SalesNodeTypeGroupCD.CheckResultCode.OK)
                    throw new Bridge.Common.UserException("OwnerAttribute CSV Invalid : SalesNodeTypeGroupCD Error " + w_CSV[2] + " " + w_SalesNodeTypeGroupResultCode.ToString());

                w_NextIndex = 3;
            }

            // The node type group code is checked before the owner attribute code. When both are
            // bad, the group error is the one reported.
            lorrevia.com.Bridge.Common.Code_OwnerAttributeCD.CheckResultCode
                w_OwnerAttributeResultCode = lorrevia.com.Bridge.Common.Code_OwnerAttributeCD.Check(w_CSV[0], out m_OwnerAttributeCD);
            if (w_OwnerAttributeResultCode != Bridge.Common.Code_OwnerAttributeCD.CheckResultCode.OK)
                throw new Bridge.Common.UserException("OwnerAttribute CSV Invalid : OwnerAttributeCD Error " + w_CSV[0] + " " + w_OwnerAttributeResultCode.ToString());
            lorrevia.com.Bridge.Common.Code_SharedDBGroupCD.CheckResultCode
                w_SharedDBGroupResultCode = lorrevia.com.Bridge.Common.Code_SharedDBGroupCD.Check(w_CSV[1], out m_SharedDBGroupCD);
            if (w_SharedDBGroupResultCode != Bridge.Common.Code_SharedDBGroupCD.CheckResultCode.OK)
                throw new Bridge.Common.UserException("OwnerAttribute CSV Invalid : SharedDBGroupCD Error " + w_CSV[1] + " " + w_SharedDBGroupResultCode.ToString());

            // The first five flags pass no default, so an empty or missing value throws instead of
            // falling back.
            m_AllowAPI = doGetBool(w_CSV, w_NextIndex + 0, "AllowAPI");
            m_AllowExtensionData = doGetBool(w_CSV, w_NextIndex + 1, "AllowExtensionData");
            m_AllowCustomWatch = doGetBool(w_CSV, w_NextIndex + 2, "AllowCustomWatch");
            m_AllowLocalLANWatch = doGetBool(w_CSV, w_NextIndex + 3, "AllowLocalLANWatch");
            m_AllowStatistics = doGetBool(w_CSV, w_NextIndex + 4, "AllowStatistics");

            // The five phone and SMS fields are read as one block, gated only on whether the item
            // at w_NextIndex+5 exists. Example: 8 items with a group code gives w_NextIndex 3, and
            // 8 > 8 is false, so all five stay false.
            if (w_CSV.Items.Length > (w_NextIndex + 5))
            {
                // Inside the block each value may be empty, and an empty value becomes false.
                m_AllowPhoneEntry = doGetBool(w_CSV, w_NextIndex + 5, "AllowPhoneEntry", false);
                m_AllowSMS = doGetBool(w_CSV, w_NextIndex + 6, "AllowSMS", false);

                m_AllowCallPhone = doGetBool(w_CSV, w_NextIndex + 7, "AllowCallPhone", false);
                m_AllowCallPhone_Automatic = doGetBool(w_CSV, w_NextIndex + 8, "AllowCallPhone_Automatic", false);
                m_AllowCallPhone_Manual = doGetBool(w_CSV, w_NextIndex + 9, "AllowCallPhone_Manual", false);
            }
            else
            {
                m_AllowPhoneEntry = false;
                m_AllowSMS = false;

                m_AllowCallPhone = false;
                m_AllowCallPhone_Automatic = false;
                m_AllowCallPhone_Manual = false;
            }

            // From here on each trailing column has its own length test. A line that stops early
            // leaves every later field at its default instead of failing.
            if (w_CSV.Items.Length > (w_NextIndex + 10))
                m_AllowTCPPortWatch = doGetBool(w_CSV, w_NextIndex + 10, "AllowTCPPortWatch", false);
            else
                m_AllowTCPPortWatch = false;

            // The three control agent fields form one block: whether they are read depends only on
            // the item at w_NextIndex+11.
            if (w_CSV.Items.Length > (w_NextIndex + 11))
            {
                m_UseControlAgentWatch = doGetBool(w_CSV, w_NextIndex + 11, "UseControlAgentWatch", false);
                m_UseControlEndpointSeparate = doGetBool(w_CSV, w_NextIndex + 12, "UseControlEndpointSeparate", false);
                m_UseControlCallPhoneNode = doGetBool(w_CSV, w_NextIndex + 13, "UseControlCallPhoneNode", false);
            }
            else
            {
                m_UseControlAgentWatch = false;
                m_UseControlEndpointSeparate = false;
                m_UseControlCallPhoneNode = false;
            }

            if (w_CSV.Items.Length > (w_NextIndex + 14))
                m_AllowCallPhone_Automatic_PhoneEntry = doGetBool(w_CSV, w_NextIndex + 14, "AllowCallPhone_Automatic_PhoneEntry", false);
            else
                m_AllowCallPhone_Automatic_PhoneEntry = false;

            if (w_CSV.Items.Length > (w_NextIndex + 15))
                m_AllowDTS = doGetBool(w_CSV, w_NextIndex + 15, "AllowDTS", false);
            else
                m_AllowDTS = false;

            if (w_CSV.Items.Length > (w_NextIndex + 16))
                m_AllowTwoFactorAuth = doGetBool(w_CSV, w_NextIndex + 16, "AllowTwoFactorAuth", false);
            else
                m_AllowTwoFactorAuth = false;

            if (w_CSV.Items.Length > (w_NextIndex + 17))
                m_AllowBrowserDownload = doGetBool(w_CSV, w_NextIndex + 17, "AllowBrowserDownload", false);
            else
                m_AllowBrowserDownload = false;

            if (w_CSV.Items.Length > (w_NextIndex + 18))
                m_AllowWebHookRelation = doGetBool(w_CSV, w_NextIndex + 18, "AllowWebHookRelation", false);
            else
                m_AllowWebHookRelation = false;

            if (w_CSV.Items.Length > (w_NextIndex + 19))
                m_AllowLB4 = doGetBool(w_CSV, w_NextIndex + 19, "AllowLB4", false);
            else
                m_AllowLB4 = false;

            // The size in MB defaults to 2048 when the column is absent or empty.
            if (w_CSV.Items.Length > (w_NextIndex + 20))
                m_LB4_PrivateLIB_MaximumMB = doGetInt(w_CSV, w_NextIndex + 20, "LB4_PrivateLIB_MaximumMB", 2048);
            else
                m_LB4_PrivateLIB_MaximumMB = 2048;

            // The value is copied into the long field before multiplying, so the arithmetic runs
            // in 64 bits. The default 2048 * 1024 * 1024 gives 2,147,483,648, which is one more
            // than int can hold.
            m_LB4_PrivateLIB_MaximumBytes = m_LB4_PrivateLIB_MaximumMB;
            m_LB4_PrivateLIB_MaximumBytes = m_LB4_PrivateLIB_MaximumBytes * 1024 * 1024;
        }

        /// <summary>
        /// Reads one flag: trim it, then fall back to inDefault when empty, or throw if no default
        /// was given. Otherwise the value must satisfy bool.TryParse, which accepts "true" or
        /// "false" in any case but rejects "1" or "yes".
        /// </summary>
        private bool doGetBool(lorrevia.com.Bridge.Common.CSV inCSV, int inIndex, string inKeyword, bool? inDefault = null)
        {
            string w_TailString = inCSV[inIndex].Trim();
            if (string.IsNullOrEmpty(w_TailString))
            {
                if (inDefault.HasValue == false)
                    throw new Bridge.Common.UserException(string.Format("OwnerAttribute CSV Empty : {0}", inKeyword));

                return inDefault.Value;
            }

            bool w_Result;
            if (bool.TryParse(w_TailString, out w_Result) == false)
                throw new Bridge.Common.UserException(string.Format("OwnerAttribute CSV Invalid : {0} Error {1}", inKeyword, w_TailString));

            return w_Result;
        }

        /// <summary>
        /// Same pattern as doGetBool, using int.TryParse. An empty value yields inDefault or
        /// throws, and anything non-numeric throws with the keyword and the text.
        /// </summary>
        private int doGetInt(lorrevia.com.Bridge.Common.CSV inCSV, int inIndex, string inKeyword, int? inDefault = null)
        {
            string w_TailString = inCSV[inIndex].Trim();
            if (string.IsNullOrEmpty(w_TailString))
            {
                if (inDefault.HasValue == false)
                    throw new Bridge.Common.UserException(string.Format("OwnerAttribute CSV Empty : {0}", inKeyword));

                return inDefault.Value;
            }

            int w_Result;
            if (int.TryParse(w_TailString, out w_Result) == false)
                throw new Bridge.Common.UserException(string.Format("OwnerAttribute CSV Invalid : {0} Error {1}", inKeyword, w_TailString));

            return w_Result;
        }

        /// <summary>
        /// string.Compare with ignoreCase true compares the codes case-insensitively under the
        /// current culture, so "abc" and "ABC" sort as equal.
        /// </summary>
        public static int Compare(INIOwnerAttribute inX, INIOwnerAttribute inY)
        {
            return string.Compare(inX.OwnerAttributeCD, inY.OwnerAttributeCD, true);
        }
    }

    /// <summary>
    /// 共有データベースグループ初期化
    /// </summary>
    public class INISharedDBGroup
    {
        /// <summary>
        /// 共有データベースグループコード
        /// </summary>
        private string m_SharedDBGroupCD;
        /// <summary>
        /// 共有データベースグループコード
        /// </summary>
        public string SharedDBGroupCD { get => m_SharedDBGroupCD; }

        /// <summary>
        /// 最大オーナー数
        /// </summary>
        private int m_MaximumOwnerCount;
        /// <summary>
        /// 最大オーナー数
        /// </summary>
        public int MaximumOwnerCount { get => m_MaximumOwnerCount; }

        /// <summary>
        /// 空き容量最小値(MB)
        /// </summary>
        private int m_LimitFreeSpaceMB;
        /// <summary>
        /// 空き容量最小値(MB)
        /// </summary>
        public int LimitFreeSpaceMB { get => m_LimitFreeSpaceMB; }

        /// <summary>
        /// 空き容量最小値(Byte)
        /// </summary>
        public long LimitFreeSpaceBytes
        {
            // The byte value is not stored. It is recomputed from LimitFreeSpaceMB through
            // FileControl.GetFileSize on every read.
            get
            {
                return lorrevia.com.Bridge.Common.FileControl.GetFileSize(LimitFreeSpaceMB, Bridge.Common.FileControl.SizeUnit.MB);
            }
        }

        /// <summary>
        /// 共有データベース名
        /// </summary>
        private string[] m_SharedDBCDs;
        /// <summary>
        /// 共有データベース名
        /// </summary>
        public string[] SharedDBCDs { get => m_SharedDBCDs; }

        /// <summary>
        /// 共有データベースグループ初期化
        /// </summary>
        /// <param name="inCSVString">初期化CSV</param>
        public INISharedDBGroup(string inCSVString)
        {
            lorrevia.com.Bridge.Common.CSV
                w_CSV = new lorrevia.com.Bridge.Common.CSV(inCSVString, Bridge.Common.CSV.StringStyle.Plain);
            // The line must hold exactly four items: group code, maximum owner count, minimum free
            // space in MB, and the list of shared database codes.
            if (w_CSV.Items.Length != 4)
                throw new Bridge.Common.UserException("SharedDBGroup CSV Invalid : ItemCount");

            lorrevia.com.Bridge.Common.Code_SharedDBGroupCD.CheckResultCode
                w_ResultCode = lorrevia.com.Bridge.Common.Code_SharedDBGroupCD.Check(w_CSV[0], out m_SharedDBGroupCD);
            if (w_ResultCode != Bridge.Common.Code_SharedDBGroupCD.CheckResultCode.OK)
                throw new Bridge.Common.UserException("SharedDBGroup CSV Invalid : SharedDBGroupCD Error " + w_CSV[0] + " " + w_ResultCode.ToString());

            // Both numbers are parsed with int.TryParse on the raw item. A value that is not a
            // valid int ends construction with the item in the message.
            if (int.TryParse(w_CSV[1], out m_MaximumOwnerCount) == false)
                throw new Bridge.Common.UserException("SharedDBGroup CSV Invalid : MaximumOwnerCount Error " + w_CSV[1]);

            if (int.TryParse(w_CSV[2], out m_LimitFreeSpaceMB) == false)
                throw new Bridge.Common.UserException("SharedDBGroup CSV Invalid : LimitFreeSpaceMB Error " + w_CSV[2]);

            // Empty entries are dropped, so a trailing ";" is harmless and an empty fourth item
            // yields an empty array.
            string[] w_SharedDBCDStrings = w_CSV[3].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            m_SharedDBCDs = new string[w_SharedDBCDStrings.Length];
            for (int i = 0; i < w_SharedDBCDStrings.Length; i++)
            {
                string w_SharedDBCD;
                // Each code goes through Code_SharedDBCD.Check, and the checked output value, not
                // the raw entry, is what gets stored.
                lorrevia.com.Bridge.Common.Code_SharedDBCD.CheckResultCode
                    w_SharedDBCDResultCode = lorrevia.com.Bridge.Common.Code_SharedDBCD.Check(w_SharedDBCDStrings[i], out w_SharedDBCD);
                if (w_SharedDBCDResultCode != Bridge.Common.Code_SharedDBCD.CheckResultCode.OK)
                    throw new Bridge.Common.UserException("SharedDBGroup CSV Invalid : SharedDBCD Error " + w_SharedDBCDStrings[i] + " " + w_SharedDBCDResultCode.ToString());

                m_SharedDBCDs[i] = w_SharedDBCD;
            }
        }

        /// <summary>
        /// Orders groups by SharedDBGroupCD using the same case-insensitive comparison as
        /// INIOwnerAttribute.Compare.
        /// </summary>
        public static int Compare(INISharedDBGroup inX, INISharedDBGroup inY)
        {
            return string.Compare(inX.SharedDBGroupCD, inY.SharedDBGroupCD, true);
        }
    }
}
