/*
 * Accumulates database-space monitor snapshots into one statistics sum per database. The monitor
 * constructor starts a count of 1 with minimum, maximum and total all equal to the first snapshot,
 * Add folds in later snapshots, and averages are totals divided by the count. GetStatisticsData
 * serializes the state into StatisticsData as a ten-item BSTRX, and the reader constructor parses
 * it back in the same index order. Byte getters pass stored values through forOverflow, KB getters
 * convert them with FileControl.GetFileUnitSize, and sort keys 404 and 405 carry hex-encoded
 * names.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central {
	/// <summary>
	/// 統計集計情報（ＤＢ容量使用状況）
	/// </summary>
	public class TBLStatisticsSum_DBSpace : TBLStatisticsSum {

		#region 変数

		/// <summary>ＤＢ名</summary>
		private string m_DBName;

		/// <summary>割当て最大量</summary>
		private long m_MaximumBytes;

		/// <summary>取得回数</summary>
		private int m_WatchCount;

		/// <summary>最小割当量</summary>
		private long m_MinimumAllocateBytes;

		/// <summary>最大割当量</summary>
		private long m_MaximumAllocateBytes;

		/// <summary>割当量合計</summary>
		private long m_TotalAllocateBytes;

		/// <summary>最小使用量</summary>
		private long m_MinimumUsedBytes;

		/// <summary>最大使用量</summary>
		private long m_MaximumUsedBytes;

		/// <summary>使用量合計</summary>
		private long m_TotalUsedBytes;

		/// <summary>表示用ＤＢ名</summary>
		private string m_DBNameForDisplay;

		#endregion

		#region プロパティ

		/// <summary>
		/// ＤＢ名
		/// </summary>
		public string DBName {
			get {
				return m_DBName;
			}
		}
		
		/// <summary>ストレージ用オーバーフロー処理 [負数なら下位32ビットの値を返却する] </summary>
		private long forOverflow(long inLong) {
			// A negative stored value is read as its low 32 bits: -1 becomes 4294967295
			// (0xffffffff), while 0 and positive values pass through unchanged.
			return inLong < 0 ? inLong & 0xffffffffL : inLong;
		}
		
		/// <summary>
		/// 割当て最大量(バイト)
		/// </summary>
		public long MaximumBytes {
			get {
				return forOverflow(m_MaximumBytes);
			}
		}

		/// <summary>
		/// 割当て最大量(KB)
		/// </summary>
		public long MaximumKB {
			get {
				// The KB form is computed from the byte value after forOverflow has been applied.
				return (long)FileControl.GetFileUnitSize(MaximumBytes, FileControl.SizeUnit.KB);
			}
		}

		/// <summary>
		/// 取得回数
		/// </summary>
		public int WatchCount {
			get {
				return m_WatchCount;
			}
		}

		/// <summary>
		/// 最小割当量(バイト)
		/// </summary>
		public long MinimumAllocateBytes {
			get {
				return forOverflow(m_MinimumAllocateBytes);
			}
		}

		/// <summary>
		/// 最小割当量(KB)
		/// </summary>
		public long MinimumAllocateKB {
			get {
				return (long)FileControl.GetFileUnitSize(MinimumAllocateBytes, FileControl.SizeUnit.KB);
			}
		}

		/// <summary>
		/// 最大割当量(バイト)
		/// </summary>
		public long MaximumAllocateBytes {
			get {
				return forOverflow(m_MaximumAllocateBytes);
			}
		}

		/// <summary>
		/// 最大割当量(KB)
		/// </summary>
		public long MaximumAllocateKB {
			get {
				return (long)FileControl.GetFileUnitSize(MaximumAllocateBytes, FileControl.SizeUnit.KB);
			}
		}

		/// <summary>
		/// 平均割当量(バイト)
		/// </summary>
		public long AverageAllocateBytes {
			get {
				// forOverflow is applied to the total before dividing. Example: a total of 400
				// over 2 snapshots gives 200, and since the division is integer, 401 over 2 also
				// gives 200. The count starts at 1 in the monitor constructor and only grows in
				// Add; a parsed count of 0 would make this throw DivideByZeroException.
				return forOverflow(m_TotalAllocateBytes) / (long)m_WatchCount;
			}
		}

		/// <summary>
		/// 平均割当量(KB)
		/// </summary>
		public long AverageAllocateKB {
			get {
				return (long)FileControl.GetFileUnitSize(AverageAllocateBytes, FileControl.SizeUnit.KB);
			}
		}

		/// <summary>
		/// 最小使用量(バイト)
		/// </summary>
		public long MinimumUsedBytes {
			get {
				return forOverflow(m_MinimumUsedBytes);
			}
		}

		/// <summary>
		/// 最小使用量(KB)
		/// </summary>
		public long MinimumUsedKB {
			get {
				return (long)FileControl.GetFileUnitSize(MinimumUsedBytes, FileControl.SizeUnit.KB);
			}
		}

		/// <summary>
		/// 最大使用量(バイト)
		/// </summary>
		public long MaximumUsedBytes {
			get {
				return forOverflow(m_MaximumUsedBytes);
			}
		}

		/// <summary>
		/// 最大使用量(KB)
		/// </summary>
		public long MaximumUsedKB {
			get {
				return (long)FileControl.GetFileUnitSize(MaximumUsedBytes, FileControl.SizeUnit.KB);
			}
		}

		/// <summary>
		/// 平均使用量(バイト)
		/// </summary>
		public long AverageUsedBytes {
			get {
				// Same averaging as AverageAllocateBytes, applied to used bytes.
				return forOverflow(m_TotalUsedBytes) / (long)m_WatchCount;
			}
		}

		/// <summary>
		/// 平均使用量(KB)
		/// </summary>
		public long AverageUsedKB {
			get {
				return (long)FileControl.GetFileUnitSize(AverageUsedBytes, FileControl.SizeUnit.KB);
			}
		}

		/// <summary>
		/// 平均使用率(％)
		/// </summary>
		public double AverageUsedPercent {
			get {
				// Example: a maximum of 1000 and an average use of 400 give 40.0. An average use
				// of 1200 exceeds the maximum, so the result is capped at 100.0.
				if (MaximumBytes < AverageUsedBytes)
					return 100.0;
				else
					return AverageUsedBytes * 100.0 / MaximumBytes;
			}
		}

		/// <summary>
		/// 平均空き容量(バイト)
		/// </summary>
		public long AverageFreeSpaceBytes {
			get {
				// Never negative: a maximum of 1000 and an average use of 400 give 600, while an
				// average use of 1200 gives 0.
				if (MaximumBytes < AverageUsedBytes)
					return 0;
				else
					return MaximumBytes - AverageUsedBytes;
			}
		}

		/// <summary>
		/// 平均空き容量(KB)
		/// </summary>
		public long AverageFreeSpaceKB {
			get {
				return (long)FileControl.GetFileUnitSize(AverageFreeSpaceBytes, FileControl.SizeUnit.KB);
			}
		}

		/// <summary>
		/// 平均空き容量(％)
		/// </summary>
		public double AverageFreeSpacePercent {
			get {
				// For example, with a maximum of 1000 and free space of 250, the result is 25.0,
				// computed in double arithmetic.
				if (MaximumBytes < AverageFreeSpaceBytes)
					return 0;
				else
					return AverageFreeSpaceBytes * 100.0 / MaximumBytes;
			}
		}

		/// <summary>
		/// 表示用ＤＢ名
		/// </summary>
		public string DBNameForDisplay {
			get {
				return m_DBNameForDisplay;
			}
		}

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inStatisticsSumType">統計種別</param>
		/// <param name="inTBLStatisticsMonitor_DBSpace">統計監視情報（ＤＢ容量使用状況）</param>
		/// <param name="inStatisticsTimeZoneMinutes">ＣＢＴとの時差　単位：分　（Ｇ統計専用）</param>
		public TBLStatisticsSum_DBSpace(StatisticsSumTypeCode inStatisticsSumType,
			                            TBLStatisticsMonitor_DBSpace inTBLStatisticsMonitor_DBSpace,
			                            int inStatisticsTimeZoneMinutes) :
			base(inStatisticsSumType, inTBLStatisticsMonitor_DBSpace, inStatisticsTimeZoneMinutes) {

			// Seeds every statistic from the first snapshot: a count of 1, and minimum, maximum
			// and total all equal to its allocated and used bytes.
			m_DBName = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.DBName;
			m_MaximumBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.MaximumBytes;
			m_WatchCount = 1;
			m_MinimumAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
			m_MaximumAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
			m_TotalAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
			m_MinimumUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
			m_MaximumUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
			m_TotalUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
			m_DBNameForDisplay = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.DBNameForDisplay;
		}

		/// <summary>
		/// 統計累積処理
		/// </summary>
		/// <param name="inTBLStatisticsMonitor_DBSpace">統計監視情報（ＤＢ容量使用状況）</param>
		public void Add(TBLStatisticsMonitor_DBSpace inTBLStatisticsMonitor_DBSpace) {

			// The display name and maximum bytes take the newest snapshot's values rather than
			// being kept as extremes. The minimum and maximum tests below compare through the
			// forOverflow getters, so a stored negative value is compared as its 32-bit reading.
			m_DBNameForDisplay = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.DBNameForDisplay;
			m_MaximumBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.MaximumBytes;
			m_WatchCount++;
			if (MinimumAllocateBytes > inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes) {
				m_MinimumAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
			}
			if (MaximumAllocateBytes < inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes) {
				m_MaximumAllocateBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
			}
			// Example: used bytes of 300 and then 100 give a minimum of 100, a maximum of 300, a
			// total of 400 and a count of 2, so AverageUsedBytes is 200.
			m_TotalAllocateBytes += inTBLStatisticsMonitor_DBSpace.MNTDBSpace.AllocateBytes;
			if (MinimumUsedBytes > inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes) {
				m_MinimumUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
			}
			if (MaximumUsedBytes < inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes) {
				m_MaximumUsedBytes = inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
			}
			m_TotalUsedBytes += inTBLStatisticsMonitor_DBSpace.MNTDBSpace.UsedBytes;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inJxxConst">定数クラス実装</param>
		/// <param name="inSqlReader">ＳＱＬリーダー</param>
		public TBLStatisticsSum_DBSpace(JxxConst inJxxConst, SqlDataReader inSqlReader) :
			base(inJxxConst, inSqlReader) {

			// Parses StatisticsData in the index order GetStatisticsData writes. long.Parse and
			// int.Parse throw FormatException on text that is not a number.
			BSTRX loBSTRX = new BSTRX(this.StatisticsData,BSTRX.StringStyle.Base64Extension);

			m_DBName = loBSTRX[0];
			m_MaximumBytes = long.Parse(loBSTRX[1]);
			m_WatchCount = int.Parse(loBSTRX[2]);
			m_MinimumAllocateBytes = long.Parse(loBSTRX[3]);
			m_MaximumAllocateBytes = long.Parse(loBSTRX[4]);
			m_TotalAllocateBytes = long.Parse(loBSTRX[5]);
			m_MinimumUsedBytes = long.Parse(loBSTRX[6]);
			m_MaximumUsedBytes = long.Parse(loBSTRX[7]);
			m_TotalUsedBytes = long.Parse(loBSTRX[8]);
			// A record with only nine items has no display name, so DBName is used as the display
			// name.
			if (loBSTRX.Items.Length > 9) {
				m_DBNameForDisplay = loBSTRX[9];
			} else {
				m_DBNameForDisplay = m_DBName;
			}
		}

		/// <summary>
		///  統計情報文字列取得処理。
		/// </summary>
		protected override void GetStatisticsData() {

			// Ten items, indexes 0 to 9; any change to their order or count needs the same change
			// in the reader constructor.
			BSTRX loBSTRX = new BSTRX(10);

			loBSTRX[0] = m_DBName;
			loBSTRX[1] = m_MaximumBytes.ToString();
			loBSTRX[2] = m_WatchCount.ToString();
			loBSTRX[3] = m_MinimumAllocateBytes.ToString();
			loBSTRX[4] = m_MaximumAllocateBytes.ToString();
			loBSTRX[5] = m_TotalAllocateBytes.ToString();
			loBSTRX[6] = m_MinimumUsedBytes.ToString();
			loBSTRX[7] = m_MaximumUsedBytes.ToString();
			loBSTRX[8] = m_TotalUsedBytes.ToString();
			loBSTRX[9] = m_DBNameForDisplay;

			// Stores the encoded text in StatisticsData, the same property the reader constructor
			// parses.
			this.StatisticsData = loBSTRX.Base64Extension;
		}

		/// <summary>
		/// 統計取得取得情報処理（ソートキー２）
		/// </summary>
		/// <returns>統計取得取得情報処理（ソートキー２）</returns>
		public override int GetJxx401() {
			return TBLMonitorStatus_DBSpace.SortKey2;
		}

		/// <summary>
		/// 統計取得情報処理（ソートキー５）
		/// </summary>
		/// <returns>統計取得取得情報処理（ソートキー５）</returns>
		public override string GetJxx404() {
			// Sort key 404 holds the display name, hex-encoded with
			// ConvertMethod.String2HexString; DecodeInstanceSortKey reads it back.
			return ConvertMethod.String2HexString(this.DBNameForDisplay);
		}

		/// <summary>
		/// 統計情報処理（ソートキー６）
		/// </summary>
		/// <returns>統計情報処理（ソートキー６）</returns>
		public override string GetJxx405() {
			// Sort key 405 holds the DB name, encoded the same way.
			return ConvertMethod.String2HexString(this.DBName);
		}

		/// <summary>
		/// インスタンス化したソートキー処理。
		/// </summary>
		/// <param name="inJxx404">統計情報処理（ソートキー５）</param>
		/// <param name="inJxx405">統計情報処理（ソートキー６）</param>
		/// <param name="outDBNameForDisplay">表示用ＤＢ名</param>
		public static void DecodeInstanceSortKey(string inJxx404,
			                                     string inJxx405,
			                                     out string outDBNameForDisplay) {

			// インスタンス化したソートキーをデコードする。
			// JXX404の内容は、固定情報では無いので、オーナ等がJXX404で変更しても取り出せるようにしておく。
			outDBNameForDisplay = ConvertMethod.HexString2String(inJxx404);
		}
	}
}
