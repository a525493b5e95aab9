/*
 * Identifies one released event by log name, source and numeric event ID, stored as a three-column
 * CSV line. Compare orders instances by those fields in that order. Its signature also fits
 * Comparison<INIReleasedEvent>, for example for List.Sort.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>Eventの開放情報。</summary>
    public class INIReleasedEvent
    {
        /// <summary>ログ名。</summary>
        public string LogName { get; set; }

        /// <summary>ソース名。</summary>
        public string Source{get;set;}

        /// <summary>イベントID。</summary>
        public int EventID { get; set; }

        #region コンストラクタ

        /// <summary>コンストラクタ（プロパティ）。</summary>
        /// <param name="inLogName">ログ名。</param>
        /// <param name="inSource">ソース名。</param>
        /// <param name="inEventID">イベントID。</param>
        public INIReleasedEvent(string inLogName, string inSource, int inEventID)
        {
            LogName = inLogName;
            Source = inSource;
            EventID = inEventID;
        }

        /// <summary>コンストラクタ（エンコード文字列）。</summary>
        /// <param name="inEncodeString">エンコード文字列。</param>
        public INIReleasedEvent(string inEncodeString)
        {
            this.EncodeString = inEncodeString;
        }


        #endregion

        #region エンコード文字列

        /// <summary>エンコード文字列。</summary>
        public string EncodeString
        {
            get
            {
                CSV w_CSV = new CSV(3);

                w_CSV[0] = LogName;
                w_CSV[1] = Source;
                w_CSV[2] = EventID.ToString();

                return w_CSV.Plain;
            }
            private set
            {
                // Columns 0 to 2 are read by position. int.Parse throws when the third column is
                // not a whole number.
                CSV w_CSV = new CSV(value, CSV.StringStyle.Plain);
                LogName = w_CSV[0];
                Source = w_CSV[1];
                EventID = int.Parse(w_CSV[2]);
            }
        }

        #endregion

        #region 比較処理

        /// <summary>比較処理。</summary>
        /// <param name="inX">比較対象X。</param>
        /// <param name="inY">比較対象Y。</param>
        /// <returns>0:一致、0未満:Xが小さい、0より大:Xが大きい</returns>
        public static int Compare(INIReleasedEvent inX, INIReleasedEvent inY)
        {
            // Names are compared ignoring case, and the first difference decides. Example:
            // ("System","Svc",10) against ("system","svc",7) ties on both names and returns 10 - 7
            // = 3, so X sorts after Y.
            int w_X = String.Compare(inX.LogName, inY.LogName,true);

            if (w_X != 0)//ログ名が一致しなければログ名の比較。
                return w_X;

            w_X = String.Compare(inX.Source, inY.Source,true);
            if (w_X != 0)//ソース名が一致しなければソース名の比較。
                return w_X;

            return inX.EventID - inY.EventID;//イベントIDの比較。
        }

        #endregion
    }
}
