/*
 * Holds the list of event-log filters read from the EventLogFilters section of an INI file, one
 * CSV line per filter. The static constructor opens the file, builds every filter through Load,
 * and writes the file out when it does not yet exist. Refresh rebuilds the list when the INIFile
 * reports a change. Save rewrites the whole section from the current array. Each instance parses
 * its CSV line into fields, and Match tests one event against those fields, with empty or -1
 * fields accepting any value.
 */
using System;
using System.Collections.Generic;

namespace lorrevia.com.UCS.Watch
{
    public class INIEventLogFilter
    {
        public const string c_FileName = "UCSWatchEventLogFilter.ini";
        /// <summary>
        /// The single INIFile object shared by Load, Refresh and Save; it is created once, in the
        /// static constructor, and never replaced.
        /// </summary>
        private static Bridge.Common.INIFile s_INIFile;

        #region INIFile

        public static Bridge.Common.INIFile INIFile
        {
            get { return s_INIFile; }
        }

        #endregion

        #region INIEventLogFilter配列

        private const string c_EventLogFilters = "EventLogFilters";

        /// <summary>
        /// Replaced as a whole by Load. Save writes back whatever array is held here, including one
        /// assigned through INIEventLogFilters.
        /// </summary>
        private static INIEventLogFilter[] s_INIEventLogFilters;

        #endregion

        #region 初期化処理

        //初期化処理		
        static INIEventLogFilter()
        {
            //INIファイル処理
            s_INIFile = new Bridge.Common.INIFile(Common.INISystem.INIFileFolderPath, c_FileName, false);

            //初期読み込み
            Load();

            //INIファイルが存在しない場合は作成しとく
            if (!s_INIFile.INIAttribute.Exists)
                s_INIFile.Save(Common.UCSEnvironments.SystemCD);


        }

        /// <summary>
        /// Each parameter line becomes one filter through the CSV constructor. A malformed line
        /// throws out of Load. In the static constructor this surfaces as a
        /// TypeInitializationException.
        /// </summary>
        private static void Load()
        {
            List<INIEventLogFilter> w_List = new List<INIEventLogFilter>();

            foreach (string w_Param in s_INIFile[c_EventLogFilters].Params)
                w_List.Add(new INIEventLogFilter(w_Param));

            // The field is assigned only after every line has parsed, so a failed reload leaves
            // the previous array in place.
            s_INIEventLogFilters = w_List.ToArray();
        }

        #endregion

        #region 更新
        /// <summary>
        /// INI再読込
        /// </summary>
        public static void Refresh()
        {
            // Load runs only when the INIFile's Refresh returns true; otherwise the cached array
            // stays as it is.
            if (s_INIFile.Refresh() == true)
                Load();
        }

        #endregion

        #region 保存
        public static void Save()
        {
            // The section is cleared first so that filters removed from the array do not stay in
            // the file. Each filter is then written through its CSVString getter, and the file is
            // saved on every call.
            s_INIFile[c_EventLogFilters].ParamList.Clear();

            foreach (INIEventLogFilter w_INIEventLogFilter in s_INIEventLogFilters)
                s_INIFile[c_EventLogFilters].ParamList.Add(w_INIEventLogFilter.CSVString);

            s_INIFile.Save(Common.UCSEnvironments.SystemCD);
        }

        #endregion

        #region プロパティ

        #region INIEventLogFilter

        public static INIEventLogFilter[] INIEventLogFilters
        {
            set
            {
                s_INIEventLogFilters = value;
            }
            get
            {
                return s_INIEventLogFilters;
            }
        }


        #endregion

        #region LogName

        private string m_LogName;

        public string LogName
        {
            set
            {
                m_LogName = value;
            }
            get
            {
                return m_LogName;
            }
        }

        #endregion

        #region Source

        private string m_Source;

        public string Source
        {
            set
            {
                m_Source = value;
            }
            get
            {
                return m_Source;
            }
        }

        #endregion

        #region MessageCD

        private long m_MessageCD;

        public long MessageCD
        {
            set
            {
                m_MessageCD = value;
            }
            get
            {
                return m_MessageCD;
            }
        }

        /// <summary>
        /// An empty string maps to -1, which Match treats as "any message code", and -1 maps back
        /// to an empty string. Any other text goes through long.Parse, which throws on non-numeric
        /// input.
        /// </summary>
        public string MessageCDString
        {
            set
            {
                if (value.Length == 0)
                {
                    m_MessageCD = -1;
                    return; 
                }

                m_MessageCD =  long.Parse(value);
            }

            get
            {
                if (m_MessageCD == -1)
                    return string.Empty;

                return m_MessageCD.ToString();
            }
        }

        #endregion

        #region MessageRegularExpression

        private string m_MessageRegularExpression;

        public string MessageRegularExpression
        {
            set
            {
                m_MessageRegularExpression = value;
            }
            get
            {
                return m_MessageRegularExpression;
            }
        }

        #endregion

        #region MessageCaseIgnore

        private bool m_MessageCaseIgnore;

        public bool MessageCaseIgnore
        {
            set
            {
                m_MessageCaseIgnore = value;
            }
            get
            {
                return m_MessageCaseIgnore;
            }
        }

        #endregion

        #region Enable

        private bool m_Enable;

        public bool Enable
        {
            set
            {
                m_Enable = value;
            }
            get
            {
                return m_Enable;
            }
        }

        #endregion


        #endregion

        #region メソッド

        /// <summary>
        /// Checks run in order and the first mismatch returns false. A disabled filter never
        /// matches. The log name must equal inLogName, ignoring case. An empty Source accepts any
        /// source. A code of -1 accepts any code. An empty pattern accepts any message; otherwise
        /// CheckMethod.RegularExpression decides, using the case flag. Example: a filter parsed
        /// from "System,,7036," matches a System event with code 7036 from any source with any
        /// text.
        /// </summary>
        public bool Match(string inLogName,string inSource,long inMessageCD,string inMessage)
        {

            if (m_Enable == false)
                return false;

            //ログ名
            if (String.Compare(m_LogName, inLogName, true) != 0)
                return false;

			//ソース名
			if (m_Source.Length != 0 && String.Compare(m_Source,inSource,true) != 0)
				return false;	

            //メッセージコード
            if (m_MessageCD != -1 && m_MessageCD != inMessageCD)
                return false;

            //正規表現
            if (m_MessageRegularExpression.Length !=0
                && Bridge.Common.CheckMethod.RegularExpression(inMessage, m_MessageRegularExpression, m_MessageCaseIgnore) == false)
                return false;

			return true;
        }

        #endregion

        #region CSV形式の文字列

        /// <summary>
        /// The setter accepts 4 to 6 items in the order LogName, Source, MessageCD, pattern, case
        /// flag, enable flag, and throws UserException on any invalid item. Example:
        /// "Application,,-1,timeout" gives an empty Source, code -1, pattern "timeout", and the
        /// case and enable flags both true.
        /// </summary>
        public string CSVString
        {
            set
            {
                Bridge.Common.CSV w_CSV;

                try
                {
                    w_CSV = new Bridge.Common.CSV(value, Bridge.Common.CSV.StringStyle.Plain);
                }
                catch (Bridge.Common.UserException)
                {
                    // Parse errors from the CSV class are rethrown with a filter-specific message.
                    throw new Bridge.Common.UserException("WatchEventFilter Error --- CSV Format");
                }
                catch
                {
                    // Any other exception type passes through unchanged.
                    throw;
                }

                // Fewer than 4 items leaves no message-code or pattern column. More than 6 means
                // the line has columns this layout does not define.
                if (w_CSV.Items.Length < c_BSTRXItemMinCount)
                    throw new Bridge.Common.UserException("WatchEventFilter Error --- Invalid CSV Item Count");

                if (w_CSV.Items.Length > c_BSTRXItemMaxCount)
                    throw new Bridge.Common.UserException("WatchEventFilter Error --- Invalid CSV Item Count");

                //ログ名
                m_LogName = w_CSV[c_LogName_Index];
                // LogName is the only required text column, because Match compares it without an
                // "any" case. A filter needs a log name before Save, or the next Load rejects its
                // line.
                if (m_LogName.Length == 0)
                    throw new Bridge.Common.UserException("WatchEventFilter Error --- Invalid LogName");

                // An empty Source is accepted and means "any source". The code column must be a
                // long, so "any code" has to be written as -1: an empty column fails TryParse.
                m_Source = w_CSV[c_Source_Index];

                //イベントID
                if (long.TryParse(w_CSV[c_MessageCD_Index], out m_MessageCD) == false)
                    throw new Bridge.Common.UserException("WatchEventFilter Error --- Invalid MessageCD");

                m_MessageRegularExpression = w_CSV[c_MessageRegularExpression_Index];

                //イベント詳細であれば処理する
                if (w_CSV.Items.Length > c_MessageCaseIgnore_Index)
                {
                    // The two boolean columns are optional. A missing or empty column gives true,
                    // and bool.TryParse accepts "true" or "false" in any letter case.
                    if (w_CSV[c_MessageCaseIgnore_Index].Length == 0)
                        m_MessageCaseIgnore = true;
                    else
                    {
                        if (bool.TryParse(w_CSV[c_MessageCaseIgnore_Index], out m_MessageCaseIgnore) == false)
                            throw new Bridge.Common.UserException("WatchEventFilter Error --- MessageCaseIgnore");
                    }
                }
                else
                    m_MessageCaseIgnore = true;

                //有効・無効を設定
                if (w_CSV.Items.Length > c_Enable_Index)
                {
                    if (w_CSV[c_Enable_Index].Length == 0)
                        m_Enable = true;
                    else
                    {
                        if (bool.TryParse(w_CSV[c_Enable_Index], out m_Enable) == false)
                            throw new Bridge.Common.UserException("WatchEventFilter Error --- Enable");
                    }
                }
                else
                    m_Enable = true;                

            }

            get
            {

                // Output always has all 6 columns, so a 4-column line is saved back with
                // "True,True" appended.
                Bridge.Common.CSV w_CSV = new Bridge.Common.CSV(c_BSTRXItemMaxCount);

                w_CSV[c_LogName_Index] = m_LogName;
                w_CSV[c_Source_Index] = m_Source;
                // The -1 "any" code is written as "-1", which the setter parses back to the same
                // meaning.
                w_CSV[c_MessageCD_Index] = m_MessageCD.ToString();
                w_CSV[c_MessageRegularExpression_Index] = m_MessageRegularExpression;
                w_CSV[c_MessageCaseIgnore_Index] = m_MessageCaseIgnore.ToString();
                w_CSV[c_Enable_Index] = m_Enable.ToString();

                return w_CSV.Plain;
            }
        }

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// ブランクで初期化したINIEventLogFilter（新規登録用）
        /// </summary>
        public INIEventLogFilter()
        {
            // A blank filter with every "any" value set, enabled, and ignoring case. LogName must
            // still be filled in before the filter can match or be reloaded.
            m_LogName = string.Empty;
            m_Source = string.Empty;
            m_MessageCD = -1;
            m_MessageRegularExpression = string.Empty;
            m_MessageCaseIgnore = true;
            m_Enable = true;
        }

        /// <summary>
        /// 文字列を取りこんでデータ登録するINIEventLogFilter
        /// </summary>
        public INIEventLogFilter(string inCSVString)
        {
            // Parsing and validation are shared with the CSVString setter, so this constructor
            // throws the same UserExceptions.
            this.CSVString = inCSVString;
        }

        #endregion

        #region 定数

        /// <summary>
        /// Minimum and maximum column counts for a filter line; the indexes below fix the column
        /// order that both directions of CSVString use.
        /// </summary>
        private const int c_BSTRXItemMinCount = 4;
        private const int c_BSTRXItemMaxCount = 6;


        private const int c_LogName_Index = 0;
        private const int c_Source_Index = 1;
        private const int c_MessageCD_Index = 2;
        private const int c_MessageRegularExpression_Index = 3;
        private const int c_MessageCaseIgnore_Index = 4;
        private const int c_Enable_Index = 5;

        #endregion
    }
}
