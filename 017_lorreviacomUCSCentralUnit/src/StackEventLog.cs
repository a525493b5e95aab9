/*
 * Holds one distinct event for the repeat damping in EventLogRaisingBase: its source, message
 * code, time of first occurrence and a match count. Identity is the source plus the message code;
 * the caller uses the time to age records out.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    /// 待避用データ群
    /// </summary>
    public class StackEventLog
    {
        private UTCDateTime m_OccurredTime;     // 待避時間
		private string m_Source;				// ソース情報
		private long m_MessageCD;				// メッセージ情報
		/// <summary>
		/// Starts at 0 and never exceeds 2; the caller treats 1 as the first repeat and 2 as any
		/// later repeat.
		/// </summary>
		private int m_SameCount;				// 一致回数

        /// <summary>
        /// 待避時間を取得する
        /// </summary>
        public UTCDateTime OccurredTime { get { return m_OccurredTime; } }
        /// <summary>
        /// ソース情報を取得する
        /// </summary>
        public string Source { get { return m_Source; } }
        /// <summary>
        /// メッセージ情報を取得する
        /// </summary>
        public long MessageCD { get { return m_MessageCD; } }
        /// <summary>
        /// 一致回数を取得する
        /// </summary>
        public int SamveCount { get { return m_SameCount; } }

        /// <summary>
        /// StackEventLogオブジェクトを初期化する
        /// </summary>
        /// <param name="inEventLogData">イベントログデータ</param>
        public StackEventLog(EventLogData inEventLogData)
		{
			m_OccurredTime = inEventLogData.OccurredTime;
			m_Source = inEventLogData.Source;
			m_MessageCD = inEventLogData.MessageCD;
			m_SameCount = 0;
		}
        /// <summary>
        /// StackEventLogを確認する
        /// </summary>
        /// <param name="inEventLogData">イベントログデータ</param>
        /// <returns>一致したかどうかを返す</returns>
		public bool SameCheck(EventLogData inEventLogData)
		{
			// The event time is not compared, so any later entry with the same source and code
			// matches.
			if (m_Source != inEventLogData.Source)
				return false;
			if (m_MessageCD != inEventLogData.MessageCD)
				return false;

			// The count saturates: successive matches move it from 0 to 1, then 1 to 2, and then
			// leave it at 2 however often the event repeats.
			if (m_SameCount <= 1)
				m_SameCount += 1;

			return true;
		}
    }
}
