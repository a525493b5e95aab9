/*
 * Manages D01T rows, each an INI store keyed by owner and upper-cased store code, together with
 * that store's D02T generation rows. Saving a new generation computes a time-based GenCD (trimming
 * the oldest generations so at most MaxGenCount remain afterwards), inserts the D02T row, points
 * CurrentINIDataID at it, then inserts or updates the store row depending on IsNewRecord. A
 * separate staging row can be rewritten in place and later promoted to a generation. All three
 * save methods require an open transaction and take TABLOCKX reads, so their steps must run inside
 * one transaction on the same StoreDBConnect.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    public partial class TBLINIStore : TBLINIStore_Base
    {
		/// <summary>
		/// True only for stores built from owner and code; doINIStoreUpdate uses it to choose
		/// insert or update.
		/// </summary>
		private bool m_IsNewRecord;

		#region ** Find Methods	
		public static TBLINIStore FindTBLINIStore(StoreDBConnect inStoreDBConnect, string inOwnerID, string inINIStoreCD)
		{
			// The code is upper-cased to match the upper-casing done in GetValue; a null code
			// throws NullReferenceException here.
			inINIStoreCD = inINIStoreCD.ToUpper();
			TBLINIStore[] lAr = GetTBLINIStores(string.Format("Select * From D01T Where D01001 = {0} and D01101 = {1}", DBTableSQLBase.SetDBString(inOwnerID), DBTableSQLBase.SetDBString(inINIStoreCD))
																			, inStoreDBConnect);
			// Returns the first matching row with no ordering, or null when none match.
			if (lAr.Length == 0) return null;
			return lAr[0];
		}
		public static TBLINIStore FindTBLINIStore_With_Tablockx(StoreDBConnect inStoreDBConnect, string inOwnerID, string inINIStoreCD)
		{
			inINIStoreCD = inINIStoreCD.ToUpper();
			// The SQL Server TABLOCKX hint takes an exclusive table lock held until the
			// transaction ends.
			TBLINIStore[] lAr = GetTBLINIStores(string.Format("Select * From D01T with (TABLOCKX) Where D01001 = {0} and D01101 = {1}", DBTableSQLBase.SetDBString(inOwnerID), DBTableSQLBase.SetDBString(inINIStoreCD))
																			, inStoreDBConnect);
			if (lAr.Length == 0) return null;
			return lAr[0];
		}
		public static TBLINIStore FindTBLINIStore_INIStoreID(StoreDBConnect inStoreDBConnect, string inOwnerID, string inINIStoreID)
		{
			TBLINIStore[] lAr = GetTBLINIStores(string.Format("Select * From D01T Where D01000 = {0} and D01001 = {1}", DBTableSQLBase.SetDBString(inINIStoreID), DBTableSQLBase.SetDBString(inOwnerID))
																			, inStoreDBConnect);
			if (lAr.Length == 0) return null;
			return lAr[0];
		}
		public static TBLINIStore FindTBLINIStore_INIStoreID_With_Tablockx(StoreDBConnect inStoreDBConnect, string inOwnerID, string inINIStoreID)
		{
			TBLINIStore[] lAr = GetTBLINIStores(string.Format("Select * From D01T with (TABLOCKX) Where D01000 = {0} and D01001 = {1}", DBTableSQLBase.SetDBString(inINIStoreID), DBTableSQLBase.SetDBString(inOwnerID))
																			, inStoreDBConnect);
			if (lAr.Length == 0) return null;
			return lAr[0];
		}
		#endregion ** FindMethod Zone

		public void SaveAsNewGeneration(StoreDBConnect inStoreDBConnect, string inINIData)
		{
			if (!inStoreDBConnect.InTransaction) throw new UserException("Not Transaction");

			TBLINIData lTBLINIData = new TBLINIData();
			lTBLINIData.INIStoreID = this.INIStoreID;
			// GenCD is computed, and surplus old generations deleted, before the new row is
			// inserted.
			lTBLINIData.GenCD = GetGenCD(inStoreDBConnect);
			lTBLINIData.INIData = inINIData;
			lTBLINIData.DeployedTime = UTCDateTime.NowDateTime;

			lTBLINIData.Insert(inStoreDBConnect);
			// The store points at the new row only after its insert succeeded; the store row is
			// saved next.
			CurrentINIDataID = lTBLINIData.INIDataID;

			doINIStoreUpdate(inStoreDBConnect);
		}
		private void doINIStoreUpdate(StoreDBConnect inStoreDBConnect)
		{
			if(IsNewRecord)
			{
				Insert(inStoreDBConnect);
				// Cleared after the insert so later saves on this object update instead of
				// inserting again.
				IsNewRecord = false;
			}
			else
			{
				Update(inStoreDBConnect);
			}
		}
		private string GetGenCD(StoreDBConnect inStoreDBConnect)
		{
			// Loads this store's generation rows oldest first under a table lock so concurrent
			// saves cannot compute the same code.
			TBLINIData[] lDatas = TBLINIData.GetTBLINIDatas(string.Format("Select * From D02T with (TABLOCKX) Where D02001 = '{0}' and D02101 < '{1}' Order by D02101",INIStoreID,TBLINIData.c_Staging),inStoreDBConnect);
			if(lDatas.Length >= this.MaxGenCount)
			{
				// Deletes from index 0, the oldest: MaxGenCount 5 with 5 rows deletes 1, with 7
				// rows deletes 3, leaving 4 plus the new one.
				int lDeleteCount = lDatas.Length - this.MaxGenCount + 1;
				for(int i = 0; i < lDeleteCount;i++) lDatas[i].Delete(inStoreDBConnect);
			}
			// The timestamp string is parsed as a long, so SaveDateTimeWithMillisec must be all
			// digits.
			long ltimes = long.Parse(UTCDateTime.NowDateTime.SaveDateTimeWithMillisec);
			// Keeps codes strictly increasing: if the newest existing code is already at or past
			// now, say now is 1000 and newest is 1000, the new code becomes 1001.
			if(lDatas.Length > 0 && lDatas[lDatas.Length-1].GenCD_Long >= ltimes) ltimes = lDatas[lDatas.Length-1].GenCD_Long + 1;

			return ltimes.ToString();
		}
		public void SaveAsNewGenerationFromStaging(StoreDBConnect inStoreDBConnect, TBLINIData inStagingTBLINIData)
		{
			if (!inStoreDBConnect.InTransaction) throw new UserException("Not Transaction");
			// Only the staging row can be promoted; anything else throws.
			if (!inStagingTBLINIData.IsStagingData)
			{
				throw new UserException("this data is not staging mode!");
			}
			inStagingTBLINIData.GenCD = GetGenCD(inStoreDBConnect);
			// DeployedTime is parsed from the new GenCD string, so it matches the generation
			// code's time.
			inStagingTBLINIData.DeployedTime = new UTCDateTime(inStagingTBLINIData.GenCD);
			// The row keeps its ID; the UPDATE goes through CheckData and requires D02903 to still
			// equal the count this object was loaded with.
			inStagingTBLINIData.Update(inStoreDBConnect);
			CurrentINIDataID = inStagingTBLINIData.INIDataID;

			doINIStoreUpdate(inStoreDBConnect);
		}
		public void SaveAsStaging(StoreDBConnect inStoreDBConnect, string inINIData)
		{
			if (!inStoreDBConnect.InTransaction) throw new UserException("Not Transaction");

			TBLINIData[] lDatas = TBLINIData.GetTBLINIDatas(string.Format("Select * From D02T with (TABLOCKX) Where D02001 = '{0}' and D02101 = '{1}'", INIStoreID, TBLINIData.c_Staging), inStoreDBConnect);
			// Creates the staging row when none exists; otherwise the first one found is
			// overwritten in place.
			if (lDatas.Length == 0)
			{
				TBLINIData lTBLINIData = new TBLINIData();
				lTBLINIData.INIStoreID = this.INIStoreID;
				lTBLINIData.GenCD = TBLINIData.c_Staging;
				lTBLINIData.INIData = inINIData;
				lTBLINIData.Insert(inStoreDBConnect);
			}
			else
			{
				lDatas[0].GenCD = TBLINIData.c_Staging;
				// Promotion sets DeployedTime, so reusing the row as staging resets it to
				// InitialDateTime.
				lDatas[0].DeployedTime = UTCDateTime.InitialDateTime;
				lDatas[0].INIData = inINIData;
				lDatas[0].Update(inStoreDBConnect);
			}

			// The store row is saved even though CurrentINIDataID is unchanged, which inserts it
			// when the store is still new.
			doINIStoreUpdate(inStoreDBConnect);
		}
		public TBLINIData GetStagingTBLINIData(StoreDBConnect inStoreDBConnect)
		{
			// Plain read with no table lock; returns null when the store has no staging row.
			TBLINIData[] lDatas = TBLINIData.GetTBLINIDatas(string.Format("Select * From D02T Where D02001 = '{0}' and D02101 = '{1}'", INIStoreID, TBLINIData.c_Staging), inStoreDBConnect);
			if (lDatas.Length == 0) return null;
			return lDatas[0];
		}
		public TBLINIData[] GetGenerationINIDatas(StoreDBConnect inStoreDBConnect)
		{
			// Same filter as GetGenCD but newest first.
			return TBLINIData.GetTBLINIDatas(string.Format("Select * From D02T with (TABLOCKX) Where D02001 = '{0}' and D02101 < '{1}' Order by D02101 DESC", INIStoreID, TBLINIData.c_Staging), inStoreDBConnect);
		}
		public bool IsNewRecord
		{
			get { return m_IsNewRecord; }
			private set { m_IsNewRecord = value; }
		}
		public TBLINIStore(string inOwnerID,string inINIStoreCD)
        {
			this.OwnerID = inOwnerID;
			this.INIStoreCD = inINIStoreCD;

			// Marks the store for insert on its first save.
			m_IsNewRecord = true;
		}
		public TBLINIStore(DBReaderBase inReader)
			:
			base(inReader)
		{
			m_IsNewRecord = false;
		}
		public TBLINIStore(string inEncodedObject)
			:
			base(inEncodedObject)
		{
			m_IsNewRecord = false;
		}
		#region ** ConvertMethod

		protected override void ClearValue()
		{
			// Cleared stores take their generation limit from INIStoreCentral.MaxGenCount.
			MaxGenCount = INIStoreCentral.MaxGenCount;
		}
		protected override void GetValue()
		{
			// Upper-cases the code in this hook, matching the upper-casing the Find methods apply
			// to their argument.
			INIStoreCD = INIStoreCD.ToUpper();
		}
		#endregion

		public string EditedINIStoreCD
        {
			// Code and name joined by a colon, for example "ABC:Main".
			get { return this.INIStoreCD + ":" + this.INIStoreName; }
        }
		#region ** DBTable System Methods

		public static TBLINIStore[] GetTBLINIStores(string inSelect, DBConnectionBase inConnection)
		{
			return doGetTBLINIStores(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator));

		}
		public static TBLINIStore[] GetTBLINIStores(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLINIStores(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));

		}
		public static TBLINIStore GetTBLINIStore(string inPrimaryKey, DBConnectionBase inConnection)
		{
			return doGetTBLINIStore(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "D01T", "D01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));

		}
		public static TBLINIStore GetTBLINIStore(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLINIStore(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "D01T", "D01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));

		}
		public static TBLINIStore GetTBLINIStoreWithLock(string inPrimaryKey, DBConnectionBase inConnection)
		{
			if (!inConnection.InTransaction) throw new UserException("Transaction Error");

			return doGetTBLINIStore(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "D01T", "D01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));

		}
		public static TBLINIStore GetTBLINIStoreWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			if (!inConnection.InTransaction) throw new UserException("Transaction Error");

			return doGetTBLINIStore(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "D01T", "D01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));

		}
		public static TBLINIStore[] GetTBLINIStoresPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
		{
			return doGetTBLINIStores(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));

		}
		public static TBLINIStore[] GetTBLINIStoresPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLINIStores(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));

		}
		private static TBLINIStore[] doGetTBLINIStores(DBTableBase[] inTableBases) 
		{
			List<TBLINIStore> lList = new List<TBLINIStore>();

			foreach(TBLINIStore lD in inTableBases) lList.Add(lD);

			return lList.ToArray();
		}
		private static TBLINIStore doGetTBLINIStore(DBTableBase[] inTableBases) 
		{
			// Null for zero rows and for more than one.
			if (inTableBases.Length == 1) return (TBLINIStore)inTableBases[0];
			return null;
		}
		private static TBLINIStore Creator(DBReaderBase inReader)
		{
			return new TBLINIStore(inReader);
		}

		#endregion
    }

}
