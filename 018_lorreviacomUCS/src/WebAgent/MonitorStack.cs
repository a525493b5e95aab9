/*
 * Collects the encoded monitor records for one owner into a batch whose total EncodeString length
 * stays within INIWebAgent.MaximumSendDataSizeBytes. The constructor takes the first record and
 * throws if that record alone is over the limit. AddMonitorRecord appends further records while
 * the owner matches and the running total fits. Once a record does not fit, the batch is marked as
 * overflowed and refuses every later record, even smaller ones, so those go to another batch.
 * MonitorRecords hands the collected strings to the sender as an array.
 */
using System.Collections.Generic;
using System.Linq;
//
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
namespace lorrevia.com.UCS.WebAgent
{
    /// <summary>
    /// Web Service送信用の所有者・監視データリストを格納するオブジェクトです。
    /// </summary>
    internal class MonitorStack
    {
        /// <summary>
        /// 送信用の所有者を取得します。
        /// </summary>
        internal string OwnerID
        {
            get
            {
                return this.m_OwnerID;
            }
        }   //  OwnerID
        /// <summary>
        /// 送信用の監視データリストを取得します。
        /// </summary>
        internal string[] MonitorRecords
        {
            get
            {
                // ToArray builds a new array on each call, so changing it does not alter the
                // batch.
                return this.m_MonitorRecordList.ToArray();
            }
        }   //  MonitorRecords

        /// <summary>
        /// 送信用の所有者を格納します。
        /// </summary>
        private string m_OwnerID;
        /// <summary>
        /// 送信用の監視データリストを格納します。
        /// </summary>
        private List<string> m_MonitorRecordList;
        /// <summary>
        /// 送信用の監視データリストの送信データ長を格納します。
        /// </summary>
        private long m_DataLength;
        /// <summary>
        /// 送信データ容量を超えたか否かを格納するフラグです。
        /// </summary>
        private bool m_IsOverflow;

        /// <summary>
        /// 監視データペイロード送信用オブジェクトを初期化します。
        /// </summary>
        /// <param name="inOwnerID">所有者を指定します。</param>
        /// <param name="inMNTBase">監視データを指定します。</param>
        /// <exception cref="UserException">監視データのデータ容量が大きい場合に発生する</exception>
        internal MonitorStack(string inOwnerID, MNTBase inMNTBase)
        {
            this.m_OwnerID = inOwnerID;
            this.m_MonitorRecordList = new List<string>();
            this.m_DataLength = 0;
            this.m_IsOverflow = false;
            string vMonitorRecords = inMNTBase.EncodeString;
            //
            if (vMonitorRecords.Length > INIWebAgent.MaximumSendDataSizeBytes)
            {
                throw new UserException("Monitor Record too long.'MaximumSendDataSize/UCSWebAgent.ini' is Error.");
            }
            //
            this.m_MonitorRecordList.Add(vMonitorRecords);
            // m_DataLength is the running sum of record lengths that AddMonitorRecord checks
            // against the limit.
            this.m_DataLength += vMonitorRecords.Length;
        }   //  MonitorStack(string, MNTBase)

        /// <summary>
        /// 送信用データリストに監視データを追加します。(オーバーフローの考慮をする)
        /// </summary>
        /// <param name="inMNTBase">追加する監視データを指定します。</param>
        /// <returns>所有者が異なる場合、または送信データ容量を超える場合は偽、追加した場合は真を返却します。</returns>
        internal bool AddMonitorRecord(MNTBase inMNTBase)
        {
            // A record for a different owner never joins this batch.
            if (this.m_OwnerID != inMNTBase.OwnerID) return false;
            // After one rejection for size, the batch stays closed for good, even to a record that
            // would still fit.
            if (this.m_IsOverflow == true) return false;
            string vMonitorRecords = inMNTBase.EncodeString;
            // For example, with a limit of 100 and a total of 70, a record of 30 brings the total
            // to exactly 100 and is added, while a record of 40 would make 110 and closes the
            // batch.
            if (this.m_DataLength + vMonitorRecords.Length > INIWebAgent.MaximumSendDataSizeBytes)
            {
                this.m_IsOverflow = true;
                return false;
            }   //  if
            this.m_MonitorRecordList.Add(vMonitorRecords);
            this.m_DataLength += vMonitorRecords.Length;
            //
            return true;
        }   //  AddMonitorRecord(MNTBase)
    }   //  class MonitorStack
}
