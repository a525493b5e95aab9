/*
 * Holds a clock-skew allowance as days, hours, minutes, seconds and milliseconds, and converts it
 * to and from a five-field CSV string. The constructor parses through the private CSVString
 * setter, and the getter rebuilds the CSV from the current fields. Save hands that string, or an
 * empty one for null, to BRGEnvironments.SaveUTCDateTimeEffectTime.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// UTCDateTimeで使用する時計のずれ許容時間情報を保持するためのクラス。
    /// </summary>
    public class UTCDateTime_EffectTime
    {
        /// <summary>
        /// 時計のずれ許容時間値の変更要求があるかどうか。
        /// </summary>
        public bool EffectTimeRequest
        {
            // True as soon as any field is above zero. The public setters accept negative numbers,
            // which count as no request, just like zero.
            get
            {
                //--- 日数設定値 ---//
                if (Days > 0) return true;
                //--- 時間設定値 ---//
                if (Hours > 0) return true;
                //--- 分設定値 ---//
                if (Minutes > 0) return true;
                //--- 秒設定値 ---//
                if (Seconds > 0) return true;
                //--- ミリ秒設定値 ---//
                if (Milliseconds > 0) return true;

                return false;
            }
        }

        /// <summary>
        /// 調整日数。
        /// </summary>
        public int Days
        {
            get;
            set;
        }

        /// <summary>
        /// 調整時間。
        /// </summary>
        public int Hours
        {
            get;
            set;
        }

        /// <summary>
        /// 調整分。
        /// </summary>
        public int Minutes
        {
            get;
            set;
        }

        /// <summary>
        /// 調整秒。
        /// </summary>
        public int Seconds
        {
            get;
            set;
        }

        /// <summary>
        /// 調整ミリ秒。
        /// </summary>
        public int Milliseconds
        {
            get;
            set;
        }

        /// <summary>
        /// 有効期間情報をCSV文字列から初期化する。
        /// </summary>
        /// <param name="inCSVString">CSV文字列</param>
        public UTCDateTime_EffectTime(string inCSVString)
        {
            CSVString = inCSVString;
        }

        /// <summary>
        /// 有効期間のCSV文字列。
        /// </summary>
        public string CSVString
        {
            get
            {
                // Fields are written in the same order the setter reads them, so the CSV
                // round-trips through the constructor.
                CSV vCSV = new CSV(5);
                vCSV[0] = Days.ToString();
                vCSV[1] = Hours.ToString();
                vCSV[2] = Minutes.ToString();
                vCSV[3] = Seconds.ToString();
                vCSV[4] = Milliseconds.ToString();
                return vCSV.Plain;
            }
            // Null or empty input zeroes every field, so the empty string written by Save(null)
            // reads back as all zeros. Otherwise exactly five CSV items are required; for example,
            // "0,1,30,0,0" gives Hours 1 and Minutes 30.
            private set
            {
                //--- 渡された値が空かどうか ---//
                if (string.IsNullOrEmpty(value))
                {
                    //--- 未設定の場合はすべてゼロとする ---//
                    Days = 0;
                    Hours = 0;
                    Minutes = 0;
                    Seconds = 0;
                    Milliseconds = 0;
                    return;
                }

                CSV vCSV = new CSV(value, CSV.StringStyle.Plain);
                //--- 分割数確認 ---//
                if (vCSV.Items.Length != 5) throw new UTCDateTimeEffectErrorException("Invalid Registry:Item Count");

                Days = doIntTryParse(vCSV[0]);
                Hours = doIntTryParse(vCSV[1]);
                Minutes = doIntTryParse(vCSV[2]);
                Seconds = doIntTryParse(vCSV[3]);
                Milliseconds = doIntTryParse(vCSV[4]);
            }
        }
        /// <summary>
        /// 文字列を0以上の整数に変換する。空の場合は0を返す。
        /// </summary>
        /// <param name="inString">変換対象文字列</param>
        /// <returns>変換した整数</returns>
        private int doIntTryParse(string inString)
        {
            // An empty item becomes 0. Text that is not an int, or a negative number, throws
            // UTCDateTimeEffectErrorException, so "0,-1,0,0,0" is rejected during construction.
            if (string.IsNullOrEmpty(inString)) return 0;
            int vInt;
            if (!int.TryParse(inString, out vInt)) throw new UTCDateTimeEffectErrorException("Invalid Registry:Item Value");
            if (vInt < 0) throw new UTCDateTimeEffectErrorException("Invalid Registry:Item Value");
            return vInt;
        }

        /// <summary>
        /// 時計ずれ許容機能設定値として指定されたデータをレジストリへ書き込む。
        /// </summary>
        /// <param name="inUTCDateTime_EffectTime">書き込む設定値</param>
        public static void Save(UTCDateTime_EffectTime inUTCDateTime_EffectTime)
        {
            // The null branch writes an empty string, which the CSVString setter reads back as all
            // zeros.
            if (inUTCDateTime_EffectTime == null)
            {
                BRGEnvironments.SaveUTCDateTimeEffectTime(string.Empty);
                return;
            }
            BRGEnvironments.SaveUTCDateTimeEffectTime(inUTCDateTime_EffectTime.CSVString);
        }
    }
}
