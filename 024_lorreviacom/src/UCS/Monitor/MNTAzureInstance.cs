/*
 * Holds one monitoring result for an Azure role's instances, stored as positional string fields in
 * a BSTRX after the base fields. One constructor takes the values and declares a layout of
 * NewestVersionBaseItemCount + 7 items; the other parses an existing BSTRX, and SetItem writes the
 * fields back to the same positions. Offsets from BaseItemCount are: +0 hosted service name, +1
 * role name, +2 slot type as an integer, +3 current count, +4 ready count, +5 error instances, +6
 * warning instances. Each instance list is a nested BSTRX whose items are the EncodeString of each
 * info. GetAlterStrings supplies the placeholder values for the message templates.
 */
namespace lorrevia.com.UCS.Monitor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.UCS.Common;

    /// <summary>
    /// Azureインスタンスの監視結果を表すクラスです。
    /// </summary>
    public class MNTAzureInstance : MNTBase
    {
        /// <summary>
        /// Azureハーストサービス名を格納します
        /// </summary>
        string m_HostedServiceName = null;

        /// <summary>
        /// Azureロール名を格納します
        /// </summary>
        string m_RoleName = null;

        /// <summary>
        /// Azureデプロイメントスロットタイプを格納します
        /// </summary>
        AzureDeploymentSlotTypeCode m_AzureDeploymentSlotType;

        /// <summary>
        /// 現在Azureインスタンス数を格納します
        /// </summary>
        int m_CurrentInstanceNumber = 0;

        /// <summary>
        /// Readyなインスタンス数を格納します
        /// </summary>
        int m_ReadyInstanceNumber = 0;

        /// <summary>
        /// Azureインスタンス情報List（エラー）を格納します
        /// </summary>
        MNTAzureInstanceInfo[] m_MNTAzureInstanceErrorInfos = null;

        /// <summary>
        /// Azureインスタンス情報List（警告）を格納します
        /// </summary>
        MNTAzureInstanceInfo[] m_MNTAzureInstanceWarningInfos = null;

        /// <summary>
        /// Azureハーストサービス名を取得します。
        /// </summary>
        public string HostedServiceName
        {
            get { return m_HostedServiceName; }
        }

        /// <summary>
        /// Azureロール名を取得します。
        /// </summary>
        public string RoleName
        {
            get { return m_RoleName; }
        }

        /// <summary>
        /// Azureデプロイメントスロットタイプを取得です。
        /// </summary>
        public AzureDeploymentSlotTypeCode AzureDeploymentSlotType
        {
            get { return m_AzureDeploymentSlotType; }
        }

        /// <summary>
        /// 現在Azureインスタンス数を取得です。
        /// </summary>
        public int CurrentInstanceNumber
        {
            get { return m_CurrentInstanceNumber; }
        }

        /// <summary>
        /// Readyなインスタンス数を取得です。
        /// </summary>
        public int ReadyInstanceNumber
        {
            get { return m_ReadyInstanceNumber; }
        }

        /// <summary>
        /// Azureインスタンス情報List（エラー）を取得です。
        /// </summary>
        public MNTAzureInstanceInfo[] MNTAzureInstanceErrorInfos
        {
            get { return m_MNTAzureInstanceErrorInfos; }
        }

        /// <summary>
        /// Azureインスタンス情報List（警告）を取得です。
        /// </summary>
        public MNTAzureInstanceInfo[] MNTAzureInstanceWarningInfos
        {
            get { return m_MNTAzureInstanceWarningInfos; }
        }

        /// <summary>
        /// Azureインスタンスの監視結果オブジェクトを作成します。
        /// </summary>
        /// <param name="inWatcherType">監視実対処のView画面パターンを識別（A固定、B可変）</param>
        /// <param name="inOwnerID">監視対象オブジェクトのID</param>
        /// <param name="inOwnerCD">監視対象オブジェクトのCD</param>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inHostedServiceName">Azureハーストサービス名</param>
        /// <param name="inRoleName">Azureロール名</param>
        /// <param name="inAzureDeploymentSlotType">Azureデプロイメントスロットタイプ</param>
        /// <param name="inCurrentInstanceNumber">現在Azureインスタンス数</param>
        /// <param name="inReadyInstanceNumber">Readyなインスタンス数</param>
        /// <param name="inMNTAzureInstanceErrorInfos">Azureインスタンス情報List（エラー）</param>
        /// <param name="inMNTAzureInstanceWarningInfos">Azureインスタンス情報List（警告）</param>
        public MNTAzureInstance(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID
            , string inHostedServiceName, string inRoleName, AzureDeploymentSlotTypeCode inAzureDeploymentSlotType
            , int inCurrentInstanceNumber, int inReadyInstanceNumber, MNTAzureInstanceInfo[] inMNTAzureInstanceErrorInfos, MNTAzureInstanceInfo[] inMNTAzureInstanceWarningInfos)
            : base(MonitorRecTypeCode.AzureInstance, inWatcherType, NewestVersionBaseItemCount + 7
                , inOwnerID, inOwnerCD, inNodeID, null)
        {
            m_HostedServiceName = inHostedServiceName;
            m_RoleName = inRoleName;
            m_AzureDeploymentSlotType = inAzureDeploymentSlotType;
            m_CurrentInstanceNumber = inCurrentInstanceNumber;
            m_ReadyInstanceNumber = inReadyInstanceNumber;
            // The arrays are stored as given, and SetItem, doGetPlainString and GetAlterStrings
            // all read .Length, so both must be non-null.
            m_MNTAzureInstanceErrorInfos = inMNTAzureInstanceErrorInfos;
            m_MNTAzureInstanceWarningInfos = inMNTAzureInstanceWarningInfos;
        }

        /// <summary>
        /// Azureインスタンスの監視結果のBSTRXオブジェクトからAzureインスタンスの監視結果オブジェクトを作成します。
        /// </summary>
        /// <param name="inBSTRX">Azureインスタンスの監視結果のBSTRXオブジェクト</param>
        public MNTAzureInstance(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            m_HostedServiceName = BSTRX[BaseItemCount];
            m_RoleName = BSTRX[BaseItemCount + 1];
            // The slot type is stored as its integer value; int.Parse throws on text that is not a
            // number, and the enum cast accepts any integer, even one that names no member.
            m_AzureDeploymentSlotType = (AzureDeploymentSlotTypeCode)int.Parse(BSTRX[BaseItemCount + 2]);
            m_CurrentInstanceNumber = int.Parse(BSTRX[BaseItemCount + 3]);
            m_ReadyInstanceNumber = int.Parse(BSTRX[BaseItemCount + 4]);
            // The error list is always present, unlike the warning list read below.
            m_MNTAzureInstanceErrorInfos = doGetMNTAzureInstanceInfo(BSTRX[BaseItemCount + 5]);

            //Ver.5.2.0(4)以後
            if (inBSTRX.Items.Length < BaseItemCount + 7)
            {
                m_MNTAzureInstanceWarningInfos = new MNTAzureInstanceInfo[0];
                return;
            }
            m_MNTAzureInstanceWarningInfos = doGetMNTAzureInstanceInfo(BSTRX[BaseItemCount + 6]);
        }

        /// <summary>
        /// Azureインスタンス情報のEncodeStringからMNTAzureInstanceInfo[]を作成します。
        /// </summary>
        /// <param name="inPlainString">MNTAzureInstanceInfo[]を作成するためのPlainStringです。</param>
        /// <returns>MNTAzureInstanceInfo[]が返されます。</returns>
        private MNTAzureInstanceInfo[] doGetMNTAzureInstanceInfo(string inPlainString)
        {
            List<MNTAzureInstanceInfo> mntAzureInstanceInfoList = new List<MNTAzureInstanceInfo>();
            BSTRX bstrAzureInstanceInfo = new BSTRX(inPlainString, BSTRX.StringStyle.Plain);
            // Each item of the nested string is the EncodeString of one instance and is parsed
            // back by the MNTAzureInstanceInfo constructor, in the same order SetItem wrote it.
            foreach (string encodeString in bstrAzureInstanceInfo.Items)
            {
                mntAzureInstanceInfoList.Add(new MNTAzureInstanceInfo(encodeString));
            }
            return mntAzureInstanceInfoList.ToArray();
        }

        /// <summary>
        /// BSTRXオブジェクトへ当該オブジェクトの内容を設定します。
        /// </summary>
        public override void SetItem()
        {
            // The offsets must match those read by the BSTRX constructor, or a record that has
            // been written and read back would shift its fields.
            BSTRX[BaseItemCount] = m_HostedServiceName;
            BSTRX[BaseItemCount + 1] = m_RoleName;
            BSTRX[BaseItemCount + 2] = ((int)m_AzureDeploymentSlotType).ToString();
            BSTRX[BaseItemCount + 3] = m_CurrentInstanceNumber.ToString();
            BSTRX[BaseItemCount + 4] = m_ReadyInstanceNumber.ToString();
            BSTRX[BaseItemCount + 5] = doGetPlainString(m_MNTAzureInstanceErrorInfos);

            //Ver.5.2.0(4)以後
            if (BSTRX.Items.Length < BaseItemCount + 7)
            {
                BSTRX.ItemList.Add(doGetPlainString(m_MNTAzureInstanceWarningInfos));
                return;
            }
            BSTRX[BaseItemCount + 6] = doGetPlainString(m_MNTAzureInstanceWarningInfos);
        }

        /// <summary>
        /// MNTAzureInstanceInfo[]からEncodeStringを作成します。
        /// </summary>
        /// <param name="inMNTAzureInstanceInfos">MNTAzureInstanceInfo[]オブジェクトです。</param>
        /// <returns>EncodeStringが返されます。</returns>
        private string doGetPlainString(MNTAzureInstanceInfo[] inMNTAzureInstanceInfos)
        {
            // The nested BSTRX has one slot per instance, and its Plain form becomes a single
            // field of the outer record.
            BSTRX bstrxAzureInstanceInfo = new BSTRX(inMNTAzureInstanceInfos.Length);
            for (int i = 0; i < inMNTAzureInstanceInfos.Length; i++)
                bstrxAzureInstanceInfo[i] = inMNTAzureInstanceInfos[i].EncodeString;
            return bstrxAzureInstanceInfo.Plain;
        }

        /// <summary>
        /// 警告時のMessageCDです。
        /// </summary>
        public override string MessageCD_A { get { return "0010-900-A"; } }

        /// <summary>
        /// 警告のお知らせ時のMessageCD_Bです
        /// </summary>
        public override string MessageCD_B { get { return "0010-900-B"; } }

        /// <summary>
        /// 異常時のMessageCDです
        /// </summary>
        public override string MessageCD_C { get { return "0010-900-C"; } }

        /// <summary>
        /// 異常のお知らせ時のMessageCD_Dです。
        /// </summary>
        public override string MessageCD_D { get { return "0010-900-D"; } }

        /// <summary>
        /// Messageに埋め込む文字列の一覧が得られます。
        /// </summary>
        /// <returns>Messageに埋め込む文字列の一覧が得られます。</returns>
        public override AlterString[] GetAlterStrings()
        {
            // Counts are formatted with "#,##0", so 1234 becomes "1,234" under a culture that
            // groups with commas; the slot appears by its enum member name.
            return new AlterString[] {
                new AlterString("%HostedServiceName%",HostedServiceName),
                new AlterString("%RoleName%",RoleName),
                new AlterString("%DeploymentSlot%",AzureDeploymentSlotType.ToString()),
                new AlterString("%CurrentInstanceNumber%",CurrentInstanceNumber.ToString("#,##0")),
                new AlterString("%ReadyInstanceNumber%",ReadyInstanceNumber.ToString("#,##0")),
                new AlterString("%WarningInstanceNumber%",MNTAzureInstanceWarningInfos.Length.ToString("#,##0")),
                new AlterString("%ErrorInstanceNumber%",MNTAzureInstanceErrorInfos.Length.ToString("#,##0")),
                new AlterString("%WarningInstanceInfos%",doGetAzureInstanceInfos(MNTAzureInstanceWarningInfos)),
                new AlterString("%ErrorInstanceInfos%",doGetAzureInstanceInfos(MNTAzureInstanceErrorInfos))
            };
        }

        /// <summary>
        /// 警告・異常のインスタンス名一覧文字列を取得します。
        /// </summary>
        /// <param name="inMNTAzureInstanceInfos">エラーまたは警告のインスタンス情報</param>
        /// <returns>インスタンス名一覧文字列</returns>
        private string doGetAzureInstanceInfos(MNTAzureInstanceInfo[] inMNTAzureInstanceInfos)
        {
            // An empty list gives an empty string, so a template placeholder for it simply
            // disappears.
            if (inMNTAzureInstanceInfos.Length == 0)
                return string.Empty;
            StringBuilder stringBuilder = new StringBuilder();
            // Each instance becomes "name:status" plus a newline, the last line included; two
            // instances "web_0" Busy and "web_1" Stopped give two lines, each ending in a newline.
            foreach (MNTAzureInstanceInfo mntAzureInstanceInfo in inMNTAzureInstanceInfos)
                stringBuilder.Append(mntAzureInstanceInfo.AzureInstanceName + ":" + mntAzureInstanceInfo.AzureStatus + Environment.NewLine);
            return stringBuilder.ToString();
        }


        /// <summary>
        /// MNTAzureInstanceオブジェクトが持っているデータをクリーンアップします。
        /// 文字列データに対応しています。
        /// </summary>
        public override void CleanupData()
        {
            // Only the two name fields are cleaned; the instance names and statuses inside the
            // lists are left as they are.
            base.CleanupData();
            m_HostedServiceName = m_HostedServiceName.CleanupString();
            m_RoleName = m_RoleName.CleanupString();
        }
    }
}
