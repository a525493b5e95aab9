//
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
//
namespace lorrevia.com.UCS.WebAgent
{
    /// <summary>
    /// iniファイルに記述された設定を取得するクラスです。
    /// </summary>
    public class INIWebAgent
    {
        /// <summary>
        /// iniファイル名を表す定数です。
        /// </summary>
        public const string c_FileName = "UCSWebAgent.ini";
        //
        //
        /// <summary>
        /// 構成ファイルを格納するオブジェクトです。
        /// </summary>
        private static INIFile s_INIFile;
        /// <summary>
        /// 構成ファイルを格納するオブジェクトです。
        /// </summary>
        public static INIFile INIFile
        {
            get
            {
                // The static constructor calls Reload, so this is set once the class is first
                // used; Reload replaces the object.
                return s_INIFile;
            }
        }   //  INIFile
        //
        /// <summary>
        /// 要素名「MaximumSendDataSizeKB」を表す定数です。
        /// </summary>
        private const string c_MaximumSendDataSizeKB = "MaximumSendDataSizeKB";
        /// <summary>
        /// 要素名「MaximumSendDataSizeKB」の値です。
        /// </summary>
        private static int s_MaximumSendDataSizeKB;
        /// <summary>
        /// 要素名「MaximumSendDataSizeKB」の変更状態を格納するフラグです。
        /// </summary>
        private static bool s_UpdatedMaximumSendDataSizeKB;
        /// <summary>
        /// 要素名「MaximumSendDataSizeKB」の値です。
        /// </summary>
        public static int MaximumSendDataSizeKB
        {
            set
            {
                // The change flag is raised only when the value really differs, so setting the
                // current value again does not cause Save to write it.
                if (INIWebAgent.s_MaximumSendDataSizeKB != value)
                {
                    INIWebAgent.s_UpdatedMaximumSendDataSizeKB = true;
                    INIWebAgent.s_MaximumSendDataSizeKB = value;
                }
            }
            get
            {
                return INIWebAgent.s_MaximumSendDataSizeKB;
            }
        }   //  MaximumSendDataSizeKB
        /// <summary>
        /// 要素名「MaximumSendDataSizeKB」の値をバイト数で取得します。
        /// </summary>
        public static long MaximumSendDataSizeBytes
        {
            get
            {
                // Converts KB to bytes; for example, the default of 2560 KB gives 2,621,440 bytes,
                // the limit MonitorStack compares encoded lengths against.
                return INIWebAgent.s_MaximumSendDataSizeKB * 1024;
            }
        }   //  MaximumSendDataSizeBytes

        //  iniファイルを読込・作成します。
        static INIWebAgent()
        {
            //  iniファイルを読込・作成します。
            INIWebAgent.Reload();
        }   // static INIWebAgent()

        /// <summary>
        /// [静的]構成ファイルの全内容を再読み込みします。
        /// </summary>
        public static void Reload()
        {
            // Each reload builds a new INIFile from INISystem's folder, discarding the previous
            // object and any values it held.
            INIWebAgent.s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            //
            //  対象項目を取得する。
            doLoad();
        }   //  Reload()
        /// <summary>
        /// 対象項目を取得する。
        /// </summary>
        private static void doLoad()
        {
            // 2560 is passed as the default value for this key. The change flag is cleared
            // afterwards so a freshly loaded value is not treated as an edit to save.
            s_MaximumSendDataSizeKB = INIWebAgent.s_INIFile[c_MaximumSendDataSizeKB].GetIntSingleValue(2560);
            doClearUpdate();
        }   //  doLoad()
        /// <summary>
        /// 対象項目の変更フラグを初期化する。
        /// </summary>
        private static void doClearUpdate()
        {
            s_UpdatedMaximumSendDataSizeKB = false;
        }   //  doClearUpdate()

        /// <summary>
        /// 変更があった場合にファイルを再読み込みします。
        /// </summary>
        public static void Refresh()
        {
            // When Refresh reports no change, in-memory values, including unsaved edits, are kept;
            // when it reports a change, doLoad overwrites them with the file's values.
            if (INIWebAgent.s_INIFile.Refresh() == false) return;
            doLoad();
        }   //  Refresh()


        /// <summary>
        /// [静的]iniファイルを更新します。
        /// </summary>
        public static void Save()
        {
            //  変更している。
            if (s_UpdatedMaximumSendDataSizeKB == true)
            {
                // Only a changed value is written into the INI object before the file is saved.
                INIWebAgent.s_INIFile[INIWebAgent.c_MaximumSendDataSizeKB].SetIntSingleValue(INIWebAgent.s_MaximumSendDataSizeKB);
            }
            //
            INIWebAgent.s_INIFile.Save(UCSEnvironments.SystemCD);
            //
            doClearUpdate();
        }   //  Save()
    }   //  INIWebAgent
}
