using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// One watched text log target: a settings file UCSTextLogWatch_&lt;name&gt;.ini in the UCS INI folder
    /// (keys of INIAzureTextFile plus the folder and rotation keys the text log watch reads), and the
    /// state the text log worker threads keep for it.
    /// </summary>
    public class INITextLogWatch_File
    {
        /// <summary> ファイル名のマスク </summary>
        public const string c_FileMask = "UCSTextLogWatch_*.ini";

        /// <summary>
        /// ファイル名判定方法
        /// </summary>
        public enum FileNameCheckTypeCode
        {
            RegularExpression = 100,
            WindowsFileMask = 200,
        }

        /// <summary>
        /// テキストエンコードタイプ
        /// </summary>
        public enum TextEncodeTypeCode
        {
            Shift_JIS = 100,
            UTF8 = 200,
        }

        /// <summary>
        /// ログローテーション: 1 = files matching the name pattern (new names or rewrites), 3 = one fixed
        /// file name whose older contents move to backups matching the name pattern
        /// </summary>
        public enum LogRotationCode
        {
            LogRotation1 = 1,
            LogRotation3 = 3,
        }

        /// <summary>
        /// 監視対象の設定ファイルを全て取得する (ファイル名順)
        /// </summary>
        /// <returns>監視対象リスト</returns>
        public static INITextLogWatch_File[] GetINITextLogWatch()
        {
            List<INITextLogWatch_File> localList = new List<INITextLogWatch_File>();
            foreach (FileInfo localFileInfo in FileControl.GetSortingFilesByFileName(INISystem.INIFileFolderPath, c_FileMask))
            {
                localList.Add(new INITextLogWatch_File(new INIFile(localFileInfo.DirectoryName, localFileInfo.Name, false)));
            }
            return localList.ToArray();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inINIFile">監視対象の設定ファイル</param>
        public INITextLogWatch_File(INIFile inINIFile)
        {
            INIFile = inINIFile;
            IsEnable = inINIFile["Enable"].GetBoolSingleValue(true);
            FolderPath = inINIFile["FolderPath"].GetStringSingleValue(string.Empty);
            // 環境変数(%name%)を展開したフォルダを監視する
            WatchFolderPath = Environment.ExpandEnvironmentVariables(FolderPath);
            FileDescription = inINIFile["FileDescription"].GetStringSingleValue(string.Empty);
            FileNameCheckType = doGetCode<FileNameCheckTypeCode>("FileNameCheckType", FileNameCheckTypeCode.RegularExpression);
            FileNamePattern = inINIFile["FileNamePattern"].GetStringSingleValue(string.Empty);
            FileNameByWindowsMask = inINIFile["FileNameByWindowsMask"].GetStringSingleValue(string.Empty);
            TextEncodeType = doGetCode<TextEncodeTypeCode>("TextEncodeType", TextEncodeTypeCode.Shift_JIS);
            LineDelimiterType = doGetCode<LineDelimiterTypeCode>("LineDelimiterType", LineDelimiterTypeCode.CRLF);
            LogRotation = doGetCode<LogRotationCode>("LogRotation", LogRotationCode.LogRotation1);
            LogRotation3_FileName = inINIFile["LogRotation3_FileName"].GetStringSingleValue(string.Empty);
            IsWatchTargetFolder = inINIFile["WatchTargetFolder"].GetBoolSingleValue(true);
            IsWatchSubFolder = inINIFile["WatchSubFolder"].GetBoolSingleValue(false);
            IsWatchRecursiveSubFolder = inINIFile["WatchRecursiveSubFolder"].GetBoolSingleValue(false);
            SubFolderNamePattern = inINIFile["SubFolderNamePattern"].GetStringSingleValue(string.Empty);
            FileHashLength = inINIFile["FileHashLength"].GetIntSingleValue(1024);
            ReadSameSizeUpdateFuture2 = inINIFile["ReadSameSizeUpdateFuture2"].GetBoolSingleValue(false);
            ReadSmallSizeUpdateFuture2 = inINIFile["ReadSmallSizeUpdateFuture2"].GetBoolSingleValue(false);
            IsRunning = false;
            WatchCaches = null;
            BeforeMessage = 0;
        }

        /// <summary>
        /// 列挙値の取得 (名前、大文字小文字を区別しない。空は既定値)
        /// </summary>
        private T doGetCode<T>(string inKeyword, T inDefaultValue) where T : struct
        {
            string localValue = INIFile[inKeyword].GetStringSingleValue(string.Empty).Trim();
            if (localValue.Length == 0)
            {
                return inDefaultValue;
            }
            T localCode;
            if (!Enum.TryParse<T>(localValue, true, out localCode))
            {
                throw new UserException("Error INIFile " + INIFile.INIFileName + " " + inKeyword + ":" + localValue);
            }
            return localCode;
        }

        /// <summary> 設定ファイル </summary>
        public INIFile INIFile { get; private set; }
        /// <summary> 監視するか？ </summary>
        public bool IsEnable { get; private set; }
        /// <summary> フォルダパス (設定のまま) </summary>
        public string FolderPath { get; private set; }
        /// <summary> 監視フォルダパス (環境変数展開後) </summary>
        public string WatchFolderPath { get; private set; }
        /// <summary> ファイル説明文 </summary>
        public string FileDescription { get; private set; }
        /// <summary> ファイル名判定方法 </summary>
        public FileNameCheckTypeCode FileNameCheckType { get; private set; }
        /// <summary> ファイル名パターン(正規表現) </summary>
        public string FileNamePattern { get; private set; }
        /// <summary> ファイル名パターン(Windowsマスク) </summary>
        public string FileNameByWindowsMask { get; private set; }
        /// <summary> テキストエンコードタイプ </summary>
        public TextEncodeTypeCode TextEncodeType { get; private set; }
        /// <summary> 改行タイプ </summary>
        public LineDelimiterTypeCode LineDelimiterType { get; private set; }
        /// <summary> ログローテーション </summary>
        public LogRotationCode LogRotation { get; private set; }
        /// <summary> ローテーション3の監視ファイル名 </summary>
        public string LogRotation3_FileName { get; private set; }
        /// <summary> 監視フォルダ直下のファイルを監視するか？ </summary>
        public bool IsWatchTargetFolder { get; private set; }
        /// <summary> 直下のサブフォルダを監視するか？ </summary>
        public bool IsWatchSubFolder { get; private set; }
        /// <summary> サブフォルダを再帰的に監視するか？ </summary>
        public bool IsWatchRecursiveSubFolder { get; private set; }
        /// <summary> サブフォルダ名の正規表現 (空は全て) </summary>
        public string SubFolderNamePattern { get; private set; }
        /// <summary> 同一ファイル確認に使うファイル先頭のバイト数 </summary>
        public int FileHashLength { get; private set; }
        /// <summary> サイズ同じで更新された場合に全量読む (1G) か読まない (1H) か </summary>
        public bool ReadSameSizeUpdateFuture2 { get; private set; }
        /// <summary> サイズが小さくなった場合に全量読む (1D) か読まない (1E) か </summary>
        public bool ReadSmallSizeUpdateFuture2 { get; private set; }

        /// <summary>
        /// ファイル名の正規表現 (Windowsマスクの場合は正規表現に変換)
        /// </summary>
        public string FileNameRegular
        {
            get
            {
                if (FileNameCheckType == FileNameCheckTypeCode.RegularExpression)
                {
                    return FileNamePattern;
                }
                return "^" + Regex.Escape(FileNameByWindowsMask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            }
        }

        /// <summary>
        /// テキストのエンコード
        /// </summary>
        public Encoding TextEncoding
        {
            get
            {
                if (TextEncodeType == TextEncodeTypeCode.UTF8)
                {
                    return new UTF8Encoding(false);
                }
                return Encoding.GetEncoding("shift_jis");
            }
        }

        /// <summary>
        /// 改行文字列
        /// </summary>
        public string LineDelimiter
        {
            get
            {
                if (LineDelimiterType == LineDelimiterTypeCode.CR)
                {
                    return "\r";
                }
                if (LineDelimiterType == LineDelimiterTypeCode.LF)
                {
                    return "\n";
                }
                return "\r\n";
            }
        }

        /// <summary> ワーカースレッドが処理中か？ </summary>
        public bool IsRunning { get; set; }
        /// <summary> 前回のファイル情報 (null は最初の処理前) </summary>
        public WatchCacheBase[] WatchCaches { get; set; }
        /// <summary> 直前のフォルダ確認メッセージ番号 </summary>
        public int BeforeMessage { get; set; }
    }
}
