/*
 * Keeps the network-busy watch settings from one INI file as static state. Automatic is cached in
 * a field and parsed at load. NICNames reads and writes the INIFile section directly. Save copies
 * Automatic back only when its setter changed it, then saves the file.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class ININetworkBusyWatch
    {
        #region 定数

        /// <summary>ファイル名定義。</summary>
        public const string c_FileName = "UCSNetworkBusyWatch.ini";

        #endregion

        #region INIFile

        /// <summary>INIFile。</summary>
        private static Bridge.Common.INIFile s_INIFile;

        /// <summary>INIFile。</summary>
        public static Bridge.Common.INIFile INIFile
        {
            get { return s_INIFile; }
        }

        #endregion

        #region プロパティ

        #region Automatic

        /// <summary>定数定義。</summary>
        private const string c_Automatic = "Automatic";

        /// <summary>Automatic。</summary>
        private static bool s_Automatic;

        /// <summary>更新フラグ。</summary>
        private static bool s_UpdatedAutomatic;

        /// <summary>Automatic。</summary>
        public static bool Automatic
        {
            set
            {
                if (s_Automatic != value)
                {
                    s_Automatic = value;
                    s_UpdatedAutomatic = true;

                }
            }

            get
            {
                return s_Automatic;
            }
        }

        #endregion

        #region NICNames

        /// <summary>定数定義。</summary>
        private const string c_NICNames = "NICNames";

        /// <summary>
        /// Values are not cached here: a set goes straight into the INIFile object and reaches disk
        /// at the next Save. Refresh affects what a later get returns.
        /// </summary>
        public static string[] NICNames
        {
            get { return s_INIFile[c_NICNames].Params; }
            set { s_INIFile[c_NICNames].Params = value; }
        }

        #endregion

        #endregion





        #region 初期化処理

        //初期化処理		
        static ININetworkBusyWatch()
        {
            //INIファイル処理
            s_INIFile = new Bridge.Common.INIFile(Common.INISystem.INIFileFolderPath, c_FileName, false);

            //初期読み込み
            Load();

        }
        #endregion

        #region 読み込み

        /// <summary>
        /// INIファイル読み出し
        /// </summary>
        private static void Load()
        {
            // An empty value means true; other text must parse as a boolean in any letter case.
            // Otherwise a UserException names the file, and during the static constructor it
            // surfaces as a TypeInitializationException.
            if (s_INIFile[c_Automatic].SingleValue.Length == 0)
            {
                //値が設定されていなければ自動取得：true
                s_Automatic = true;
            }
            else
            {
                //そうでなければ、設定値を解析
                //解析できなければ異常通知
                if (bool.TryParse(s_INIFile[c_Automatic].SingleValue,out s_Automatic) == false)
                    throw new UserException(s_INIFile.INIFileName + " Invalid --- Automatic Charactor Error");
            }
        }

        #endregion

        #region INIファイル更新

        /// <summary>
        /// INI再読込
        /// </summary>
        public static void Refresh()
        {
            if (s_INIFile.Refresh() == true)
                Load();
        }

        #endregion

        #region INIファイル保存

        public static void Save()
        {
            // The value is written as "True" or "False" only if the setter changed it.
            if(s_UpdatedAutomatic)
                s_INIFile[c_Automatic].SingleValue = s_Automatic.ToString();

            s_INIFile.Save(Common.UCSEnvironments.SystemCD);
        }

        #endregion

    }
}
