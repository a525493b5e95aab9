/*
 * Maps rows of table U20T, which hold a user's role, enabled flag, owner ID, user code and extra
 * information, to fields, and builds the insert, update and delete SQL for them. Rows arrive
 * through the reader constructor into SetRecord, or through the Refresh methods, which reload by
 * UserID via TBLUser and copy the result with SetRefresh. Every SQL builder first saves the update
 * count and timestamps for RecoverMethod. Updates and deletes match only when U20903 still holds
 * the count last read. EncodedObject turns the nine fields into one Base64Extension string and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
	public class TBLUser_Base : DBTableSQL {
		/// <summary>
		/// Snapshot of the count and timestamps taken by each SQL builder for RecoverMethod.
		/// </summary>
		private int m_RecoverUpCount;
		private UTCDateTime m_RecoverCreateDate;
		private UTCDateTime m_RecoverUpDateDate;

		private string m_UserID;
		private UserRoleTypeCode m_UserRoleType;
		private bool m_Enable;
		private string m_OwnerID;
		private string m_UserCD;
		private string m_Information;
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		private int m_UpdateCount;

		public TBLUser_Base() {
			SetInterface(this.InsertSQL, this.UpdateSQL, this.DeleteSQL, this.ClearRecord, this.RecoverMethod);
			Clear();
		}

		public TBLUser_Base(DBReaderBase inReader) : base(inReader){
			SetInterface(this.InsertSQL, this.UpdateSQL, this.DeleteSQL, this.ClearRecord, this.RecoverMethod);
			Clear();
			SetRecord(inReader);
		}

		protected virtual void ClearRecord() {
			// Defaults a new user to a fresh GUID key, the User role and the disabled state.
			m_UserID = GUID.GetGUID();
			m_UserRoleType = UserRoleTypeCode.User;
			m_Enable = false;
			m_OwnerID = string.Empty;
			m_UserCD = string.Empty;
			m_Information = string.Empty;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
			ClearValue();
		}

		/// <summary>
		/// Both timestamps get the same current time; the role is written as its integer value
		/// without a SetDB wrapper, and Information goes through SetDBBase64ExtensionString.
		/// </summary>
		protected virtual string InsertSQL() {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
			return (string.Format("INSERT INTO U20T (U20000,U20001,U20010,U20100,U20200,U20800,U20901,U20902,U20903) VALUES ("
								 + "{0},{1},{2},{3},{4},{5},{6},{7},{8}"
								 + ")"
								, SetDBString(m_UserID), ((int)m_UserRoleType).ToString(), SetDBBoolString(m_Enable), SetDBString(m_OwnerID), SetDBString(m_UserCD), SetDBBase64ExtensionString(m_Information), SetDBUTCDateTime(m_CreateTime), SetDBUTCDateTime(m_UpdateTime), SetDBInt(m_UpdateCount)
						));
		}

		/// <summary>
		/// Sets U20903 to the incremented count WHERE it equals the saved one; for example, an
		/// in-memory count of 0 writes 1 only if the row still holds 0. U20000, the key, is never
		/// changed here.
		/// </summary>
		protected virtual string UpdateSQL() {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return (string.Format("UPDATE U20T SET "
								 + "U20001={0},U20010={1},U20100={2},U20200={3},U20800={4},U20901={5},U20902={6},U20903={7}"
								 + " WHERE U20000 = {8} AND U20903 = {9}"
								, ((int)m_UserRoleType).ToString(), SetDBBoolString(m_Enable), SetDBString(m_OwnerID), SetDBString(m_UserCD), SetDBBase64ExtensionString(m_Information), SetDBUTCDateTime(m_CreateTime), SetDBUTCDateTime(m_UpdateTime), SetDBInt(m_UpdateCount), SetDBString(m_UserID), SetDBInt(m_RecoverUpCount)
						));
		}

		/// <summary>
		/// The in-memory count is incremented, while the WHERE clause uses the count from before
		/// the increment.
		/// </summary>
		protected virtual string DeleteSQL() {
			GetValue();
			m_RecoverUpCount = m_UpdateCount;
			m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
			m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

			m_UpdateCount++;

			return (string.Format("DELETE FROM U20T " + " WHERE U20000 = {0} AND U20903 = {1}", SetDBString(m_UserID), SetDBInt(m_RecoverUpCount)));
		}

		protected virtual void SetRecord(DBReaderBase inReader) {
			m_UserID = inReader.GetDBString("U20000");
			// The integer column is cast to the enum without a range check, so an unknown number
			// gives an undefined UserRoleTypeCode value.
			m_UserRoleType = (UserRoleTypeCode)inReader.GetDBInt("U20001");
			m_Enable = inReader.GetDBBoolString("U20010");
			m_OwnerID = inReader.GetDBString("U20100");
			m_UserCD = inReader.GetDBString("U20200");
			// Read back with the Base64Extension reader that matches how InsertSQL and UpdateSQL
			// write this column.
			m_Information = inReader.GetDBBase64ExtensionString("U20800");
			m_CreateTime = inReader.GetDBUTCDateTime("U20901");
			m_UpdateTime = inReader.GetDBUTCDateTime("U20902");
			m_UpdateCount = inReader.GetDBInt("U20903");
			SetValue();
		}

		protected virtual void SetValue() {
			//User Write Area
		}

		protected virtual void GetValue() {
			//User Write Area
		}

		protected virtual void ClearValue() {
			//User Write Area
		}

		/// <summary>
		/// Restores only the count and timestamps; the role, flag and text fields keep any edits.
		/// </summary>
		protected virtual void RecoverMethod() {
			m_UpdateCount = m_RecoverUpCount;
			m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
			m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
		}

		/// <summary>
		/// Throws DBUserException when TBLUser.GetTBLUser returns null for this UserID.
		/// </summary>
		public virtual void Refresh(DBConnectionBase inConnection) {
			TBLUser l_tableBase = TBLUser.GetTBLUser(m_UserID, inConnection);
			if (l_tableBase == null) {
				throw new DBUserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(l_tableBase);
		}

		public virtual void RefreshWithLock(DBConnectionBase inConnection) {
			TBLUser l_tableBase = TBLUser.GetTBLUserWithLock(m_UserID, inConnection);
			if (l_tableBase == null) {
				throw new DBUserException("Refresh Error -- Data Not Found");
			}
			SetRefresh(l_tableBase);
		}

		/// <summary>
		/// Returns false with no fields changed if the row is gone or its count no longer matches
		/// this copy's.
		/// </summary>
		public virtual bool RefreshWithCheck(DBConnectionBase inConnection) {
			TBLUser l_tableBase = TBLUser.GetTBLUser(m_UserID, inConnection);
			if (l_tableBase == null) {
				return (false);
			}
			if (m_UpdateCount != l_tableBase.UpdateCount) {
				return (false);
			}
			SetRefresh(l_tableBase);
			return (true);
		}

		/// <summary>
		/// Same check as RefreshWithCheck, but the row is read through TBLUser.GetTBLUserWithLock.
		/// </summary>
		public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection) {
			TBLUser l_tableBase = TBLUser.GetTBLUserWithLock(m_UserID, inConnection);
			if (l_tableBase == null) {
				return (false);
			}
			if (m_UpdateCount != l_tableBase.UpdateCount) {
				return (false);
			}
			SetRefresh(l_tableBase);
			return (true);
		}

		private void SetRefresh(TBLUser inTBLUser) {
			m_UserID = inTBLUser.UserID;
			m_UserRoleType = inTBLUser.UserRoleType;
			m_Enable = inTBLUser.Enable;
			m_OwnerID = inTBLUser.OwnerID;
			m_UserCD = inTBLUser.UserCD;
			m_Information = inTBLUser.Information;
			m_CreateTime = inTBLUser.CreateTime;
			m_UpdateTime = inTBLUser.UpdateTime;
			m_UpdateCount = inTBLUser.UpdateCount;
			SetValue();
		}

		public TBLUser_Base(string inEncodedObject) {
			SetInterface(this.InsertSQL, this.UpdateSQL, this.DeleteSQL, this.ClearRecord, this.RecoverMethod);
			Clear();
			SetRecord(inEncodedObject);
		}

		public virtual string EncodedObject {
			get { return (GetRecord()); }
			set { SetRecord(value); }
		}

		/// <summary>
		/// Packs nine slots in a fixed order, which SetRecord reads by the same indexes, so both
		/// must change together; Enable is stored as bool.ToString text and the role as its
		/// integer.
		/// </summary>
		private string GetRecord() {
			GetValue();
			BSTRX l_BSTRX = new BSTRX(9);
			l_BSTRX[0] = m_UserID;
			l_BSTRX[1] = Convert.ToString((int)m_UserRoleType);
			l_BSTRX[2] = m_Enable.ToString();
			l_BSTRX[3] = m_OwnerID;
			l_BSTRX[4] = m_UserCD;
			l_BSTRX[5] = m_Information;
			l_BSTRX[6] = m_CreateTime.SaveDateTimeWithMillisec;
			l_BSTRX[7] = m_UpdateTime.SaveDateTimeWithMillisec;
			l_BSTRX[8] = m_UpdateCount.ToString();
			return (l_BSTRX.Base64Extension);
		}

		/// <summary>
		/// bool.Parse and int.Parse throw on malformed slots; fields assigned before the failing
		/// slot keep their new values.
		/// </summary>
		private void SetRecord(string inBase64) {
			BSTRX l_BSTRX = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
			m_UserID = l_BSTRX[0];
			m_UserRoleType = (UserRoleTypeCode)int.Parse(l_BSTRX[1]);
			m_Enable = bool.Parse(l_BSTRX[2]);
			m_OwnerID = l_BSTRX[3];
			m_UserCD = l_BSTRX[4];
			m_Information = l_BSTRX[5];
			m_CreateTime = new UTCDateTime(l_BSTRX[6]);
			m_UpdateTime = new UTCDateTime(l_BSTRX[7]);
			m_UpdateCount = int.Parse(l_BSTRX[8]);
			SetValue();
		}

		/// <summary>
		/// ユーザID
		/// </summary>
		public virtual string UserID {
			// Read-only to callers; it is set only by clearing, loading, refresh or decoding.
			get { return (m_UserID); }
		}

		/// <summary>
		/// ユーザ権限
		/// </summary>
		public virtual UserRoleTypeCode UserRoleType {
			get { return (m_UserRoleType); }
			set { m_UserRoleType = value; }
		}

		/// <summary>
		/// 使用可能
		/// </summary>
		public virtual bool Enable {
			get { return (m_Enable); }
			set { m_Enable = value; }
		}

		/// <summary>
		/// オーナーID
		/// </summary>
		public virtual string OwnerID {
			get { return (m_OwnerID); }
			set { m_OwnerID = value; }
		}

		/// <summary>
		/// ユーザ識別CD
		/// </summary>
		public virtual string UserCD {
			get { return (m_UserCD); }
			set { m_UserCD = value; }
		}

		/// <summary>
		/// 付加情報
		/// </summary>
		public virtual string Information {
			get { return (m_Information); }
			set { m_Information = value; }
		}

		/// <summary>
		/// 登録日
		/// </summary>
		public virtual UTCDateTime CreateTime {
			get { return (m_CreateTime); }
			set { m_CreateTime = value; }
		}

		/// <summary>
		/// 更新日
		/// </summary>
		public virtual UTCDateTime UpdateTime {
			get { return (m_UpdateTime); }
			set { m_UpdateTime = value; }
		}

		/// <summary>
		/// 排他制御（更新カウント）
		/// </summary>
		public virtual int UpdateCount {
			get { return (m_UpdateCount); }
			set { m_UpdateCount = value; }
		}

	}
}
