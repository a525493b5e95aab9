/*
 * Represents one instance of a performance counter category, or the single nameless instance of a
 * single-instance category, and lists the counters that can be read under it. The list is built on
 * first access: counters are fetched from the category and filtered by doCheckCounter. That filter
 * checks the skip list in INIPerformanceMonitorWatch and takes a trial reading. The survivors are
 * sorted by name and kept.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Customize
{
    /// <summary>カスタム パフォーマンスカウンターインスタンスクラス</summary>
    public class CustomInstance
    {
        /// <summary>カスタム パフォーマンスカウンターカテゴリ 読取専用プロパティ</summary>
        public CustomCategory CustomCategory
        {
            get;
            private set;
        }

        /// <summary>パフォーマンスカウンターインスタンス名称 を取得します。</summary>
        public string InstanceName
        {
            get;
            private set;
        }

        /// <summary>カスタム パフォーマンスカウンター カテゴリ内の、インスタンス 配下の、カスタム パフォーマンスカウンター を取得します。</summary>
        private CustomCounter[] m_CustomCounters = null;
        public CustomCounter[] CustomCounters
        {
            get
            {
                // Built once, under a lock on InstanceName, and checked again inside the lock.
                if (this.m_CustomCounters == null)
                {
                    lock (this.InstanceName)
                    {
                        if (this.m_CustomCounters == null)
                        {
                            PerformanceCounter[] vPerformanceCounters;
                            // An empty name marks a single-instance category, whose counters are
                            // read without an instance name. Named instances pass their name to
                            // GetCounters.
                            if (this.InstanceName.Length == 0)
                            {
                                vPerformanceCounters = this.CustomCategory.PerformanceCounterCategory.GetCounters();
                            }
                            else
                            {
                                vPerformanceCounters = this.CustomCategory.PerformanceCounterCategory.GetCounters(this.InstanceName);
                            }

                            List<CustomCounter> vCustomCounters = new List<CustomCounter>();
                            foreach (PerformanceCounter vPerformanceCounter in vPerformanceCounters)
                            {
                                if (this.doCheckCounter(vPerformanceCounter))
                                {
                                    vCustomCounters.Add(new CustomCounter(this.CustomCategory, this, vPerformanceCounter));
                                }
                            }

                            vCustomCounters.Sort(CustomCounter.Compare);
                            this.m_CustomCounters = vCustomCounters.ToArray();
                        }
                    }
                }

                return this.m_CustomCounters;
            }
        }

        /// <summary>カスタム パフォーマンスカウンターが取得可能か参照する処理を実行するメソッドです。</summary>
        private bool doCheckCounter(PerformanceCounter inPerformanceCounter)
        {
            try
            {
                // Types in the configured skip list are dropped before any reading is tried. With
                // the defaults, these are AverageBase, CounterMultiBase, RawBase and SampleBase.
                if (INIPerformanceMonitorWatch.GetInstance().CheckSkipPerformanceCounterType(inPerformanceCounter.CounterType))
                {
                    return false;
                }

                // A trial reading. A counter that throws here, or anywhere else in this method, is
                // left out of the list; the counter is closed right after.
                inPerformanceCounter.NextValue();
                inPerformanceCounter.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>指定したパフォーマンスカウンター名称で、カスタム パフォーマンスカウンターを取得します。</summary>
        public CustomCounter GetCustomCounter(string inCounterName)
        {
            // Reads CustomCounters, so the first lookup triggers the trial reading of every
            // counter under this instance.
            foreach (CustomCounter vCustomCounter in this.CustomCounters)
            {
                if (vCustomCounter.CounterName == inCounterName)
                {
                    return vCustomCounter;
                }
            }

            return null;
        }

        /// <summary>コンストラクタです。カスタム パフォーマンスカウンターを初期化します。（通常はこっち。インスタンス ** みたいのが無いため。）</summary>
        internal CustomInstance(CustomCategory inCustomCategory)
        {
            // The empty InstanceName is what CustomCounters uses to read counters without an
            // instance.
            this.CustomCategory = inCustomCategory;
            this.InstanceName = string.Empty;
            this.m_CustomCounters = null;
        }

        /// <summary>コンストラクタです。カスタム パフォーマンスカウンターを初期化します。（マルチインスタンスのときに使ってくだされ。）</summary>
        internal CustomInstance(CustomCategory inCustomCategory, string inInstanceName)
        {
            this.CustomCategory = inCustomCategory;
            this.InstanceName = inInstanceName;
            this.m_CustomCounters = null;
        }

        /// <summary>カスタム パフォーマンスカウンターリストのソートに使います。</summary>
        public static int Compare(CustomInstance inX, CustomInstance inY)
        {
            // Culture-sensitive, case-sensitive comparison of instance names, used to sort
            // CustomCategory.CustomInstances.
            return string.Compare(inX.InstanceName, inY.InstanceName);
        }
    }
}
