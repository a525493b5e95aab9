/*
 * Maps rows of a statistics-sum table, whose table and column names come from a JxxConst chosen by
 * StatisticsSumTypeCode, to objects and back. The static loaders run a SELECT and hand each row to
 * DB2Object, which picks the concrete subclass from the row's monitor-type column. An instance is
 * either created fresh from a TBLStatisticsMonitor through ClearRecord, with a new ID, or filled
 * from a reader through SetRecord. Insert, Update and Delete build SQL text and demand exactly one
 * affected row. Update and Delete match on the ID plus the stored update count, so a row changed
 * elsewhere in the meantime gives zero rows and an exception. Subclasses must fill StatisticsData
 * in GetStatisticsData and supply the spare Jxx401–Jxx405 values, which InsertSQL and UpdateSQL
 * read while building their statements.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    //==============================================================================================================
    //TBLStatisticsSum
    //==============================================================================================================
    //概　要：TBLStatisticsSumクラスでは、
    //      ：データベーステーブル　統計集計[TBLStatisticsSum]　を操作する機能を提供します。
    //特記事項：
    //      ：
    //==============================================================================================================
    public abstract class TBLStatisticsSum : TBLBaseOwner
    {
        //==============================================================================================================
        //共通定数転換処理
        //==============================================================================================================
        #region "共通定数転換処理"
        //-------------------------------------------------------
        private static bool s_UseBeforeConvert = false;
        /// <summary>
        /// Static, so setting it changes how every later SetRecord call in the process fills
        /// BeforeConvert; while false, BeforeConvert keeps its default of false.
        /// </summary>
        public static bool UseBeforeConvert { get => s_UseBeforeConvert; set => s_UseBeforeConvert = value; }
        #endregion

        //==============================================================================================================
        //プロパティー情報
        //==============================================================================================================
        #region "プロパティ情報"
        private JxxConst m_JxxConst = null;

        /// <summary>
        /// A fresh GUID.GetGUID value for new records, or the Jxx000 column for loaded ones; it is
        /// the key in every UPDATE and DELETE WHERE clause.
        /// </summary>
        private String m_MonitorSumID;
        /// <summary>
        /// 監視集計ＩＤ[String]：RW
        /// </summary>
        public String MonitorSumID { get { return m_MonitorSumID; } }

        /// <summary>
        /// Copied from the monitor for new records, or read from column Jxx001.
        /// </summary>
        private String m_NodeID;
        /// <summary>
        /// ノードＩＤ[String]：RW
        /// </summary>
        public String NodeID { get { return m_NodeID; } }

        /// <summary>
        /// Copied from the monitor for new records, or read from column Jxx002.
        /// </summary>
        private String m_NodeInstanceID;
        /// <summary>
        /// ノードインスタンスＩＤ[String]：RW
        /// </summary>
        public String NodeInstanceID { get { return m_NodeInstanceID; } }

        /// <summary>
        /// For new records this is the monitor time plus the zone minutes, passed to the date or
        /// hour slot function; for example 10:45 plus 540 minutes gives 19:45 before that function
        /// is applied.
        /// </summary>
        private UTCDateTime m_OccurredTime;
        /// <summary>
        /// データ発生時刻[UTCDateTime]：RW
        /// </summary>
        public UTCDateTime OccurredTime { get { return m_OccurredTime; } }

        /// <summary>
        /// BeforeConvertで初期化されたデータの場合はtrue
        /// </summary>
        public bool BeforeConvert { get; private set; } = false;

        /// <summary>
        /// The same integer column (Jxx102) drives subclass selection in DB2Object, so its stored
        /// value decides which concrete type a row loads as.
        /// </summary>
        private StatisticsMonitorTypeCode m_StatisticsMonitorType;
        /// <summary>
        /// 統計監視種別コード[StatisticsMonitorTypeCode]：RW
        /// </summary>
        public StatisticsMonitorTypeCode StatisticsMonitorType
        {
            get
            {
                return m_StatisticsMonitorType;
            }
            set
            {
                m_StatisticsMonitorType = value;
            }
        }

        /// <summary>
        /// Empty for new records until GetStatisticsData runs; written to column Jxx201 on insert
        /// and update.
        /// </summary>
        private String m_StatisticsData;
        /// <summary>
        /// 統計データ[String]：RW
        /// </summary>
        public String StatisticsData
        {
            get
            {
                return m_StatisticsData;
            }
            set
            {
                m_StatisticsData = value;
            }
        }

        /// <summary>
        /// Called as the first step of both InsertSQL and UpdateSQL, so an override must leave
        /// StatisticsData current before the statement text is assembled.
        /// </summary>
        protected abstract void GetStatisticsData();

        /// <summary>
        /// Stays InitialDateTime for new records until InsertSQL stamps the current time; UpdateSQL
        /// writes it back unchanged.
        /// </summary>
        private UTCDateTime m_CreateTime;
        /// <summary>
        /// 作成日時[DateTime]：RW
        /// </summary>
        public UTCDateTime CreateTime { get { return m_CreateTime; } }

        /// <summary>
        /// Equal to CreateTime after InsertSQL and set to now by each UpdateSQL; Update restores
        /// the previous value when the statement fails.
        /// </summary>
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// 更新日時[DateTime]：RW
        /// </summary>
        public UTCDateTime UpdateTime { get { return m_UpdateTime; } }

        /// <summary>
        /// Starts at 0 for new records and goes up by one in each UpdateSQL; the value before the
        /// increment is the version that UPDATE and DELETE must match.
        /// </summary>
        private Int32 m_UpdateCount;
        /// <summary>
        /// 更新カウント[Int32]：RW
        /// </summary>
        public Int32 UpdateCount { get { return m_UpdateCount; } }

        // 予備項目
        public abstract Int32 GetJxx401();
        /// <summary>
        /// The base versions return null for Jxx402–Jxx404, which are written with
        /// SetDBString_Null; subclasses override them to store values.
        /// </summary>
        public virtual String GetJxx402() { return null; }
        public virtual String GetJxx403() { return null; }
        public virtual String GetJxx404() { return null; }
        /// <summary>
        /// Unlike its siblings, this default is String.Empty and is written with SetDBString rather
        /// than SetDBString_Null.
        /// </summary>
        public virtual String GetJxx405() { return String.Empty; }
        #endregion

        //==============================================================================================================
        //ロード機能
        //==============================================================================================================
        #region "ロード機能"
        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <returns>管理業務の統計集計情報の配列[TBLStatisticsSum()型]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, String inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The four overloads differ only in connection or transaction owner and an optional
            // timeout; inSelect is run as given, and every result passes through
            // doGetTBLStatisticsSums.
            return doGetTBLStatisticsSums(inStatisticsSumType, GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        /// <returns>管理業務の統計集計情報の配列[TBLStatisticsSum()型]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, String inSelect, UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            return doGetTBLStatisticsSums(inStatisticsSumType, GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <returns>管理業務の統計集計情報の配列[TBLStatisticsSum()型]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, String inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLStatisticsSums(inStatisticsSumType, GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        /// <returns>管理業務の統計集計情報の配列[TBLStatisticsSum()型]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, String inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inCommandTimeout)
        {
            return doGetTBLStatisticsSums(inStatisticsSumType, GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="incmd">ＳＱＬコマンド[SqlCommand型]</param>
        /// <returns>管理業務の統計集計情報の配列[TBLStatisticsSum()型]</returns>
        private static TBLStatisticsSum[] doGetTBLStatisticsSums(StatisticsSumTypeCode inStatisticsSumType, SqlCommand incmd)
        {
            // Column names for reading come from the sum type passed in, so the select must target
            // the table that this JxxConst describes.
            JxxConst JxxConst = new JxxConst(inStatisticsSumType);

            List<TBLStatisticsSum> Items = new List<TBLStatisticsSum>();
            // The reader is disposed once every row has been materialised, so the returned objects
            // hold no open reader.
            using (SqlDataReader SqlReader = incmd.ExecuteReader())
            {

                while (SqlReader.Read())
                {
                    // A row with an unknown monitor type throws inside DB2Object, which aborts the
                    // whole load and discards the rows already read.
                    TBLStatisticsSum ut = DB2Object(JxxConst, SqlReader);
                    Items.Add(ut);
                }

            }

            // A query that matches nothing yields an empty array, never null.
            return Items.ToArray();
        }

        /// <summary>
        /// DBオブジェクト変換処理
        /// </summary>
        /// <param name="inJxxConst">定数[JxxConst型]</param>
        /// <param name="inSqlReader">Ｓｑｌ＿Ｒｅａｄｅｒ[SqlDataReader型]</param>
        /// <returns>管理業務の統計集計情報[TBLStatisticsSum型]</returns>
        private static TBLStatisticsSum DB2Object(JxxConst inJxxConst, SqlDataReader inSqlReader)
        {
            // Twelve monitor types are recognised; adding a new StatisticsMonitorTypeCode needs
            // its own branch here, or rows of that type end in DBUserException.
            StatisticsMonitorTypeCode sType = (StatisticsMonitorTypeCode)DBSQLControl.GetDBInt(inSqlReader[inJxxConst.Jxx102]);
            if (sType == StatisticsMonitorTypeCode.Ping)
            {
                return new TBLStatisticsSum_Ping(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.Http)
            {
                return new TBLStatisticsSum_Http(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.TCPPort)
            {
                return new TBLStatisticsSum_TCPPort(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.CPUBusy)
            {
                return new TBLStatisticsSum_CPUBusy(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.DiskBusy)
            {
                return new TBLStatisticsSum_DiskBusy(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.DiskSpace)
            {
                return new TBLStatisticsSum_DiskSpace(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.Network)
            {
                return new TBLStatisticsSum_Network(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.PhysicalMemory)
            {
                return new TBLStatisticsSum_PhysicalMemory(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.VirtualMemory)
            {
                return new TBLStatisticsSum_VirtualMemory(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.DBSpace)
            {
                return new TBLStatisticsSum_DBSpace(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.DBQuery)
            {
                return new TBLStatisticsSum_DBQuery(inJxxConst, inSqlReader);
            }
            else if (sType == StatisticsMonitorTypeCode.Custom1)
            {
                return new TBLStatisticsSum_Custom1(inJxxConst, inSqlReader);
            }
            else
            {
                throw new DBUserException("TBLStatisticsSum StatisticsMonitorType Error");
            }
        }

        /// <summary>
        /// 対象情報を取得するＳＱＬ文を作成する
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <returns>ＳＱＬ文[String型]</returns>
        private static String GetUniqueSelect(StatisticsSumTypeCode inStatisticsSumType)
        {
            // The {0} placeholder is filled by String.Format with the key already passed through
            // SetDBString.
            JxxConst Jxx = new JxxConst(inStatisticsSumType);
            String SQL = "Select * From " + Jxx.JxxT +
                " Where " + Jxx.Jxx000 + " = {0}";
            return SQL;
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <returns>管理業務の統計集計情報[TBLStatisticsSum型]</returns>
        public static TBLStatisticsSum GetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, UCSDBConnectOwner inUCSDBConnectOwner, String inPrimaryKey)
        {
            // Single-row loaders build the key lookup from GetUniqueSelect and return null when no
            // row matches.
            return doGetTBLStatisticsSum(inStatisticsSumType, GetSQLCommand(String.Format(GetUniqueSelect(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        /// <returns>管理業務の統計集計情報[TBLStatisticsSum型]</returns>
        public static TBLStatisticsSum GetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, UCSDBConnectOwner inUCSDBConnectOwner, String inPrimaryKey, Int32 inCommandTimeout)
        {
            // Same lookup on a plain connection, with an explicit command timeout in seconds.
            return doGetTBLStatisticsSum(inStatisticsSumType, GetSQLCommand(String.Format(GetUniqueSelect(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <returns>管理業務の統計集計情報[TBLStatisticsSum型]</returns>
        public static TBLStatisticsSum GetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey)
        {
            // Runs the key lookup on the transaction owner's command, so the read takes part in
            // that transaction.
            return doGetTBLStatisticsSum(inStatisticsSumType, GetSQLCommand(String.Format(GetUniqueSelect(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        /// <returns>管理業務の統計集計情報[TBLStatisticsSum型]</returns>
        public static TBLStatisticsSum GetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey, Int32 inCommandTimeout)
        {
            // Transaction variant with an explicit command timeout.
            return doGetTBLStatisticsSum(inStatisticsSumType, GetSQLCommand(String.Format(GetUniqueSelect(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// 対象情報を取得するＳＱＬ文を作成する
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <returns>ＳＱＬ文[String型]</returns>
        private static String GetUniqueSelectLock(StatisticsSumTypeCode inStatisticsSumType)
        {
            // Differs from GetUniqueSelect only by the SQL Server UPDLOCK table hint.
            JxxConst Jxx = new JxxConst(inStatisticsSumType);
            // The update lock on the matched row is held until the transaction ends, which is why
            // only transaction-owner overloads use this select.
            String SQL = "Select * From " + Jxx.JxxT +
                " with (UPDLOCK) Where " + Jxx.Jxx000 + " = {0}";
            return SQL;
        }

        /// <summary>
        /// ロード処理＋ロック
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <returns>管理業務の統計集計情報[TBLStatisticsSum型]</returns>
        public static TBLStatisticsSum GetTBLStatisticsSumWithLock(StatisticsSumTypeCode inStatisticsSumType, UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey)
        {
            // Use before Update in the same transaction so that no other session can change the
            // row between the read and the write.
            return doGetTBLStatisticsSum(inStatisticsSumType, GetSQLCommand(String.Format(GetUniqueSelectLock(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        /// <summary>
        /// ロード処理＋ロック
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inPrimaryKey">プライマリキー</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        /// <returns>管理業務の統計集計情報[TBLStatisticsSum型]</returns>
        public static TBLStatisticsSum GetTBLStatisticsSumWithLock(StatisticsSumTypeCode inStatisticsSumType, UCSDBTransactionOwner inUCSDBTransactionOwner, String inPrimaryKey, Int32 inCommandTimeout)
        {
            // Locking lookup with an explicit command timeout in seconds.
            return doGetTBLStatisticsSum(inStatisticsSumType, GetSQLCommand(String.Format(GetUniqueSelectLock(inStatisticsSumType), DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="incmd">ＳＱＬコマンド[SqlCommand型]</param>
        /// <returns>管理業務の統計集計情報[TBLStatisticsSum型]</returns>
        private static TBLStatisticsSum doGetTBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, SqlCommand incmd)
        {
            // Column names are taken from the sum type, so the key lookup must have run against
            // that same table.
            JxxConst JxxConst = new JxxConst(inStatisticsSumType);

            // The reader is disposed on every return path, including both null returns.
            using (SqlDataReader SqlReader = incmd.ExecuteReader())
            {
                // An empty result returns null rather than throwing.
                if (SqlReader.HasRows == false)
                {
                    return null;
                }

                // Only the first row is mapped; any further matches are ignored.
                if (SqlReader.Read() == false)
                {
                    return null;
                }

                return DB2Object(JxxConst, SqlReader);
            }
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <returns>ＤＢデータリーダー[SqlDataReader型]</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, String inSelect)
        {
            // Returns an open reader without mapping any rows; the caller owns it and must close
            // or dispose it.
            return GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader();
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        /// <returns>ＤＢデータリーダー[SqlDataReader型]</returns>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, String inSelect, Int32 inCommandTimeout)
        {
            // Same as above, with an explicit command timeout in seconds.
            return GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader();
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <returns>ＤＢデータリーダー[SqlDataReader型]</returns>
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, String inSelect)
        {
            // Runs on the transaction owner's command, so the reader sees that transaction's
            // uncommitted changes.
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader();
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        /// <returns>ＤＢデータリーダー[SqlDataReader型]</returns>
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, String inSelect, Int32 inCommandTimeout)
        {
            // Transaction variant with an explicit command timeout.
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader();
        }
        #endregion

        //==============================================================================================================
        //保存機能
        //==============================================================================================================
        #region "保存機能"
        /// <summary>
        /// インサート処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // コマンドのタイムアウトの時間
            Insert(inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// インサート処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            // InsertSQL runs before the command exists and already sets CreateTime and UpdateTime;
            // these are not restored if the insert fails.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                Int32 upCount = cmd.ExecuteNonQuery();
                // Exactly one affected row counts as success; any other count raises
                // SQLNonQueryException carrying that count.
                if (upCount == 1)
                {
                    return;
                }
                throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
            }
        }

        /// <summary>
        /// インサート処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // コマンドのタイムアウトの時間
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// インサート処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inCommandTimeout)
        {
            // Same as the connection version, but the insert runs inside the owner's transaction.
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                Int32 upCount = cmd.ExecuteNonQuery();
                if (upCount == 1)
                {
                    return;
                }
                throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
            }
        }

        /// <summary>
        /// アップデート処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inUpCount">アップデート元のカウント</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount)
        {
            // コマンドのタイムアウトの時間
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// アップデート処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inUpCount">アップデート元のカウント</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            // Snapshot taken before UpdateSQL bumps the count and time; the copy is a separate
            // UTCDateTime, so it stays apart from the field's object.
            Int32 tmpUpdateCount = m_UpdateCount;
            UTCDateTime tmpUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                // UpdateSQL runs here and changes m_UpdateCount and m_UpdateTime before the
                // statement executes.
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    Int32 upCount = cmd.ExecuteNonQuery();
                    // Zero rows means the ID is gone or the stored count no longer equals
                    // inUpCount; for example, loaded count 3 becomes 4 in memory, and if another
                    // writer already set the row to 4 the WHERE count = 3 clause misses.
                    if (upCount != 1)
                    {
                        // Rolls the in-memory version back, so the object still matches what was
                        // last read or written.
                        m_UpdateCount = tmpUpdateCount;
                        m_UpdateTime = tmpUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
                    }
                }
            }
            catch
            {
                // Any failure, including a timeout or the exception thrown above, puts the count
                // and time back; throw keeps the original stack.
                m_UpdateCount = tmpUpdateCount;
                m_UpdateTime = tmpUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// アップデート処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The current in-memory count is the expected version; after a successful update it
            // already holds the new value for the next call.
            Update(inUCSDBConnectOwner, m_UpdateCount);
        }

        /// <summary>
        /// アップデート処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount)
        {
            // コマンドのタイムアウトの時間
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// アップデート処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inUpCount">アップデート元のカウント</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            // Snapshot of the version fields before UpdateSQL changes them inside the transaction.
            Int32 tmpUpdateCount = m_UpdateCount;
            UTCDateTime tmpUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                // The statement runs on the transaction owner's command, so its effect commits or
                // rolls back with that transaction.
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    Int32 upCount = cmd.ExecuteNonQuery();
                    // The error text adds the ID, which helps spot which row was changed
                    // concurrently.
                    if (upCount != 1)
                    {
                        m_UpdateCount = tmpUpdateCount;
                        m_UpdateTime = tmpUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString() + " ID=" + m_MonitorSumID);
                    }
                }
            }
            catch
            {
                // Restores the count and time for any exception, then rethrows.
                m_UpdateCount = tmpUpdateCount;
                m_UpdateTime = tmpUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// アップデート処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // コマンドのタイムアウトの時間
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// インサートＳＱＬ作成処理
        /// </summary>
        private string InsertSQL()
        {
            // StatisticsData is refreshed first so that the insert stores the subclass's current
            // data.
            GetStatisticsData();
            // 作成日時を現在日時とする
            m_CreateTime = UTCDateTime.NowDateTime;
            // Assigns into the existing UTCDateTime object instead of replacing it, so any holder
            // of that object sees the new time.
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            // Writes fourteen columns; the monitor type goes in as a raw integer, and
            // m_UpdateCount is inserted as is, 0 for a record from ClearRecord.
            return "insert into " + m_JxxConst.JxxT + " (" 
                + m_JxxConst.Jxx000 + "," 
                + m_JxxConst.Jxx001 + "," 
                + m_JxxConst.Jxx002 + "," 
                + m_JxxConst.Jxx101 + "," 
                + m_JxxConst.Jxx102 + "," 
                + m_JxxConst.Jxx201 + ","
                + m_JxxConst.Jxx401 + ","
                + m_JxxConst.Jxx402 + ","
                + m_JxxConst.Jxx403 + ","
                + m_JxxConst.Jxx404 + ","
                + m_JxxConst.Jxx405 + ","
                + m_JxxConst.Jxx901 + "," 
                + m_JxxConst.Jxx902 + ","
                + m_JxxConst.Jxx903 + ") values (" 
                + DBTableSQLBase.SetDBString(m_MonitorSumID) + "," 
                + DBTableSQLBase.SetDBString(m_NodeID) + "," 
                + DBTableSQLBase.SetDBString(m_NodeInstanceID) + "," 
                + DBTableSQLBase.SetDBUTCDateTime(m_OccurredTime) + "," 
                + ((int)m_StatisticsMonitorType).ToString() + "," 
                + DBTableSQLBase.SetDBString(m_StatisticsData) + ","
                + DBTableSQLBase.SetDBInt(GetJxx401()) + ","
                + DBTableSQLBase.SetDBString_Null(GetJxx402()) + ","
                + DBTableSQLBase.SetDBString_Null(GetJxx403()) + ","
                + DBTableSQLBase.SetDBString_Null(GetJxx404()) + ","
                + DBTableSQLBase.SetDBString(GetJxx405()) + ","
                + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," 
                + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," 
                + DBTableSQLBase.SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>
        /// アップデートＳＱＬ作成処理
        /// </summary>
        /// <param name="inUpCount">アップデートのカウント</param>
        private string UpdateSQL(Int32 inUpCount)
        {
            // Building the text has side effects: the data is refreshed, the count goes up by one
            // and the update time becomes now, all before any execution.
            GetStatisticsData();
            m_UpdateCount = m_UpdateCount + 1;
            m_UpdateTime = UTCDateTime.NowDateTime;
            // Every column except the key is rewritten; for example, count 2 becomes SET count = 3
            // … WHERE ID = key AND count = 2.
            return "UPDATE " + m_JxxConst.JxxT + " SET "
                + m_JxxConst.Jxx001 + "=" + DBTableSQLBase.SetDBString(m_NodeID) + ","
                + m_JxxConst.Jxx002 + "=" + DBTableSQLBase.SetDBString(m_NodeInstanceID) + ","
                + m_JxxConst.Jxx101 + "=" + DBTableSQLBase.SetDBUTCDateTime(m_OccurredTime) + ","
                + m_JxxConst.Jxx102 + "=" + ((int)m_StatisticsMonitorType).ToString() + ","
                + m_JxxConst.Jxx201 + "=" + DBTableSQLBase.SetDBString(m_StatisticsData) + ","
                + m_JxxConst.Jxx401 + "=" + DBTableSQLBase.SetDBInt(GetJxx401()) + ","
                + m_JxxConst.Jxx402 + "=" + DBTableSQLBase.SetDBString_Null(GetJxx402()) + ","
                + m_JxxConst.Jxx403 + "=" + DBTableSQLBase.SetDBString_Null(GetJxx403()) + ","
                + m_JxxConst.Jxx404 + "=" + DBTableSQLBase.SetDBString_Null(GetJxx404()) + ","
                + m_JxxConst.Jxx405 + "=" + DBTableSQLBase.SetDBString(GetJxx405()) + ","
                + m_JxxConst.Jxx901 + "=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
                + m_JxxConst.Jxx902 + "=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
                + m_JxxConst.Jxx903 + "=" + DBTableSQLBase.SetDBInt(m_UpdateCount)
                + " WHERE " + m_JxxConst.Jxx000 + " = " + DBTableSQLBase.SetDBString(m_MonitorSumID)
                + " and   " + m_JxxConst.Jxx903 + " = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        /// <summary>
        /// デリート処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inUpCount">デリートのカウント</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount)
        {
            // コマンドのタイムアウトの時間
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// デリート処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inUpCount">デリートのカウント</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            // Matches on both ID and inUpCount; a mismatch deletes nothing and throws, and no
            // in-memory field is changed either way.
            using (SqlCommand cmd = GetSQLCommand("Delete from " + m_JxxConst.JxxT +
                " where " + m_JxxConst.Jxx000 + " = " + DBTableSQLBase.SetDBString(m_MonitorSumID) +
                " and " + m_JxxConst.Jxx903 + "  = " + DBTableSQLBase.SetDBInt(inUpCount)
                , inUCSDBConnectOwner, inCommandTimeout))
            {
                Int32 upCount = cmd.ExecuteNonQuery();
                // One row deleted means success; any other count throws SQLNonQueryException.
                if (upCount == 1)
                {
                    return;
                }
                throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
            }
        }

        /// <summary>
        /// デリート処理
        /// </summary>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Deletes only if the row still carries the count last seen in memory.
            Delete(inUCSDBConnectOwner, m_UpdateCount);
        }

        /// <summary>
        /// デリート処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inUpCount">デリートのカウント</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount)
        {
            // コマンドのタイムアウトの時間
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// デリート処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inUpCount">デリートのカウント</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount, Int32 inCommandTimeout)
        {
            // Transaction variant of the same guarded delete.
            using (SqlCommand cmd = GetSQLCommand("Delete from " + m_JxxConst.JxxT +
                " where " + m_JxxConst.Jxx000 + " = " + DBTableSQLBase.SetDBString(m_MonitorSumID) +
                " and " + m_JxxConst.Jxx903 + " = " + DBTableSQLBase.SetDBInt(inUpCount)
                , inUCSDBTransactionOwner, inCommandTimeout))
            {
                // Anything but one deleted row throws, leaving the outcome to the caller's
                // transaction.
                Int32 upCount = cmd.ExecuteNonQuery();
                if (upCount == 1)
                {
                    return;
                }
                throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
            }
        }

        /// <summary>
        /// デリート処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // The current count is the expected version, as in the connection overload.
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }
        #endregion

        //==============================================================================================================
        //クリアー機能
        //==============================================================================================================
        #region "クリアー機能"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLStatisticsSum(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor inTBLStatisticsMonitor, Int32 inStatisticsTimeZoneMinutes)
        {
            // 初期化
            ClearRecord(inStatisticsSumType, inTBLStatisticsMonitor, inStatisticsTimeZoneMinutes);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLStatisticsSum(JxxConst inJxxConst, SqlDataReader inSqlReader)
        {
            // 初期化
            SetRecord(inJxxConst, inSqlReader);
        }

        /// <summary>
        /// クリアー処理
        /// </summary>
        private void ClearRecord(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor inTBLStatisticsMonitor, Int32 inStatisticsTimeZoneMinutes)
        {
            // Builds a new, unsaved record; the JxxConst chosen here fixes the table used by later
            // Insert, Update and Delete calls.
            m_JxxConst = new JxxConst(inStatisticsSumType);

            // Each new record gets its own ID, so two sums built for the same slot would insert
            // two rows.
            m_MonitorSumID = GUID.GetGUID();

            m_NodeID = inTBLStatisticsMonitor.NodeID;

            m_NodeInstanceID = inTBLStatisticsMonitor.NodeInstanceID;

            // The zone offset in minutes is added before slotting, so the slot boundaries follow
            // the shifted clock.
            DateTime BaseTime = inTBLStatisticsMonitor.OccurredTime.DateTime;
            // A negative inStatisticsTimeZoneMinutes moves the time earlier.
            UTCDateTime tmpTime = new UTCDateTime(BaseTime.AddMinutes(inStatisticsTimeZoneMinutes));
            // The Date sum type uses the date slot; every other sum type falls back to the hour
            // slot.
            if (inStatisticsSumType == StatisticsSumTypeCode.Date)
            {
                m_OccurredTime = TBLStatisticsMonitor.GetStatisticsOccurredTimeDate(tmpTime);
            }
            else
            {
                m_OccurredTime = TBLStatisticsMonitor.GetStatisticsOccurredTimeHour(tmpTime);
            }

            // The type is copied from the monitor, which later decides the subclass when the row
            // is read back.
            m_StatisticsMonitorType = inTBLStatisticsMonitor.StatisticsMonitorType;

            // Stays empty until GetStatisticsData fills it during InsertSQL.
            m_StatisticsData = String.Empty;

            // Placeholder until InsertSQL stamps the real creation time.
            m_CreateTime = UTCDateTime.InitialDateTime;

            // Placeholder; InsertSQL sets it in place to equal CreateTime.
            m_UpdateTime = UTCDateTime.InitialDateTime;

            // The first UPDATE or DELETE on a freshly inserted record expects count 0.
            m_UpdateCount = 0;
        }

        /// <summary>
        /// セットレコード機能 データベースレコード読み込み
        /// </summary>
        private void SetRecord(JxxConst inJxxConst, SqlDataReader inSqlReader)
        {
            // Columns Jxx401–Jxx405 are not loaded into fields here; Jxx401 is only inspected
            // below for BeforeConvert.
            m_JxxConst = inJxxConst;
            // 監視集計ＩＤ 
            m_MonitorSumID = DBSQLControl.GetDBString(inSqlReader[m_JxxConst.Jxx000]);

            // ノードＩＤ 
            m_NodeID = DBSQLControl.GetDBString(inSqlReader[m_JxxConst.Jxx001]);

            // ノードインスタンスＩＤ 
            m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader[m_JxxConst.Jxx002]);

            // データ発生時刻 
            m_OccurredTime = DBSQLControl.GetDBUTCDateTime(inSqlReader[m_JxxConst.Jxx101]);

            // 統計監視種別コード 
            m_StatisticsMonitorType = (StatisticsMonitorTypeCode)DBSQLControl.GetDBInt(inSqlReader[m_JxxConst.Jxx102]);

            // 統計データ 
            m_StatisticsData = DBSQLControl.GetDBString(inSqlReader[m_JxxConst.Jxx201]);

            // 作成日時 
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader[m_JxxConst.Jxx901]);

            // 更新日時 
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader[m_JxxConst.Jxx902]);

            // 更新カウント 
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader[m_JxxConst.Jxx903]);

            // 古いデータの判定
            if (UseBeforeConvert)
            {
                // -1, the default passed in, is also what comes back for a row without a usable
                // value; either way the row is flagged as BeforeConvert.
                if (DBSQLControl.GetDBInt_Null(inSqlReader[m_JxxConst.Jxx401], -1) == -1)
                {
                    // Marks rows whose Jxx401 yields -1.
                    BeforeConvert = true;
                }
                else
                {
                    // Any other Jxx401 value clears the flag for this record.
                    BeforeConvert = false;
                }
            }
        }
        #endregion
        //------------------------------------------------------

        //==============================================================================================================
        //ページコントロール
        //==============================================================================================================
        #region "ページコントロール"
        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <param name="inRowNumber">取得数</param>
        /// <param name="inOffset">開始行</param>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <returns>管理業務の統計集計の配列[TBLStatisticsSum()型]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSumPage(StatisticsSumTypeCode inStatisticsSumType, string inSelect, Int32 inRowNumber, Int32 inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // コマンドのタイムアウトの時間
            return GetTBLStatisticsSumPage(inStatisticsSumType, inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inSelect">Ｓｅｌｅｃｔ文字列[String型]</param>
        /// <param name="inRowNumber">取得数</param>
        /// <param name="inOffset">開始行</param>
        /// <param name="inUCSDBConnectOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBConnectOwner型]</param>
        /// <param name="inCommandTimeout">ＳＱＬコマンドのタイムアウトの時間（秒）</param>
        /// <returns>管理業務の統計集計の配列[TBLStatisticsSum()型]</returns>
        public static TBLStatisticsSum[] GetTBLStatisticsSumPage(StatisticsSumTypeCode inStatisticsSumType, string inSelect, Int32 inRowNumber, Int32 inOffset, UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
        {
            // Column names come from the sum type, as in the other loaders.
            JxxConst JxxConst = new JxxConst(inStatisticsSumType);

            // ページコントロールを行う
            string SQL = PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset);

            // Rows are collected here; the command and the reader are both disposed by the using
            // blocks.
            List<TBLStatisticsSum> Items = new List<TBLStatisticsSum>();
            using (SqlCommand cmd = GetSQLCommand(SQL, inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader SqlReader = cmd.ExecuteReader())
                {
                    while (SqlReader.Read())
                    {
                        // An unknown monitor type throws here and abandons the whole page.
                        TBLStatisticsSum tmp = DB2Object(JxxConst, SqlReader);
                        Items.Add(tmp);
                        SqlReader.NextResult();
                    }
                }
            }
            // An empty page returns an empty array, not null.
            return Items.ToArray();
        }
        #endregion
    }
}
