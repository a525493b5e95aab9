/*
 * Validates and normalizes values taken from JSON requests before they are stored, and throws
 * JsonCheckException with a short reason whenever a value breaks a rule. Most methods pass the raw
 * value to a matching checker in the common code library, treat any nonzero result code as
 * failure, and return the checker's normalized output, so callers should store that output rather
 * than the input. Several checks take the results of earlier ones as inputs: the billing type, the
 * no-charge flag, and the node, cloud and instance types. Callers therefore validate those first
 * and pass the checked values on. Limits come from INI value objects read at call time, and the
 * cost-person and cost-move checks rewrite fields of the JSON objects they receive.
 */
namespace lorrevia.com.UCS.Json
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;

	using TBL				=lorrevia.com.UCS.Central;
	using Code				=lorrevia.com.Bridge.Common;
	using Code_AWSAc		=lorrevia.com.Bridge.Common.Code_AWSAccessKey;
	using Code_AWSCer		=lorrevia.com.Bridge.Common.Code_AWSCertificateName;
	using Code_AWSCre		=lorrevia.com.Bridge.Common.Code_AWSCredentialPassword;
	using Code_AWSSAm		=lorrevia.com.Bridge.Common.Code_AWSSecretAccessKey;

	/// <summary>
	/// Static-only class with no mutable fields, so nothing is shared between calls except the INI
	/// objects the methods read; the only ordering needed is the data dependency between checks.
	/// </summary>
	public class JsonCommon
	{
		/// <summary>
		/// An eight-character YYYYMMDD value, the same shape CheckStartDate demands from request
		/// dates.
		/// </summary>
		public const	string	c_InitStartDateString	="19700101";

		//共通サービス_基本	*********************************************************
		#region 共通サービス_基本

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 件数取得
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inSQL">検索条件(SELECT SUM) </param>
		/// <returns>件数　</returns>
		/// <remarks></remarks>
		public static int GetCount(TBL.UCSDBConnectOwner inUCSDBConnectOwner ,string inSQL)
		{
			// Stays zero when the query returns no row, so an empty result is reported as a count
			// of zero rather than an error.
			int		outCount	=0;

			// Only the first column of the first row is read; the using block disposes the reader
			// even if parsing fails. int.Parse throws a FormatException for non-numeric text, and
			// that exception is not turned into a JsonCheckException.
			using(SqlDataReader	SQLDataReader =TBL.TBLConsoleInfo.GetDataReader(inUCSDBConnectOwner ,inSQL))
				if(SQLDataReader.HasRows && SQLDataReader.Read())	outCount	=int.Parse(TBL.DBControl.GetDBString(SQLDataReader[0]));

			return outCount;
		}

		//========================================================================================================
		// まとめて処理ルーチン (チェック有り)	
		//========================================================================================================
		#region ■データセット ルーチン(チェック ex)

		/// <summary>
		/// 契約団体コードチェック
		/// </summary>
		/// <param name="inOwnerCD">入力契約団体コード</param>
		/// <param name="inAllowAutoCD">自動採番の有無</param>
		/// <returns>出力契約団体コード</returns>
		public static string CheckOwnerCD(string inOwnerCD ,bool inAllowAutoCD)
		{
			string								outOwnerCD;
			Code.Code_OwnerCD.CheckResultCode	wCheckResultCode;

			// The checker depends on whether auto-numbered codes are acceptable; the normalized
			// code comes back through the out parameter.
			if(inAllowAutoCD)	wCheckResultCode	=Code.Code_OwnerCD.Check_All   (inOwnerCD ,out outOwnerCD);
			else				wCheckResultCode	=Code.Code_OwnerCD.Check_Manual(inOwnerCD ,out outOwnerCD);

			// Any nonzero result code fails. The message names the result code and repeats the raw
			// input, which is the pattern most checks below follow.
			if(wCheckResultCode != 0)	throw new JsonCheckException("Invalid OwnerCD(" +wCheckResultCode.ToString() +"):" +inOwnerCD);

			return outOwnerCD;
		}

		/// <summary>
		/// insert 用契約団体コードチェック
		/// </summary>
		/// <param name="inOwnerCD">入力契約団体コード</param>
		/// <param name="inBillingType">課金種別</param>
		/// <param name="inNoCharge">[True:無課金扱い][False:課金扱い]</param>
		/// <param name="inAllowAutoCD">自動採番の有無(上位サーバからの登録)</param>
		/// <param name="inPrefix_AutoCD">契約団体コード接頭語(自動)</param>
		/// <param name="inPrefix_Trial">契約団体コード接頭語(トライアル)</param>
		/// <returns>出力契約団体コード</returns>
		public static string CheckOwnerCD_Insert(string inOwnerCD ,BillingTypeCode inBillingType ,bool inNoCharge ,bool inAllowAutoCD ,string inPrefix_AutoCD ,string inPrefix_Trial)
		{
			// An empty or null code is accepted only when the caller may auto-number and the
			// billing type is not Admin; in every other case it is rejected.
			if(string.IsNullOrEmpty(inOwnerCD))
			{
				//空
				if(!inAllowAutoCD)					throw new JsonCheckException("Invalid OwnerCD(Empty/Not Allowed)");
				// Admin owners must supply their code explicitly, even when auto numbering is
				// allowed.
				if(inBillingType ==BillingTypeCode.Admin)	throw new JsonCheckException("Invalid OwnerCD(Empty/Billing Type Not Allowed");

				// Returns an empty string without calling any checker, so the result is empty
				// rather than a normalized code.
				return string.Empty;
			}

			//入力
			//INI.ローカルCheckAllowCD接頭語を設定する可能性あるので、処理分ける
			string								outOwnerCD;
			Code.Code_OwnerCD.CheckResultCode	wCheckResultCode;
			
			// Admin billing and callers that may not auto-number both use the manual format check
			// and skip the prefix comparison below.
			if(inBillingType ==BillingTypeCode.Admin	||		//●管理	-> 管理接頭語で+数字10桁いずれか
			  !inAllowAutoCD)									//●手入力	-> 管理接頭語で+数字10桁いずれか
			{
				wCheckResultCode	=Code.Code_OwnerCD.Check_Manual(inOwnerCD ,out outOwnerCD);
				if(wCheckResultCode != 0)	throw new JsonCheckException("Invalid OwnerCD(" +wCheckResultCode.ToString() +"):" +inOwnerCD);

				return outOwnerCD;
			}

			// Only reached when auto numbering is allowed and the type is not Admin; the code must
			// pass the auto format check and then carry the prefix chosen for its billing type.
			wCheckResultCode		=Code.Code_OwnerCD.Check_Auto(inOwnerCD ,out outOwnerCD);
			
			if(wCheckResultCode != 0)	throw new JsonCheckException("Invalid OwnerCD(" +wCheckResultCode.ToString() +"):" +inOwnerCD);

			//自動生成コードなら自動生成値の prefix
			string	wPrefix	=GetOwnerCD_AutoPrefix(inBillingType ,inNoCharge ,inPrefix_AutoCD ,inPrefix_Trial);

			//入力した契約団体コードの 自動生成値の prefix(頭文字)とINIの無課金なら無課金接頭語頭文字(頭文字)をくらべる。
			if(!outOwnerCD.StartsWith(wPrefix))	throw new JsonCheckException("Invalid OwnerCD(Prefix Error):" +inOwnerCD);

			// Returns the normalized code from Check_Auto, not the raw input.
			return outOwnerCD;
		}

		// Local専用ルーチン -----
		#region ●契約団体コード 自動生成値の prefix を返す

		/// <summary>
		/// 契約団体コード 自動生成値の prefix を返す
		/// </summary>
		/// <param name="inBillingType">課金ロジック種別</param>
		/// <param name="inNoCharge">[True:無課金扱い][False:課金される扱い]</param>
		/// <param name="inPrefix_AutoCD">契約団体コード接頭語(自動)</param>
		/// <param name="inPrefix_Trial">契約団体コード接頭語(トライアル)</param>
		/// <returns>契約団体コード 自動生成値の prefix</returns> 
		public static string GetOwnerCD_AutoPrefix(BillingTypeCode inBillingType ,bool inNoCharge ,string inPrefix_AutoCD ,string inPrefix_Trial)
		{
			// Every type except Online uses the auto prefix, whatever the no-charge flag says.
			if(inBillingType != BillingTypeCode.Online)	return	   inPrefix_AutoCD;
			// Online with no charge is the only combination that selects the trial prefix; Online
			// with charge falls through to the auto prefix.
			if(			  inNoCharge			  )	return	   inPrefix_Trial;

			return	inPrefix_AutoCD;
		}
		#endregion ●

		/// <summary>
		/// 契約団体名チェック
		/// </summary>
		/// <param name="inOwnerName">入力契約団体名</param>
        /// <returns>出力契約団体名</returns>
        public static string CheckOwnerName(string inOwnerName)
		{
			string								outOwnerName;
			// Format and normalization rules belong to the name checker; this method only turns
			// its result code into an exception.
			Code.Code_OwnerName.CheckResultCode	wCheckResultCode	=Code.Code_OwnerName.Check(inOwnerName ,out outOwnerName);

			// The message includes the raw name so the rejected value can be seen.
			if(wCheckResultCode != 0)	throw new JsonCheckException("Invalid OwnerName(" +wCheckResultCode.ToString() +"):" +inOwnerName);

			return outOwnerName;
		}

		/// <summary>
		/// 無課金フラグチェック
		/// </summary>
		/// <param name="inBillingType">課金ロジック種別</param>
		/// <param name="inNoCharge">入力無課金フラグ</param>
        /// <returns>出力無課金フラグ</returns>
		/// <exception cref="JsonCheckException">(JSON)不正な値エラー</exception>
        public static bool CheckNoCharge(BillingTypeCode inBillingType ,bool inNoCharge)
		{
			// Admin owners can only be no-charge; any other billing type keeps the flag as given.
			if(inBillingType ==BillingTypeCode.Admin	&&	// 管理者BillingType
			   inNoCharge		==false					)	throw new JsonCheckException("Invalid BillingType(Charge Not Allowed)");	// 無課金しか受け付けない

			// The flag is returned unchanged when it passes.
			return inNoCharge;
		}

		/// <summary>
		/// 課金ロジック種別コード Json2DB
		/// </summary>
		/// <param name="inBillingType">入力課金ロジック種別</param>
        /// <returns>課金ロジック種別コード</returns>
        public static BCL.DB.BillingTypeCode GetBillingType_Json2DB(BillingTypeCode inBillingType)
		{
			// Online is stored as the DB SDE type; the other names map to themselves.
			if(inBillingType ==BillingTypeCode.Sales)	return	BCL.DB.BillingTypeCode.Sales;
			if(inBillingType ==BillingTypeCode.Online)	return	BCL.DB.BillingTypeCode.SDE;
			if(inBillingType ==BillingTypeCode.Internal)return	BCL.DB.BillingTypeCode.Internal;

														// Admin and any value not matched above, including
														// undefined numbers, become DB Admin, so run
														// CheckBillingType first when strict input is
														// needed.
														return	BCL.DB.BillingTypeCode.Admin;
		}
		
		/// <summary>
		/// 課金ロジック種別コード DB2Json
		/// </summary>
		/// <param name="inBillingType">入力課金ロジック種別</param>
		/// <returns>課金ロジック種別コード</returns>
		public static BillingTypeCode GetBillingType_DB2Json(BCL.DB.BillingTypeCode inBillingType)
		{
			// Reverse mapping: DB SDE becomes Online.
			if(inBillingType ==BCL.DB.BillingTypeCode.Sales)	return BillingTypeCode.Sales;
			if(inBillingType ==BCL.DB.BillingTypeCode.SDE)		return BillingTypeCode.Online;
			if(inBillingType ==BCL.DB.BillingTypeCode.Internal)	return BillingTypeCode.Internal;
			
																// Any DB value other than Sales, SDE or Internal is
																// reported as Admin.
																return BillingTypeCode.Admin;
		}

		/// <summary>
		/// 料金コード チェック
		/// </summary>
		/// <param name="inBillingType">課金ロジック種別</param>
		/// <param name="inNoCharge">[True:無課金扱い][False:課金される扱い]</param>
		/// <param name="inBillingCD">料金コード</param>
        /// <returns>料金コード</returns>
        public static string CheckBillingCD(BillingTypeCode inBillingType ,bool inNoCharge ,string inBillingCD)
        {
			//部署コード、コストセンター番号、配賦先情報とバインドしてゆく。
			if(Code.INICentralValues.INIInstance.Owner_AllowCostMove)											//配賦先情報 入力可能
				if(inBillingType ==BillingTypeCode.Admin ||inBillingType ==BillingTypeCode.Internal)		//管理(バックヤードに専用画面)か内部利用
					{
						// Only reached when the INI allows cost-move data and the type is Admin or
						// Internal; these owners must send no billing code and get an empty one
						// back. When the INI setting is off, the same types continue to the
						// no-charge and format checks instead.
						if(!string.IsNullOrEmpty(inBillingCD)	)	throw new JsonCheckException("Invalid BillingCD(Not Empty)");

						return string.Empty;
					}

			//無課金
			if(inNoCharge)
			{
				// A no-charge owner may not carry a billing code; the empty string returned here
				// is the value to store.
				if(!string.IsNullOrEmpty(inBillingCD)	)			throw new JsonCheckException("Invalid BillingCD(Not Empty)");

				return string.Empty;
			}

			string						outBillingCD;
			// Charged owners must pass the billing-code checker, so an empty code fails unless the
			// checker accepts it.
			Code.Code_BillingCD.CheckResultCode	wCheckResultCode	=Code.Code_BillingCD.Check(inBillingCD ,out outBillingCD);

			if(wCheckResultCode != 0)	throw new JsonCheckException("Invalid BillingCD(" +wCheckResultCode.ToString() +"):" +inBillingCD);

			return outBillingCD;
        }

		/// <summary>
		/// 部署ルートコード チェック
		/// </summary>
		/// <param name="inUse_App_DepartmentControl">部署ルートコードを利用するかどうか</param>
		/// <param name="inBillingType">料金コード</param>
		/// <param name="inDepartmentCD">部署ルートコード</param>
		/// <returns>部署ルートコード</returns>
		public static string CheckDepartmentCD(bool inUse_App_DepartmentControl ,BillingTypeCode inBillingType
			,string inDepartmentCD)
		{
			// When the department code is empty, Admin and Internal always pass. Other types pass
			// only if department control is off.
			if(string.IsNullOrEmpty(inDepartmentCD))					// 部署ルートコードが空
			{
				switch(inBillingType)	// 課金ロジック種別コードが管理か請求に利用しない
				{
				case BillingTypeCode.Admin:		break;
				case BillingTypeCode.Internal:	break;
				default:
										// For example, a Sales owner with department control on
										// and no code throws here; with control off it returns
										// empty.
										if(inUse_App_DepartmentControl)	throw new JsonCheckException("Invalid DepartmentCD(Empty)");	// 部署を利用する設定なのでエラー
																		break;
				}

				// Returns an empty string so callers store empty rather than null.
				return string.Empty;
			}

			// A non-empty code is refused for Admin and Internal types. It is also refused when
			// department control is off, so a code is accepted only for other types with control
			// on.
			if(inBillingType ==BillingTypeCode.Admin)	throw new JsonCheckException("Invalid DepartmentCD(Not Empty)");				//管理者請求なら部署ないのでエラー
			if(inBillingType ==BillingTypeCode.Internal)throw new JsonCheckException("Invalid DepartmentCD(Not Empty)");				//内部団体請求なら部署ないのでエラー
			if(!inUse_App_DepartmentControl)			throw new JsonCheckException("Invalid DepartmentCD(Not Empty)");				//部署利用しないのでエラー

			string	outDepartmentCD;
			// The checker normalizes the code into outDepartmentCD, and that value is what gets
			// returned.
			Code.Code_DepartmentCD.CheckResultCode wCheckResultCode	
				=Code.Code_DepartmentCD.Check(inDepartmentCD	//入力部署ルートコード
											,out outDepartmentCD);		//出力部署ルートコード

			// As with the other code checks, any nonzero result code fails and the raw input
			// appears in the message.
			if(wCheckResultCode != 0)	throw new JsonCheckException("Invalid DepartmentCD(" +wCheckResultCode.ToString() +"):" +inDepartmentCD);

			return outDepartmentCD;
		}

		/// <summary>
		/// 契約団体属性コード チェック
		/// </summary>
		/// <param name="inOwnerAttributeCD">入力契約団体属性コード</param>
		/// <returns>契約団体属性コード (出力用)</returns>
		public static string CheckOwnerAttributeCD(string inOwnerAttributeCD)
		{
			string														outOwnerAttributeCD;
			// The format check runs first, and the existence check below uses the normalized
			// value, not the raw input.
			Code.Code_OwnerAttributeCD.CheckResultCode	wCheckResultCode
				=Code.Code_OwnerAttributeCD.Check(inOwnerAttributeCD								//入力契約団体属性コード
												,out outOwnerAttributeCD);											//出力契約団体属性コード

			if(wCheckResultCode != 0)	throw new JsonCheckException("Invalid OwnerAttributeCD(" +wCheckResultCode.ToString() +"):" +inOwnerAttributeCD);

			// The code must also be one the system INI object recognizes; a well-formed but
			// unknown code fails with Not Found.
			if(!TBL.INISystemValues.GetInstance().CheckOwnerAttributeCD(outOwnerAttributeCD))
				throw new JsonCheckException("Invalid OwnerAttributeCD(Not Found):" +inOwnerAttributeCD);

			return outOwnerAttributeCD;
		}

		/// <summary>
		/// 請求担当者 チェック
		/// </summary>
		/// <param name="inAllowCostPerson">請求担当者の入力を許すか(INI)</param>
		/// <param name="inCostPerson_MailAddrPattern">請求担当者メールアドレスのパターン(INI)</param>
		/// <param name="inBillingType">課金ロジック種別コード</param>
		/// <param name="inJsonCostPerson">請求担当者</param>
		/// <exception cref="JsonCheckException">(JSON)不正な値エラー</exception>
		/// <remarks>
		/// 社内リソース部署に紐づけ
		/// (Internal but false)請求なし
		/// </remarks>
		public static void CheckCostPerson(bool inAllowCostPerson ,string inCostPerson_MailAddrPattern ,BillingTypeCode inBillingType ,JsonCostPerson inJsonCostPerson)
		{
			// A cost person is required only when the INI setting allows one and the billing type
			// is Internal; every other case requires it to be absent.
			if(inAllowCostPerson && inBillingType ==BillingTypeCode.Internal)						// 請求担当者を指定可能かつ課金ロジック種別コードが内部の場合
			{
				// A missing object fails before any field is read.
				if(inJsonCostPerson == null)	throw new JsonCheckException("Invalid CostPerson(Not Specified)");	// 請求担当者の指定が必要

				string	wDepartmentName;
				// Each field is checked and then written back normalized, so after a successful
				// return the caller's object holds the stored forms.
				if(Code.Code_DepartmentName.Check(inJsonCostPerson.DepartmentName ,out wDepartmentName) != 0)		// 社内リソース部署名コードチェックに失敗
					throw new JsonCheckException("Invalid CostPerson/DepartmentName : " +inJsonCostPerson.DepartmentName);

				// Overwrites the caller's value with the normalized department name.
				inJsonCostPerson.DepartmentName	=wDepartmentName;

				string	wPersonName;
				if(Code.Code_WebUserName.Check(inJsonCostPerson.PersonName ,out wPersonName) != 0)				// ユーザー名コードチェックに失敗
					throw new JsonCheckException("Invalid CostPerson/PersonName : " +inJsonCostPerson.PersonName);

				inJsonCostPerson.PersonName		=wPersonName;

				// The address is trimmed and lower-cased before both checks, so both the format
				// and the INI pattern test see the normalized form.
				string	wMailAddr	=inJsonCostPerson.MailAddr.Trim().ToLower();	// ユーザーメールアドレスをトリムして小文字
				if(!Code.CheckMethod.IsMailAddr(wMailAddr))
								throw new JsonCheckException("Invalid CostPerson/MailAddr : " +inJsonCostPerson.MailAddr);

				// Beyond basic format, the address must match the INI pattern; a valid address
				// outside that pattern fails with the same message as a malformed one.
				if(!Code.CheckMethod.RegularExpression(wMailAddr ,inCostPerson_MailAddrPattern ,true))	// アドレス制限に引っかかってしまう
								throw new JsonCheckException("Invalid CostPerson/MailAddr : " +inJsonCostPerson.MailAddr);

				// The trimmed, lower-cased address replaces the input only after both checks pass.
				inJsonCostPerson.MailAddr		=wMailAddr;

				return;	// 正常
			}

			// Outside the Internal-with-permission case, sending any cost person object is an
			// error, even an empty one.
			if(inJsonCostPerson != null)	throw new JsonCheckException("Invalid CostPerson(Specified)");			// 請求担当者が指定されている
		}

		/// <summary>
		/// 配賦先 チェック
		/// </summary>
		/// <param name="inAllowCostMove">配賦先の入力を許すか(INI)</param>
		/// <param name="inBillingType">課金ロジック種別コード</param>
		/// <param name="inNoCharge">無課金フラグ</param>
		/// <param name="inJsonCostMove">配賦先</param>
		/// <exception cref="JsonCheckException">(JSON)不正な値エラー</exception>
		/// <remarks>
		/// 内部リソース部署名＋コストセンター番号で配賦先を指定する
		/// </remarks>
		public static void CheckCostMove(bool inAllowCostMove ,BillingTypeCode inBillingType ,bool inNoCharge ,JsonCostMove inJsonCostMove)
		{
			// doNumberReqired decides whether full cost-move data is needed; the first branch
			// validates and normalizes the object in place, and the second demands that its fields
			// be empty.
			if(doNumberReqired(inAllowCostMove ,inBillingType ,inNoCharge ,inJsonCostMove))		// コストセンター番号必要
			{
				// doNumberReqired already returns false for a null object, so this branch always
				// has an object to read.
				if(inJsonCostMove == null)	throw new JsonCheckException("CostMove Not Specified");					// 配賦先指定ない(エラー)

				// Department name and cost center number are both mandatory here, while the
				// destination number is optional.
				if(string.IsNullOrEmpty(inJsonCostMove.DepartmentName))
							throw new JsonCheckException("CostMove_Department Not Specified");						// 配賦先部署名ない(エラー)
				if(string.IsNullOrEmpty(inJsonCostMove.CostCenterNumber))
							throw new JsonCheckException("CostMove_CostCenterNumber Not Specified");				// 配賦先コストセンター番号ない(エラー)

				string	wDepartmentName;
				if(Code.Code_DepartmentName.Check(inJsonCostMove.DepartmentName ,out wDepartmentName) != 0)
					throw new JsonCheckException("Invalid CostMove_DestinationNumber");								// 配賦先部署名不正(エラー)

				// The normalized department name replaces the input on the caller's object.
				inJsonCostMove.DepartmentName	=wDepartmentName;

				// The destination number is checked only when present, using the same checker as
				// the cost center number.
				if(!string.IsNullOrEmpty(inJsonCostMove.DestinationNumber))
				{
					string	wDestinationNumber;
					// Shares its exception text with the department-name failure above, so the
					// message alone does not tell the two apart.
					if(Code.Code_IxterioCostNumber.Check(inJsonCostMove.DestinationNumber ,out wDestinationNumber) != 0)
						throw new JsonCheckException("Invalid CostMove_DestinationNumber");							// 配賦先番号不正(エラー)

					inJsonCostMove.DestinationNumber =wDestinationNumber;
				}

				// The cost center number is always checked in this branch and written back
				// normalized.
				string	wCostCenterNumber;
				if(Code.Code_IxterioCostNumber.Check(inJsonCostMove.CostCenterNumber ,out wCostCenterNumber) != 0)
					throw new JsonCheckException("Invalid CostMove_CostCenterNumber");								// コストセンター番号不正(エラー)

				inJsonCostMove.CostCenterNumber = wCostCenterNumber;
			}
			else																																	// コストセンター番号が不要
			{
				// When full data is not needed, an object may still be sent, for example one with
				// Disable set, but all three fields must be empty.
				if(inJsonCostMove != null)
				{
					if(!string.IsNullOrEmpty(inJsonCostMove.DepartmentName))
								throw new JsonCheckException("CostMove_Department Specified");						// 配賦先部署名が指定されているのはエラー

					if(!string.IsNullOrEmpty(inJsonCostMove.DestinationNumber))
								throw new JsonCheckException("CostMove_DestinationNumber Specified");				// 配賦先番号が指定されているのはエラー

					if(!string.IsNullOrEmpty(inJsonCostMove.CostCenterNumber))
								throw new JsonCheckException("CostMove_CostCenterNumber Specified");				// 配賦先コストセンター番号が指定されているのはエラー
				}
			}
		}

		/// <summary>
		/// 配賦先情報　チェック不要な条件
		/// </summary>
		/// <remarks>
		/// INI制限じゃなくて、UCS全体の制限；UCSOption.htmでも条件の説明あり
		/// 
		/// </remarks>
		private static bool	doNumberReqired(
								 bool				inAllowCostMove	//配賦先の入力を許すか
								,BillingTypeCode	inBillingType	//課金ロジック種別コード
								,bool				inNoCharge		//無課金フラグ
								,JsonCostMove		inJsonCostMove	//配賦先(clsXXX)
								)
		{
			//UCSの制限で必要になるケース
			//配賦先情報を利用しないケースでNo
			if(!inAllowCostMove)					return false;

			//課金ロジック種別コード 内部利用以外なら配賦先情報必要ない。
			if(inBillingType !=BillingTypeCode.Internal)return false;

			//無課金だと配賦先チェック不要
			if(inNoCharge						)	return false;

			//配賦先未指定
			if(inJsonCostMove == null			)	return false;

			//利用しない配賦は実質未設定と同じ
			if(inJsonCostMove.Disable			)	return false;

			// Reached only when cost move is allowed, the type is Internal, the owner is charged,
			// and an object was sent that is not disabled; failing any one of these means no
			// cost-move data is needed.
			return true;
		}

		/// <summary>
		/// キッカープラン チェック
		/// </summary>
		/// <param name="inLB4Enable">LB4課金か</param>
		/// <param name="inKickerPlan">入力キッカープラン</param>
		/// <exception cref="JsonCheckException">(JSON)不正な値エラー</exception>
		public static void CheckKickerPlan(bool inLB4Enable ,KickerPlanCode? inKickerPlan)
		{
			// With LB4 billing a kicker plan must be present and name a defined enum number;
			// without LB4 it must be absent.
			if(inLB4Enable)	//LB4課金なら
			{
				// A null nullable value means the JSON left the field out.
				if(inKickerPlan ==null)	throw new JsonCheckException("KickerPlan Not Specified");	// 未入力

				KickerPlanCode wKickerPlan;
				// Casting to int lets an undefined number sent in the JSON be tested against the
				// enum's defined values; the parsed value itself is not used.
				if(Code.EnumMethod.TryParse_Number<KickerPlanCode>((int)inKickerPlan ,out wKickerPlan))
					return;

				// The message reports the raw number that failed.
				throw new JsonCheckException("Invalid KickerPlan : " +((int)inKickerPlan).ToString());
			}

		//LB4課金でなければ、入力さていたらおかしい
			if(inKickerPlan ==null)
				return;

			// Any value, even a valid plan, is rejected when LB4 billing is off.
			throw new JsonCheckException("KickerPlan Specified");
		}

		/// <summary>
		/// 契約開始日 チェック
		/// </summary>
		/// <param name="inINICentralValues">INI.セントラルの値</param>
		/// <param name="inINIBillingAttribute">INI.セントラルの値</param>
		/// <param name="inNoChage">[True:無課金扱い][False:課金される扱い]</param>
		/// <param name="inDateString">入力契約開始日</param>
		/// <returns>契約開始日</returns>
		/// <exception cref="JsonCheckException">(JSON)不正な値エラー</exception>
		public static Code.UTCDateTime CheckStartDate(Code.INICentralValues inINICentralValues ,Code.INIBillingAttribute inINIBillingAttribute ,bool inNoChage ,string inDateString)
		{
			//"YYYYMMDD"の8桁で送信
			if(inDateString.Length != 8)			throw new JsonCheckException("Invalid StartDate(Length Error):" +inDateString);

			// The length test before this rejects anything that is not exactly eight characters
			// before parsing starts; TryParse with the flag set then produces the returned UTC
			// date.
			Code.UTCDateTime	wDateTime;
			// Eight-character text that is not a valid date still fails here with Parse Error.
			if(!Code.UTCDateTime.TryParse(inDateString,true ,out wDateTime))	throw new JsonCheckException("Invalid StartDate(Parse Error):" +inDateString);

			//とりあえず UTC 注視：UTC 0:00日始まりのはずなのでフラグで１日か確認。

			if(!inDateString.EndsWith("01"))	// １日形式でなければチェック
			{
				// Dates not on the first of the month are checked against the INI limit for the
				// owner's charge state. For example, a date ending in 15 for a no-charge owner
				// fails only when DateLimitation_1st_Trial is set.
				if(inNoChage)//無課金扱い
				{
					// Uses the trial limit for no-charge owners.
					if(inINIBillingAttribute.DateLimitation_1st_Trial)	//無課金扱いの１日制限なら
						throw new JsonCheckException("Invalid StartDate(Not 1st):" +inDateString);
				}
				else//課金扱い
				{
					// Uses the charged limit for charged owners; dates ending in 01 skip both
					// limits.
					if(inINIBillingAttribute.DateLimitation_1st)	throw new JsonCheckException("Invalid StartDate(Not 1st):" +inDateString);
				}
			}

			// Returns the parsed date, not the input string.
			return wDateTime;
		}

		/// <summary>
		/// 契約開始日_AppOwner チェック
		/// </summary>
		/// <param name="inDateString">入力契約開始日</param>
		/// <returns>契約開始日</returns>
		/// <exception cref="JsonCheckException">(JSON)不正な値エラー</exception>
		public static Code.UTCDateTime CheckStartDate_AppOwner(string inDateString)
		{
			//"YYYYMMDD"の8桁で送信
			if(inDateString.Length != 8)			throw new JsonCheckException("Invalid StartDate(Length Error):" +inDateString);

			// Same length and parse rules as CheckStartDate, but with no first-of-month limit.
			Code.UTCDateTime	wDateTime;
			if(!Code.UTCDateTime.TryParse(inDateString,true ,out wDateTime))	throw new JsonCheckException("Invalid StartDate(Parse Error):" +inDateString);


			// Any valid eight-character date is accepted.
			return wDateTime;
		}

		/// <summary>
		/// 課金ロジック種別コード チェック
		/// </summary>
		/// <param name="inINICentralValues">INI.セントラルの値</param>
		/// <param name="inBillingType">入力課金ロジック種別</param>
		/// <returns>課金ロジック種別コード</returns>
		public static BillingTypeCode CheckBillingType(Code.INICentralValues inINICentralValues ,BillingTypeCode inBillingType)
		{
			// The enum is cast to int because a JSON number outside the enum still deserializes
			// into it; the defined-number test rejects such values.
			int		wBillingType	=(int)inBillingType;
			if(!Code.EnumMethod.IsDefined_Number<BillingTypeCode>(wBillingType))	// 数値が未定義なら
				throw new JsonCheckException("Invalid BillingType(Not Define):" +wBillingType.ToString());

			//内部利用について許可する。INIで絞る。
			if(inBillingType ==BillingTypeCode.Online)							// オンライン型利用で
			{
				// Online is accepted only if the central INI allows online billing.
				if(!inINICentralValues.Owner_AllowBillingOnline)			// かつINIがネット利用するな
					throw new JsonCheckException("Invalid BillingType(Not Allowed)");
			}
			else
				if(inBillingType ==BillingTypeCode.Internal)				// オンライン型利用ではなく、内部利用で
				{
					// Internal is accepted only if the central INI allows internal billing; Sales
					// and Admin pass without an INI test.
					if(!inINICentralValues.Owner_AllowBillingInternal)		// かつINIが内部利用するな
						throw new JsonCheckException("Invalid BillingType(Not Allowed)");
				}

			// Returns the input once it is known to be defined and permitted.
			return inBillingType;
		}

		/// <summary>
		/// UCSコース コードチェック
		/// </summary>
		/// <param name="inWebGateRouteCD">入力UCSコースコード</param>
		/// <returns>UCSコースコード(出力用)</returns>
		public static string CheckWebGateRouteCD(string inWebGateRouteCD)
		{
			// Format check first; the existence test below uses the normalized code.
			string							wWebGateRouteCD;
			Code.Code_WebGateRouteCD.CheckResultCode	wResultCode	=Code.Code_WebGateRouteCD.Check(inWebGateRouteCD ,out wWebGateRouteCD);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid WebGateRouteCD(" +wResultCode.ToString() +"):" +inWebGateRouteCD);	// 不正エラー

			// A well-formed code must also be known to the system INI object; otherwise it fails
			// with Not Found.
			if(!TBL.INISystemValues.GetInstance().CheckWebGateRouteCD(wWebGateRouteCD))												//存在しないエラー
				throw new JsonCheckException("Not Found WebGateRouteCD:" +inWebGateRouteCD);		

			return wWebGateRouteCD;
		}

		/// <summary>
		/// メールアドレス チェック
		/// </summary>
		/// <param name="inUserRoleType">権限種別</param>
		/// <param name="inMailAddr">入力メールアドレス</param>
		/// <returns>メールアドレス</returns>
		public static string CheckMailAddr(UserRoleTypeCode inUserRoleType ,string inMailAddr)
		{
			// Null or empty is rejected before any format check.
			if(string.IsNullOrEmpty(inMailAddr))				throw new JsonCheckException("Invalid MailAddr(NullOrEmpty)");

			// The address is lower-cased but not trimmed, so surrounding spaces reach the format
			// check unchanged.
			string	wMailAddr	=inMailAddr.ToLower();

			// Sales users may give several addresses in one string, checked with the multi-address
			// test; every other role must give a single address.
			if(inUserRoleType == UserRoleTypeCode.Sales)
			{
				if(!Code.CheckMethod.IsMailAddr_Multi(wMailAddr))
					throw new JsonCheckException("Invalid MailAddr:" +inMailAddr);
			}
			else
			{
				if(!Code.CheckMethod.IsMailAddr(wMailAddr))
					throw new JsonCheckException("Invalid MailAddr:" +inMailAddr);
			}

			// The lower-cased form is returned for storage.
			return wMailAddr;
		}

		/// <summary>
		/// ユーザーコード チェック
		/// </summary>
		/// <param name="inUserCD">入力ユーザーコード</param>
		/// <returns>ユーザーコード</returns>
		public static string CheckUserCD(string inUserCD)
		{
			//RSA暗号化されているがしてないかのチェックはしない
			string								wUserCD;
			// The checker validates format and normalizes the user code.
			Code.Code_WebUserCD.CheckResultCode	wResultCode	=Code.Code_WebUserCD.Check(inUserCD ,out wUserCD);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid UserCD(" +wResultCode.ToString() +"):" +inUserCD);	// 不正エラー

			return wUserCD;
		}

		/// <summary>
		/// ユーザー名 チェック
		/// </summary>
		/// <param name="inUserName">入力ユーザー名</param>
		/// <returns>ユーザー名</returns>
		public static string CheckUserName(string inUserName)
		{
			string								wUserName;
			// Any nonzero result from the user name checker fails, with the raw name in the
			// message.
			Code.Code_WebUserName.CheckResultCode	wResultCode	=Code.Code_WebUserName.Check(inUserName ,out wUserName);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid UserName(" +wResultCode.ToString() +"):" +inUserName);	// 不正エラー

			return wUserName;
		}

		/// <summary>
		/// 権限種別 チェック
		/// </summary>
		/// <param name="inUserRoleType">入力権限種別</param>
		/// <returns>権限種別</returns>
		public static UserRoleTypeCode CheckUserRoleType(UserRoleTypeCode inUserRoleType)
		{
			// Only checks that the number is defined; which roles are allowed in a context is
			// decided by the two role-list checks below.
			int		wUserRoleType	=(int)inUserRoleType;
			if(!Code.EnumMethod.IsDefined_Number<UserRoleTypeCode>(wUserRoleType))	// 数値が未定義なら
				throw new JsonCheckException("Invalid UserRoleType(Not Define):" +wUserRoleType.ToString());

			return inUserRoleType;
		}

		/// <summary>
		/// 権限種別 チェック ※一般向け
		/// </summary>
		/// <param name="inUserRoleType">入力権限種別</param>
		public static void CheckUserRoleType4General(UserRoleTypeCode inUserRoleType)
		{
			// General accounts accept exactly these four roles; any other defined role falls
			// through to the exception.
			switch(inUserRoleType)
			{
			case UserRoleTypeCode.EnterpriseAdmin:
			case UserRoleTypeCode.NodeAdmin:
			case UserRoleTypeCode.ServiceAdmin:
			case UserRoleTypeCode.User:
					return;
			}

			// The message shows the enum's text, which is its name for defined values.
			throw new JsonCheckException("Invalid UserRoleType(Not Allow):" +inUserRoleType.ToString());
		}


		/// <summary>
		/// 権限種別 チェック ※センター向け
		/// </summary>
		/// <param name="inUserRoleType">入力権限種別</param>
		public static void CheckUserRoleType4Center(UserRoleTypeCode inUserRoleType)
		{
			// Center accounts accept exactly these three roles, a set disjoint from the general
			// list.
			switch(inUserRoleType)
			{
			case UserRoleTypeCode.FullController:
			case UserRoleTypeCode.Controller:
			case UserRoleTypeCode.Sales:
					return;
			}

			// Any role outside the center list is rejected.
			throw new JsonCheckException("Invalid UserRoleType(Not Allow):" +inUserRoleType.ToString());
		}

		/// <summary>
		/// 備考 チェック
		/// </summary>
		/// <param name="inUserRemarks">入力備考</param>
		/// <returns>備考</returns>
		public static string CheckUserRemarks(string inUserRemarks)
		{
			string	wUserRemarks;
			// Any nonzero result from the remarks checker fails, with the raw remarks in the
			// message.
			Code.Code_WebUserRemarks.CheckResultCode	wResultCode	=Code.Code_WebUserRemarks.Check(inUserRemarks ,out wUserRemarks);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid UserRemarks(" +wResultCode.ToString() +"):" +inUserRemarks);	// 不正エラー

			return wUserRemarks;
		}

		/// <summary>
		/// パスワード チェック
		/// </summary>
		/// <param name="inUserPassword">入力パスワード</param>
		/// <returns>パスワード</returns>
		public static string CheckUserPassword(string inUserPassword)
		{
			//RSA暗号化されているがしてないかのチェックはしない

			string	wUserPassword;
			// The password checker returns the normalized password through the out parameter.
			Code.Code_WebUserPassword.CheckResultCode	wResultCode	=Code.Code_WebUserPassword.Check(inUserPassword ,out wUserPassword);

			// The message carries only the result code, not the password itself.
			if(wResultCode != 0)				throw new JsonCheckException("Invalid UserPassword(" +wResultCode.ToString());	// 不正エラー

			return wUserPassword;
		}

		/// <summary>
		/// ユーザーが操作できる団体コード チェック
		/// </summary>
		/// <param name="inAllowOwnerCDs">UCSOption.htmに書かれているもの</param>
		/// <param name="inUserRoleType">権限種別</param>
		/// <param name="inAllowAutoCD">自動採番の有無</param>
		/// <returns></returns>
		public static string[] CheckAllowOwnerCDs(string[] inAllowOwnerCDs ,UserRoleTypeCode inUserRoleType ,bool inAllowAutoCD)
		{
			//ユーザーが特定の団体しか操作できない制限を設けるもの。configに備えたけれど、基本的に設定しない。

			//もし、inAllowOwnerCDsがnull なら
			//new string[0]を返す
			if(inAllowOwnerCDs == null) return new string[0];

			//もし、inAllowOwnerCDs(権限OwnerCD) の数が０ なら
			if(inAllowOwnerCDs.Length == 0)
			{
				//動作に特定ができるのに、configで設定されていないならエラー
				if(inUserRoleType == UserRoleTypeCode.Controller)	throw new JsonCheckException("AllowOwnerCDs Not Specified (Role:" +inUserRoleType.ToString() +")");

				//たくさんの団体を操作できる
				return new string[0];	// 制限なし
			}

			//new string[0]でもnullでもなく
			//inAllowOwnerCDs の指定があるが

			//FullController なら
			if(inUserRoleType == UserRoleTypeCode.FullController)
				throw new JsonCheckException("AllowOwnerCDs Specified (Role:" +inUserRoleType.ToString() +")");

			//権限種別 がsales　なら (configで指定しない)
			if(inUserRoleType == UserRoleTypeCode.Sales)
				throw new JsonCheckException("AllowOwnerCDs Specified (Role:" +inUserRoleType.ToString() +")");

			//権限種別 が企業管理者(企業管理なら)
			if(inUserRoleType == UserRoleTypeCode.EnterpriseAdmin)
				throw new JsonCheckException("AllowOwnerCDs Specified (Role:" +inUserRoleType.ToString() +")");

			// Reached only with a non-empty array for a role other than FullController, Sales or
			// EnterpriseAdmin; each entry goes through CheckOwnerCD, so one bad entry stops the
			// whole list.
			List<string>	wList	=new List<string>();

			//configにAllowOwnerCDsに設定された内容分実施
			foreach(string wAllowOwnerCD in inAllowOwnerCDs)
					wList.Add(CheckOwnerCD(wAllowOwnerCD ,inAllowAutoCD));	// 契約団体コードチェックを行う

			// Sorting puts equal codes next to each other, so the loop below finds duplicates by
			// comparing neighbours.
			wList.Sort(string.Compare);

			// Compares normalized codes, so two inputs that normalize to the same code count as
			// duplicates. For example, B, A, B sorts to A, B, B and fails at the third entry.
			for(int ii=1 ;ii<wList.Count ;ii++)
				if(wList[ii-1] == wList[ii])
					throw new JsonCheckException("AllowOwnerCDs Duplicated (OwnerCD:" +wList[ii] +")");

			// The result is in sorted order, not input order.
			return wList.ToArray();
		}

		/// <summary>
		/// API許可 チェック
		/// </summary>
		/// <param name="inAllowAPI">入力API許可</param>
		/// <param name="inUserRoleType">入力権限種別</param>
		/// <returns>API許可</returns>
		public static bool CheckAllowAPI(bool inAllowAPI ,UserRoleTypeCode inUserRoleType)
		{
			// Sales users may not have API access; every other role keeps the flag as sent.
			if(inUserRoleType == UserRoleTypeCode.Sales)				// 権限種別が販売なら
			{
				if(inAllowAPI)											// API許可が有効なら
					throw new JsonCheckException("AllowAPI Specified (Role:" + inUserRoleType.ToString() +")");
			}

			return inAllowAPI;
		}



		/// <summary>
		/// DTSアップロード許可 チェック
		/// </summary>
		/// <param name="inAllowAPI">API許可</param>
		/// <param name="inAllowDTSUpload">入力DTSアップロード許可</param>
		/// <returns>DTSアップロード許可</returns>
		public static bool CheckAllowDTSUpload(bool inAllowAPI ,bool? inAllowDTSUpload)
		{
			// A missing flag means false and needs no further check.
			if(inAllowDTSUpload == null)	return false;

			// Takes the value only after the null case has returned.
			bool	wAllowDTSUpload	=(bool)inAllowDTSUpload;

			// Upload may be true only when API access is also allowed; false always passes.
			if(wAllowDTSUpload)										// 指定されている
			{
				if(!inAllowAPI)										// APIが許可されていない場合
					throw new JsonCheckException("AllowDTSUpload Specified (AllowAPI:false)");
			}

			// Returns the plain bool so callers never store null.
			return wAllowDTSUpload;
		}

		/// <summary>
		/// DTSダウンロード許可 チェック
		/// </summary>
		/// <param name="inAllowAPI">API許可</param>
		/// <param name="inAllowDTSDownload">入力DTSダウンロード許可</param>
		/// <returns>DTSダウンロード許可</returns>
		public static bool CheckAllowDTSDownload(bool inAllowAPI ,bool? inAllowDTSDownload)
		{
			// Same rule as upload: missing means false, and true needs API access.
			if(inAllowDTSDownload == null)	return false;

			bool	wAllowDTSDownload	=(bool)inAllowDTSDownload;

			if(wAllowDTSDownload)									// 指定されている
			{
				if(!inAllowAPI)										// APIが許可されていない場合
					throw new JsonCheckException("AllowDTSDownload Specified (AllowAPI:false)");
			}

			// Returns the plain bool so callers never store null.
			return wAllowDTSDownload;
		}
		#endregion
		#region ◆ユーザーレイアウト ルーチン(チェック ex)

		//--------------------------------------------------------------------------------
		/// <summary>
		/// 強制チェックモード許可 チェック
		/// </summary>
		/// <param name="inAllowWebLogin">Web許可</param>
		/// <param name="inForceTwoFactorAuth">入力強制チェックモード許可</param>
		/// <returns>強制チェックモード許可</returns>
		public static bool CheckForceTwoFactorAuth(bool inAllowWebLogin ,bool? inForceTwoFactorAuth)
		{
			// A missing flag means false; true is allowed only when web login is allowed.
			if(inForceTwoFactorAuth == null)	return false;

			bool	wForceTwoFactorAuth	=(bool)inForceTwoFactorAuth;

			if(wForceTwoFactorAuth)									// 指定されている
			{
				if(!inAllowWebLogin)									// Webログインが許可されていない場合
					throw new JsonCheckException("ForceTwoFactorAuth Specified (AllowWebLogin:false)");
			}

			return wForceTwoFactorAuth;
		}

		/// <summary>
		/// 利用状況表示 チェック
		/// </summary>
		/// <param name="inAllowViewBillingInfo">入力利用状況表示</param>
		/// <param name="inUserRoleType">入力権限種別</param>
		/// <returns>利用状況表示</returns>
		public static bool CheckAllowViewBillingInfo(bool? inAllowViewBillingInfo ,UserRoleTypeCode inUserRoleType)
		{
			// A missing value returns false without the role test below, so the role rules apply
			// only when false is sent explicitly.
			if(inAllowViewBillingInfo == null)	return false;

			bool	wAllow	=(bool)inAllowViewBillingInfo;

			// An explicit false is refused for EnterpriseAdmin and Sales, which must be allowed to
			// view billing information.
			if(!wAllow)												// ユーザー権限が許可を行っていないなら
			{
				// EnterpriseAdmin must keep billing information visible.
				if(inUserRoleType == UserRoleTypeCode.EnterpriseAdmin)	// 企業管理者なら
					throw new JsonCheckException("AllowViewBillingInfo Not Specified (Role:EnterpriseAdmin)");

				if(inUserRoleType == UserRoleTypeCode.Sales)			// 販売担当なら
					throw new JsonCheckException("AllowViewBillingInfo Not Specified (Role:Sales)");
			}

			// True passes for every role.
			return wAllow;
		}

		/// <summary>
		/// 新規GUID チェック
		/// </summary>
		/// <param name="inGUID">入力GUID</param>
		/// <returns>新規GUID</returns>
		public static string CheckNewPrimaryOwnerID(string inGUID)
		{
			// Null becomes empty so the GUID check always gets a string; whether empty passes is
			// up to that check.
			string	wGUID	=string.IsNullOrEmpty(inGUID)	?string.Empty :inGUID;

			// The text must satisfy the unformatted GUID test; otherwise it fails with the text in
			// the message.
			if(!Code.GUID.CheckGUIDString_UnFormat(wGUID))
				throw new JsonCheckException("Invalid NewPrimaryOwnerID:" + wGUID);

			return wGUID;
		}

		/// <summary>
		/// 代表電話番号 チェック
		/// </summary>
		/// <param name="inPhoneNumber">入力代表電話番号</param>
		/// <returns>代表電話番号</returns>
		public static string CheckPhoneNumber(string inPhoneNumber)
		{
			string													wPhoneNumber;
			// The format check runs first, and the country-code test uses the normalized number.
			Code.Code_PhoneNumber.CheckResultCode	wResultCode	=Code.Code_PhoneNumber.Check(inPhoneNumber ,out wPhoneNumber);

			if(wResultCode != 0)										throw new JsonCheckException("Invalid Phone(" +wResultCode.ToString() +"):" +inPhoneNumber);	//電話番号不正エラー

			// Only the Error result from the INI country-code test fails; every other result code
			// passes.
			if(TBL.INISystemValues.GetInstance()
											  .CheckPhoneNumber(wPhoneNumber)
			== TBL.INISystemValues.PhoneCheckResultCode_Price.Error)	throw new JsonCheckException("Invalid Phone(Country Code):" +inPhoneNumber);		//利用可能な国コードチェックエラー

			return wPhoneNumber;
		}

		/// <summary>
		/// コールタイムアウト秒数 チェック
		/// </summary>
		/// <param name="inCallTimeoutSeconds">入力コールタイムアウト秒数</param>
		public static void CheckCallTimeoutSeconds(int inCallTimeoutSeconds)
		{
			// Both limits come from the same system INI object and are inclusive, so a value equal
			// to either limit passes.
			TBL.INISystemValues	wINISystemValues	=TBL.INISystemValues.GetInstance();

			// Below the minimum fails.
			if(inCallTimeoutSeconds < wINISystemValues.Twilio_CallTimeoutSeconds_Minimum)
				throw new JsonCheckException("Invalid CallTimeout(Minimum Error)");			//コールタイムアウト秒数最小エラー

			// Above the maximum fails.
			if(inCallTimeoutSeconds > wINISystemValues.Twilio_CallTimeoutSeconds_Maximum)
				throw new JsonCheckException("Invalid CallTimeout(Maximum Error)");			//コールタイムアウト秒数最大エラー
		}

		/// <summary>
		/// 反応指定許可 チェック
		/// </summary>
		/// <param name="inPhoneNumberAction">入力反応指定許可</param>
		/// <returns>反応指定許可</returns>
		public static PhoneNumberActionCode CheckPhoneNumberAction(PhoneNumberActionCode inPhoneNumberAction)
		{
			// The action must be a defined enum number.
			int		wPhoneNumberAction	=(int)inPhoneNumberAction;
			if(!Code.EnumMethod.IsDefined_Number<PhoneNumberActionCode>(wPhoneNumberAction))	// 数値が未定義なら
				throw new JsonCheckException("Invalid PhoneNumberAction(Not Define):" +wPhoneNumberAction.ToString());

			return inPhoneNumberAction;
		}
		#endregion
		#region ◆ノードレイアウト ルーチン(チェック ex)

		//--------------------------------------------------------------------------------
		/// <summary>
		/// UCSノードコード チェック
		/// </summary>
		/// <param name="inNodeCD">入力UCSノードコード</param>
		/// <returns>UCSノードコード(出力用)</returns>
		public static string CheckNodeCD(string inNodeCD)
		{
			// The node code checker validates format and normalizes the code.
			string								wNodeCD;
			Code.Code_NodeCD.CheckResultCode	wResultCode	=Code.Code_NodeCD.Check(inNodeCD ,out wNodeCD);

			if(wResultCode != 0)			throw new JsonCheckException("Invalid NodeCD(" +wResultCode.ToString() +"):" +inNodeCD);	// 不正エラー

			return wNodeCD;
		}

		/// <summary>
		/// UCSノード名 チェック
		/// </summary>
		/// <param name="inNodeName">入力UCSノード名</param>
		/// <returns>UCSノード名(出力用)</returns>
		public static string CheckNodeName(string inNodeName)
		{
			string									wNodeName;
			// Any nonzero result from the node name checker fails, with the raw name in the
			// message.
			Code.Code_NodeName.CheckResultCode		wResultCode	=Code.Code_NodeName.Check(inNodeName ,out wNodeName);

			if(wResultCode != 0)					throw new JsonCheckException("Invalid NodeName(" +wResultCode.ToString() +"):" +inNodeName);	// 不正エラー

			return wNodeName;
		}

		/// <summary>
		/// ノード種別コード チェック
		/// </summary>
		/// <param name="inNodeType">入力ノード種別コード</param>
		/// <returns>ノード種別コード</returns>
		public static NodeTypeCode CheckNodeType(NodeTypeCode inNodeType)
		{
			// The node type must be a defined enum number; later node checks rely on this value.
			int		wNodeType	=(int)inNodeType;
			if(!Code.EnumMethod.IsDefined_Number<NodeTypeCode>(wNodeType))	// 数値が未定義なら
				throw new JsonCheckException("Invalid NodeType(Not Define):" +wNodeType.ToString());

			return inNodeType;
		}

		/// <summary>
		/// クラウド種別コード
		/// </summary>
		/// <param name="inNodeType">入力ノード種別コード</param>
		/// <param name="inCloudType">入力クラウド種別コード</param>
		/// <returns></returns>
		public static CloudTypeCode CheckCloudType(NodeTypeCode inNodeType ,CloudTypeCode inCloudType)
		{
			// The cloud type must first be a defined number; the node-type rules follow.
			int		wCloudType	=(int)inCloudType;
			if(!Code.EnumMethod.IsDefined_Number<CloudTypeCode>(wCloudType))			// 数値が未定義なら
				throw new JsonCheckException("Invalid CloudType(Not Define):" +wCloudType.ToString());

			// Network devices take no cloud type, so only None passes.
			if(inNodeType == NodeTypeCode.NetworkDevice	)							// ネットワーク機器ならクラウド種別無し
				if(inCloudType != CloudTypeCode.None)	throw new JsonCheckException("Invalid CloudType(Not Allowed):" +wCloudType.ToString());

			// SQLAzure nodes also accept only None.
			if(inNodeType == NodeTypeCode.SQLAzure	)								// SQLAzureならクラウド種別無し
				if(inCloudType != CloudTypeCode.None)	throw new JsonCheckException("Invalid CloudType(Not Allowed):" +wCloudType.ToString());

			// Linux may use any defined cloud type except AzurePaaS; Windows has no extra
			// restriction.
			if(inNodeType == NodeTypeCode.Linux && inCloudType == CloudTypeCode.AzurePaaS)		//LinuxにAzurePaaSは不許可
				throw new JsonCheckException("Invalid CloudType(Not Allowed):" +wCloudType.ToString());
			return inCloudType;
		}

		/// <summary>
		/// クラウドサブ種別コード チェック
		/// </summary>
		/// <param name="inNodeType">ノード種別コード</param>
		/// <param name="inCloudType">クラウド種別コード</param>
		/// <param name="inCloudSubType">入力クラウドサブ種別コード</param>
		/// <returns>出力クラウドサブ種別コード</returns>
		public static CloudSubTypeCode CheckCloudSubType(NodeTypeCode inNodeType ,CloudTypeCode inCloudType ,CloudSubTypeCode inCloudSubType)
		{
			// The sub type must be defined before the node and cloud rules are applied.
			int		wCloudSubType	=(int)inCloudSubType;
			if(!Code.EnumMethod.IsDefined_Number<CloudSubTypeCode>(wCloudSubType))		// 数値が未定義なら
				throw new JsonCheckException("Invalid CloudSubType(Not Define):" +wCloudSubType.ToString());

			// Network devices and SQLAzure nodes accept only None and return early, whatever the
			// cloud type is.
			if(inNodeType == NodeTypeCode.NetworkDevice)							// ネットワーク機器ならクラウドサブ種別コードなし
			{
				if(inCloudSubType != CloudSubTypeCode.None)	throw new JsonCheckException("Invalid CloudSubType(Not Allowed):" +wCloudSubType.ToString());

				return inCloudSubType;
			}

			// SQLAzure nodes accept only None.
			if(inNodeType == NodeTypeCode.SQLAzure)								// SQLAzureならクラウドサブ種別コードなし
			{
				if(inCloudSubType != CloudSubTypeCode.None)	throw new JsonCheckException("Invalid CloudSubType(Not Allowed):" +wCloudSubType.ToString());

				return inCloudSubType;
			}

			// For other node types, the sub type must be set when there is no cloud type and must
			// be None when a cloud type is set.
			if(inCloudType == CloudTypeCode.None)									// クラウド無しなら
			{
				// No cloud type with no sub type is rejected.
				if(inCloudSubType == CloudSubTypeCode.None)							// クラウドサブ種別コードの指定が必要
					throw new JsonCheckException("Invalid CloudSubType(Not Allowed):" +wCloudSubType.ToString());
			}
			else
			{
				// A cloud type with any sub type other than None is rejected.
				if(inCloudSubType != CloudSubTypeCode.None)	throw new JsonCheckException("Invalid CloudSubType(Not Allowed):" +wCloudSubType.ToString());
			}

			return inCloudSubType;
		}

		/// <summary>
		/// インスタンス種別コード チェック
		/// </summary>
		/// <param name="inNodeType">ノード種別コード</param>
		/// <param name="inCloudType">クラウド種別コード</param>
		/// <param name="inInstanceType">インスタンス種別コード</param>
		/// <returns>インスタンス種別コード</returns>
		public static InstanceTypeCode CheckInstanceType(NodeTypeCode inNodeType ,CloudTypeCode inCloudType ,InstanceTypeCode inInstanceType)
		{
			// The instance type must be defined before the node and cloud rules are applied.
			int		wInstanceType	=(int)inInstanceType;
			if(!Code.EnumMethod.IsDefined_Number<InstanceTypeCode>(wInstanceType))		// 数値が未定義なら
				throw new JsonCheckException("Invalid InstanceType(Not Define):" +wInstanceType.ToString());

			// Windows and Linux accept any instance type; every other node type rejects Multi.
			switch(inNodeType)														// フォームタイプ毎のチェック
			{
			case NodeTypeCode.Windows	:
			case NodeTypeCode.Linux		:	break;													// OK

			//ネットワーク機器NG
			//SQLAzureNG
			default						:	if(inInstanceType == InstanceTypeCode.Multi)			// 複数初期値不正
													throw new JsonCheckException("Invalid InstanceType(Not Allowed):" +wInstanceType.ToString());
											// Non-Multi types pass this switch for any node type.
											break;
			}

			//CloudType.AzurePaaS
			if(inCloudType == CloudTypeCode.AzurePaaS)
				if(inInstanceType != InstanceTypeCode.Multi)	throw new JsonCheckException("Invalid InstanceType(Not Allowed):" +wInstanceType.ToString());

			// Because AzurePaaS requires Multi, no instance type passes both rules for AzurePaaS
			// on a node type other than Windows or Linux.
			return inInstanceType;
		}

		/// <summary>
		/// 記録日数 チェック
		/// </summary>
		/// <param name="inAllowStatistics">記録</param>
		/// <param name="inLimitDays">入力記録日数</param>
		/// <returns>記録日数</returns>
		public static int CheckLimitDays(bool inAllowStatistics ,int inLimitDays)
		{
			// With statistics on, the day count must be one the system INI allows; with statistics
			// off it must be zero.
			if(inAllowStatistics)
			{
				// Only values listed in the system INI object pass.
				if(!TBL.INISystemValues.GetInstance().Check_Node_Allows_StatisticsLimitDays(inLimitDays))
					throw new JsonCheckException("Invalid LimitDays(Not Define):" + inLimitDays.ToString());
			}
			else
			{
				// Any nonzero day count is rejected when statistics are off.
				if(inLimitDays != 0)	throw new JsonCheckException("Invalid LimitDays(Not Allowed):" + inLimitDays.ToString());
			}

			return inLimitDays;
		}

		/// <summary>
		/// 機能実行数
		/// </summary>
		/// <param name="inINIOwnerAttribute">INI.契約団体属性別の値</param>
		/// <param name="inNodeType">入力ノード種別コード</param>
		/// <param name="inEndpointNumber">入力機能実行数</param>
		/// <param name="inPingWatchMaxNumber">入力ping監視の最大設定数</param>
		/// <param name="inHttpWatchMaxNumber">入力httpd監視の最大設定数</param>
		/// <param name="inTCPPortWatchMaxNumber">入力TCPポート監視の最大設定数</param>
		/// <param name="outEndpointNumber">機能実行数</param>
		/// <param name="outPingWatchMaxNumber">ping監視の最大設定数</param>
		/// <param name="outHttpWatchMaxNumber">http監視の最大設定数</param>
		/// <param name="outTCPPortWatchMaxNumber">TCPポート監視の最大設定数</param>
		public static void CheckEndpointNumber(TBL.INIOwnerAttribute inINIOwnerAttribute ,NodeTypeCode inNodeType
			,int inEndpointNumber	,int inPingWatchMaxNumber	,int inHttpWatchMaxNumber	,int inTCPPortWatchMaxNumber
			,out int outEndpointNumber	,out int outPingWatchMaxNumber	,out int outHttpWatchMaxNumber	,out int outTCPPortWatchMaxNumber)
		{
			//
			// リンク監視の場合
			//
			if(inINIOwnerAttribute.UseControlEndpointSeparate)														// リンク機能単位で設定
			{
				// In separate mode, each watch type's limit is checked on its own; the single
				// endpoint number sent in is ignored.
				if(!doCheck_Node_Allows_EndpointWatchNumber(inPingWatchMaxNumber))					// Ping設定数
					throw new JsonCheckException("Invalid PingWatchMaxNumber(Not Define):" +inPingWatchMaxNumber.ToString());
				if(!doCheck_Node_Allows_EndpointWatchNumber(inHttpWatchMaxNumber))					// Http設定数
					throw new JsonCheckException("Invalid HttpWatchMaxNumber(Not Define):" +inHttpWatchMaxNumber.ToString());
				if(!doCheck_Node_Allows_EndpointWatchNumber(inTCPPortWatchMaxNumber))				// TCPポート設定数
					throw new JsonCheckException("Invalid TCPPortWatchMaxNumber(Not Define):" +inTCPPortWatchMaxNumber.ToString());

				// The per-type limits are stored as given once each passes.
				outPingWatchMaxNumber	=inPingWatchMaxNumber;
				outHttpWatchMaxNumber	=inHttpWatchMaxNumber;
				outTCPPortWatchMaxNumber=inTCPPortWatchMaxNumber;

				// The total is the sum of the three limits; for example, 2 ping, 1 http and 0 TCP
				// give 3.
				outEndpointNumber		=outPingWatchMaxNumber + outHttpWatchMaxNumber + outTCPPortWatchMaxNumber;	// 機能実行数

			}
			else																								// リンク機能は共用
			{
				// In shared mode, one number is checked and then copied into every per-type limit.
				if(!doCheck_Node_Allows_EndpointWatchNumber(inEndpointNumber))						// 機能実行数
					throw new JsonCheckException("Invalid EndpointNumber(Not Define):" +inEndpointNumber.ToString());

				outEndpointNumber			=inEndpointNumber;

				// Each per-type limit equals the shared number, so with 4 each type may use up to
				// 4.
				outPingWatchMaxNumber		=inEndpointNumber;
				outHttpWatchMaxNumber		=inEndpointNumber;
				outTCPPortWatchMaxNumber	=inEndpointNumber;
			}

			// Network devices must end with a nonzero total, and SQLAzure nodes must end with
			// zero; other node types accept either.
			if(outEndpointNumber == 0)
			{
				// A zero total is rejected for network devices.
				if(inNodeType == NodeTypeCode.NetworkDevice)	throw new JsonCheckException("Invalid EndpointNumber(Required)");
			}
			else
				if(inNodeType == NodeTypeCode.SQLAzure)	throw new JsonCheckException("Invalid EndpointNumber(Not Allowed)");
		}

		/// <summary>
		/// Shared by both modes of CheckEndpointNumber to test one count.
		/// </summary>
		private	static bool	doCheck_Node_Allows_EndpointWatchNumber(int inEndpointNumber)
		{
			// Zero always passes, since it means the feature is unused; any other value must be
			// allowed by the system INI object.
			if(inEndpointNumber == 0)										return true;		// 本当に0なら、問題ない
			if(!TBL.INISystemValues.GetInstance()
								   .Check_Node_Allows_EndpointWatchNumber(inEndpointNumber))return false;		// 設定がないならNG

			return true;
		}

		/// <summary>
		/// API監視許可 チェック
		/// </summary>
		/// <param name="inNodeType">
		/// ノード種別コード
		/// </param>
		/// <param name="inCloudType">
		/// クラウド種別コード
		/// </param>
		/// <param name="inInstanceType">
		/// インスタンス種別コード
		/// </param>
		/// <param name="inAllowAPIWatch">入力API監視許可</param>
		/// <returns>API監視許可</returns>
		public static bool CheckAllowAPIWatch(NodeTypeCode inNodeType ,CloudTypeCode inCloudType ,InstanceTypeCode inInstanceType ,bool inAllowAPIWatch)
		{
			// False returns false with no checks; only true is tested against node, instance and
			// cloud types.
			if(!inAllowAPIWatch)																// API許可してないなら条件見ない
				return false;

			// Network devices and SQLAzure nodes can never enable API watch.
			switch(inNodeType)																	// フォームタイプ毎のチェック
			{
			case NodeTypeCode.Windows	:
			// Windows or Linux with a Multi instance type is refused.
			case NodeTypeCode.Linux		:	if(inInstanceType == InstanceTypeCode.Multi)		// インスタンス種別が複数初期は許可しない
													throw new JsonCheckException("Invalid AllowAPIWatch(InstanceType Not Allowed):" + inAllowAPIWatch.ToString());

												// Only AmazonEC2 passes, so API watch needs Windows
												// or Linux, a non-Multi instance and AmazonEC2
												// together.
												if(inCloudType != CloudTypeCode.AmazonEC2)		// クラウド種別がAmazon以外はTrue禁止
													throw new JsonCheckException("Invalid AllowAPIWatch(CloudType Not Allowed):" + inAllowAPIWatch.ToString());

												return inAllowAPIWatch;	// OK

			// Every other node type throws when API watch is requested.
			default						:	throw new JsonCheckException("Invalid AllowAPIWatch(NodeType Not Allowed):" + inAllowAPIWatch.ToString());
			}
		}

		/// <summary>
		/// リンク許可 チェック
		/// </summary>
		/// <param name="inINIOwnerAttribute">INI.契約団体属性別の値</param>
		/// <param name="inNodeType">ノード種別コード</param>
		/// <param name="inAllowAgentXXXX">入力リンク許可</param>
		/// <returns>リンク許可</returns>
		public static bool CheckAllowAgent(TBL.INIOwnerAttribute inINIOwnerAttribute ,NodeTypeCode inNodeType ,bool inAllowAgentXXXX)
		{
			// When the owner attribute does not control agent watch, the input is ignored and the
			// result depends only on node type: true for Windows and Linux, false otherwise.
			if(!inINIOwnerAttribute.UseControlAgentWatch)										// リンク利用してないなら
			{
				switch(inNodeType)																	// フォームタイプ毎のチェック
				{
				case NodeTypeCode.Windows	:
				// Windows and Linux get agent watch turned on.
				case NodeTypeCode.Linux		:	return true;
																									// 失敗は想定しない。NetworkDeviceも混ざるからね
				default						:	return false;
				}
			}

			// Under agent-watch control, false is always accepted and returned.
			if(!inAllowAgentXXXX)														// リンク許可を利用しないならNG
				return false;

			switch(inNodeType)																	// フォームタイプ毎のチェック
			{
			case NodeTypeCode.Windows	:
			case NodeTypeCode.Linux		:	return true;

			// Under control, true is accepted only for Windows and Linux.
			default						:	throw new JsonCheckException("Invalid AllowAgent(Not Allowed):" + inAllowAgentXXXX.ToString());
			}
		}

		/// <summary>
		/// 電話通報許可(入力) チェック
		/// </summary>
		/// <param name="inINIOwnerAttribute">INI.契約団体属性別の値</param>
		/// <param name="inAllowPhoneCall">入力電話通報許可(入力)</param>
		/// <returns>電話通報許可</returns>
		public static bool CheckAllowPhoneCall_Node(TBL.INIOwnerAttribute inINIOwnerAttribute ,bool inAllowPhoneCall)
		{
			// When the owner attribute does not control node phone calls, the input is ignored and
			// calls are allowed.
			if(!inINIOwnerAttribute.UseControlCallPhoneNode)	return	true;		// 制御しないなら入力無視

			return inAllowPhoneCall;
		}

		/// <summary>
		/// ハートビート許可 チェック
		/// </summary>
		/// <param name="inNodeType">ノード種別コード</param>
		/// <param name="inCloudType">クラウド種別コード</param>
		/// <param name="inUseHeartBeatWatch">入力ハートビート利用</param>
		/// <returns>ハートビート許可</returns>
		public static bool CheckUseHeartBeatWatch(NodeTypeCode inNodeType ,CloudTypeCode inCloudType ,bool inUseHeartBeatWatch)
		{
			// False always passes; true is accepted only for Windows and Linux.
			if(!inUseHeartBeatWatch) return false;		// 未指定はfalseを返す

			switch(inNodeType)														// フォームタイプ毎のチェック
			{
			//ハートビートOK
			case NodeTypeCode.Windows	:
			// Windows and Linux keep the requested value.
			case NodeTypeCode.Linux		:	return inUseHeartBeatWatch;

			//ネットワーク機器なので、received設定不正
			//SQLAzureなので、received設定不正
			default						:	throw new JsonCheckException("Invalid UseHeartBeatWatch(Not Allowed):" + inUseHeartBeatWatch.ToString());
			}
		}

		/// <summary>
		/// ハートビート監視時間 チェック
		/// </summary>
		/// <param name="inTBLOwner">契約団体一覧テーブル</param>
		/// <param name="inNodeType">ノード種別コード</param>
		/// <param name="inCloudType">クラウド種別コード</param>
		/// <param name="inUseHeartBeatWatch">入力ハートビート利用</param>
		/// <param name="inHeartBeatWatchTimeout">入力ハートビート監視時間</param>
		/// <returns>ハートビート監視時間</returns>
		public static int CheckHeartBeatWatchTimeout(TBL.TBLOwner inTBLOwner ,NodeTypeCode inNodeType ,CloudTypeCode inCloudType ,bool inUseHeartBeatWatch ,int inHeartBeatWatchTimeout)
		{
			// Zero means no timeout, which is refused only when heartbeat watch is on.
			if(inHeartBeatWatchTimeout == 0)
			{
				// Heartbeat watch that is turned on must have a nonzero timeout.
				if(inUseHeartBeatWatch)	throw new JsonCheckException("Invalid HeartBeatWatchTimeout(Required):" + inHeartBeatWatchTimeout.ToString());

				return 0;
			}

			// The range test runs before the node-type test, so an out-of-range value on any node
			// type gets this message.
			if(!doCheckHeartBeatTimeout(inTBLOwner ,inHeartBeatWatchTimeout))	throw new JsonCheckException("Invalid HeartBeatWatchTimeout:" + inHeartBeatWatchTimeout.ToString());

			// A valid nonzero timeout is kept only for Windows and Linux, even when heartbeat
			// watch is off.
			switch(inNodeType)														// フォームタイプ毎のチェック
			{

			//ハートビートOK
			case NodeTypeCode.Windows	:
			case NodeTypeCode.Linux		:	return inHeartBeatWatchTimeout;

			//ネットワーク機器なので、received設定不正
			//SQLAzureなので、未設定のはずなので設定不正
			default						:	throw new JsonCheckException("Invalid HeartBeatWatchTimeout(Not Allowed):" + inHeartBeatWatchTimeout.ToString());
			}
		}

		/// <summary>
		/// Applies the heartbeat timeout range: the minimum comes from the owner's INI value, the
		/// maximum is 1440, and the step is 5.
		/// </summary>
		private static bool doCheckHeartBeatTimeout(TBL.TBLOwner inTBLOwner ,int inTimeout)
		{
			//契約団体属性の値に丸投げ			
			Code.UCSOwnerValue	wUCSOwnerValue	=Code.INIRefreshValues.INIInstance.GetUCSOwnerValue(inTBLOwner.OwnerCD);

			// The minimum is looked up by the owner's code. For example, with a minimum of 10, a
			// value of 5 fails while 10 passes.
			if(inTimeout < wUCSOwnerValue.MinimumHeartBeatWatchMunutes)			// ハートビート監視時間最小
				return false;
			// The cap is 1440.
			if(inTimeout > 1440)												// ハートビート監視時間最大
				return false;
			// The value must be a multiple of 5, so 12 fails and 15 passes.
			if(inTimeout % 5 != 0)												// ５分単位
				return false;

			return true;
		}

		/// <summary>
		/// ハートビート継続監視許可
		/// </summary>
		/// <param name="inNodeType">ノード種別コード</param>
		/// <param name="inCloudType">クラウド種別コード</param>
		/// <param name="inUseHeartBeatWatch">入力ハートビート監視利用</param>
		/// <param name="inUseHeartBeatRepeat">入力ハートビート継続監視利用</param>
		/// <returns>ハートビート継続監視許可</returns>
		public static bool CheckUseHeartBeatRepeat(NodeTypeCode inNodeType ,CloudTypeCode inCloudType ,bool inUseHeartBeatWatch ,bool inUseHeartBeatRepeat)
		{
			// Returns the flag unchanged; repeat monitoring has no node or cloud rule here.
			if(!inUseHeartBeatRepeat) return false;		// 未指定はfalseを返す

			return inUseHeartBeatRepeat;
		}

		/// <summary>
		/// ハートビート継続監視時間 チェック
		/// </summary>
		/// <param name="inNodeType">ノード種別コード</param>
		/// <param name="inCloudType">クラウド種別コード</param>
		/// <param name="inUseHeartBeatRepeat">入力ハートビート継続監視利用</param>
		/// <param name="inHeartBeatRepeatTimeout">入力ハートビート継続監視時間</param>
		/// <returns>ハートビート継続監視時間</returns>
		public static int CheckHeartBeatRepeatTimeout(NodeTypeCode inNodeType ,CloudTypeCode inCloudType ,bool inUseHeartBeatRepeat ,int inHeartBeatRepeatTimeout)
		{
			// Zero means no repeat timeout, which is refused only when repeat monitoring is on.
			if(inHeartBeatRepeatTimeout == 0)
			{
				if(inUseHeartBeatRepeat)	throw new JsonCheckException("Invalid HeartBeatRepeatTimeout(Required):" + inHeartBeatRepeatTimeout.ToString());

				return 0;
			}

			// The range test runs before the node-type test; only Windows and Linux keep a nonzero
			// value.
			if(!doCheckHeartBeatRepeatTimeout(inHeartBeatRepeatTimeout))	throw new JsonCheckException("Invalid HeartBeatRepeatTimeout:" + inHeartBeatRepeatTimeout.ToString());

			switch(inNodeType)														// フォームタイプ毎のチェック
			{

			//ハートビートOK
			case NodeTypeCode.Windows	:
			case NodeTypeCode.Linux		:	return inHeartBeatRepeatTimeout;

			//ネットワーク機器なので、received設定不正
			//SQLAzureなので、未設定のはずなので設定不正
			default						:	throw new JsonCheckException("Invalid HeartBeatRepeatTimeout(Not Allowed):" + inHeartBeatRepeatTimeout.ToString());
			}
		}

		/// <summary>
		/// Fixed range for repeat timeouts, with no INI lookup.
		/// </summary>
		private static bool doCheckHeartBeatRepeatTimeout(int inTimeout)
		{
			// The range is 15 to 1440 in steps of 5; for example, 20 passes, while 22 and 10 fail.
			if(inTimeout < 15	)	return false;		// 最小15分
			if(inTimeout > 1440	)	return false;		// 最大1440分
			if(inTimeout % 5 != 0	)	return false;		// ５分単位

			return true;
		}

		/// <summary>
		/// システムメッセージバージョン チェック
		/// </summary>
		/// <param name="inSystemMessageVersion">入力システムメッセージバージョン</param>
		/// <returns>システムメッセージバージョン</returns>
		public static Common.SystemMessageVersionCode CheckSystemMessageVersion(Common.SystemMessageVersionCode inSystemMessageVersion)
		{
			// The version must be a defined enum number.
			int		wSystemMessageVersion	=(int)inSystemMessageVersion;
			if(!Code.EnumMethod.IsDefined_Number<Common.SystemMessageVersionCode>(wSystemMessageVersion))			// 数値が未定義なら
				throw new JsonCheckException("Invalid SystemMessageVersion:" + wSystemMessageVersion.ToString());

			return inSystemMessageVersion;
		}

		/// <summary>
		/// ホスト名 チェック
		/// </summary>
		/// <param name="inHostName">入力ホスト名</param>
		/// <returns>ホスト名</returns>
		public static string CheckHostName(string inHostName)
		{
			// Allows 1 to 50 characters drawn from hyphen, dot, underscore, hash, digits and
			// lowercase letters; the third argument is passed through to the regex helper.
			if(!Code.CheckMethod.RegularExpression(inHostName ,@"^[-._#0-9a-z]{1,50}$" ,true))	// 数字(0～9)、アルファベット(a～z/A～Z)、記号(", _, #, -, .")を使って1～50文字で型式なら
				throw new JsonCheckException("Invalid HostName:" +inHostName);										// エラー

			// The input is returned unchanged, with no normalization.
			return inHostName;
		}

		/// <summary>
		/// メッセージ種別 チェック
		/// </summary>
		/// <param name="inMessageType">入力メッセージ種別</param>
		public static void CheckMessageType(MessageTypeCode inMessageType)
		{
			// Only checks that the number is defined; nothing is returned.
			int		wMessageType	=(int)inMessageType;
			if(!Code.EnumMethod.IsDefined_Number<MessageTypeCode>(wMessageType))			// 数値が未定義なら
				throw new JsonCheckException("Invalid MessageType:" + wMessageType.ToString());
		}

		/// <summary>
		/// 主題 チェック
		/// </summary>
		/// <param name="inSubject">主題</param>
		public static string CheckSubject(string inSubject)
		{
			// Line breaks and tabs are removed before the emptiness test, and the shrunk text is
			// what gets returned.
			string	wSubject	=doShrinkMessage(inSubject);
			// A subject made only of whitespace, tabs or line breaks is empty after shrinking and
			// is rejected.
			if(wSubject.Length == 0)					throw new JsonCheckException("Subject is Empty");

			return wSubject;
		}

		/// <summary>
		/// メッセージ縮小化
		/// </summary>
		/// <param name="inMessage">メッセージ</param>
		private static string	doShrinkMessage(string inMessage)
		{
			// Removes CR, LF and tabs anywhere in the text and then trims the ends. For example, a
			// tab, Hi and a line break become Hi, and text split across two lines is joined with
			// no space.
			return inMessage.Replace(Environment.NewLine ,string.Empty)
							.Replace("\r" ,string.Empty)
							.Replace("\n" ,string.Empty)
							.Replace("\t" ,string.Empty)
							.Trim();
		}

		/// <summary>
		/// 本文 チェック
		/// </summary>
		/// <param name="inBody">本文</param>
		public static void CheckBody(string inBody)
		{
			// Applies the same emptiness rule as the subject but returns nothing, so the body is
			// stored as sent.
			if(doShrinkMessage(inBody).Length == 0)		throw new JsonCheckException("Body is Empty");
		}
		#endregion
		#region ◇カスタマイズメッセージ ルーチン(チェック ex) 

		//--------------------------------------------------------------------------------
		/// <summary>
		/// メッセージ文書ID チェック
		/// </summary>
		/// <param name="inMessageCD">入力メッセージ文書ID</param>
		/// <returns>メッセージ文書ID</returns>
		public static string CheckMessageCustomize_MessageCD(string inMessageCD)
		{
			string													wMessageCD;
			Code.Code_MessageCD.MessageCDTypeCode					wMessageCDType;

			// The checker returns both the normalized code and the kind of message it names.
			Code.Code_MessageCD.CheckResultCode	wResultCode	=Code.Code_MessageCD.Check(inMessageCD ,out wMessageCD ,out wMessageCDType);

			if(wResultCode != 0)						throw new JsonCheckException("Invalid MessageCD(" +wResultCode.ToString() +"):" +inMessageCD);	// 不正エラー

			// Only general and center message codes are accepted; any other kind falls through to
			// the exception.
			switch(wMessageCDType)	// 一般向け向け。ほかがあるならエラーとする
			{
			case Code.Code_MessageCD.MessageCDTypeCode.GeneralMessageCD	:		// 一般向けのメッセージ文書IDのみ許可
			case Code.Code_MessageCD.MessageCDTypeCode.CenterMessageCD	:		// AppOwnerが一般向けのメッセージ文書IDしか使用しないので、どっちもOKとしてしまう

					// The code must also exist in the message resources; a well-formed code with
					// no resource fails.
					if(Resource.MessageResource.GetMessageResource(wMessageCD) ==null)	// メッセージ文書IDの存在チェック
						throw new JsonCheckException("Invalid MessageCD(Not Found):" + inMessageCD);

					return wMessageCD;
			}

			// Message kinds other than general and center are rejected here.
			throw new JsonCheckException("Invalid MessageCD(Not Allowed MessageType):" + inMessageCD);
		}

		/// <summary>
		/// 件名 チェック
		/// </summary>
		/// <param name="inSubject">入力件名</param>
		/// <returns>件名</returns>
		public static string CheckMessageCustomize_Subject(string inSubject)
		{
			string										wSubject;
			// Any nonzero result from the subject checker fails, with the raw subject in the
			// message.
			Code.Code_Message_Subject.CheckResultCode		wResultCode	=Code.Code_Message_Subject.Check(inSubject ,out wSubject);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid Subject(" +wResultCode.ToString() +"):" +inSubject);		//件名不正エラー

			return wSubject;
		}

		/// <summary>
		/// 本文 チェック
		/// </summary>
		/// <param name="inBody">入力本文</param>
        /// <returns>本文</returns>
        public static string CheckMessageCustomize_Body(string inBody)
		{
			string								wBody;
			// Any nonzero result from the body checker fails, with the raw body in the message.
			Code.Code_Message_Body.CheckResultCode	wResultCode	=Code.Code_Message_Body.Check(inBody ,out wBody);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid Body(" +wResultCode.ToString() +"):" +inBody);			//本文不正エラー

			return wBody;
		}
		#endregion
		#region ●クレデンシャル情報 ルーチン(チェック ex)

		//--------------------------------------------------------------------------------
		/// <summary>
		/// AWS. 証明書ファイル名 チェック
		/// </summary>
		/// <param name="inCertificateName">入力証明書ファイル名</param>
		/// <returns>証明書ファイル名</returns>
		public static string CheckAWSCertificateName(string inCertificateName)
		{
			string								wCertificateName;
			// Any nonzero result from the certificate name checker fails; the normalized name is
			// returned.
			Code_AWSCer.CheckResultCode	wResultCode	=Code_AWSCer.Check(inCertificateName ,out wCertificateName);

			// This message includes the raw certificate name.
			if(wResultCode != 0)				throw new JsonCheckException("Invalid CertificateName(" +wResultCode.ToString() +"):" +inCertificateName);			// 不正エラー

			return wCertificateName;
		}

		/// <summary>
		/// AWS. アクセスキー チェック
		/// </summary>
		/// <param name="inAccessKey">入力アクセスキー</param>
		/// <returns>アクセスキー</returns>
		public static string CheckAWSAccessKey(string inAccessKey)
		{
			string								wAccessKey;
			Code_AWSAc.CheckResultCode	wResultCode	=Code_AWSAc.Check(inAccessKey ,out wAccessKey);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid AccessKey(" +wResultCode.ToString() +"):" +inAccessKey);					// 不正エラー

			return wAccessKey;
		}

		/// <summary>
		/// AWS. シークレットアクセスキー チェック
		/// </summary>
		/// <param name="inSecretAccessKey">入力シークレットアクセスキー</param>
		/// <returns>シークレットアクセスキー</returns>
		public static string CheckAWSSecretAccessKey(string inSecretAccessKey)
		{
			string							wSecretAccessKey;
			Code_AWSSAm.CheckResultCode ResultCode	=Code_AWSSAm.Check(inSecretAccessKey ,out wSecretAccessKey);

			// The message carries only the result code, not the secret access key.
			if(ResultCode != 0)				throw new JsonCheckException("Invalid SecretAccessKey(" +ResultCode.ToString() +")");			// 不正エラー

			return wSecretAccessKey;
		}

		/// <summary>
		/// AWS. 認証情報パスワード チェック
		/// </summary>
		/// <param name="inCredentialPassword">入力認証情報パスワード</param>
		/// <returns>認証情報パスワード</returns>
		public static string CheckAWSCredentialPassword(string inCredentialPassword)
		{
			string								wCredentialPassword;
			Code_AWSCre.CheckResultCode	wResultCode	=Code_AWSCre.Check(inCredentialPassword ,out wCredentialPassword);

			// The password is not included in the message, only the result code.
			if(wResultCode != 0)				throw new JsonCheckException("Invalid CredentialPassword(" +wResultCode.ToString() +")");	// 不正エラー
	
			return wCredentialPassword;
		}

		/// <summary>
		/// Azure. 表示名 チェック
		/// </summary>
		/// <param name="inDisplayName">入力表示名</param>
        /// <returns>表示名</returns>
        public static string CheckAzureDisplayName(string inDisplayName)
		{
			string								wDisplayName;
			Code.Code_AzureDisplayName.CheckResultCode	wResultCode	=Code.Code_AzureDisplayName.Check(inDisplayName ,out wDisplayName);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid DisplayName(" +wResultCode.ToString() +"):" +inDisplayName);			// 不正エラー

			return wDisplayName;
		}

		/// <summary>
		/// Azure. アプリケーションID チェック
		/// </summary>
		/// <param name="inApplicationID">入力アプリケーションID</param>
        /// <returns>アプリケーションID</returns>
        public static string CheckAzureApplicationID(string inApplicationID)
		{
			string								wApplicationID;
			Code.Code_AzureApplicationID.CheckResultCode	wResultCode	=Code.Code_AzureApplicationID.Check(inApplicationID ,out wApplicationID);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid ApplicationID(" +wResultCode.ToString() +"):" +inApplicationID);		// 不正エラー

			return wApplicationID;
		}

		/// <summary>
		/// Azure. ディレクトリ(テナント)ID チェック
		/// </summary>
		/// <param name="inDirectoryID">入力ディレクトリ(テナント)ID</param>
        /// <returns>ディレクトリ(テナント)ID</returns>
        public static string CheckAzureDirectoryID(string inDirectoryID)
		{
			string								wDirectoryID;
			Code.Code_AzureDirectoryID.CheckResultCode		wResultCode	=Code.Code_AzureDirectoryID.Check(inDirectoryID ,out wDirectoryID);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid DirectoryID(" +wResultCode.ToString() +"):" +inDirectoryID);			// 不正エラー

			return wDirectoryID;
		}

		/// <summary>
		/// Azure. クライアントシークレット チェック
		/// </summary>
		/// <param name="inClientSecret">入力クライアントシークレット</param>
        /// <returns>クライアントシークレット</returns>
        public static string CheckAzureClientSecret(string inClientSecret)
		{
			string								wClientSecret;
			Code.Code_AzureClientSecret.CheckResultCode	wResultCode	=Code.Code_AzureClientSecret.Check(inClientSecret ,out wClientSecret);

			// The message carries only the result code, not the client secret; the display name,
			// application ID and directory ID messages include their inputs.
			if(wResultCode != 0)				throw new JsonCheckException("Invalid ClientSecret(" +wResultCode.ToString() +")");			// 不正エラー

			return wClientSecret;
		}

		/// <summary>
		/// Azure. 認証情報パスワード チェック
		/// </summary>
		/// <param name="inCredentialPassword">入力認証情報パスワード</param>
        /// <returns>認証情報パスワード</returns>
        public static string CheckAzureCredentialPassword(string inCredentialPassword)
		{
			string								wCredentialPassword;
			Code.Code_AzureCredentialPassword.CheckResultCode	wResultCode	=Code.Code_AzureCredentialPassword.Check(inCredentialPassword ,out wCredentialPassword);

			if(wResultCode != 0)				throw new JsonCheckException("Invalid CredentialPassword(" +wResultCode.ToString() +")");							// 不正エラー

			return wCredentialPassword;
		}
		#endregion

		//============================================================================
		// まとめて処理ルーチン (チェック無し)
		//============================================================================

		/// <summary>
		/// 通知コード(送りっぱなし) チェック
		/// </summary>
		/// <param name="inNotificationCD">入力通知コード(送りっぱなし)</param>
		/// <returns>通知コード(送りっぱなし)</returns>
		public static string CheckNotificationCD_SendxxxEx(string inNotificationCD)
		{
			string								wNotificationCD;

			// Any nonzero result fails, but unlike most checks here the message omits the result
			// code.
			if(Code.Code_MessageCD_SendxxxEx.Check(inNotificationCD ,out wNotificationCD) != 0)	// 通知コード(送りっぱなし)コードチェックに失敗
				throw new JsonCheckException("Invalid NotificationCD:" + inNotificationCD);

			return wNotificationCD;
		}

		/// <summary>
		/// 監視(フック)名 チェック
		/// </summary>
		/// <param name="inHookName">入力監視(フック)名</param>
		/// <returns>監視(フック)名(出力用)</returns>
		public static string CheckHookName(string inHookName)
		{
			string												wHookName;

			// The hook name message also omits the result code and shows only the raw input.
			if(Code.Code_HookName.Check(inHookName ,out wHookName) != 0)						// 監視(フック)名チェックに失敗
				throw new JsonCheckException("Invalid HookName:" + inHookName);

			return wHookName;
		}

		/// <summary>
		/// 通知種別 チェック
		/// </summary>
		/// <param name="inNotificationType">入力 通知種別</param>
		/// <returns>通知種別</returns>
		public static NotificationTypeCode CheckNotificationType(NotificationTypeCode inNotificationType)
		{
			// The notification type must be a defined enum number; the input is then returned
			// unchanged.
			int		wNotificationType	=(int)inNotificationType;
			if(!Code.EnumMethod.IsDefined_Number<NotificationTypeCode>(wNotificationType))	// 数値が未定義なら
				throw new JsonCheckException("Invalid NotificationType:" + wNotificationType.ToString());

			return inNotificationType;
		}
		#endregion
	}
}
