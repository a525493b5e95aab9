/*
 * Buffers a watcher's monitor records and decides when to write them, so that samples are saved at
 * a set interval rather than one by one. StockAndWrite first has the derived class set the
 * record's watcher status, then CheckMonitorFunction picks one of five actions from the last
 * status, the held record, the time since the last write and a count of short-interval writes.
 * Held records are merged with AppendMonitor or queued in StockMNTBaseList, and Save writes the
 * queue, then the held record, and clears both. A change from good to not good is written at once
 * with message 3000, and a return to good is reported with message 3010.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.Bridge.Memorandum;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public abstract class StockMonitorBase
    {
        WTCBase m_WTCBase;
        string m_InstanceName;

        UTCDateTime m_LastWriteTime;
        /// <summary>
        /// The held record that new samples are merged into; null when nothing is waiting.
        /// </summary>
        MNTBase_WithStatus m_MNTBase;
        List<MNTBase_WithStatus> m_StockMNTBaseList;
        bool m_LastIsGood;
        /// <summary>
        /// Counts writes made at the short interval while the last status is not good; reset only
        /// when a good status turns bad.
        /// </summary>
        int m_ShortIntervalOutputCount;

        /// <summary>
        /// 監視パフォーマンスカウンタの値を１つ以上連続でレポジトリへ出力する"通常"のインターバル
        /// 
        /// 各カウンタの型ごとに設定する
        /// </summary>
        abstract public int WriteMonitorIntervalSeconds
        {
            get;
        }

        /// <summary>
        /// WriteMonitorIntervalSeconds_Short
        /// 
        /// 各カウンタの型ごとに設定する
        /// </summary>
        abstract public int WriteMonitorIntervalSeconds_Short
        {
            get;
        }

        /// <summary>
        /// WriteMonitorShortIntervalOutputNumber
        /// 
        /// 各カウンタの型ごとに設定する
        /// </summary>
        abstract public int WriteMonitorShortIntervalOutputNumber
        {
            get;
        }

        /// <summary>
        /// カウンタから、最もわかりやすいインスタンス名を取得する
        /// </summary>
        abstract public string GetInstanceName(MNTBase_WithStatus inMNTBase);

        /// <summary>
        /// ウォッチャステータスを取得・更新する
        /// </summary>
        abstract public void SetWatcherStatus(MNTBase_WithStatus inMNTBase);

        public WTCBase WTCBase
        {
            get
            {
                return m_WTCBase;
            }
        }

        public string InstanceName
        {
            get
            {
                return m_InstanceName;
            }
        }

        public UTCDateTime LastWriteTime
        {
            get
            {
                return m_LastWriteTime;
            }
            set
            {
                m_LastWriteTime = value;
            }
        }

        public MNTBase_WithStatus MNTBase
        {
            get
            {
                return m_MNTBase;
            }
            set
            {
                m_MNTBase = value;
            }
        }

        public List<MNTBase_WithStatus> StockMNTBaseList
        {
            get
            {
                return m_StockMNTBaseList;
            }
        }

        public bool LastIsGood
        {
            get
            {
                return m_LastIsGood;
            }
            set
            {
                m_LastIsGood = value;
            }
        }

        public int ShortIntervalOutputCount
        {
            get
            {
                return m_ShortIntervalOutputCount;
            }
            set
            {
                m_ShortIntervalOutputCount = value;
            }
        }

        /// <summary>
        /// Needs m_MNTBase to be non-null, since it is saved and its time is read. Queued records
        /// are saved before the held one, and the last write time becomes the held record's
        /// OccurredTime, which the interval check measures from.
        /// </summary>
        public void Save()
        {
            foreach (MNTBase_WithStatus aMNTBase in m_StockMNTBaseList)
            {
                aMNTBase.SaveUCSMonitorFile();
            }
            m_MNTBase.SaveUCSMonitorFile();
            m_LastWriteTime = m_MNTBase.OccurredTime;
            m_StockMNTBaseList = new List<MNTBase_WithStatus>();
            m_MNTBase = null;
        }

        /// <summary>
        /// GetInstanceName and SetWatcherStatus are virtual calls made before the derived
        /// constructor body runs, so overrides must not rely on fields the derived class sets
        /// there. The first record is saved at once, without being held, and its time starts the
        /// interval count.
        /// </summary>
        internal StockMonitorBase(WTCBase inWTCBase, MNTBase_WithStatus inMNTBase)
        {
            m_WTCBase = inWTCBase;
            m_InstanceName = this.GetInstanceName(inMNTBase);

            m_LastWriteTime = inMNTBase.OccurredTime;
            m_MNTBase = null;
            m_StockMNTBaseList = new List<MNTBase_WithStatus>();
            SetWatcherStatus(inMNTBase);
            m_LastIsGood = inMNTBase.WatcherStatusIsGood;
            m_ShortIntervalOutputCount = 0;

            inMNTBase.SaveUCSMonitorFile();
            if (!m_LastIsGood)
            {
                WriteMessage3000("Construct");
            }
        }

        public void WriteMessage3000(string inFunction)     // Stocking Monitor Error
        {
            this.WTCBase.WriteMessage3000(this.InstanceName, inFunction);
        }

        public void WriteMessage3010(string inFunction)     // Stocking Monitor Recovery
        {
            this.WTCBase.WriteMessage3010(this.InstanceName, inFunction);
        }

        /// <summary>
        /// ストックファイルまたは出力ファイルの出力を行う
        /// </summary>
        /// <param name="inMNTBase"></param>
        public void StockAndWrite(MNTBase_WithStatus inMNTBase)
        {
            // The status has to be set before CheckMonitorFunction, which reads it.
            this.SetWatcherStatus(inMNTBase);

            MonitorFunction aMonitorFunction = this.CheckMonitorFunction(inMNTBase);
            if (aMonitorFunction == MonitorFunction.Stock1)
            {
                m_MNTBase = inMNTBase;
            }
            else if (aMonitorFunction == MonitorFunction.Stock2)
            {
                m_MNTBase.AppendMonitor(inMNTBase);
            }
            else if (aMonitorFunction == MonitorFunction.SwitchWrite)
            {
                // A switch can arrive with nothing held, so the flush is guarded. When it does
                // flush, the last write time comes from the held record; the switching record
                // itself is saved without changing that time.
                if (m_MNTBase != null)
                {
                    this.Save();
                }
                inMNTBase.SaveUCSMonitorFile();
                m_LastIsGood = inMNTBase.WatcherStatusIsGood;
                WriteMessage3000(MonitorFunction.SwitchWrite.ToString());
            }
            else if (aMonitorFunction == MonitorFunction.IntervalWrite1)
            {
                m_MNTBase.AppendMonitor(inMNTBase);
                // The status is recomputed on the merged record, which decides both the recovery
                // message and the new last status.
                SetWatcherStatus(m_MNTBase);
                if (!m_LastIsGood && m_MNTBase.WatcherStatusIsGood)
                {
                    WriteMessage3010(MonitorFunction.IntervalWrite1.ToString());
                }
                m_LastIsGood = m_MNTBase.WatcherStatusIsGood;
                this.Save();
            }
            else // (aMonitorFunction == MonitorFunction.IntervalWrite2)
            {
                SetWatcherStatus(m_MNTBase);
                if (!m_LastIsGood && m_MNTBase.WatcherStatusIsGood)
                {
                    WriteMessage3010(MonitorFunction.IntervalWrite2.ToString());
                }
                // The held record is queued, not saved, and is written by the next Save. The new
                // record becomes the held one without being merged, and its own status becomes the
                // last status.
                m_StockMNTBaseList.Add(m_MNTBase);
                m_MNTBase = inMNTBase;
                m_LastIsGood = m_MNTBase.WatcherStatusIsGood;
            }
        }
        
        enum MonitorFunction
        {
            IntervalWrite1,
            IntervalWrite2,
            SwitchWrite,
            Stock1,
            Stock2,
        }

        MonitorFunction CheckMonitorFunction(MNTBase_WithStatus inMNTBase)
        {

            // Checked before anything else, so a good-to-bad change is written even when nothing
            // is held or the interval has not passed.
            if (m_LastIsGood && inMNTBase.WatcherStatus != WatcherStatusCode.Good)
            {
                m_ShortIntervalOutputCount = 0;
                return MonitorFunction.SwitchWrite;
            }

            if (m_MNTBase == null)
            {
                return MonitorFunction.Stock1;
            }

            bool aIsShortIntervalOutput = false;
            int aSeconds = this.WriteMonitorIntervalSeconds;
            // Example: normal interval 600, short interval 60, short number 3, last status bad,
            // count 0. A record 65 seconds after the last write gives IntervalWrite1 and count 1;
            // after three such writes the count reaches 3, and the 600-second interval applies
            // until a good-to-bad switch resets the count.
            if (!m_LastIsGood && m_ShortIntervalOutputCount < this.WriteMonitorShortIntervalOutputNumber)
            {
                aIsShortIntervalOutput = true;
                aSeconds = this.WriteMonitorIntervalSeconds_Short;
            }

            if ((inMNTBase.OccurredTime.DateTime - m_LastWriteTime.DateTime).TotalSeconds < aSeconds)
            {
                // Within the interval, a record whose SaveDateTime starts with the same ten
                // characters as the held record's is merged; otherwise the held record is queued
                // and the new one is held.
                if (inMNTBase.OccurredTime.SaveDateTime.Substring(0, 10) == m_MNTBase.OccurredTime.SaveDateTime.Substring(0, 10))
                {
                    return MonitorFunction.Stock2;
                }
                return MonitorFunction.IntervalWrite2;
            }

            if (aIsShortIntervalOutput)
            {
                m_ShortIntervalOutputCount += 1;
            }

            return MonitorFunction.IntervalWrite1;
        }
    }
}
