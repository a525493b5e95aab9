/*
 * Maps rows of table S33T to objects and back. Rows are read through SqlDataReader into
 * properties, and writes use SQL text built by joining DBControl-formatted values. DeleteMonth
 * purges one month's rows from every owner database listed in Z01T. Insert, Update and Delete each
 * require exactly one affected row. Update and Delete also match S33903 as an optimistic
 * concurrency counter, so a stale count fails instead of overwriting. Several billing figures
 * share the single S33101 column, packed and unpacked by the Information property. New month
 * records need SetTimeInMonth called first, because the constructor clips service times to the
 * static bounds it sets.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	public class TBLNodePayment : TBLBaseOwner
	{
		/// <summary>
		/// Key lookup text. The lock variant adds UPDLOCK so the row stays update-locked until the
		/// enclosing transaction ends, which is why only transaction overloads use it.
		/// </summary>
		private const string c_UniqueSelect     = "Select * From S33T Where S33000 = {0}";
		private const string c_UniqueSelectLock = "Select * From S33T with (UPDLOCK) Where S33000 = {0}";

		#region Static
		/// <summary>
		/// Reads every owner from Z01T and opens a separate owner connection for each one, so no
		/// single transaction spans owners. On each connection it deletes the rows whose S33001
		/// equals inYYYYMM. The out count starts at zero and sums the affected rows of each delete,
		/// so it stays 0 when there are no owners or no matching rows.
		/// </summary>
		public static void DeleteMonth(UCSDBConnectCommon inUCSDBConnectCommon, int inYYYYMM, out int outDeleteS33T)
		{
			outDeleteS33T = 0;

			TBLOwner[] l_TBLOwner = TBLOwner.GetTBLOwners("Select * From Z01T Order by Z01001", inUCSDBConnectCommon);

			foreach (TBLOwner l_Owner in l_TBLOwner)
			{
				using (UCSDBConnectOwner l_UCSDBConnectOwner = new UCSDBConnectOwner(inUCSDBConnectCommon.APPName, l_Owner))
				{
					outDeleteS33T += ExecuteNonQuery(String.Format("Delete From S33T where S33001 = {0}", DBControl.SetDBInt(inYYYYMM)), l_UCSDBConnectOwner);
				}
			}
		}
		#endregion

		#region Select
		/// <summary>
		/// These overloads differ only in whether the command runs on a plain connection or inside
		/// a transaction, and whether a timeout is given. All of them pass inSelect through
		/// unchanged to doGetTBLNodePayments.
		/// </summary>
		public static TBLNodePayment[] GetTBLNodePayments(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner) => doGetTBLNodePayments(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		public static TBLNodePayment[] GetTBLNodePayments(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout) => doGetTBLNodePayments(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		public static TBLNodePayment[] GetTBLNodePayments(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner) => doGetTBLNodePayments(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		public static TBLNodePayment[] GetTBLNodePayments(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout) => doGetTBLNodePayments(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));

		/// <summary>
		/// Builds one object per row via the reader constructor. An empty result gives an empty
		/// array, not null.
		/// </summary>
		private static TBLNodePayment[] doGetTBLNodePayments(SqlCommand incmd)
		{
			List<TBLNodePayment> l_list = new List<TBLNodePayment> { };

			using (SqlDataReader l_SqlReader = incmd.ExecuteReader())
			{
				while (l_SqlReader.Read())
				{
					// Set Value
					TBLNodePayment l_TBLNodePayment = new TBLNodePayment(l_SqlReader);

					// To List
					l_list.Add(l_TBLNodePayment);
				}
			}

			return l_list.ToArray();
		}

		/// <summary>
		/// Single-row lookups by S33000. The key is formatted by DBControl.SetDBString into
		/// c_UniqueSelect.
		/// </summary>
		public static TBLNodePayment GetTBLNodePayment(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey) => doGetTBLNodePayment(GetSQLCommand(String.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		public static TBLNodePayment GetTBLNodePayment(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout) => doGetTBLNodePayment(GetSQLCommand(String.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		public static TBLNodePayment GetTBLNodePayment(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey) => doGetTBLNodePayment(GetSQLCommand(String.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		public static TBLNodePayment GetTBLNodePayment(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout) => doGetTBLNodePayment(GetSQLCommand(String.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));

		public static TBLNodePayment GetTBLNodePaymentWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey) => doGetTBLNodePayment(GetSQLCommand(String.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		public static TBLNodePayment GetTBLNodePaymentWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout) => doGetTBLNodePayment(GetSQLCommand(String.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));

		/// <summary>
		/// Returns null when the query yields no row. If several rows match, only the first is
		/// mapped.
		/// </summary>
		private static TBLNodePayment doGetTBLNodePayment(SqlCommand incmd)
		{
			using (SqlDataReader l_SqlReader = incmd.ExecuteReader())
			{
				if (!l_SqlReader.HasRows) { return null; }
				if (!l_SqlReader.Read()) { return null; }

				return new TBLNodePayment(l_SqlReader);
			}
		}
		#endregion

		#region Transaction
		/// <summary>
		/// Insert overloads without a timeout use the inherited CommandTimeout.
		/// </summary>
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner) => Insert(inUCSDBConnectOwner, CommandTimeout);
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			// InsertSQL stamps CreateTime and UpdateTime on this object while building the text.
			// Those stamps remain even if the insert then throws.
			using (SqlCommand l_cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
			{
				int l_UpCount = l_cmd.ExecuteNonQuery();
				if (l_UpCount != 1)
				{
					throw new SQLNonQueryException("Insert Error : UpCount=" + l_UpCount.ToString());
				}
			}
		}

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner) => Insert(inUCSDBTransactionOwner, CommandTimeout);
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			using (SqlCommand l_cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int l_UpCount = l_cmd.ExecuteNonQuery();
				if (l_UpCount != 1)
				{
					throw new SQLNonQueryException("Insert Error : UpCount=" + l_UpCount.ToString());
				}
			}
		}

		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount) => Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		/// <summary>
		/// The expected counter inUpCount goes into the WHERE clause. Example: an object read with
		/// UpdateCount 3 gets 4 from UpdateSQL and matches S33903 = 3. If another writer already
		/// moved the row to 4, zero rows change, the counter reverts to 3, and SQLNonQueryException
		/// is thrown.
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			// UpdateSQL bumps UpdateCount and restamps UpdateTime before execution, so both are
			// saved here and restored on any failure; the object can then be retried.
			int l_UpdateCount = UpdateCount;
			// Copied into a separate instance so that an in-place change to UpdateTime.DateTime,
			// as InsertSQL makes, cannot alter the saved value.
			UTCDateTime l_UpdateTime = new UTCDateTime(UpdateTime.DateTime);

			try
			{
				using (SqlCommand l_cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
				{
					int l_UpCount = l_cmd.ExecuteNonQuery();
					if (l_UpCount != 1)
					{
						UpdateCount = l_UpdateCount;
						UpdateTime = l_UpdateTime;

						throw new SQLNonQueryException("Update Error : UpCount=" + l_UpCount.ToString());
					}
				}
			}
			catch
			{
				UpdateCount = l_UpdateCount;
				UpdateTime = l_UpdateTime;

				throw;
			}
		}

		/// <summary>
		/// Uses the object's own UpdateCount as the expected database value, which holds when the
		/// object came from a read or a successful write.
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner) => Update(inUCSDBConnectOwner, UpdateCount);

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount) => Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		/// <summary>
		/// Same flow as the connection overload, but runs inside the caller's transaction.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			int l_UpdateCount = UpdateCount;
			UTCDateTime l_UpdateTime = new UTCDateTime(UpdateTime.DateTime);

			try
			{
				using (SqlCommand l_cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int l_UpCount = l_cmd.ExecuteNonQuery();
					if (l_UpCount != 1)
					{
						UpdateCount = l_UpdateCount;
						UpdateTime = l_UpdateTime;

						throw new SQLNonQueryException("Update Error : UpCount=" + l_UpCount.ToString());
					}
				}
			}
			catch
			{
				UpdateCount = l_UpdateCount;
				UpdateTime = l_UpdateTime;

				throw;
			}
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner) => Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);

		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount) => Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		/// <summary>
		/// The row must still have key NodePaymentID and counter inUpCount. If the row is gone or
		/// the counter moved, the count is not 1 and SQLNonQueryException is thrown. This object's
		/// properties are left unchanged.
		/// </summary>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand l_cmd = GetSQLCommand("Delete from S33T where S33000 = " + DBControl.SetDBString(NodePaymentID) + " and S33903 = " + DBControl.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
			{
				int l_UpCount = l_cmd.ExecuteNonQuery();
				if (l_UpCount != 1)
				{
					throw new SQLNonQueryException("Delete Error : UpCount=" + l_UpCount.ToString());
				}
			}
		}

		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner) => Delete(inUCSDBConnectOwner, UpdateCount);


		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount) => Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand l_cmd = GetSQLCommand("Delete from S33T where S33000 = " + DBControl.SetDBString(NodePaymentID) + " and S33903 = " + DBControl.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int l_UpCount = l_cmd.ExecuteNonQuery();
				if (l_UpCount != 1)
				{
					throw new SQLNonQueryException("Delete Error : UpCount=" + l_UpCount.ToString());
				}
			}
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner) => Delete(inUCSDBTransactionOwner, UpdateCount);
		#endregion

		#region For TBLNodePayment Calculate
		/// <summary>
		/// Static, so one month window is shared by every instance in the process. Both bounds stay
		/// null until SetTimeInMonth runs.
		/// </summary>
		public static UTCDateTime MinimumTimeInMonth { get; private set; }
		public static UTCDateTime MaximumTimeInMonth { get; private set; }
		/// <summary>
		/// inUseMonth is a YYYYMM number. Appending "01" names the first day of that month as a
		/// string. One month is added to its local time and 1 millisecond subtracted, so the
		/// maximum is the last millisecond of the month's final day.
		/// </summary>
		public static void SetTimeInMonth(int inUseMonth)
		{
			MinimumTimeInMonth = new UTCDateTime(inUseMonth.ToString() + "01", true);
			DateTime l_dt = MinimumTimeInMonth.LocalDateTime;
			l_dt = l_dt.AddMonths(1);
			MaximumTimeInMonth = new UTCDateTime(l_dt.AddMilliseconds(-1), true);
		}
		#endregion

		#region Constructor / Destructor
		/// <summary>
		/// Starts from ClearRecord defaults, including a fresh GUID key and zero counters. The
		/// price junction's service window is then clipped to the month: a start before the month
		/// becomes its first moment, an end after it becomes its last, and times inside are kept.
		/// Because UTCDateTime is a class, calling this before SetTimeInMonth dereferences null
		/// bounds and throws NullReferenceException.
		/// </summary>
		public TBLNodePayment(int inUseMonth, TBLNode inTBLNode, TBLNodePriceJunction inTBLNodePriceJunction)
		{
			ClearRecord();

			// Set Value.
			UseMonth = inUseMonth;
			if (inTBLNodePriceJunction.ServiceStartTime.DateTime < MinimumTimeInMonth.DateTime)
			{
				ServiceStartTime = MinimumTimeInMonth;
			}
			else
			{
				ServiceStartTime = inTBLNodePriceJunction.ServiceStartTime;
			}
			if (inTBLNodePriceJunction.ServiceEndTime.DateTime > MaximumTimeInMonth.DateTime)
			{
				ServiceEndTime = MaximumTimeInMonth;
			}
			else
			{
				ServiceEndTime = inTBLNodePriceJunction.ServiceEndTime;
			}
			NodeID = inTBLNode.NodeID;
			NodeCD = inTBLNode.NodeCD;
			NodePriceJunctionID = inTBLNodePriceJunction.NodePriceJunctionID;
			StatisticsLimitDays = inTBLNodePriceJunction.StatisticsLimitDays;
			EndpointWatchMaxNumber = inTBLNodePriceJunction.EndpointWatchMaxNumber;
			AllowAPIWatch = inTBLNodePriceJunction.AllowAPIWatch;
		}

		public TBLNodePayment(SqlDataReader inSqlReader) => SetRecord(inSqlReader);
		#endregion

		#region Private
		/// <summary>
		/// Stamps CreateTime with the current time and copies it into the existing UpdateTime
		/// instance in place. The statement lists its columns explicitly. Information is packed at
		/// this moment, so it reflects the current hour and day counters.
		/// </summary>
		private string InsertSQL()
		{
			CreateTime = UTCDateTime.NowDateTime;
			UpdateTime.DateTime = CreateTime.DateTime;

			return "insert into S33T ("
				+ "S33000"  // TBLNodePaymentID
				+ ",S33001" // UseMonth
				+ ",S33002" // NodeID
				+ ",S33003" // ServiceStartTime
				+ ",S33004" // ServiceEndTime
				+ ",S33101" // Information
				+ ",S33901" // Create
				+ ",S33902" // Update
				+ ",S33903" // UpCount 
				+ ") values ("
				+ DBControl.SetDBString(NodePaymentID)
				+ "," + DBControl.SetDBInt(UseMonth)
				+ "," + DBControl.SetDBString(NodeID)
				+ "," + DBControl.SetDBUTCDateTime(ServiceStartTime)
				+ "," + DBControl.SetDBUTCDateTime(ServiceEndTime)
				+ "," + DBControl.SetDBString(Information)
				+ "," + DBControl.SetDBUTCDateTime(CreateTime)
				+ "," + DBControl.SetDBUTCDateTime(UpdateTime)
				+ "," + DBControl.SetDBInt(UpdateCount)
				+ ")";
		}

		/// <summary>
		/// Increments the counter and restamps UpdateTime before building the text. S33903 receives
		/// the new count, while the WHERE clause demands the caller's expected count. Callers must
		/// restore both fields if the statement fails.
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
			UpdateCount += 1;
			UpdateTime = UTCDateTime.NowDateTime;

			return "UPDATE S33T SET "
				+ "S33001=" + DBControl.SetDBInt(UseMonth)
				+ ",S33002=" + DBControl.SetDBString(NodeID)
				+ ",S33003=" + DBControl.SetDBUTCDateTime(ServiceStartTime)
				+ ",S33004=" + DBControl.SetDBUTCDateTime(ServiceEndTime)
				+ ",S33101=" + DBControl.SetDBString(Information)
				+ ",S33901=" + DBControl.SetDBUTCDateTime(CreateTime)
				+ ",S33902=" + DBControl.SetDBUTCDateTime(UpdateTime)
				+ ",S33903=" + DBControl.SetDBInt(UpdateCount)
				+ " WHERE S33000 = " + DBControl.SetDBString(NodePaymentID)
				+ " and   S33903 = " + DBControl.SetDBInt(inUpCount) + "";
		}

		/// <summary>
		/// Assigning an empty Information goes through its setter, which also zeroes every packed
		/// field, including the hour and day counters.
		/// </summary>
		private void ClearRecord()
		{
			NodePaymentID = GUID.GetGUID();
			UseMonth = 0;
			NodeID = string.Empty;
			ServiceStartTime = UTCDateTime.MinDateTime;
			ServiceEndTime = UTCDateTime.MaxDateTime;
			Information = string.Empty;
			CreateTime = UTCDateTime.InitialDateTime;
			UpdateTime = UTCDateTime.InitialDateTime;
			UpdateCount = 0;
		}

		/// <summary>
		/// Maps each S33T column to its property. S33101 goes through the Information setter, which
		/// unpacks the packed figures.
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			NodePaymentID = DBControl.GetDBString(inSqlReader["S33000"]);
			UseMonth = DBControl.GetDBInt(inSqlReader["S33001"]);
			NodeID = DBControl.GetDBString(inSqlReader["S33002"]);
			ServiceStartTime = DBControl.GetDBUTCDateTime(inSqlReader["S33003"]);
			ServiceEndTime = DBControl.GetDBUTCDateTime(inSqlReader["S33004"]);
			Information = DBControl.GetDBString(inSqlReader["S33101"]);
			CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["S33901"]);
			UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["S33902"]);
			UpdateCount = DBControl.GetDBInt(inSqlReader["S33903"]);
		}
		#endregion

		#region Property
		public string NodePaymentID { get; private set; }

		public int UseMonth { get; private set; }
		public string NodeID { get; private set; }
		public UTCDateTime ServiceStartTime { get; private set; }
		public UTCDateTime ServiceEndTime { get; private set; }
		/// <summary>
		/// Packs ten values into one BSTRX in fixed slots 0 to 9. The setter reads them back by the
		/// same indices, so the two must stay in step. An empty string resets every packed field. A
		/// stored value with fewer than ten items gets an empty NodePriceJunctionID. Slots 0 to 8
		/// are required: int.Parse and bool.Parse throw on bad text. bool.ToString gives "True" or
		/// "False", which bool.Parse accepts.
		/// </summary>
		private string Information { get { return new BSTRX(10) { [0] = NodeCD, [1] = StatisticsLimitDays.ToString(), [2] = EndpointWatchMaxNumber.ToString(), [3] = AllowAPIWatch.ToString(), [4] = AgentHours.ToString(), [5] = Custom0Hours.ToString(), [6] = Custom1Hours.ToString(), [7] = EndpointWatchDays.ToString(), [8] = APIWatchDays.ToString(), [9] = NodePriceJunctionID }.Base64Extension; } set
			{
				if (value.Length == 0)
				{
					NodeCD = string.Empty;
					StatisticsLimitDays = 0;
					EndpointWatchMaxNumber = 0;
					AllowAPIWatch = false;
					AgentHours = 0;
					Custom0Hours = 0;
					Custom1Hours = 0;
					EndpointWatchDays = 0;
					APIWatchDays = 0;
					NodePriceJunctionID = string.Empty;
				}
				else
				{
					BSTRX l_BSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
					NodeCD = l_BSTRX[0];
					StatisticsLimitDays = int.Parse(l_BSTRX[1]);
					EndpointWatchMaxNumber = int.Parse(l_BSTRX[2]);
					AllowAPIWatch = bool.Parse(l_BSTRX[3]);
					AgentHours = int.Parse(l_BSTRX[4]);
					Custom0Hours = int.Parse(l_BSTRX[5]);
					Custom1Hours = int.Parse(l_BSTRX[6]);
					EndpointWatchDays = int.Parse(l_BSTRX[7]);
					APIWatchDays = int.Parse(l_BSTRX[8]);
					if (l_BSTRX.Items.Length < 10)
					{
						NodePriceJunctionID = string.Empty;
					}
					else
					{
						NodePriceJunctionID = l_BSTRX[9];
					}
				}
			} 
		}
		public string NodeCD { get; private set; }
		public string NodePriceJunctionID { get; private set; }
		public int StatisticsLimitDays { get; private set; }
		public int EndpointWatchMaxNumber { get; private set; }
		public bool AllowAPIWatch { get; private set; }
		public int AgentHours { get; set; }
		public int Custom0Hours { get; set; }
		public int Custom1Hours { get; set; }
		public int EndpointWatchDays { get; set; }
		public int APIWatchDays { get; set; }
		/// <summary>
		/// True only when all five usage counters are zero. StatisticsLimitDays,
		/// EndpointWatchMaxNumber and AllowAPIWatch play no part.
		/// </summary>
		public bool NoCharge
		{
			get
			{
				if (AgentHours != 0) { return false; }
				if (Custom0Hours != 0) { return false; }
				if (Custom1Hours != 0) { return false; }
				if (EndpointWatchDays != 0) { return false; }
				if (APIWatchDays != 0) { return false; }
				return true;
			}
		}
		public UTCDateTime CreateTime { get; private set; }
		public UTCDateTime UpdateTime { get; private set; }
		/// <summary>
		/// Concurrency counter stored in S33903 and matched by Update and Delete.
		/// </summary>
		public int UpdateCount { get; private set; }
		#endregion

		#region Paging
		public static TBLNodePayment[] GetTBLNodePaymentPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner) => GetTBLNodePaymentPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
		/// <summary>
		/// Wraps inSelect with PageControl.GetPageControlSelectString, using inRowNumber and
		/// inOffset, then maps the rows read into objects.
		/// </summary>
		public static TBLNodePayment[] GetTBLNodePaymentPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			List<TBLNodePayment> l_list = new List<TBLNodePayment> { };

			using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
			{
				using (SqlDataReader l_SqlReader = cmd.ExecuteReader())
				{
					while (l_SqlReader.Read())
					{
						// Set Value
						TBLNodePayment l_TBLNodePayment = new TBLNodePayment(l_SqlReader);

						// To List
						l_list.Add(l_TBLNodePayment);

						l_SqlReader.NextResult();
					}
				}
			}

			return l_list.ToArray();
		}
		#endregion
	}
}
