/*
 * Wraps a SqlTransaction that begins on construction and is rolled back on disposal unless it was
 * committed or rolled back first. The base class registers Release with DisposeBase, so disposal
 * alone ends the transaction. The Common and Owner subclasses begin ReadCommitted transactions on
 * their connection objects, and the Owner variant also keeps a copy of the owner row.
 */
using System;
using System.DirectoryServices;
using System.Data;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central{
	public class UCSDBTransactionBase : DisposeBase{
		#region メンバ関数
		private bool m_IsCommited;
		private bool m_IsRollbacked;
		private SqlTransaction m_Transaction;
		#endregion
		#region コンストラクタ
		public UCSDBTransactionBase(SqlConnection inConnection,IsolationLevel inIsolationLevel){
			m_IsCommited=false;
			m_IsRollbacked=false;
			m_Transaction=inConnection.BeginTransaction(inIsolationLevel);
			// Registering Release here ties the transaction's cleanup to this object's disposal.
			SetRelease();
		}
		#endregion
		#region プロパティ
		public bool IsCommited{ get{return m_IsCommited;}}
		public bool IsRollbacked{ get{return m_IsRollbacked;}}
		public  SqlConnection   Connection{ get{return m_Transaction.Connection;}}
		public  SqlTransaction  Transaction{ get{return m_Transaction;}}
        #endregion
        #region メソッド
		/// <summary>
		/// The flag is set before the commit call, so if Commit throws, Release will not try a
		/// rollback.
		/// </summary>
		public void Commit(){ m_IsCommited=true; m_Transaction.Commit(); }
		public void Rollback(){
			try{
				m_Transaction.Rollback();
			}catch(System.InvalidOperationException){
			}catch(Exception){
				throw;
			}
			m_IsRollbacked=true;
		}
		private void SetRelease(){ SetRelease( new ReleaseMethod(Release) ); }
		private void Release(){
			// Clearing m_Transaction at the end makes a second Release do nothing.
			if(m_Transaction==null) return;
			if( (!m_IsCommited) && (!m_IsRollbacked) ) Rollback();
			try{
				m_Transaction.Dispose();
			}catch(System.InvalidOperationException){
			}catch(Exception){
				throw;
			}
			m_Transaction=null;
		}
		#endregion
	}///class

	public class UCSDBTransactionCommon:UCSDBTransactionBase{
		#region メンバ関数
		private UCSDBConnectCommon  m_UCSDBConnectCommon;
		#endregion
		#region プロパティ
		public UCSDBConnectCommon UCSDBConnectCommon{ get{return m_UCSDBConnectCommon;} }
		#endregion
		#region コンストラクタ
		public UCSDBTransactionCommon(UCSDBConnectCommon inUCSDBConnectCommon)
			:base(inUCSDBConnectCommon.SQLConnection,IsolationLevel.ReadCommitted){
			m_UCSDBConnectCommon=inUCSDBConnectCommon;
		}
		#endregion
	}///class

	public class UCSDBTransactionOwner:UCSDBTransactionBase{
		#region メンバ関数
		private UCSDBConnectOwner  m_UCSDBConnectOwner;
		private TBLOwner  m_TBLOwner;
		private string  m_OwnerCD;	//2016/11/16 Add
		/// <summary>
		/// Taken from the connection's owner at construction and not changed by ChangeOwner, which
		/// only accepts shared-database owners.
		/// </summary>
		private bool    m_IsSharedOwnerDB;
		#endregion
		/// <summary>
		/// Switches to another owner on the same shared database server without opening a new
		/// transaction. Both the new and current owners must be on the shared database and the
		/// server names must match, or DBUserException is thrown. The local copy is updated first,
		/// then the connection.
		/// </summary>
		public void ChangeOwner(TBLOwner inNewTBLOwner){
			if(!inNewTBLOwner.IsSharedOwnerDB) throw new DBUserException("Not Shared DB/UCSDBTransactionOwner.ChangeTBLOwner");
			if(m_TBLOwner==null||!m_IsSharedOwnerDB) throw new DBUserException("Not Shared DB/UCSDBConnectOwner.ChangeTBLOwner");
			if(inNewTBLOwner.OwnerDB_FQDN!=m_TBLOwner.OwnerDB_FQDN) throw new DBUserException("DB FQDN Not Equal/UCSDBTransactionOwner.ChangeTBLOwner");
			
			m_TBLOwner=inNewTBLOwner;
			m_OwnerCD=inNewTBLOwner.OwnerCD;
			m_UCSDBConnectOwner.ChangeOwner(inNewTBLOwner);
		}
		#region プロパティ
		public UCSDBConnectOwner UCSDBConnectOwner{ get{return m_UCSDBConnectOwner;} }
		public TBLOwner  TBLOwner{ get{return m_TBLOwner;} }
		public string OwnerCD{ get{return m_OwnerCD;} }
		public bool    IsSharedOwnerDB{ get{return m_IsSharedOwnerDB;} }
		#endregion
		#region コンストラクタ
		public UCSDBTransactionOwner(UCSDBConnectOwner inUCSDBConnectOwner)
			:base(inUCSDBConnectOwner.SQLConnection,IsolationLevel.ReadCommitted){
			m_UCSDBConnectOwner=inUCSDBConnectOwner;
			m_TBLOwner=m_UCSDBConnectOwner.TBLOwner;
			m_OwnerCD=m_TBLOwner.OwnerCD;
			m_IsSharedOwnerDB=m_TBLOwner.IsSharedOwnerDB;
		}
		#endregion
	}///class

}///namespace
