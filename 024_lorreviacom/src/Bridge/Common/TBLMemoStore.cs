/*
 * Query layer for D11T rows: each lookup formats a select, hands it with the Creator factory to
 * DBTableSQLBase.GetTBL, and casts the returned DBTableBase array to TBLMemoStore objects. List
 * queries return an array, possibly empty, while key queries return one record or null. The
 * locking variants refuse to run outside a transaction.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.Bridge;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common {
	public class TBLMemoStore:TBLMemoStore_Base {
		public TBLMemoStore() {
			// NOP
		}
		public TBLMemoStore(DBReaderBase inReader):base(inReader) {
			// NOP
		}
		public TBLMemoStore(string inEncodedObject):base(inEncodedObject) {
		    // NOP
		}
		/// <summary>
		/// Filters on memo ID, owner and use type, the last written as a bare integer; with no
		/// ORDER BY, if several rows match, which one comes back first is up to the database.
		/// </summary>
		public static TBLMemoStore FindTBLMemoStore(StoreDBConnect inStoreDBConnect,string inMemoID,string inOwnerID,UseTypeCode inUseType) {
			TBLMemoStore[] wTBLMemoStores = GetTBLMemoStores(String.Format(
				"Select * From {0} Where {1} = {2} and {3} = {4} and {5} = {6}",
                    "D11T","D11000",DBTableSQLBase.SetDBString(inMemoID),"D11001",DBTableSQLBase.SetDBString(inOwnerID),"D11101",((int)inUseType).ToString()), inStoreDBConnect);
			if (wTBLMemoStores.Length == 0) {
				return null;
			} else {
				return wTBLMemoStores[0];
			}
		}

		/// <summary>
		/// The select text reaches GetTBL unchanged, so any values inside it must already be
		/// formatted, for example with SetDBString.
		/// </summary>
		public static TBLMemoStore[] GetTBLMemoStores(string inSelect,DBConnectionBase inConnection) {
			return doGetTBLMemoStores(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator));
		}

		public static TBLMemoStore[] GetTBLMemoStores(string inSelect,DBConnectionBase inConnection,int inCommandTimeout) {
			return doGetTBLMemoStores(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
		}

		/// <summary>
		/// Builds the key select from c_UniqueSelect with table D11T, key column D11000 and the
		/// formatted key.
		/// </summary>
		public static TBLMemoStore GetTBLMemoStore(string inPrimaryKey,DBConnectionBase inConnection) {
			return doGetTBLMemoStore(DBTableSQLBase.GetTBL(String.Format(c_UniqueSelect,"D11T","D11000",DBTableSQLBase.SetDBString(inPrimaryKey)),inConnection,Creator));
		}

		public static TBLMemoStore GetTBLMemoStore(string inPrimaryKey,DBConnectionBase inConnection,int inCommandTimeout) {
			return doGetTBLMemoStore(DBTableSQLBase.GetTBL(String.Format(c_UniqueSelect,"D11T","D11000",DBTableSQLBase.SetDBString(inPrimaryKey)),inConnection,Creator,inCommandTimeout));
		}

		/// <summary>
		/// Throws UserException before querying when the connection has no open transaction.
		/// </summary>
		public static TBLMemoStore GetTBLMemoStoreWithLock(string inPrimaryKey,DBConnectionBase inConnection) {
			if (!inConnection.InTransaction) {
				throw new UserException("Transaction Error");
			}
			return doGetTBLMemoStore(DBTableSQLBase.GetTBL(String.Format(c_UniqueSelectLock,"D11T","D11000",DBTableSQLBase.SetDBString(inPrimaryKey)),inConnection,Creator));
		}

		public static TBLMemoStore GetTBLMemoStoreWithLock(string inPrimaryKey,DBConnectionBase inConnection,int inCommandTimeout) {
			if (!inConnection.InTransaction) {
				throw new UserException("Transaction Error");
			}
			return doGetTBLMemoStore(DBTableSQLBase.GetTBL(String.Format(c_UniqueSelectLock,"D11T","D11000",DBTableSQLBase.SetDBString(inPrimaryKey)),inConnection,Creator,inCommandTimeout));
		}

		/// <summary>
		/// Passes row number and offset through to GetTBL for paged reads.
		/// </summary>
		public static TBLMemoStore[] GetTBLMemoStoresPage(string inSelect,int inRowNumber,int inOffset,DBConnectionBase inConnection) {
			return doGetTBLMemoStores(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
		}

		public static TBLMemoStore[] GetTBLMemoStoresPage(string inSelect,int inRowNumber,int inOffset,DBConnectionBase inConnection,int inCommandTimeout) {
			return doGetTBLMemoStores(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
		}

		/// <summary>
		/// An empty result gives an empty array; the cast holds because Creator builds only
		/// TBLMemoStore objects.
		/// </summary>
		private static TBLMemoStore[] doGetTBLMemoStores(DBTableBase[] inTableBases) {
			List<TBLMemoStore> wTBLMemoStores = new List<TBLMemoStore>();
			foreach(DBTableBase wTableBase in inTableBases) {
				wTBLMemoStores.Add((TBLMemoStore)wTableBase);
			}
			return wTBLMemoStores.ToArray();
		}

		/// <summary>
		/// Exactly one row yields the record; zero or more than one yields null, so duplicates read
		/// as not found.
		/// </summary>
		private static TBLMemoStore doGetTBLMemoStore(DBTableBase[] inTableBases) {
			if (inTableBases.Length == 1) {
				return (TBLMemoStore)inTableBases[0];
			} else {
				return null;
			}
		}

		/// <summary>
		/// Row factory that GetTBL calls to turn each reader row into a record.
		/// </summary>
		private static TBLMemoStore Creator(DBReaderBase inReader) {
			return new TBLMemoStore(inReader);
		}
	}
}
