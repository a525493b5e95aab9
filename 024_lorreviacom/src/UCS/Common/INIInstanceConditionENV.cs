/*
 * Exposes the settings of UCSInstanceConditionENV.ini through static members. NodeInformationCode
 * is an eight-digit 0/1 string whose first four digits select the parts of the node information;
 * the other setting is NodeInstanceNamePattern. The static constructor calls Reload, so the file
 * is read on first use of the class, and Refresh reads it again only when the INIFile reports a
 * change. Setters record which values differ from the stored ones, and Save writes just those
 * before saving the file. The per-digit properties read the current code, so they follow any value
 * assigned through NodeInformationCode.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    ///       <para>UCSInstanceConditionENV.iniファイルを操作します。</para>
    /// </summary>
    public class INIInstanceConditionENV
    {
        #region [INIファイル情報]  静的プロパティで構成
        private const string c_FileName = "UCSInstanceConditionENV.ini";
        /// <summary>
        /// Replaced on every Reload; Refresh and Save act on whichever object is current.
        /// </summary>
        private static INIFile s_INIFile;

        /// <summary>
        ///       <para>UCSInstanceConditionENV.iniのINIファイルを返します。</para>
        /// </summary>
        public static INIFile INIFile => s_INIFile;
        #endregion

        //+
        //+ NodeInformationCode
        //+
        #region [one time properties]  静的プロパティで構成
        #region <NodeInformationCode>
        private const string c_NodeInformationCode = "NodeInformationCode";
        /// <summary>
        /// After doLoad this holds exactly eight 0/1 characters, either from the file or from the
        /// reset value. The setter accepts any string.
        /// </summary>
        private static string s_NodeInformationCode;
        /// <summary>
        /// Set by the setter when it receives a different value, and cleared only by Save. Loading
        /// does not touch it.
        /// </summary>
        private static bool s_UpdatedNodeInformationCode;
        /// <summary>
        ///       <para>ノード情報の取得方法のコードを指定します。設定値は、8桁の"0"或いは"1"の数字で指定して下さい。</para>
        ///       <para>1桁目：コンピュータ名を含める場合、"1"</para>
        ///       <para>2桁目：IPアドレスを含める場合、"1"</para>
        ///       <para>3桁目：MACアドレスを含める場合、"1"</para>
        ///       <para>4桁目：NIC名を含める場合、"1"</para>
        ///       <para>5桁目～8桁目：予約領域。0を指定してください。</para>
        /// </summary>
        public static string NodeInformationCode
        {
            get => s_NodeInformationCode;
            set
            {
                if (s_NodeInformationCode != value)
                {
                    s_UpdatedNodeInformationCode = true;
                    s_NodeInformationCode = value;
                }
            }
        }

        /// <summary>
        ///       <para>NodeInformationCodeのコンピュータ名を含める場合を参照します。</para>
        /// </summary>
        public static bool NodeInfomationCode_ComputerName
        {
            get
            {
                // Reads digit 1. The code must be non-empty: if an empty string was assigned
                // through the setter, Substring throws ArgumentOutOfRangeException.
                if (NodeInformationCode.Substring(0, 1) == "1")
                    return true;
                return false;
            }
        }

        /// <summary>
        ///       <para>NodeInformationCodeの1桁目が1で他が0であることを調べます。</para>
        /// </summary>
        public static bool NodeInfomationCode_ComputerName_Only
        {
            get
            {
                // For example, "10000000" passes this check and every later digit is "0", giving
                // true, while "10100000" returns false at index 2. A code of just "1" would also
                // give true, since the loop covers only the characters present.
                if (NodeInformationCode.Substring(0, 1) != "1")
                    return false;
                for (int i = 1; i < NodeInformationCode.Length; i++)
                {
                    if (NodeInformationCode.Substring(i, 1) != "0")
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        ///       <para>NodeInformationCodeのIPアドレスを含める場合を参照します。</para>
        /// </summary>
        public static bool NodeInfomationCode_IPAddress
        {
            get
            {
                // Reads digit 2, so the code must have at least two characters.
                if (NodeInformationCode.Substring(1, 1) == "1")
                    return true;
                return false;
            }
        }

        /// <summary>
        ///       <para>NodeInformationCodeのMACアドレスを含める場合を参照します。</para>
        /// </summary>
        public static bool NodeInfomationCode_MACAddress
        {
            get
            {
                // Reads digit 3, so the code must have at least three characters.
                if (NodeInformationCode.Substring(2, 1) == "1")
                    return true;
                return false;
            }
        }

        /// <summary>
        ///       <para>NodeInformationCodeのNIC名を含める場合を参照します。</para>
        /// </summary>
        public static bool NodeInfomationCode_NICName
        {
            get
            {
                // Reads digit 4. Digits 5 to 8 are not read by any member of this class.
                if (NodeInformationCode.Substring(3, 1) == "1")
                    return true;
                return false;
            }
        }
        #endregion
        #region <NodeInstanceNamePattern>
        private const string c_NodeInstanceNamePattern = "NodeInstanceNamePattern";
        private static string s_NodeInstanceNamePattern;
        /// <summary>
        /// Dirty flag for the pattern, set on a differing value and cleared only by Save.
        /// </summary>
        private static bool s_UpdatedNodeInstanceNamePattern;
        /// <summary>
        ///       <para>ノードのインスタンス名に適用するパターンを指定します。</para>
        /// </summary>
        public static string NodeInstanceNamePattern
        {
            get => s_NodeInstanceNamePattern;
            set
            {
                if (s_NodeInstanceNamePattern != value)
                {
                    s_UpdatedNodeInstanceNamePattern = true;
                    s_NodeInstanceNamePattern = value;
                }
            }
        }
        #endregion
        #endregion

        #region [method]
        /// <summary>
        ///       <para>static initializerです。</para>
        ///       <para>UCSInstanceConditionENV.iniファイルを読み込みます。</para>
        /// </summary>
        #region static INIInstanceConditionENV()
        static INIInstanceConditionENV()
        {
            // An exception from doLoad escapes this static constructor. The class then becomes
            // unusable: this access and every later one throws TypeInitializationException for the
            // rest of the process.
            Reload();
        }
        #endregion

        /// <summary>
        ///       <para>UCSInstanceConditionENV.iniファイルを</para>
        ///       <para>３段階で探索し読込みます。（信頼順：低～中～高）</para>
        ///       <para>　１．default</para>
        ///       <para>　　　「テスト環境」もしくは「運用環境」</para>
        ///       <para>　２．<UCSBridgeからのパス格納レジストリ（取得先UCSBridgeConst.RegFolder）から取得される名称付け定義名></para>
        ///       <para>　　　「テスト環境の利用便宜の為に設けるパス」もしくは「運用環境の利用便宜の為に設けるパス」</para>
        ///       <para>　３．UCSBridgeコマンドラインオプション、UCSBridge_HostENVレジストリ</para>
        ///       <para>　　　「テスト環境の事情に応じて設けるパス」</para>
        /// </summary>
        public static void Reload()
        {
            // A fresh INIFile picks up the current INISystem.INIFileFolderPath.
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        ///       <para>UCSInstanceConditionENV.iniファイルの情報をプロパティに設定します。</para>
        /// </summary>
        private static void doLoad()
        {
            // For example, a missing key gives "10000000", so only the computer-name digit is on.
            s_NodeInformationCode = s_INIFile[c_NodeInformationCode].GetStringSingleValue("10000000");

            // NodeInformationCode 値チェック
            if (!CheckMethod.RegularExpression(s_NodeInformationCode, @"^(0|1){8,8}$"))
            {
                // The code is reset to the valid default before throwing, so a caller that catches
                // the exception from Reload or Refresh still sees a usable eight-digit code. The
                // pattern below is not read in that case and keeps its earlier value.
                s_NodeInformationCode = "10000000";
                throw new UserException("UCSInstanceConditionENV.ini Invalid NodeInformation Code");
            }

            // Without the key, the pattern falls back to the computer name followed by a bracketed
            // boot-time placeholder.
            s_NodeInstanceNamePattern = s_INIFile[c_NodeInstanceNamePattern].GetStringSingleValue("%ComputerName%[%UCSBootTime_UTC%]");
        }

        /// <summary>
        ///       <para>UCSInstanceConditionENV.iniファイルが更新されていたら情報を再取得して</para>
        ///       <para>プロパティを更新します。</para>
        /// </summary>
        public static void Refresh()
        {
            // doLoad can throw here as well for a bad code. Setter changes made before the refresh
            // keep their dirty flags, because loading does not reset them.
            if (!s_INIFile.Refresh())
                return;
            doLoad();
        }

        /// <summary>
        ///       <para>変更があったプロパティをUCSInstanceConditionENV.iniファイルに保存します。</para>
        /// </summary>
        public static void Save()
        {
            // Only changed values are copied into the INIFile, but the file is saved on every
            // call.
            if (s_UpdatedNodeInformationCode)
                s_INIFile[c_NodeInformationCode].SetStringSingleValue(s_NodeInformationCode);
            if (s_UpdatedNodeInstanceNamePattern)
                s_INIFile[c_NodeInstanceNamePattern].SetStringSingleValue(s_NodeInstanceNamePattern);
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // Flags are cleared only after the save returns, so a failed save leaves the changes
            // pending.
            s_UpdatedNodeInformationCode = false;
            s_UpdatedNodeInstanceNamePattern = false;
        }
        #endregion
    }
}
