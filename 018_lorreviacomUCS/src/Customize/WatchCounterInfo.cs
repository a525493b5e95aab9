/*
 * Describes one counter to watch: its category, instance and counter, whether it is on, how its
 * value is processed, and the patterns that name its output. It round-trips through EncodeString,
 * a 12-item CSV line that INIPerformanceMonitorWatch keeps as one parameter per counter. A new
 * entry can also be built from a CustomCounter found on the machine, which supplies the names and
 * the starting stats type.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Customize
{
    /// <summary>パフォーマンスカウンター情報クラス</summary>
    public class WatchCounterInfo
    {
        /// <summary>取得値変換タイプ</summary>
        public enum StatsTypeCode
        {
            /// <summary>何の加工も行わない</summary>
            Plain = 100,

            /// <summary>前回の値から現在の値で、スループットを計算する</summary>
            Rate = 200,

            /// <summary>記録しない</summary>
            None = 999
        };

        /// <summary>カテゴリ名称 プロパティ</summary>
        public string CategoryName
        {
            get;
            set;
        }

        /// <summary>インスタンス定義状態 プロパティ</summary>
        public bool MultiInstance
        {
            get;
            set;
        }

        /// <summary>インスタンス名称 プロパティ</summary>
        public string InstanceName
        {
            get;
            set;
        }

        /// <summary>カウンター名称 プロパティ</summary>
        public string CounterName
        {
            get;
            set;
        }

        /// <summary>使用フラグ プロパティ</summary>
        public bool IsEnable
        {
            get;
            set;
        }

        /// <summary>取得値変換タイプ プロパティ</summary>
        public StatsTypeCode StatsType
        {
            get;
            set;
        }

        /// <summary>カスタム情報コード プロパティ</summary>
        public string CustomWatchCD
        {
            get;
            set;
        }

        /// <summary>カスタム情報表示名称生成パターン文字列 プロパティ</summary>
        public string CustomOrderNamePattern
        {
            get;
            set;
        }

        /// <summary>カスタム項目キー生成パターン文字列 プロパティ</summary>
        public string CustomKeyStringPattern
        {
            get;
            set;
        }

        /// <summary>カスタム項目値生成パターン文字列 プロパティ</summary>
        public string CustomValueStringPattern
        {
            get;
            set;
        }

        /// <summary>コンストラクタです。パフォーマンスカウンター情報 を初期化します。</summary>
        public WatchCounterInfo(CustomCounter inCustomCounter)
        {
            this.CategoryName = inCustomCounter.CustomCategory.CategoryName;
            this.MultiInstance = inCustomCounter.CustomCategory.MultiInstance;
            this.InstanceName = inCustomCounter.CustomInstance.InstanceName;
            this.CounterName = inCustomCounter.CounterName;
            // Defaults for a new entry: enabled, named by category and counter, keyed by instance
            // name, valued by the average. The %...% tokens are stored as literal text here.
            this.IsEnable = true;

            this.CustomOrderNamePattern = "%CategoryName%/%CounterName%";
            this.CustomKeyStringPattern = "%InstanceName%";
            this.CustomValueStringPattern = "%Number_Average%";

            // Rate for the 100-nanosecond timer types and Plain otherwise, as
            // CustomCounter.DefaultStatsType decides.
            this.StatsType = inCustomCounter.DefaultStatsType;
            this.CustomWatchCD = string.Empty;
        }

        /// <summary>コンストラクタです。パフォーマンスカウンター情報 を初期化します。</summary>
        public WatchCounterInfo(string inEncodeString)
        {
            this.EncodeString = inEncodeString;
        }

        /// <summary>エンコード済みの文字列で設定します。</summary>
        public string EncodeString
        {
            get
            {
                // Fixed layout of 12 items, and the getter and setter must keep the same indexes.
                // Items 9 and 10 are always written empty and never read back. StatsType is
                // written as its number, e.g. Rate as "200".
                CSV vCSV = new CSV(12);
                vCSV[0] = this.CategoryName;
                vCSV[1] = this.MultiInstance.ToString();
                vCSV[2] = this.InstanceName;
                vCSV[3] = this.CounterName;
                vCSV[4] = this.IsEnable.ToString();
                vCSV[5] = this.CustomOrderNamePattern;
                vCSV[6] = this.CustomKeyStringPattern;
                vCSV[7] = this.CustomValueStringPattern;
                vCSV[8] = ((int)this.StatsType).ToString();
                vCSV[9] = string.Empty;
                vCSV[10] = string.Empty;
                vCSV[11] = this.CustomWatchCD;
                return vCSV.Plain;
            }

            private set
            {
                // Parsing is strict. MultiInstance and IsEnable go through bool.Parse, which
                // accepts "True" or "False" in any case and throws on anything else. Item 8 goes
                // through int.Parse and is cast to StatsTypeCode without a range check: "999"
                // gives None, while "150" gives an unnamed value.
                CSV vCSV = new CSV(value, CSV.StringStyle.Plain);
                this.CategoryName = vCSV[0];
                this.MultiInstance = bool.Parse(vCSV[1]);
                this.InstanceName = vCSV[2];
                this.CounterName = vCSV[3];
                this.IsEnable = bool.Parse(vCSV[4]);
                this.CustomOrderNamePattern = vCSV[5];
                this.CustomKeyStringPattern = vCSV[6];
                this.CustomValueStringPattern = vCSV[7];
                this.StatsType = (StatsTypeCode)int.Parse(vCSV[8]);
                this.CustomWatchCD = vCSV[11];
            }
        }

        /// <summary>指定した条件の並び替え用処理を実行するメソッドです。</summary>
        public static int Comparer(WatchCounterInfo inX, WatchCounterInfo inY)
        {
            // Orders entries ignoring case, by category name, then instance name, then counter
            // name; the first names that differ decide the order.
            int vResult = string.Compare(inX.CategoryName, inY.CategoryName, true);
            if (vResult != 0)
            {
                return vResult;
            }

            vResult = string.Compare(inX.InstanceName, inY.InstanceName, true);
            if (vResult != 0)
            {
                return vResult;
            }

            return string.Compare(inX.CounterName, inY.CounterName, true);
        }
    }
}
