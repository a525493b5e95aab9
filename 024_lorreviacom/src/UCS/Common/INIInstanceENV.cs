/*
 * Keeps the node identity values of UCSInstanceENV.ini in static fields: the node and instance
 * IDs, the Windows SID, error flags and the cloud-specific IDs. The static constructor calls
 * Reload, which reads a new INIFile only when INIAgentENV.IsMultiInstanceNode is true; otherwise
 * every value is reset to empty or false and the file is not read. There is no per-field dirty
 * tracking: Save rewrites all eleven keys into a freshly opened INIFile and saves it. Instead,
 * UpdatedAttribute reports whether any of the four cloud ID setters changed its value since the
 * last load or save. Delete removes the file and reloads.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    ///       <para>UCSInstanceENV.iniファイルを操作します。</para>
    /// </summary>
    /// <remarks>
    ///       <para>このファイルは、クラウド環境上の業務データチャネル内にあります。</para>
    /// </remarks>
    public class INIInstanceENV
    {
        #region [INIファイル情報]  静的プロパティで構成
        /// <summary>
        /// Every method here opens the file afresh with this name under
        /// INISystem.INIFileFolderPath, rather than keeping an INIFile in a field.
        /// </summary>
        public const string c_FileName = "UCSInstanceENV.ini";

        //+<NodeID>
        private const string c_NodeID = "NodeID";
        /// <summary>
        /// Plain setter with no change tracking, since Save writes every value regardless.
        /// </summary>
        private static string s_NodeID;
        /// <summary>
        ///       <para>構築機（ノード）の識別IDを参照／設定します。</para>
        /// </summary>
        public static string NodeID
        {
            get => s_NodeID;
            set => s_NodeID = value;
        }
        //+<WindowsSID>
        private const string c_WindowsSID = "WindowsSID";
        /// <summary>
        /// Plain setter; it does not affect UpdatedAttribute.
        /// </summary>
        private static string s_WindowsSID;
        /// <summary>
        ///       <para>Windows SIDを参照／設定します。</para>
        /// </summary>
        public static string WindowsSID
        {
            get => s_WindowsSID;
            set => s_WindowsSID = value;
        }
        //+<WindowsSID_Error>
        private const string c_WindowsSID_Error = "WindowsSID_Error";
        /// <summary>
        /// Loaded with false as the fallback and saved on every Save.
        /// </summary>
        private static bool s_WindowsSID_Error;
        /// <summary>
        ///       <para>変更された構築機の識別IDフラグを参照／設定します。</para>
        /// </summary>
        public static bool WindowsSID_Error
        {
            get => s_WindowsSID_Error;
            set => s_WindowsSID_Error = value;
        }
        //+<Attribute_Error>
        private const string c_Attribute_Error = "Attribute_Error";
        /// <summary>
        /// Loaded with false as the fallback; its setter does not touch UpdatedAttribute.
        /// </summary>
        private static bool s_Attribute_Error;
        /// <summary>
        ///       <para>属性不一致を参照／設定します。</para>
        ///       <para>属性は次の通りです：</para>
        ///       <para>CPU属性、OS属性、HDD物理容量、NIC数</para>
        ///       <para>※属性は、初期起動時にのみ情報が更新される性質が前提。</para>
        /// </summary>
        public static bool Attribute_Error
        {
            get => s_Attribute_Error;
            set => s_Attribute_Error = value;
        }
        //+<RefreshInstanceID>
        private const string c_RefreshInstanceID = "RefreshInstanceID";
        /// <summary>
        /// Loaded with false as the fallback and saved on every Save.
        /// </summary>
        private static bool s_RefreshInstanceID;
        /// <summary>
        ///       <para>更新を伴うInstanceIDテーブル更新を参照／設定します。</para>
        /// </summary>
        public static bool RefreshInstanceID
        {
            get => s_RefreshInstanceID;
            set => s_RefreshInstanceID = value;
        }
        //+<NodeInstanceID>
        private const string c_NodeInstanceID = "NodeInstanceID";
        /// <summary>
        /// String fallback is empty; plain setter.
        /// </summary>
        private static string s_NodeInstanceID;
        /// <summary>
        ///       <para>本ノードのNodeInstanceIDを参照／設定します。</para>
        /// </summary>
        public static string NodeInstanceID
        {
            get => s_NodeInstanceID;
            set => s_NodeInstanceID = value;
        }
        //+<NodeInstanceName>
        private const string c_NodeInstanceName = "NodeInstanceName";
        /// <summary>
        /// String fallback is empty; plain setter.
        /// </summary>
        private static string s_NodeInstanceName;
        /// <summary>
        ///       <para>本ノードのNodeInstanceNameを参照／設定します。</para>
        /// </summary>
        public static string NodeInstanceName
        {
            get => s_NodeInstanceName;
            set => s_NodeInstanceName = value;
        }
        //+<AzureDeploymentID>
        private const string c_AzureDeploymentID = "AzureDeploymentID";
        private static string s_AzureDeploymentID;
        /// <summary>
        ///       <para>AzureDeploymentIDを参照／設定します。</para>
        /// </summary>
        public static string AzureDeploymentID
        {
            get => s_AzureDeploymentID;
            set
            {
                // Only a differing value raises s_UpdatedAttribute. For example, changing the
                // value from "" to an ID sets it, and assigning the same ID again does not.
                if (s_AzureDeploymentID != value)
                {
                    s_UpdatedAttribute = true;
                    s_AzureDeploymentID = value;
                }
            }
        }
        //+<AzureInstanceName>
        private const string c_AzureInstanceName = "AzureInstanceName";
        private static string s_AzureInstanceName;
        /// <summary>
        ///       <para>AzureInstanceNameを参照／設定します。</para>
        /// </summary>
        public static string AzureInstanceName
        {
            get => s_AzureInstanceName;
            set
            {
                // Same rule: a differing value sets s_UpdatedAttribute.
                if (s_AzureInstanceName != value)
                {
                    s_UpdatedAttribute = true;
                    s_AzureInstanceName = value;
                }
            }
        }
        //+<AzureRoleName>
        private const string c_AzureRoleName = "AzureRoleName";
        private static string s_AzureRoleName;
        /// <summary>
        ///       <para>AzureRoleNameを参照／設定します。</para>
        /// </summary>
        public static string AzureRoleName
        {
            get => s_AzureRoleName;
            set
            {
                // Same rule: a differing value sets s_UpdatedAttribute.
                if (s_AzureRoleName != value)
                {
                    s_UpdatedAttribute = true;
                    s_AzureRoleName = value;
                }
            }
        }
        //+<AmazonInstanceID>
        private const string c_AmazonInstanceID = "AmazonInstanceID";
        private static string s_AmazonInstanceID;
        /// <summary>
        ///       <para>AmazonInstanceIDを参照／設定します。</para>
        /// </summary>
        public static string AmazonInstanceID
        {
            get => s_AmazonInstanceID;
            set
            {
                // Same rule: a differing value sets s_UpdatedAttribute, so UpdatedAttribute
                // becomes true after any of the four cloud IDs changes.
                if (s_AmazonInstanceID != value)
                {
                    s_UpdatedAttribute = true;
                    s_AmazonInstanceID = value;
                }
            }
        }
        #endregion

        #region [method]  静的プロパティに対応したメソッドで構成
        /// <summary>
        ///       <para>static initializerです。</para>
        ///       <para>UCSInstanceENV.iniファイルを読み込みます。</para>
        /// </summary>
        #region static INIInstanceENV()
        static INIInstanceENV()
        {
            // Runs once, before the first static member is used. An exception here surfaces as
            // TypeInitializationException and leaves the class unusable for the process.
            Reload();
        }
        #endregion

        /// <summary>
        ///       <para>UCSInstanceENV.iniファイルを</para>
        ///       <para>３段階で探索し読込みます。（信頼順：低～中～高）</para>
        ///       <para>　１．default</para>
        ///       <para>　　　「テスト環境」もしくは「運用環境」</para>
        ///       <para>　２．<UCSBridgeからのパス格納レジストリ（取得先UCSBridgeConst.RegFolder）から取得される名称付け定義名></para>
        ///       <para>　　　「テスト環境の利用便宜の為に設けるパス」もしくは「運用環境の利用便宜の為に設けるパス」</para>
        ///       <para>　３．UCSBridgeコマンドラインオプション、UCSBridge_HostENVレジストリ</para>
        ///       <para>　　　「テスト環境の事情に応じて設けるパス」</para>
        /// </summary>
        public static void Reload() => doLoad(new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false));

        /// <summary>
        ///       <para>UCSInstanceENV.iniファイルの情報をプロパティに設定します。</para>
        /// </summary>
        private static void doLoad(INIFile inINIFile)
        {
            // Cleared first, so after any load UpdatedAttribute is false until a cloud ID setter
            // changes a value.
            s_UpdatedAttribute = false;
            //
            // クラウド識別が未設定の時の初期値
            //
            if (!INIAgentENV.IsMultiInstanceNode)
            {
                // On a node that is not multi-instance, the file is not consulted and every value
                // becomes empty or false; the INIFile passed in goes unused.
                s_NodeID = string.Empty;
                s_WindowsSID = string.Empty;
                s_WindowsSID_Error = false;
                s_Attribute_Error = false;
                s_RefreshInstanceID = false;
                s_NodeInstanceID = string.Empty;
                s_NodeInstanceName = string.Empty;
                s_AzureDeploymentID = string.Empty;
                s_AzureInstanceName = string.Empty;
                s_AzureRoleName = string.Empty;
                s_AmazonInstanceID = string.Empty;
                return;
            }
            //
            // ファイルを読み込んでプロパティに設定
            //
            s_NodeID = inINIFile[c_NodeID].GetStringSingleValue(string.Empty);
            // Each string key falls back to an empty string, and each flag to false.
            s_WindowsSID = inINIFile[c_WindowsSID].GetStringSingleValue(string.Empty);
            s_WindowsSID_Error = inINIFile[c_WindowsSID_Error].GetBoolSingleValue(false);
            s_Attribute_Error = inINIFile[c_Attribute_Error].GetBoolSingleValue(false);
            s_RefreshInstanceID = inINIFile[c_RefreshInstanceID].GetBoolSingleValue(false);
            s_NodeInstanceID = inINIFile[c_NodeInstanceID].GetStringSingleValue(string.Empty);
            s_NodeInstanceName = inINIFile[c_NodeInstanceName].GetStringSingleValue(string.Empty);
            s_AzureDeploymentID = inINIFile[c_AzureDeploymentID].GetStringSingleValue(string.Empty);
            s_AzureInstanceName = inINIFile[c_AzureInstanceName].GetStringSingleValue(string.Empty);
            s_AzureRoleName = inINIFile[c_AzureRoleName].GetStringSingleValue(string.Empty);
            s_AmazonInstanceID = inINIFile[c_AmazonInstanceID].GetStringSingleValue(string.Empty);
        }

        /// <summary>
        ///       <para>Attributes値が更新されたかどうかを参照します。</para>
        ///       <para>LoadはReloadメソッドを使用して下さい。</para>
        /// </summary>
        public static bool UpdatedAttribute => s_UpdatedAttribute;
        /// <summary>
        /// Set by the four cloud ID setters and cleared by doLoad and Save. No other setter touches
        /// it.
        /// </summary>
        private static bool s_UpdatedAttribute;
        /// <summary>
        ///       <para>変更があったプロパティをUCSInstanceENV.iniファイルに保存します。</para>
        /// </summary>
        public static void Save()
        {
            // Cleared before anything is written, so if the save throws, the flag is already
            // false.
            s_UpdatedAttribute = false;
            //
            // ファイルを結合して、保存する。
            //
            INIFile buf_inINIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            // Every key is written whether it changed or not, including the empty values set on a
            // node that is not multi-instance. The file is opened again here rather than reusing
            // the one that was loaded.
            buf_inINIFile[c_NodeID].SetStringSingleValue(s_NodeID);
            buf_inINIFile[c_WindowsSID].SetStringSingleValue(s_WindowsSID);
            buf_inINIFile[c_WindowsSID_Error].SetBoolSingleValue(s_WindowsSID_Error);
            buf_inINIFile[c_Attribute_Error].SetBoolSingleValue(s_Attribute_Error);
            buf_inINIFile[c_RefreshInstanceID].SetBoolSingleValue(s_RefreshInstanceID);
            buf_inINIFile[c_NodeInstanceID].SetStringSingleValue(s_NodeInstanceID);
            buf_inINIFile[c_NodeInstanceName].SetStringSingleValue(s_NodeInstanceName);
            buf_inINIFile[c_AzureDeploymentID].SetStringSingleValue(s_AzureDeploymentID);
            buf_inINIFile[c_AzureInstanceName].SetStringSingleValue(s_AzureInstanceName);
            buf_inINIFile[c_AzureRoleName].SetStringSingleValue(s_AzureRoleName);
            buf_inINIFile[c_AmazonInstanceID].SetStringSingleValue(s_AmazonInstanceID);
            // Saved through the same UCSEnvironments.SystemCD call as the other settings classes.
            buf_inINIFile.Save(UCSEnvironments.SystemCD);
        }

        /// <summary>
        ///       <para>UCSInstanceENV.iniファイルを削除して、再読込みします。</para>
        /// </summary>
        public static void Delete()
        {
            // When Delete returns false, the static values are left untouched. Otherwise Reload
            // runs doLoad again, so the values are rebuilt instead of being kept as they were.
            if (!new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false).Delete())
                return;
            Reload();
        }
        #endregion
    }
}
