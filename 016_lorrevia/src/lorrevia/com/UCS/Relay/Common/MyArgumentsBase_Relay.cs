/*
 * Base for relay command-line arguments. The constructor builds a dictionary of option names and
 * defaults: -ifp for the INI folder and -ini for the file name. Subclasses may add options through
 * AddArgumentDictionary, and EXEArguments is built from the result. The INI file is then located,
 * loaded into INIRelayENV and checked, and only after that does the CheckArguments hook run. Both
 * hooks are virtual calls made from the base constructor, so they run before any derived
 * constructor body.
 */
using System.Collections.Generic;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    /// <summary>
    /// MyArgumentsBase_Relayクラス
    /// </summary>
    public class MyArgumentsBase_Relay
    {
        #region 定数定義
        /// <summary>
        /// iniファイルフォルダパス
        /// </summary>
        private const string c_INIFileFolderPath = "-ifp";

        /// <summary>
        /// iniファイル名
        /// </summary>
        private const string c_INIFileName = "-ini";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MyArgumentsBase_Relay()
        {
            // Dictionary.Add throws on a duplicate key, so an override that adds "-ifp" or "-ini"
            // again throws ArgumentException.
            Dictionary<string, string> tmpArgumentsDictionary = new Dictionary<string, string>();
            // デフォルト値を設定
            tmpArgumentsDictionary.Add(c_INIFileFolderPath, UCSEnvironments.BRGEnvironments.INIFileFolderPath);
            // This file name is used when -ini is not overridden.
            tmpArgumentsDictionary.Add(c_INIFileName, INIRelayENV.DefaultFileName);

            // 個別のパラメータ追加
            AddArgumentDictionary(tmpArgumentsDictionary);

            // Arguments取得
            EXEArguments tmpEXEArguments = new EXEArguments(tmpArgumentsDictionary);

            // INIRelayENV情報の取得。
            this.INIRelayENV = doGetRelayENV(tmpEXEArguments);

            // Argumentsのパラメータチェック
            CheckArguments(tmpEXEArguments);
        }
        #endregion

        #region メンバメソッド
        /// <summary>
        /// 個別引数の追加
        /// </summary>
        protected virtual void AddArgumentDictionary(Dictionary<string, string> inArgumentDictionary)
        {
            // nothing to do
        }

        /// <summary>
        /// INIRelayENV情報の取得。
        /// </summary>
        /// <param name="inEXEArguments">inEXEArguments</param>
        private INIRelayENV doGetRelayENV(EXEArguments inEXEArguments)
        {
            // The folder is checked for a valid path first and then for existence. Each failure
            // throws EXEArgumentsErrorException naming the option ("-ifp"), not the rejected
            // value.
            DirectoryInfo tmpFolderInfo;
            CheckPathResultCode tmpINIFileFolderPathResultCode = FileControl.CheckFolderPath(inEXEArguments[c_INIFileFolderPath], out tmpFolderInfo);
            if (tmpINIFileFolderPathResultCode != CheckPathResultCode.OK)
            {
                throw new EXEArgumentsErrorException("Invalid Folder Path : " + c_INIFileFolderPath);
            }

            // INIファイル取得用フォルダパスの存在チェック
            if (tmpFolderInfo.Exists == false)
            {
                throw new EXEArgumentsErrorException("Not Found Folde : " + c_INIFileFolderPath);
            }

            // INIファイルの検証
            FileInfo tmpINIFileInfo;
            // The file path joins the folder's full path with the -ini value. Path.Combine returns
            // the second part unchanged if it is rooted, so an absolute -ini path ignores the
            // folder.
            CheckPathResultCode tmpINIFilePathResultCode = FileControl.CheckFilePath(Path.Combine(tmpFolderInfo.FullName, inEXEArguments[c_INIFileName]), out tmpINIFileInfo);
            if (tmpINIFilePathResultCode != CheckPathResultCode.OK)
            {
                throw new EXEArgumentsErrorException("Invalid File Name : " + c_INIFileName);
            }

            // INIファイルの存在チェック
            if (tmpINIFileInfo.Exists == false)
            {
                throw new EXEArgumentsErrorException("Not Found File : " + c_INIFileName);
            }

            // The settings check runs before the object is returned. An exception from it
            // propagates out of the constructor, so no instance is created.
            INIRelayENV tmpINIRelayENV = new INIRelayENV(tmpINIFileInfo);

            // INIファイル情報のチェック
            tmpINIRelayENV.CheckSetting2Throw();

            return tmpINIRelayENV;
        }

        /// <summary>
        /// Argumentsのパラメータチェック
        /// </summary>
        /// <param name="inEXEArguments">inEXEArguments</param>
        protected virtual void CheckArguments(EXEArguments inEXEArguments)
        {
            // nothing to do
        }
        #endregion

        #region メンバ変数プロパティ
        /// <summary>
        /// INIRelayENVクラス
        /// </summary>
        public INIRelayENV INIRelayENV { get; private set; }

        #endregion
    }
}
