/*
 * Holds the two settings of UCSConditionSRV_RemoveFile.ini in one object shared by the process: an
 * interval in hours, and a list of INIRemoveFile entries, each built from one parameter string.
 * The INIInstance getter creates that object under a named mutex, and the constructor loads the
 * file through doLoad. If the file does not exist yet, the getter seeds both values from
 * INIConditionSRV's file and saves them, so the file is created on first use. Setters mark fields
 * dirty, and Save writes only the dirty fields and then clears the flags. Reload and Refresh read
 * the file again and discard unsaved changes.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    ///       <para>UCSConditionSRV_RemoveFile.iniファイルを扱います。</para>
    /// </summary>
    public class INIConditionSRV_RemoveFile
    {
        /// <summary>
        /// Created lazily and assigned only inside INIInstance; it stays null until the first
        /// access.
        /// </summary>
        private static INIConditionSRV_RemoveFile s_INIConditionSRV_RemoveFile;

        #region [INIファイル情報]
        public const string c_FileName = "UCSConditionSRV_RemoveFile.ini";
        /// <summary>
        /// Replaced by Reload, so a caller that kept the object returned by INIFile may hold an
        /// earlier one after a reload.
        /// </summary>
        private INIFile m_INIFile;

        /// <summary>
        ///       <para>インスタンスを返します。</para>
        /// </summary>
        public static INIConditionSRV_RemoveFile INIInstance
        {
            get
            {
                // The outer check avoids taking the mutex once the instance exists. The inner
                // check stops two callers that both saw null from each constructing an instance.
                if (s_INIConditionSRV_RemoveFile == null)
                {
                    using (WaitMutex lock_mutex = new WaitMutex("lorrevia.com.UCS.Common.INIConditionSRV_RemoveFile", WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_INIConditionSRV_RemoveFile == null)
                            s_INIConditionSRV_RemoveFile = new INIConditionSRV_RemoveFile();
                    }
                    // Runs only on the access that found the field null. For example, on a first
                    // run with no file, the interval and the list are copied from
                    // UCSConditionSRV.ini, which marks both as dirty, and Save then writes them,
                    // so later starts read this file instead.
                    if (!s_INIConditionSRV_RemoveFile.INIFile.INIAttribute.Exists)
                    {
                        s_INIConditionSRV_RemoveFile.CopyFromINIConditionSRV(INIConditionSRV.INIInstance.INIFile);
                        s_INIConditionSRV_RemoveFile.Save();
                    }
                }
                return s_INIConditionSRV_RemoveFile;
            }
        }

        /// <summary>
        ///       <para>UCSConditionSRV.ini &gt;&gt; UCSConditionSRV_RemoveFile.ini に必要な情報をコピーします。</para>
        /// </summary>
        public void CopyFromINIConditionSRV(INIFile inINIFile)
        {
            // 一致しないローテーション数のファイルを削除できる間隔（時間）
            INIInstance.OtherFileIntervalHours = inINIFile[c_OtherFileIntervalHours].GetIntSingleValue(1);
            // 一致しないローテーション数のファイルを削除設定
            List<INIRemoveFile> removeFileList = new List<INIRemoveFile>();
            // Each parameter string under the OtherFiles key becomes one INIRemoveFile, so a key
            // with no parameters yields an empty array. The values are assigned through
            // INIInstance; when this runs from the getter, the static field is already set, so
            // that is this same object.
            foreach (string buf_value in inINIFile[c_OtherFiles].Params)
                removeFileList.Add(new INIRemoveFile(buf_value));
            // Assigning through the setter marks the list as dirty even if its contents are
            // unchanged, so the next Save rewrites the key.
            INIInstance.OtherFiles = removeFileList.ToArray();
        }

        /// <summary>
        ///       <para>INIファイルを返します。</para>
        /// </summary>
        public INIFile INIFile => m_INIFile;
        #endregion

        //+
        //+ 一致しないローテーション数のファイルを削除設定
        //+
        #region [constructor]
        /// <summary>
        ///       <para>INIファイルを読込み、INIConditionSRV_RemoveFileクラスのインスタンスを初期化します。</para>
        /// </summary>
        private INIConditionSRV_RemoveFile()
        {
            // Loading happens in the constructor, so the values are ready as soon as INIInstance
            // returns.
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }
        #endregion

        #region [one time properties]
        #region <OtherFileIntervalHours>
        private const string c_OtherFileIntervalHours = "OtherFileIntervalHours";
        private int m_OtherFileIntervalHours;
        /// <summary>
        /// Dirty flag. It is set only when the setter receives a different value, and it is cleared
        /// by doClearUpdate after every load and save.
        /// </summary>
        private bool m_UpdatedOtherFileIntervalHours;
        /// <summary>
        ///       <para>一致しないローテーション数のファイルを削除できる間隔（時間）を指定します。入力可能な値は、1～24時間です。</para>
        /// </summary>
        public int OtherFileIntervalHours
        {
            get => m_OtherFileIntervalHours;
            set
            {
                // An equal value leaves the flag as it was; setting 5 when the field already holds
                // 5 causes no write on Save.
                if (m_OtherFileIntervalHours != value)
                {
                    m_OtherFileIntervalHours = value;
                    m_UpdatedOtherFileIntervalHours = true;
                }
            }
        }
        #endregion
        #region <OtherFiles>
        private const string c_OtherFiles = "OtherFiles";
        private INIRemoveFile[] m_OtherFiles;
        /// <summary>
        /// Dirty flag for the list, read only by Save.
        /// </summary>
        private bool m_UpdatedOtherFiles;
        /// <summary>
        ///       <para>一致しないローテーション数のファイルを削除設定を指定します。</para>
        ///       <para>指定した設定すべてをこのプロパティに格納して下さい。</para>
        /// </summary>
        public INIRemoveFile[] OtherFiles
        {
            get => m_OtherFiles;
            set
            {
                // Unlike the interval, this setter makes no comparison: any assignment, even of
                // the same array, marks the list for writing.
                m_OtherFiles = value;
                m_UpdatedOtherFiles = true;
            }
        }
        #endregion
        #endregion

        #region [method]
        /// <summary>
        ///       <para>再初期化します。（リロード）</para>
        ///       <para>INIファイルのパスを切り替える場合に使用します。</para>
        /// </summary>
        public void Reload()
        {
            // A new INIFile is built from INISystem.INIFileFolderPath as it reads now, so a
            // changed folder path takes effect here. Both values are reloaded and pending changes
            // are dropped.
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        ///       <para>INIファイルを更新して、再初期化します。</para>
        ///       <para>INIファイルが更新されていない場合は何もしません。</para>
        /// </summary>
        public bool Refresh()
        {
            // When the INIFile reports a change, doLoad overwrites both fields and clears the
            // flags, so unsaved setter changes are lost.
            if (!m_INIFile.Refresh())
                return false;
            doLoad();
            return true;
        }

        /// <summary>
        ///       <para>INIファイルを初期化します。</para>
        /// </summary>
        private void doLoad()
        {
            // 一致しないローテーション数のファイルを削除できる間隔（時間）
            m_OtherFileIntervalHours = m_INIFile[c_OtherFileIntervalHours].GetIntSingleValue(1);
            // 一致しないローテーション数のファイルを削除設定
            List<INIRemoveFile> removeFileList = new List<INIRemoveFile>();
            foreach (string buf_value in m_INIFile[c_OtherFiles].Params)
                removeFileList.Add(new INIRemoveFile(buf_value));
            m_OtherFiles = removeFileList.ToArray();

            // Clearing here keeps freshly loaded values from counting as changes on the next Save.
            doClearUpdate();
        }

        /// <summary>
        ///       <para>Saveで保存するプロパティの書込み要否（初期値false、変更したらtrue）を</para>
        ///       <para>所定の値に戻します。</para>
        /// </summary>
        private void doClearUpdate()
        {
            m_UpdatedOtherFileIntervalHours = false;
            m_UpdatedOtherFiles = false;
        }

        /// <summary>
        ///       <para>変更があったプロパティをUCSConditionSRV_RemoveFile.iniファイルに保存します。</para>
        /// </summary>
        public void Save()
        {
            // Only dirty values are copied into the INIFile object, but the file itself is saved
            // on every call, even when nothing changed.
            if (m_UpdatedOtherFileIntervalHours)
                m_INIFile[c_OtherFileIntervalHours].SetIntSingleValue(m_OtherFileIntervalHours);
            if (m_UpdatedOtherFiles)
            {
                List<string> buf_value = new List<string>();
                // Each entry is stored as its CSVString. This mirrors the load path, which builds
                // an entry from each parameter string.
                foreach (INIRemoveFile buf_config in m_OtherFiles)
                    buf_value.Add(buf_config.CSVString);
                m_INIFile[c_OtherFiles].Params = buf_value.ToArray();
            }
            m_INIFile.Save(UCSEnvironments.SystemCD);
            // Flags are cleared only after the file save returns. If Save throws, they stay set
            // and the changes remain pending.
            doClearUpdate();
        }
        #endregion
    }
}
