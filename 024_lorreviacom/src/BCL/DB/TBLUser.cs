/*
 * Extends the user record with many settings that are packed into the inherited Information text.
 * GetValue writes them into a 26-slot plain string before saving, and SetValue unpacks them after
 * a load, using defaults for slots missing from shorter strings and forcing some flags by role.
 * Login lockout is derived from the error count and time against limits from INIWebEnvironments;
 * it makes Enable read false and is cleared when Enable or AllowWebLogin is changed. Static
 * lookups query table U20T by key U20000 or run a caller's select, turning each row into a TBLUser
 * through Creator.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
	/// <summary>
	/// 共通 ユーザ(TBLUser)
	/// </summary>
	public class TBLUser :	TBLUser_Base
	{
		/// <summary>
		/// Backing field so the setter can check lockout; ClearValue and SetValue write it
		/// directly, skipping that logic.
		/// </summary>
		private	bool					m_AllowWebLogin;

		public enum LanguageTypeCode : Int32
		{
			jp  =  100 ,
		}
		//初期化
		public TBLUser() 
		{
		}
		//初期化
		public TBLUser(DBReaderBase inReader) 
			:base(inReader)
		{
		}
		//暗号化文字列で初期化
		public TBLUser(string inEncodedObject) 
			:base(inEncodedObject)
		{
		}

		//企業管理者
		public static TBLUser GetNewEneterpriseAdmin(
			string			inOwnerID ,
			string			inUserCD ,
			string			inUserName ,
			string			inPassword ,
			string			inMailAddr ,
			string			inRemarks 
		)
        {
			// Builds an unsaved enterprise admin allowed web login, billing view and all owners,
			// with API, DTS and two-factor off.
			return new TBLUser()
			{
				Enable						= true ,
				OwnerID						= inOwnerID ,
				UserCD						= inUserCD ,
				UserRoleType				= UserRoleTypeCode.EnterpriseAdmin ,
				MailAddr					= inMailAddr ,
				Password					= inPassword ,
				UserName					= inUserName ,
				Remarks						= inRemarks ,
				AllowWebLogin				= true ,
				AllowAPI					= false ,
				AllowDTSUpload				= false ,
				AllowDTSDownload			= false,
				UseTwoFactorAuth			= false ,
				ForceTwoFactorAuth			= false ,
				TwoFactorAutnSecretKey		= string.Empty,
				AllowViewBillingInfo		= true,
				ReceiveCenterNotification	= true,
				AllowAllApplicationOwner	= true,
			};
        }

		//メールアドレス
		public string MailAddr
		{
			get; set;
		}
		//パスワード暗号化キー
		private string PasswordKey
		{
			// The key depends on UserID, so GetValue and SetValue must see the same UserID for the
			// password to decode back to its value.
			get { return (UserID + "<PASSWORD_KEY_SALT>"); }
		}
		//パスワード
		public string Password
		{
			get; set;
		}
		//ユーザ名
		public string UserName
		{
			get; set;
		}
		//画面表示言語
		public LanguageTypeCode LanguageType
		{
			get; set;
		}
		//備考
		public string Remarks
		{
			get; set;
		}
		//Web管理画面ログイン許可
		public bool AllowWebLogin
		{ 
			get
			{
				return m_AllowWebLogin;
			} 
			set
			{
				// While locked out, any change of the flag (true to false or false to true) clears
				// the error count and time; setting the same value keeps the lockout.
				if(LoginLockout)
				{
					if(m_AllowWebLogin)
					{
						if(! value) {ClearLoginLockout();}
					}
					else
					{
						if(value) {ClearLoginLockout();}
					}
				}
				m_AllowWebLogin = value;
			}
		}
		//API使用許可
		public bool AllowAPI
		{
			get; set;
		}
		//センターからの通知を受けるか
		public bool ReceiveCenterNotification
		{
			get; set;
		}

		//すべての企業を見れるか
		public bool AllowAllApplicationOwner
		{
			get; set;
		}

		//ログインエラー時刻
		public UTCDateTime LoginErrorTime
		{
			get; set;
		}
		//ログインエラー回数
		public int LoginErrorCount
		{
			get; set;
		}

		//ログイン不可能状態
		public bool LoginLockout
		{
			get
			{
				INIWebEnvironments tIniWebEnvironment = INIWebEnvironments.GetInstance() ;
				// Locked while the error count is at or above LoginErrorBorderCount and the last
				// error is under LoginErrorClearIntervalMinutes old: with border 5 and interval
				// 30, five errors 10 minutes ago lock, 31 minutes ago do not.
				if(LoginErrorCount >= tIniWebEnvironment.LoginErrorBorderCount)
				{
					if((UTCDateTime.NowDateTime.DateTime - LoginErrorTime.DateTime).TotalMinutes < tIniWebEnvironment.LoginErrorClearIntervalMinutes)
					{
						return true;
					}
				}
				return false;
			}
		}

		//有効フラグ、自動解除なし
		public bool Enable_Strict
		{
			// Stored flag without the lockout check that Enable applies.
			get { return base.Enable; }
		}

		//有効フラグ
		public override bool Enable
		{
			get
			{
				if(! base.Enable) { return false; }
				// A locked account reads as disabled without changing the stored flag.
				if(LoginLockout) { return false; }
                return true;
			} 
			set
			{
				// Enabling a locked account clears its lockout; disabling leaves the error data in
				// place.
				if(LoginLockout)
				{
					if(value) { ClearLoginLockout(); }
				}
				base.Enable = value;
			}
		}
		//ログインロック状態を解除
		public void ClearLoginLockout()
		{
			LoginErrorCount = 0;
			// A zero count is below any positive border count, so LoginLockout reads false
			// afterwards.
			LoginErrorTime = UTCDateTime.MinDateTime;
		}

		//障害発生時にメールを受け取るか
		public bool ReceiveMailNotification
		{
			get; set;
		}

		//音声での障害発生時に通知される電話番号を設定しているか
		public PhoneNumberStatusCode PhoneNumberStatus
		{
			get; set;
		}
		//音声での障害発生時に通知される電話番号
		public string PhoneNumber
		{
			get; set;
		}
		//日本国内番号に置き換えて取得
		public string EditPhoneNumber()
		{
			return PhoneNumber ;
		}
		public string EditPhoneNumber(bool inJapaneseNumber)
		{
			// Only when asked and the number starts with +81 is the prefix replaced by 0, e.g.
			// +81312345678 becomes 0312345678; other numbers come back unchanged.
			if(inJapaneseNumber && PhoneNumber.StartsWith("+81")) //日本国内番号に置き換え
			{
				return ("0" + PhoneNumber.Substring(3)) ;
			}
			return PhoneNumber ;
		}

		//呼び出しタイムアウト秒
		public int CallTimeoutSeconds
		{
			get; set;
		}

		//最後に音声通知に利用された障害ID
		public string PhoneIncidentID
		{
			get; set;
		}

		//DTSデータアップロード許可
		public bool AllowDTSUpload
		{
			get; set;
		}
		//DTSデータダウンロード許可
		public bool AllowDTSDownload
		{
			get; set;
		}

		//2要素認証を行うか
		public bool UseTwoFactorAuth
		{
			get; set;
		}

		//2要素認証を必須とするか
		public bool ForceTwoFactorAuth
		{
			get; set;
		}
		//2要素認証のキー
		public string TwoFactorAutnSecretKey
		{
			get; set;
		}
		//ご請求情報閲覧権限
		public bool AllowViewBillingInfo
		{
			get; set;
		}

		//初期化
		protected override void ClearValue()
		{
			// Defaults for a cleared user: AllowAllApplicationOwner and ReceiveMailNotification
			// start true, the other flags false and texts empty.
			MailAddr					= string.Empty;
			Password					= string.Empty;
			UserName					= string.Empty;
			LanguageType				= LanguageTypeCode.jp;
			Remarks						= string.Empty;
			// Written to the field so the lockout logic in the AllowWebLogin setter is not run
			// while clearing.
			m_AllowWebLogin				= false;
			AllowAPI					= false;
			AllowDTSUpload				= false;
			AllowDTSDownload			= false;
			ReceiveCenterNotification	= false;
			AllowAllApplicationOwner	= true;
			ClearLoginLockout();
			ReceiveMailNotification		= true;
			UseTwoFactorAuth			= false;
			ForceTwoFactorAuth			= false;
			TwoFactorAutnSecretKey		= string.Empty;
			AllowViewBillingInfo		= false;
			ClearPhoneNumber();
		}
		//初期化
		public void ClearPhoneNumber()
		{
			PhoneNumberStatus			= PhoneNumberStatusCode.None;
			PhoneNumber					= string.Empty;
			// A cleared record uses a 15 second call timeout.
			CallTimeoutSeconds			= 15;
			PhoneIncidentID				= string.Empty;
		}

		//DBへ値を渡す
		protected override void GetValue()
		{
			// Slot order is fixed and read back by index in SetValue; slots 1, 5, 15 and 16 are
			// written empty, and the password is kept only in encrypted form in slot 25.
			BSTRX tBody					= new BSTRX(26);
			tBody[0]					= MailAddr;
			tBody[1]					= string.Empty; //パスワードは使用しない
			tBody[2]					= UserName;
			tBody[3]					= ((int)LanguageType).ToString();
			tBody[4]					= Remarks;
			tBody[5]					= string.Empty ;
			tBody[6]					= m_AllowWebLogin.ToString();
			tBody[7]					= AllowAPI.ToString();
			tBody[8]					= ReceiveCenterNotification.ToString();
			tBody[9]					= AllowAllApplicationOwner.ToString();
			tBody[10]					= LoginErrorCount.ToString();
			tBody[11]					= LoginErrorTime.SaveDateTimeWithMillisec;
			tBody[12]					= ReceiveMailNotification.ToString();
			tBody[13]					= ((int)PhoneNumberStatus).ToString() ;
			tBody[14]					= PhoneNumber;
			tBody[15]					= string.Empty ;
			tBody[16]					= string.Empty ;
			tBody[17]					= CallTimeoutSeconds.ToString();
			tBody[18]					= PhoneIncidentID;
			tBody[19]					= AllowDTSUpload.ToString();
			tBody[20]					= AllowDTSDownload.ToString();
			tBody[21]					= UseTwoFactorAuth.ToString();
			tBody[22]					= ForceTwoFactorAuth.ToString();
			tBody[23]					= TwoFactorAutnSecretKey;
			tBody[24]					= AllowViewBillingInfo.ToString();
			tBody[25]					= (new CryptoP2(PasswordKey)).Encode(Password);
			// The packed text replaces Information, so any other content of Information is
			// overwritten.
			Information					= tBody.Plain;
		}

		//DBの値を受け取る
		protected override void SetValue()
		{
			// Older records may have fewer slots; each Length check below supplies a default when
			// a slot is absent.
			BSTRX tBody					= new BSTRX(Information , BSTRX.StringStyle.Plain);
			// Mail address is lower-cased on load.
			MailAddr					= tBody[0].ToLower();
			UserName					= tBody[2];
			LanguageType				= (LanguageTypeCode)(Int32.Parse(tBody[3]));
			Remarks						= tBody[4];
			m_AllowWebLogin				= bool.Parse(tBody[6]);
			AllowAPI					= bool.Parse(tBody[7]);
			ReceiveCenterNotification	= bool.Parse(tBody[8]);
			// Role overrides slot 9: FullController, EnterpriseAdmin and Sales always see all
			// owners, Controller never; other roles use slot 9, or true if it is missing.
			if(UserRoleType == UserRoleTypeCode.FullController)
			{
				AllowAllApplicationOwner = true;
			} else if(UserRoleType == UserRoleTypeCode.EnterpriseAdmin) {
				AllowAllApplicationOwner = true;
			} else if(UserRoleType == UserRoleTypeCode.Sales) {
				AllowAllApplicationOwner = true;
			} else if(UserRoleType == UserRoleTypeCode.Controller) {
				AllowAllApplicationOwner = false;
			} else if(tBody.Items.Length > 9)
			{
				AllowAllApplicationOwner	= bool.Parse(tBody[9]);
			} else {
				AllowAllApplicationOwner	= true;
			}
			// Count and time are read together; a record without them starts unlocked.
			if(tBody.Items.Length > 10)
			{
				LoginErrorCount				= Int32.Parse(tBody[10]);
				LoginErrorTime				= new UTCDateTime(tBody[11]);
			} else {
				ClearLoginLockout();
			}
			if(tBody.Items.Length > 12)
			{
				ReceiveMailNotification		= bool.Parse(tBody[12]);
			} else {
				ReceiveMailNotification		= true;
			}

			// Phone fields are reset first so a short record keeps defaults, e.g. a 15 second
			// timeout when slot 17 is absent.
			ClearPhoneNumber();
			if(tBody.Items.Length > 13)
			{
				PhoneNumberStatus			= (PhoneNumberStatusCode)Int32.Parse(tBody[13]);
				PhoneNumber					= tBody[14];
			}
			if(tBody.Items.Length > 17)
			{
				CallTimeoutSeconds			= int.Parse(tBody[17]);
			}
			if(tBody.Items.Length > 18)
			{
				PhoneIncidentID				= tBody[18];
			}

			// Slots 19 and 20 are read as a pair under one length check.
			if(tBody.Items.Length > 19)
			{
				AllowDTSUpload				= bool.Parse(tBody[19]);
				AllowDTSDownload			= bool.Parse(tBody[20]);
			} else {
					AllowDTSUpload			= false;
					AllowDTSDownload		= false;
			}

			if(tBody.Items.Length > 21)
			{
				UseTwoFactorAuth			= bool.Parse(tBody[21]);
				ForceTwoFactorAuth			= bool.Parse(tBody[22]);
				TwoFactorAutnSecretKey		= tBody[23];
				// With two-factor slots present, Sales and EnterpriseAdmin may always view billing
				// and other roles use slot 24; without them FullController, Controller, Sales and
				// EnterpriseAdmin get true and other roles false.
				if(UserRoleType == UserRoleTypeCode.Sales)
				{
					AllowViewBillingInfo = true;
				} else if(UserRoleType == UserRoleTypeCode.EnterpriseAdmin) {
					AllowViewBillingInfo = true;
				} else {
					AllowViewBillingInfo = bool.Parse(tBody[24]);
				}
			} else {
				UseTwoFactorAuth			= false;
				ForceTwoFactorAuth			= false;
				TwoFactorAutnSecretKey		= string.Empty;
				if(UserRoleType ==  UserRoleTypeCode.FullController) {
					AllowViewBillingInfo = true;
				} else if(UserRoleType == UserRoleTypeCode.Controller) {
					AllowViewBillingInfo = true;
				} else if(UserRoleType == UserRoleTypeCode.Sales) {
					AllowViewBillingInfo = true;
				} else if(UserRoleType == UserRoleTypeCode.EnterpriseAdmin) {
					AllowViewBillingInfo = true;
				} else {
					AllowViewBillingInfo = false;
				}
			}
			// With 26 or more slots the password is decrypted from slot 25 with PasswordKey;
			// shorter records fall back to slot 1.
			if(tBody.Items.Length > 25)
			{
				Password = (new CryptoP2(PasswordKey)).Decode(tBody[25]);
			} else {
				Password = tBody[1];
			}
		}

		//取得
		public static TBLUser[] GetTBLUsers(string inSelect , DBConnectionBase inConnection)
		{
			// Runs the caller's select and casts each row built by Creator.
			return doGetTBLUsers(DBTableSQLBase.GetTBL(inSelect , inConnection , new NewObjectDelegate(Creator)));
		}
		//取得
		public static TBLUser[] GetTBLUsers(string inSelect , DBConnectionBase inConnection , int inCommandTimeout)
		{
			return doGetTBLUsers(DBTableSQLBase.GetTBL(inSelect , inConnection , new NewObjectDelegate(Creator) , inCommandTimeout));
		}
		//主キー指定
		public static TBLUser GetTBLUser(string inPrimaryKey , DBConnectionBase inConnection)
		{
			// Fills c_UniqueSelect with table U20T, key column U20000 and the escaped key.
			return doGetTBLUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect , "U20T" , "U20000" , DBTableSQLBase.SetDBString(inPrimaryKey)) , inConnection , new NewObjectDelegate(Creator)));
		}
		//主キー指定
		public static TBLUser GetTBLUser(string inPrimaryKey , DBConnectionBase inConnection , int inCommandTimeout)
		{
			return doGetTBLUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect , "U20T" , "U20000" , DBTableSQLBase.SetDBString(inPrimaryKey)) , inConnection , new NewObjectDelegate(Creator) , inCommandTimeout));
		}
		//主キー指定、排他制御付取得
		public static TBLUser GetTBLUserWithLock(string inPrimaryKey , DBConnectionBase inConnection)
		{
			// The locking read is refused outside a transaction.
			if(inConnection.InTransaction == false) { throw new DBUserException("Transaction Error"); }
			return doGetTBLUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock , "U20T" , "U20000" , DBTableSQLBase.SetDBString(inPrimaryKey)) , inConnection , new NewObjectDelegate(Creator)));
		}
		//主キー指定、排他制御付取得
		public static TBLUser GetTBLUserWithLock(string inPrimaryKey , DBConnectionBase inConnection , int inCommandTimeout)
		{
			if(inConnection.InTransaction == false) { throw new DBUserException("Transaction Error"); }
			return doGetTBLUser(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock , "U20T" , "U20000" , DBTableSQLBase.SetDBString(inPrimaryKey)) , inConnection , new NewObjectDelegate(Creator) , inCommandTimeout));
		}
		//ページ取得
		public static TBLUser[] GetTBLUsersPage(string inSelect , int inRowNumber , int inOffset , DBConnectionBase inConnection)
		{
			return doGetTBLUsers(DBTableSQLBase.GetTBL(inSelect , inRowNumber , inOffset , inConnection , new NewObjectDelegate(Creator)));
		}
		//ページ取得
		public static TBLUser[] GetTBLUsersPage(string inSelect , int inRowNumber , int inOffset , DBConnectionBase inConnection , int inCommandTimeout)
		{
			return doGetTBLUsers(DBTableSQLBase.GetTBL(inSelect , inRowNumber , inOffset , inConnection , new NewObjectDelegate(Creator) , inCommandTimeout));
		}

		//取得
		private static TBLUser[] doGetTBLUsers(DBTableBase[] inTableBases)
		{
			List<TBLUser>			tTBLUsers = new List<TBLUser>();
			foreach(DBTableBase tDBTableBase in inTableBases){tTBLUsers.Add((TBLUser)tDBTableBase);}
			return tTBLUsers.ToArray();
		}
		//単独取得
		private static TBLUser doGetTBLUser(DBTableBase[] inTableBases)
		{
			// Returns null both for no match and for more than one row.
			if(inTableBases.Length == 1){ return (TBLUser)inTableBases[0]; }
			return null;
		}
		//生成
		private static TBLUser Creator(DBReaderBase inReader)
		{
			// Factory passed to GetTBL to turn each reader row into a TBLUser.
			return new TBLUser(inReader);
		}
	}
}
