/*
 * Wraps one PerformanceCounter together with the category and instance it was found under. From
 * the counter type it derives the StatsTypeCode that a new WatchCounterInfo starts with.
 * CustomInstance creates these when it lists the counters that can be read.
 */
using System.Diagnostics;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Customize
{
    /// <summary>カスタム パフォーマンスカウンタークラス</summary>
    public class CustomCounter
    {
        /// <summary>カスタム パフォーマンスカウンターカテゴリ 読取専用プロパティ</summary>
        public CustomCategory CustomCategory
        {
            get;
            private set;
        }

        /// <summary>カスタム パフォーマンスカウンターインスタンス 読取専用プロパティ</summary>
        public CustomInstance CustomInstance
        {
            get;
            private set;
        }

        /// <summary>パフォーマンスカウンター 読取専用プロパティ</summary>
        public PerformanceCounter PerformanceCounter
        {
            get;
            private set;
        }

        /// <summary>パフォーマンスカウンター名称 を取得します。</summary>
        public string CounterName
        {
            get
            {
                return this.PerformanceCounter.CounterName;
            }
        }

        /// <summary>パフォーマンスカウンター タイプから取得できる、推奨値の取得タイプを取得します。</summary>
        public WatchCounterInfo.StatsTypeCode DefaultStatsType
        {
            get
            {
                // The four 100-nanosecond timer types (plain or inverse, single or multi) give
                // Rate. Every other type gives Plain, e.g. NumberOfItems32, and so does any
                // exception while reading CounterType.
                try
                {
                    if (this.PerformanceCounter.CounterType == PerformanceCounterType.Timer100Ns)
                    {
                        return WatchCounterInfo .StatsTypeCode.Rate;
                    }
                    else if (this.PerformanceCounter.CounterType == PerformanceCounterType.Timer100NsInverse)
                    {
                        return WatchCounterInfo.StatsTypeCode.Rate;
                    }
                    else if (this.PerformanceCounter.CounterType == PerformanceCounterType.CounterMultiTimer100Ns)
                    {
                        return WatchCounterInfo.StatsTypeCode.Rate;
                    }
                    else if (this.PerformanceCounter.CounterType == PerformanceCounterType.CounterMultiTimer100NsInverse)
                    {
                        return WatchCounterInfo.StatsTypeCode.Rate;
                    }
                    else
                    {
                        return WatchCounterInfo.StatsTypeCode.Plain;
                    }
                }
                catch
                {
                    return WatchCounterInfo.StatsTypeCode.Plain;
                }
            }
        }

        /// <summary>パフォーマンスカウンター 概要</summary>
        public string CounterHelp
        {
            get
            {
                // Any exception while reading the help text yields an empty string.
                try
                {
                    return this.PerformanceCounter.CounterHelp;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>コンストラクタです。カスタム パフォーマンスカウンターを初期化します。</summary>
        internal CustomCounter(CustomCategory inCustomCategory, CustomInstance inCustomInstance, PerformanceCounter inPerformanceCounter)
        {
            // Stores the references as given. CounterName and the help text are read through
            // PerformanceCounter each time.
            this.CustomCategory = inCustomCategory;
            this.CustomInstance = inCustomInstance;
            this.PerformanceCounter = inPerformanceCounter;
        }

        /// <summary>カスタム パフォーマンスカウンターリストのソートに使います。</summary>
        public static int Compare(CustomCounter inX, CustomCounter inY)
        {
            // Culture-sensitive, case-sensitive comparison of counter names, used to sort
            // CustomInstance.CustomCounters.
            return string.Compare(inX.CounterName, inY.CounterName);
        }
    }
}
