/*
 * Holds five on/off settings for the leading service, kept in UCSLeadingNotification.ini in the
 * INISystem folder and exposed through static properties. The static constructor opens and loads
 * the file; if the file does not exist yet, it takes the values from the older
 * UCSWatchNotification.ini and saves them into the new file. Each property keeps a changed flag
 * next to its value, and Save writes only flagged keys before saving the file. doLoad and Save
 * both clear the flags. Refresh reloads the values only when the INI file's Refresh reports true,
 * which also discards any unsaved property changes.
 */
using lorrevia.com.UCS.Common;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Leading
{
    public class INILeadingNotification
    {
        /// <summary>
        /// The current file name; the static constructor opens this file in
        /// INISystem.INIFileFolderPath.
        /// </summary>
        public const string c_FileName = "UCSLeadingNotification.ini";

        #region 変更前のファイル

        /// <summary>
        /// UCS Leading　通知情報ＩＮＩファイル名
        /// </summary>
        private const string c_OldFileName = "UCSWatchNotification.ini";

        #endregion

        #region シングルトン

        /// <summary>
        /// Created once in the static constructor and shared by every member. The INIFile property
        /// exposes the same instance, so callers writing through it bypass the changed flags.
        /// </summary>
        private static INIFile s_INIFile;

        /// <summary>
        /// ＩＮＩファイルへのアクセスを提供します
        /// </summary>
        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }
        #endregion

        #region サービスの起動に関する設定

        /// <summary>
        /// サービス起動コマンドを使用するか取得設定します
        /// 利用者に対する入力内容は「使用しない」になります
        /// </summary>
        private const string c_UseServiceStart = "UseServiceStart";
        private static bool s_UseServiceStart;
        /// <summary>
        /// Each setting is a value field plus a changed flag. The flag decides whether Save writes
        /// that key, so a value assigned straight to the field is not written.
        /// </summary>
        private static bool s_UpdatedUseServiceStart;

        /// <summary>
        /// クイック起動を使わないを取得設定します
        /// 利用者に対する入力内容は「サービス起動時クイック起動を使う」になります
        /// </summary>
        private const string c_ExceptQuickStart = "ExceptQuickStart";
        private static bool s_ExceptQuickStart;
        private static bool s_UpdatedExceptQuickStart;

        #endregion

        #region サービスの停止に関する設定

        /// <summary>
        /// サービス停止コマンドを使うを取得設定します
        /// 利用者に対する入力内容は「使用しない」になります
        /// </summary>
        private const string c_UseServiceStop = "UseServiceStop";
        private static bool s_UseServiceStop;
        private static bool s_UpdatedUseServiceStop;

        /// <summary>
        /// サーバのシャットダウンを使うを取得設定します
        /// 利用者に対する入力内容は「使用しない」になります
        /// </summary>
        private const string c_UseServerShutdown = "UseServerShutdown";
        private static bool s_UseServerShutdown;
        private static bool s_UpdatedUseServerShutdown;
        #endregion

        #region クラウド機能の使用に関する設定
        /// <summary>
        /// クラウド機能の使用を取得設定します
        /// </summary>
        private const string c_UseCloudSetting = "UseCloudSetting";
        private static bool s_UseCloudSetting;
        private static bool s_UpdatedUseCloudSetting;

        #endregion
        #region 動作プロパティ

        /// <summary>
        /// サービス起動指示を使うか取得設定します
        /// true:使う false:使わない　
        /// 利用者への入力では「使用しない」が該当します
        /// </summary>
        public static bool UseServiceStart
        {
            get { return s_UseServiceStart; }
            set
            {
                // Assigning the current value leaves the flag untouched, so only a real change
                // causes the key to be written on the next Save.
                if (s_UseServiceStart != value)
                {
                    s_UseServiceStart = value;
                    s_UpdatedUseServiceStart = true;
                }
            }
        }

        /// <summary>
        /// クイック起動を使わない設定を取得設定します
        /// true:使わない起動する false:起動しない　
        /// 利用者への入力では「サービス起動時クイック起動を使う」が該当します
        /// </summary>
        public static bool ExceptQuickStart
        {
            get { return s_ExceptQuickStart; }
            set
            {
                if (s_ExceptQuickStart != value)
                {
                    s_ExceptQuickStart = value;
                    s_UpdatedExceptQuickStart = true;
                }
            }
        }

        /// <summary>
        /// サービス停止指示を使うか取得設定します
        /// true:使う false:使わない　
        /// 利用者への入力では「使用しない」が該当します
        /// </summary>
        public static bool UseServiceStop
        {
            get { return s_UseServiceStop; }
            set
            {
                if (s_UseServiceStop != value)
                {
                    s_UseServiceStop = value;
                    s_UpdatedUseServiceStop = true;
                }
            }
        }

        /// <summary>
        /// サーバのシャットダウンを使うを取得設定します
        /// true:使う false:使わない　
        /// 利用者への入力では「使用しない」が該当します
        /// </summary>
        public static bool UseServerShutdown
        {
            get { return s_UseServerShutdown; }
            set
            {
                if (s_UseServerShutdown != value)
                {
                    s_UseServerShutdown = value;
                    s_UpdatedUseServerShutdown = true;
                }
            }
        }

        /// <summary>
        /// クラウド機能を使うかを取得設定
        /// true:使う false:使わない　
        /// </summary>
        public static bool UseCloudSetting
        {
            get { return s_UseCloudSetting; }
            set
            {
                if (s_UseCloudSetting != value)
                {
                    s_UseCloudSetting = value;
                    s_UpdatedUseCloudSetting = true;
                }
            }
        }


        #endregion

        /// <summary>
        /// The load runs before the existence check, so for a missing file every value starts at
        /// false. The copy then goes through the public setters, which flag only values that differ
        /// from false, so only settings that were true in the old file are written as keys. Save
        /// still saves the new file either way.
        /// </summary>
        static INILeadingNotification()
        {
            //ＩＮＩファイルの初期化
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            //ロード
            doLoad();
            //ファイルがなかったら
            if (!s_INIFile.INIAttribute.Exists)
            {
                //古いファイルからコピー
                CopyFromINIWatchNotification( INISystem.INIFileFolderPath);
                //保存
                Save();
            }

        }

        /// <summary>
        /// 古いファイルからコピーする
        /// </summary>
        /// <param name="inFolderPath">フォルダパス名</param>
        public static void CopyFromINIWatchNotification(string inFolderPath)
        {
            // The old file is opened with the same two false arguments as the current one, and a
            // key missing from it reads as false. Because the values go through the public
            // setters, calling this later also marks differing values for the next Save.
            var l_INIFile = new INIFile(inFolderPath, c_OldFileName, false, false);
            UseServiceStart = l_INIFile[c_UseServiceStart].GetBoolSingleValue(false);
            ExceptQuickStart = l_INIFile[c_ExceptQuickStart].GetBoolSingleValue(false);
            UseServiceStop = l_INIFile[c_UseServiceStop].GetBoolSingleValue(false);
            UseServerShutdown = l_INIFile[c_UseServerShutdown].GetBoolSingleValue(false);
            UseCloudSetting = l_INIFile[c_UseCloudSetting].GetBoolSingleValue(false);
        }

        /// <summary>
        /// ＩＮＩファイルの内容を読込みます
        /// </summary>
        private static void doLoad()
        {
            //サービス起動に関する設定
            s_UseServiceStart = s_INIFile[c_UseServiceStart].GetBoolSingleValue(false);
            // doLoad assigns the fields directly instead of the properties, so loading marks
            // nothing as changed; any key missing from the file reads as false.
            s_ExceptQuickStart = s_INIFile[c_ExceptQuickStart].GetBoolSingleValue(false);

            //サービス停止に関する設定
            s_UseServiceStop = s_INIFile[c_UseServiceStop].GetBoolSingleValue(false);
            s_UseServerShutdown = s_INIFile[c_UseServerShutdown].GetBoolSingleValue(false);

            //クラウド機能使用に関する設定
            s_UseCloudSetting = s_INIFile[c_UseCloudSetting].GetBoolSingleValue(false);

            //更新フラグのクリア
            doClearUpdate();
        }

        /// <summary>
        /// 更新フラグのクリアを実行します
        /// </summary>
        private static void doClearUpdate()
        {
            //サービス起動に関する設定の更新フラグのクリア
            s_UpdatedUseServiceStart = false;
            // Clearing all flags makes the in-memory values count as matching the file until a
            // setter changes one.
            s_UpdatedExceptQuickStart = false;
            //サービス停止に関する設定の更新フラグのクリア
            s_UpdatedUseServiceStop = false;
            s_UpdatedUseServerShutdown = false;
            //クラウド機能使用に関する設定の更新フラグのクリア
            s_UpdatedUseCloudSetting = false;

        }

        /// <summary>
        /// ＩＮＩファイルを再読込みします
        /// </summary>
        public static void Refresh()
        {
            // Values are reloaded only when Refresh returns true; otherwise the fields and any
            // pending changes stay as they are. After a reload, unsaved changes are lost because
            // doLoad overwrites the fields and clears the flags.
            if (s_INIFile.Refresh())
            {
                doLoad();
            }

        }

        /// <summary>
        /// ＩＮＩファイルを保存します
        /// </summary>
        public static void Save()
        {
            //サービス起動に関する設定
            if (s_UpdatedUseServiceStart) s_INIFile[c_UseServiceStart].SetBoolSingleValue(s_UseServiceStart);
            // Only flagged keys are written; unflagged keys keep whatever the INIFile holds,
            // including edits made through the INIFile property.
            if (s_UpdatedExceptQuickStart) s_INIFile[c_ExceptQuickStart].SetBoolSingleValue(s_ExceptQuickStart);

            //サービス停止に関する設定
            if (s_UpdatedUseServiceStop) s_INIFile[c_UseServiceStop].SetBoolSingleValue(s_UseServiceStop);
            if (s_UpdatedUseServerShutdown) s_INIFile[c_UseServerShutdown].SetBoolSingleValue(s_UseServerShutdown);

            //クラウド機能使用に関する設定
            if (s_UpdatedUseCloudSetting) s_INIFile[c_UseCloudSetting].SetBoolSingleValue(s_UseCloudSetting);

            //保存実行
            s_INIFile.Save(UCSEnvironments.SystemCD);

            //更新フラグのクリア
            doClearUpdate();

        }
    }
}
