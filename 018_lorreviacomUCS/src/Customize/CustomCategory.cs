/*
 * Finds the machine's performance counter categories and walks from a category to its instances
 * and then to their counters. CustomCategories builds a sorted list of categories once per process
 * and keeps it. Each category builds its own sorted instance list on first use, and each
 * CustomInstance in turn builds its counters. GetCustomCounter resolves a saved WatchCounterInfo
 * by category, instance and counter name, and returns null at the first level that is not found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Customize
{
    /// <summary>カスタム パフォーマンスカウンターカテゴリクラス</summary>
    public class CustomCategory
    {
        /// <summary>カスタム パフォーマンスカウンターカテゴリ配列</summary>
        private static CustomCategory[] s_CustomCategories = null;

        /// <summary>パフォーマンスカウンターカテゴリを静的に取得します。</summary>
        public static CustomCategory[] CustomCategories
        {
            get
            {
                // The array is checked outside the WaitMutex and again inside it, so only the
                // first caller builds the list and later calls skip the mutex. Nothing in this
                // class resets the array, so categories added later never show up through this
                // property.
                if (s_CustomCategories == null)
                {
                    using (WaitMutex vWaitMutex = new WaitMutex("lorrevia.com.UCS.Customize.PerformanceCategories", WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_CustomCategories == null)
                        {
                            List<CustomCategory> vCustomCategories = new List<CustomCategory>();
                            foreach (PerformanceCounterCategory vPerformanceCounterCategory in PerformanceCounterCategory.GetCategories())
                            {
                                // Categories whose type is Unknown are left out of the cached
                                // list. Mono/Linux: Mono reports every category as Unknown, so there
                                // the type leaves none out.
                                if (vPerformanceCounterCategory.CategoryType != PerformanceCounterCategoryType.Unknown || Environment.OSVersion.Platform == PlatformID.Unix)
                                {
                                    vCustomCategories.Add(new CustomCategory(vPerformanceCounterCategory));
                                }
                            }

                            // Sorted with string.Compare on category names, which is
                            // culture-sensitive and case-sensitive.
                            vCustomCategories.Sort(CustomCategory.Compare);
                            s_CustomCategories = vCustomCategories.ToArray();
                        }
                    }
                }

                return s_CustomCategories;
            }
        }

        /// <summary>指定したパフォーマンスカウンター用定義情報で、カスタム パフォーマンスカウンターを取得します。</summary>
        public static CustomCounter GetCustomCounter(WatchCounterInfo inWatchCounterInfo)
        {
            // Does not use the cached CustomCategories. A new CustomCategory is built, so its
            // instances and counters are read fresh on every call.
            if (!PerformanceCounterCategory.Exists(inWatchCounterInfo.CategoryName))
            {
                return null;
            }

            CustomCategory vCustomCategory = new CustomCategory(new PerformanceCounterCategory(inWatchCounterInfo.CategoryName));
            // In a single-instance category, the only instance has an empty name, so the saved
            // InstanceName must be empty to match. An instance that no longer exists gives null.
            CustomInstance vCustomInstance = doGetCustomInstance(inWatchCounterInfo, vCustomCategory);
            if (vCustomInstance == null)
            {
                return null;
            }

            // Counter names are compared exactly, including case, and the first match wins.
            foreach (CustomCounter vCustomCounter in vCustomInstance.CustomCounters)
            {
                if (vCustomCounter.CounterName == inWatchCounterInfo.CounterName)
                {
                    return vCustomCounter;
                }
            }

            return null;
        }

        private static CustomInstance doGetCustomInstance(WatchCounterInfo inWatchCounterInfo, CustomCategory inCustomCategory)
        {
            foreach (CustomInstance vCustomCounter in inCustomCategory.CustomInstances)
            {
                if (vCustomCounter.InstanceName == inWatchCounterInfo.InstanceName)
                {
                    return vCustomCounter;
                }
            }

            return null;
        }

        /// <summary>パフォーマンスカウンターカテゴリ 読取専用プロパティ</summary>
        public PerformanceCounterCategory PerformanceCounterCategory
        {
            get;
            private set;
        }

        /// <summary>パフォーマンスカウンター名称 を取得します。</summary>
        public string CategoryName
        {
            get
            {
                return this.PerformanceCounterCategory.CategoryName;
            }
        }

        /// <summary>カスタム パフォーマンスカウンターカテゴリ内の、インスタンスの定義状況 を取得します。</summary>
        public bool MultiInstance
        {
            get;
            private set;
        }

        /// <summary>パフォーマンスカウンター 概要</summary>
        public string CategoryHelp
        {
            get
            {
                // Any exception while reading the help text yields an empty string instead of an
                // error.
                try
                {
                    return this.PerformanceCounterCategory.CategoryHelp;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>キャッシュ済みのカスタム インスタンス のリストをリセットして、再読込み時に再取得を促します。</summary>
        public void RefreshCustomInstances()
        {
            // Only clears the cache. The next read of CustomInstances asks the system again.
            this.m_CustomInstances = null;
        }

        /// <summary>カスタム パフォーマンスカウンター カテゴリ配下の、カスタム インスタンス を取得します。</summary>
        private CustomInstance[] m_CustomInstances = null;
        public CustomInstance[] CustomInstances
        {
            get
            {
                // Built on first read under a lock on this category's PerformanceCounterCategory,
                // with the same double check as the static list.
                if (this.m_CustomInstances == null)
                {
                    lock (this.PerformanceCounterCategory)
                    {
                        if (this.m_CustomInstances == null)
                        {
                            // A multi-instance category gets one entry per non-empty instance
                            // name, sorted by name. Otherwise there is a single nameless instance,
                            // which makes CustomInstance read counters without an instance name.
                            if (this.MultiInstance)
                            {
                                List<CustomInstance> vCustomInstances = new List<CustomInstance>();
                                foreach (string vInstanceName in this.PerformanceCounterCategory.GetInstanceNames())
                                {
                                    if (!string.IsNullOrEmpty(vInstanceName))
                                    {
                                        vCustomInstances.Add(new CustomInstance(this, vInstanceName));
                                    }
                                }

                                vCustomInstances.Sort(CustomInstance.Compare);
                                m_CustomInstances = vCustomInstances.ToArray();
                            }
                            else
                            {
                                m_CustomInstances = new CustomInstance[] { new CustomInstance(this) };
                            }
                        }
                    }
                }

                return m_CustomInstances;
            }
        }

        /// <summary>指定したインスタンス名で、カスタム インスタンスを取得します。</summary>
        internal CustomInstance GetCustomInstance(string inInstanceName)
        {
            // Reads CustomInstances, so the first lookup builds the instance list.
            foreach (CustomInstance vCustomInstance in this.CustomInstances)
            {
                if (vCustomInstance.InstanceName == inInstanceName)
                {
                    return vCustomInstance;
                }
            }

            return null;
        }

        /// <summary>コンストラクタです。クラスを初期化します。</summary>
        internal CustomCategory(PerformanceCounterCategory inPerformanceCounterCategory)
        {
            this.PerformanceCounterCategory = inPerformanceCounterCategory;
            // Only SingleInstance counts as single. MultiInstance and Unknown both become
            // multi-instance, so on Unix, where the cached list keeps Unknown categories,
            // instances are read through GetInstanceNames.
            if (this.PerformanceCounterCategory.CategoryType == PerformanceCounterCategoryType.SingleInstance)
            {
                this.MultiInstance = false;
            }
            else
            {
                this.MultiInstance = true;
            }
        }

        /// <summary>パフォーマンスカウンターカテゴリリストのソートに使います。</summary>
        public static int Compare(CustomCategory inX, CustomCategory inY)
        {
            // Culture-sensitive, case-sensitive order of category names, used for the static list.
            return string.Compare(inX.CategoryName, inY.CategoryName);
        }
    }
}
