/*
 * Reads rows of table B03T into monitor-instance objects and writes them back with insert, update
 * and delete statements built as SQL text. Static getters run a select through a connection owner
 * or a transaction owner and turn each row into an object through SetRecord; instance methods then
 * change fields and persist them. Column B03903 holds an update counter used for optimistic
 * concurrency: update and delete match it in their WHERE clause and throw SQLNonQueryException
 * unless exactly one row is affected. Cloud details (Azure or Amazon) and host details (host name
 * and OS version) are each packed into one encoded column through BSTRX, so the type code has to
 * be known before the packed cloud string is read.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    // インスタンスモニタクラス
    public class TBLMonitorInstance : TBLBaseOwner
    {
        /// <summary>
        /// Selects one row by the key column B03000; {0} receives the value already quoted by
        /// DBTableSQLBase.SetDBString, so the format string adds no quotes of its own.
        /// </summary>
        private const string c_UniqueSelect = "Select * From B03T Where B03000 = {0}";
        /// <summary>
        /// Same lookup with the SQL Server TABLOCKX hint, which takes an exclusive lock on the
        /// whole table held until the surrounding transaction ends; only transaction-owner
        /// overloads use this text.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From B03T with (TABLOCKX) Where B03000 = {0}";

        // インスタンスID
        private string m_NodeInstanceID;
        // ノードID
        private string m_NodeID;
        // インスタンス名
        private string m_NodeInstanceName;
        // ステータスの種類
        private NodeStatusTypeCode m_NodeStatusType;
        // 最終稼働時刻
        private UTCDateTime m_HeartBeatTime;
        // ホストOSのバージョン
        private string m_OSVersion;
        // WatcherVersionのバージョン
        private string m_WatcherVersion;
        // インスタンスの型
        private NodeInstanceAdditionalTypeCode m_NodeInstanceAdditionalType;
        // 以下インスタンスの補足情報
        // Azureのロール名
        private string m_Azure_RoleName;
        // AzureのデプロイメントID
        private string m_Azure_DeploymentID;
        // Azureのインスタンス名
        private string m_Azure_InstanceName;
        // AmazonのインスタンスID
        private string m_Amazon_InstanceID;

        // 生成日時
        private UTCDateTime m_CreateTime;
        // 更新日時
        private UTCDateTime m_UpdateTime;
        // 更新カウント
        private int m_UpdateCount;

        #region 静的　取得メソッド
        // SQL文によるデータの取得
        public static TBLMonitorInstance[] GetTBLMonitorInstances(string inSelect,
                                                        UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The four overloads differ only in whether the command runs on a plain connection or
            // inside a transaction and whether a timeout is given; inSelect runs as is, so it must
            // return every column SetRecord reads by name.
            return doGetTBLMonitorInstances(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLMonitorInstance[] GetTBLMonitorInstances(string inSelect,
                                                        UCSDBConnectOwner inUCSDBConnectOwner,
                                                        int inCommandTimeout)
        {
            return doGetTBLMonitorInstances(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLMonitorInstance[] GetTBLMonitorInstances(string inSelect,
                                                        UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLMonitorInstances(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLMonitorInstance[] GetTBLMonitorInstances(string inSelect,
                                                        UCSDBTransactionOwner inUCSDBTransactionOwner,
                                                        int inCommandTimeout)
        {
            return doGetTBLMonitorInstances(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }
        // TBLMonitorInstanceコマンドの実行処理
        private static TBLMonitorInstance[] doGetTBLMonitorInstances(SqlCommand incmd)
        {
            // Rows are kept in reader order; an empty result gives an empty array, never null.
            List<TBLMonitorInstance> lst = new List<TBLMonitorInstance>();
            using (SqlDataReader wReader = incmd.ExecuteReader())
            {
                TBLMonitorInstance wOBJ;
                while (wReader.Read())
                {
                    // Each row is copied into its own object at once, because the reader's current
                    // row changes on the next Read.
                    wOBJ = new TBLMonitorInstance(wReader);
                    lst.Add(wOBJ);
                }
            }
            return lst.ToArray();
        }

        // インスタンスIDによるデータの取得
        public static TBLMonitorInstance GetTBLMonitorInstance(UCSDBConnectOwner inUCSDBConnectOwner,
                                                               string inPrimaryKey)
        {
            // Looks up one instance by its ID and returns null when no row matches.
            return doGetTBLMonitorInstance(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLMonitorInstance GetTBLMonitorInstance(UCSDBConnectOwner inUCSDBConnectOwner,
                                                               string inPrimaryKey,
                                                               int inCommandTimeout)
        {
            return doGetTBLMonitorInstance(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                                       inUCSDBConnectOwner,
                                                                       inCommandTimeout));
        }
        public static TBLMonitorInstance GetTBLMonitorInstance(UCSDBTransactionOwner inUCSDBTransactionOwner,
                                                               string inPrimaryKey)
        {
            return doGetTBLMonitorInstance(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                                       inUCSDBTransactionOwner));
        }
        public static TBLMonitorInstance GetTBLMonitorInstance(UCSDBTransactionOwner inUCSDBTransactionOwner,
                                                               string inPrimaryKey,
                                                               int inCommandTimeout)
        {
            return doGetTBLMonitorInstance(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                                       inUCSDBTransactionOwner,
                                                                       inCommandTimeout));
        }
        /// <summary>
        /// Reading with the table lock inside a transaction keeps other sessions from changing B03T
        /// until that transaction ends, so a following Update on the same transaction is checked
        /// against the counter just read.
        /// </summary>
        public static TBLMonitorInstance GetTBLMonitorInstanceWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner,
                                                               string inPrimaryKey)
        {
            return doGetTBLMonitorInstance(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                                       inUCSDBTransactionOwner));
        }
        public static TBLMonitorInstance GetTBLMonitorInstanceWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner,
                                                               string inPrimaryKey,
                                                               int inCommandTimeout)
        {
            return doGetTBLMonitorInstance(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
                                                                       inUCSDBTransactionOwner,
                                                                       inCommandTimeout));
        }
        // インスタンスのコマンドの実行処理
        private static TBLMonitorInstance doGetTBLMonitorInstance(SqlCommand incmd)
        {
            using (SqlDataReader wReader = incmd.ExecuteReader())
            {
                // Both checks give null for no match; if the select returns several rows only the
                // first becomes an object and the rest are left unread when the reader is
                // disposed.
                if (wReader.HasRows == false)
                {
                    return null;
                }
                if (wReader.Read() == false)
                {
                    return null;
                }
                return new TBLMonitorInstance(wReader);
            }

        }
        #endregion

        #region 動的　処理メソッド
        // UCSDBConnectOwner使って登録
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Falls back to the CommandTimeout value when no timeout is passed.
            Insert(inUCSDBConnectOwner, CommandTimeout);
        }
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // InsertSQL has side effects: it sets CreateTime to now and UpdateTime to the same
            // instant while the text is built, so these fields hold the new values even if the
            // insert then fails.
            using (SqlCommand wCmd = GetSQLCommand(this.InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int wUpCount = wCmd.ExecuteNonQuery();
                // Any count other than one, including zero, becomes SQLNonQueryException with the
                // count in the message.
                if (wUpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + wUpCount.ToString());
                }
            }
        }
        // UCSDBTransactionOwner使って登録
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Runs inside the caller's transaction, so the row only persists if that transaction
            // commits.
            using (SqlCommand wCmd = GetSQLCommand(this.InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int wUpCount = wCmd.ExecuteNonQuery();
                if (wUpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + wUpCount.ToString());
                }
            }
        }
        // UCSDBConnectOwner使って更新
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            // The inUpCount overloads let the caller name the counter value the row must still
            // hold; the counter that gets incremented is always the object's own.
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Counter and update time are saved before UpdateSQL increments and restamps them, so
            // a failed update leaves the object as it was and a retry is checked against the same
            // expected counter.
            int wUpCount = m_UpdateCount;
            UTCDateTime wDT = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand wCmd = GetSQLCommand(this.UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    // Example: counter 5 and inUpCount 5: UpdateSQL sets the counter to 6 and
                    // writes WHERE B03903 = 5; if another writer already moved the row to 6, zero
                    // rows match, the fields go back to 5 and the old time, and the exception is
                    // raised.
                    int wUpCount2 = wCmd.ExecuteNonQuery();
                    if (wUpCount2 != 1)
                    {
                        m_UpdateCount = wUpCount;
                        m_UpdateTime = wDT;
                        throw new SQLNonQueryException("Update Error : UpCount=" + wUpCount2.ToString());
                    }
                }
            }
            catch
            {
                // Restores on failures thrown by GetSQLCommand or ExecuteNonQuery too, then
                // rethrows the original exception; the SQLNonQueryException raised above also
                // passes through here, so the same values are restored twice.
                m_UpdateCount = wUpCount;
                m_UpdateTime = wDT;
                throw;
            }
        }
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Expects the row to still carry the counter this object last read or wrote.
            Update(inUCSDBConnectOwner, m_UpdateCount);
        }
        // UCSDBTransactionOwner使って更新
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Restoring the fields here does not roll back the transaction; that stays with the
            // caller who owns it.
            int wUpCount = m_UpdateCount;
            UTCDateTime wDT = new UTCDateTime(m_UpdateTime.DateTime);
            try
            {
                using (SqlCommand wCmd = GetSQLCommand(this.UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int wUpCount2 = wCmd.ExecuteNonQuery();
                    if (wUpCount2 != 1)
                    {
                        m_UpdateCount = wUpCount;
                        m_UpdateTime = wDT;
                        throw new SQLNonQueryException("Update Error : UpCount=" + wUpCount2.ToString());
                    }
                }
            }
            catch
            {
                m_UpdateCount = wUpCount;
                m_UpdateTime = wDT;
                throw;
            }
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Expects the row to still carry the counter this object holds.
            Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
        }
        #region Delete
        // UCSDBConnectOwner使って削除
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            // Delete follows the same concurrency rule: the row is removed only if its B03903
            // still equals the given counter.
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Example: object read with counter 3 and Delete called without a counter gives WHERE
            // B03000 = id and B03903 = 3; if the row was meanwhile updated to 4, nothing is
            // deleted and the exception reports UpCount=0.
            using (SqlCommand wCmd = GetSQLCommand("Delete from B03T " +
                                                    "where B03000 = " + DBTableSQLBase.SetDBString(m_NodeInstanceID) + " and " +
                                                    "B03903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                int wUpCount = wCmd.ExecuteNonQuery();
                if (wUpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + wUpCount.ToString());
                }
            }
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            Delete(inUCSDBConnectOwner, m_UpdateCount);
        }
        // UCSDBTransactionOwner使って削除
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Same statement as the connection overload, run inside the caller's transaction so
            // the removal commits or rolls back with it.
            using (SqlCommand wCmd = GetSQLCommand("Delete from B03T " +
                                                    "where B03000 = " + DBTableSQLBase.SetDBString(m_NodeInstanceID) + " and " +
                                                    "B03903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int wUpCount = wCmd.ExecuteNonQuery();
                if (wUpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + wUpCount.ToString());
                }
            }
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, m_UpdateCount);
        }
        #endregion
        #endregion

        #region コンストラクタ・デストラクタ
        // コンストラクタ
        public TBLMonitorInstance(string inNodeInstanceID, string inNodeID, string inNodeInstanceName, NodeStatusTypeCode inNodeStatusType)
        {
            // The key and node ID are set only here or from a row; no property setter changes them
            // later.
            m_NodeInstanceID = inNodeInstanceID;
            m_NodeID = inNodeID;
            // Goes through the property so that a name over 100 characters is shortened at once.
            this.NodeInstanceName = inNodeInstanceName;
            m_NodeStatusType = inNodeStatusType;
            m_OSVersion = string.Empty;
            m_WatcherVersion = string.Empty;

            // インスタンスの型を無しで作成
            m_NodeInstanceAdditionalType = NodeInstanceAdditionalTypeCode.None;
            // The cloud fields start empty to match the None type, whose packed form is an empty
            // string.
            m_Azure_RoleName = string.Empty;
            m_Azure_DeploymentID = string.Empty;
            m_Azure_InstanceName = string.Empty;
            m_Amazon_InstanceID = string.Empty;

            // 最終稼働時刻を初期値で登録
            m_HeartBeatTime = UTCDateTime.InitialDateTime;
            // 生成日時を初期値で登録
            m_CreateTime = UTCDateTime.InitialDateTime;
            // 更新日時を初期値で登録
            m_UpdateTime = UTCDateTime.InitialDateTime;
            // 更新カウントを初期値で登録
            m_UpdateCount = 0;
            // ホスト名とOSVersionのデフォルトを無しで作成
            this.ClearInformation();
        }
        // コンストラクタ
        public TBLMonitorInstance(SqlDataReader inSqlReader)
        {
            // All state comes from the reader's current row, so the caller must already have
            // called Read.
            this.SetRecord(inSqlReader);
        }
        #endregion

        #region SQL文生成メソッド
        // Insert文SQL文の生成
        private string InsertSQL()
        {
            // Create and update time get the same instant; the counter is written as it stands, 0
            // for an object built with the first constructor.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime.DateTime = m_CreateTime.DateTime;
            // Values are embedded as SQL literals by the DBTableSQLBase helpers; B03402 receives
            // the packed cloud details and B03800 the packed host name and OS version.
            return "insert into B03T "
                    + " (B03000,B03001,B03802,B03101,B03201,B03301,B03302,B03401,B03402,B03800,B03901,B03902,B03903) "
                    + "values ("
                    +        DBTableSQLBase.SetDBString(m_NodeInstanceID)
                    + "," + DBTableSQLBase.SetDBString(m_NodeID)
                    + "," + DBTableSQLBase.SetDBBase64ExtensionSortString(m_NodeInstanceName)
                    + "," + ((int)m_NodeStatusType).ToString()
                    + "," + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime)
                    + "," + DBTableSQLBase.SetDBString(m_OSVersion)
                    + "," + DBTableSQLBase.SetDBString(m_WatcherVersion)
                    + "," + ((int)m_NodeInstanceAdditionalType).ToString()
                    + "," + DBTableSQLBase.SetDBString(this.NodeInstanceAdditionalInfo)
                    + "," + DBTableSQLBase.SetDBString(this.Information)
                    + "," + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime)
                    + "," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)
                    + "," + DBTableSQLBase.SetDBInt(m_UpdateCount)
                    + ")";
        }
        // Update文SQL文の生成
        private string UpdateSQL(int inUpCount)
        {
            // The increment and timestamp happen while the text is built, so SET writes the new
            // counter while WHERE compares with inUpCount; Update depends on this to know what to
            // restore on failure.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            // B03000 and B03001 are not in the SET list, so an update never moves a row to another
            // key or node.
            return "UPDATE B03T "
                + "SET B03802=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_NodeInstanceName)
                +           ",B03101=" + ((int)m_NodeStatusType).ToString()
                +           ",B03201=" + DBTableSQLBase.SetDBUTCDateTime(m_HeartBeatTime)
                +           ",B03301=" + DBTableSQLBase.SetDBString(m_OSVersion)
                +           ",B03302=" + DBTableSQLBase.SetDBString(m_WatcherVersion)
                +           ",B03401=" + ((int)m_NodeInstanceAdditionalType).ToString()
                +           ",B03402=" + DBTableSQLBase.SetDBString(this.NodeInstanceAdditionalInfo)
                +           ",B03800=" + DBTableSQLBase.SetDBString(this.Information)
                +           ",B03901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime)
                +           ",B03902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)
                +           ",B03903=" + DBTableSQLBase.SetDBInt(m_UpdateCount)
                + " WHERE B03000 = " + DBTableSQLBase.SetDBString(m_NodeInstanceID) +
                " and   B03903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }
        #endregion

        #region SqlReaderによるインスタンス生成メソッド群
        // インスタンス生成処理
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Columns are read by name, so the select may return them in any order but must
            // include all of them.
            m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["B03000"]);
            m_NodeID = DBSQLControl.GetDBString(inSqlReader["B03001"]);
            m_NodeInstanceName = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["B03802"]);
            m_NodeStatusType = (NodeStatusTypeCode)DBSQLControl.GetDBInt(inSqlReader["B03101"]);
            m_HeartBeatTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B03201"]);
            m_OSVersion = DBSQLControl.GetDBString(inSqlReader["B03301"]);
            m_WatcherVersion = DBSQLControl.GetDBString(inSqlReader["B03302"]);
            // インスタンスの補足情報処理(100はNULL時の代用)
            m_NodeInstanceAdditionalType = (NodeInstanceAdditionalTypeCode)DBSQLControl.GetDBInt_Null(inSqlReader["B03401"], 100);
            // With a type that is neither None nor Azure, the string is decoded as a one-element
            // list into Amazon_InstanceID.
            this.NodeInstanceAdditionalInfo = DBSQLControl.GetDBString(inSqlReader["B03402"]);

            // Must come after m_OSVersion is read: when B03800 is NULL or empty, the Information
            // setter copies m_OSVersion into OSVersion and clears HostName.
            this.Information = DBSQLControl.GetDBString_Null(inSqlReader["B03800"], string.Empty);
            m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B03901"]);
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["B03902"]);
            // This counter is the value later Update and Delete calls without an explicit counter
            // expect the row to still hold.
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["B03903"]);
        }
        #endregion 

        /// <summary>
        /// Read-only, since it is the key used in every WHERE clause.
        /// </summary>
        public string NodeInstanceID
        {
            get { return m_NodeInstanceID; }
        }

        public string NodeID
        {
            get { return m_NodeID; }
        }

        public string NodeInstanceName
        {
            get { return m_NodeInstanceName; }
            // The value must not be null, because its Length is read first; names of up to 100
            // characters are kept unchanged.
            set 
            {
                // インスタンス名を格納
                if (value.Length > 100)
                {
                    // Example: a 150-character name becomes its first 99 characters plus one
                    // ellipsis character, 100 in all.
                    m_NodeInstanceName = value.Substring(0, 99) + "…";
                }
                else
                {
                    m_NodeInstanceName = value;
                }   
            }
        }

        public NodeStatusTypeCode NodeStatusType
        {
            get { return m_NodeStatusType; }
            set { m_NodeStatusType = value; }
        }

        public UTCDateTime HeartBeatTime
        {
            get { return m_HeartBeatTime; }
            set { m_HeartBeatTime = value; }
        }

        public string EditHeartBeatTime()
        {
            // The initial date is what the first constructor stores, so a heartbeat never set
            // shows as "not occurred" instead of that placeholder date; the DateTime values are
            // compared, not the objects.
            if (m_HeartBeatTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
            {
                // まだ稼働していないので未発生と表示する
                return "not occurred";
            }
            else
            {
                return m_HeartBeatTime.ToDisplayLocalDateTime();
            }
        }

        public string WatcherVersion
        {
            get { return m_WatcherVersion; }
            set { m_WatcherVersion = value; }
        }

        public bool ReadyAzureDeploymentID
        {
            // Delegates to TBLMonitorNode with this instance's watcher version string.
            get { return TBLMonitorNode.CheckReadyAzureDeploymentID(m_WatcherVersion); }
        }
        public string EditWatcherVersion
        {
            // Uses the same display logic as TBLMonitorNode, labelled "Agent Version:".
            get { return TBLMonitorNode.GetEditWatcherVersion("Agent Version:", m_WatcherVersion); }
        }

        public NodeInstanceAdditionalTypeCode NodeInstanceAdditionalType
        {
            get { return m_NodeInstanceAdditionalType; }
            set { m_NodeInstanceAdditionalType = value; }
        }
        public string NodeInstanceAdditionalInfo
        {
            // Packs by the current type: None gives an empty string, Azure packs role name,
            // deployment ID and instance name in that order, and any other code packs only the
            // Amazon instance ID; the setter reads the same positions, so both sides must keep one
            // order.
            get 
            { 
                // インスタンスの型に合わせて格納した変数を文字列化し返す
                switch (m_NodeInstanceAdditionalType)
                {
                    case NodeInstanceAdditionalTypeCode.None:
                        return string.Empty;
                    case NodeInstanceAdditionalTypeCode.Azure:
                        BSTRX wAzureTmp = new BSTRX(3);
                        wAzureTmp[0] = m_Azure_RoleName;
                        wAzureTmp[1] = m_Azure_DeploymentID;
                        wAzureTmp[2] = m_Azure_InstanceName;
                        return wAzureTmp.Base64Extension;
                    default:
                        BSTRX wAmazonTmp = new BSTRX(1);
                        wAmazonTmp[0] = m_Amazon_InstanceID;
                        return wAmazonTmp.Base64Extension;
                }
            }
            set
            {
                // 文字列を分割して各インスタンスの変数に格納
                switch (m_NodeInstanceAdditionalType)
                {
                    // For None the incoming value is ignored and all cloud fields are cleared.
                    case NodeInstanceAdditionalTypeCode.None:
                        m_Azure_RoleName = string.Empty;
                        m_Azure_DeploymentID = string.Empty;
                        m_Azure_InstanceName = string.Empty;
                        m_Amazon_InstanceID = string.Empty;
                        break;
                    case NodeInstanceAdditionalTypeCode.Azure:
                        // The fields of the other provider are cleared, so only those of the
                        // current type remain set.
                        BSTRX wAzureValue = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                        m_Azure_RoleName = wAzureValue[0];
                        m_Azure_DeploymentID = wAzureValue[1];
                        m_Azure_InstanceName = wAzureValue[2];
                        m_Amazon_InstanceID = string.Empty;
                        break;
                    default:
                        BSTRX wAmazonValue = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                        m_Azure_RoleName = string.Empty;
                        m_Azure_DeploymentID = string.Empty;
                        m_Azure_InstanceName = string.Empty;
                        m_Amazon_InstanceID = wAmazonValue[0];
                        break;
                }
            }
        }

        /// <summary>
        /// These setters do not check the type; values for a provider other than
        /// NodeInstanceAdditionalType are not packed, so InsertSQL and UpdateSQL do not write them.
        /// </summary>
        public string Azure_RoleName
        {
            get { return m_Azure_RoleName; }
            set { m_Azure_RoleName = value; }
        }

        public string Azure_DeploymentID
        {
            get { return m_Azure_DeploymentID; }
            set { m_Azure_DeploymentID = value; }
        }

        public string Azure_InstanceName
        {
            get { return m_Azure_InstanceName; }
            set { m_Azure_InstanceName = value; }
        }

        public string Amazon_InstanceID
        {
            get { return m_Amazon_InstanceID; }
            set { m_Amazon_InstanceID = value; }
        }

        /// <summary>
        /// Create time, update time and counter have no public setter; only InsertSQL, UpdateSQL,
        /// SetRecord and the restore in Update change them.
        /// </summary>
        public UTCDateTime CreateTime
        {
            get { return m_CreateTime; }
        }

        public UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        }

        public int UpdateCount
        {
            get { return m_UpdateCount; }
        }

        // Information
        private string Information
        {
            // Packs HostName then the OSVersion property, not m_OSVersion, into a two-element
            // BSTRX string stored in B03800.
            get
            {
                BSTRX wTmp = new BSTRX(2);
                wTmp[0] = this.HostName;
                wTmp[1] = this.OSVersion;
                return wTmp.Base64Extension;
            }
            set
            {
                // For a null or empty stored value, HostName is cleared and OSVersion takes
                // m_OSVersion from column B03301.
                if (string.IsNullOrEmpty(value))
                {
                    this.HostName = string.Empty;
                    this.OSVersion = m_OSVersion;
                }
                else
                {
                    // Otherwise element 0 is the host name and element 1 the OS version, matching
                    // the getter's order.
                    BSTRX wTmp = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                    this.HostName = wTmp[0];
                    this.OSVersion = wTmp[1];
                }
            }
        }

        private void ClearInformation()
        {
            // Called from the first constructor so both properties start as empty strings rather
            // than null before they are packed.
            this.HostName = string.Empty;
            this.OSVersion = string.Empty;
        }
        // ホスト名
        public string HostName
        {
            // The host name has no column of its own; it is stored only inside B03800 through
            // Information.
            get;
            set;
        }
        // ホストOSのバージョン
        public string OSVersion
        {
            // Kept apart from m_OSVersion: this property goes into packed B03800 while m_OSVersion
            // goes into B03301, and the two only meet when B03800 is empty on read.
            get;
            set;
        }

        #region [ページ番号本体] - "GetTBLMonitorInstancePage"

        public static TBLMonitorInstance[] GetTBLMonitorInstancePage(string inSelect,
                                                                     int inRowNumber,
                                                                     int inOffset,
                                                                     UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Falls back to the CommandTimeout value when no timeout is passed.
            return GetTBLMonitorInstancePage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }
        public static TBLMonitorInstance[] GetTBLMonitorInstancePage(string inSelect,
                                                                     int inRowNumber,
                                                                     int inOffset,
                                                                     UCSDBConnectOwner inUCSDBConnectOwner,
                                                                     int inCommandTimeout)
        {
            List<TBLMonitorInstance> oList = new List<TBLMonitorInstance>();
            // PageControl builds the paged statement from the caller's select, row number and
            // offset; inSelect must still return every column SetRecord reads.
            using (SqlCommand wCmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset),
                                                    inUCSDBConnectOwner,
                                                    inCommandTimeout))
            {
                using (SqlDataReader wReader = wCmd.ExecuteReader())
                {
                    while (wReader.Read())
                    {
                        oList.Add(new TBLMonitorInstance(wReader));
                        wReader.NextResult();
                    }
                }
            }
            // No matching rows give an empty array, not null.
            return oList.ToArray();
        }
        #endregion [ページ番号本体] - 
    }
}
