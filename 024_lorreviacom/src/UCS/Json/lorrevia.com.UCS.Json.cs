/*
 * Defines the data contracts that carry primary-owner data as JSON, with each class converting to
 * and from JSON through DataContractJsonSerializer. JsonPrimaryOwner is built from database rows
 * (a TBLUniversalOwner and an optional TBLDepartment) and is listed in pages by JsonPrimaryOwners.
 * JsonPrimaryOwner_Insert and JsonPrimaryOwner_Update parse incoming JSON and then pass each field
 * through JsonCommon check methods in a fixed order, because later checks take the outputs of
 * earlier ones. The insert path also selects an INIBillingAttribute from the checked billing type
 * and hands both configuration objects back to the caller. JsonPrimaryOwner_Insert_Result and
 * JsonProfile are plain carriers built field by field.
 */
using lorrevia.com.BCL.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using System;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// JSONリクエスト(UCS.dll ⇒ UCSCGI) - 一次元オーナー情報
    /// </summary>
    [DataContract()]
    public class JsonPrimaryOwner : JsonBase
    {
        #region "static method"

        /// <summary>
        /// JSON文字列から「JsonPrimaryOwner」インスタンスを取得する (JSONリクエスト受信処理用)
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>「JsonPrimaryOwner」インスタンス</returns>
        public static JsonPrimaryOwner GetObject(string inJsonString)
        {
            // A fresh serializer is built on each call. A null inJsonString makes
            // Encoding.Unicode.GetBytes throw ArgumentNullException before any parsing starts.
            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner));
            // The string is encoded as UTF-16 little-endian bytes, which the JSON reader detects
            // on its own. A JSON member marked IsRequired that is missing makes ReadObject throw a
            // SerializationException.
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString)))
                return (JsonPrimaryOwner)ds.ReadObject(ms);
        }

        /// <summary>
        /// 「JsonPrimaryOwner」インスタンスからJSON文字列を取得する(JSONレスポンス送信処理用)
        /// </summary>
        /// <param name="inJsonPrimaryOwner">「JsonPrimaryOwner」インスタンス</param>
        /// <returns>JSON文字列</returns>
        public static string GetJsonString(JsonPrimaryOwner inJsonPrimaryOwner)
        {
            // The serializer writes UTF-8 into the memory stream. The StreamReader below reads it
            // back with its default UTF-8 decoding.
            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner));
            using (var ms = new MemoryStream())
            {
                ds.WriteObject(ms, inJsonPrimaryOwner);
                // Rewinds the stream after writing. Without this, ReadToEnd would start at the end
                // of the data and return an empty string.
                ms.Position = 0;
                return new StreamReader(ms).ReadToEnd();
            }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Parameterless constructor for callers that build an instance by hand.
        /// DataContractJsonSerializer creates instances without running any constructor or field
        /// initializer.
        /// </summary>
        public JsonPrimaryOwner() { }

        /// <summary>
        /// Copies one owner row into the contract. Billing type is translated from the database
        /// enum, department and end date are turned into empty strings when absent, and the "last
        /// month" values are looked up against one shared current time.
        /// </summary>
        public JsonPrimaryOwner(TBLUniversalOwner inTBLUniversalOwner, TBLDepartment inTBLDepartment)
            : base()
        {
            this.OwnerID = inTBLUniversalOwner.OwnerID;
            this.OwnerCD = inTBLUniversalOwner.OwnerCD;
            this.OwnerName = inTBLUniversalOwner.OwnerName;

            // Maps the database billing type onto this contract's own BillingTypeCode. For
            // example, a database value of SDE becomes Online.
            this.BillingType = JsonPrimaryOwner.GetJsonBillingType(inTBLUniversalOwner.BillingType);
            this.NoCharge = inTBLUniversalOwner.NoCharge;
            this.BillingCD = inTBLUniversalOwner.BillingCD;

            // When there is no department row the code uses an empty string rather than null.
            // EmitDefaultValue=false only drops nulls, so an empty DepartmentCD is still written
            // to the JSON.
            if (inTBLDepartment == null)
                this.DepartmentCD = string.Empty;
            else
                this.DepartmentCD = inTBLDepartment.DepartmentCD;

            this.OwnerAttributeCD = inTBLUniversalOwner.PrimaryOwnerAttributeCD;

            // Both dates are stored as strings taken from SaveLocalDate. StartDate_UTCDateTime and
            // EndDate_UTCDateTime parse them back when needed.
            this.StartDate = inTBLUniversalOwner.OwnerStartTime.SaveLocalDate;

            // An owner ending at UTCDateTime.MaxDateTime has no end date. It is sent as an empty
            // string, and EndDate_UTCDateTime turns that back into null.
            if (inTBLUniversalOwner.OwnerEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
                this.EndDate = string.Empty;
            else
                this.EndDate = inTBLUniversalOwner.OwnerEndTime.SaveLocalDate;

            this.CostPerson_Manager = new JsonCostPerson(inTBLUniversalOwner.CostPerson_Manager);
            this.CostPerson_Operator = new JsonCostPerson(inTBLUniversalOwner.CostPerson_Operator);
            this.CostPerson_UpdateTime_UTCDateTime = inTBLUniversalOwner.CostPerson_UpdateTime;

            // The current time is read once so that the cost-move and kicker-plan "last month"
            // lookups below use the same instant.
            var NowDateTime = UTCDateTime.NowDateTime;

            this.CostMove = new JsonCostMove(inTBLUniversalOwner.CostMove);
            // CostMove holds the row's current value, while CostMove_LastMonth holds the value
            // GetCurrentCostMove_LastMonth returns for NowDateTime. Each value is wrapped in its
            // own JsonCostMove.
            this.CostMove_LastMonth = new JsonCostMove(inTBLUniversalOwner.GetCurrentCostMove_LastMonth(NowDateTime));
            this.CostMove_UpdateTime_UTCDateTime = inTBLUniversalOwner.CostMove_UpdateTime;

            // Casts the row's kicker plan value directly onto the KickerPlanCode enum, with no
            // range check. Both properties are nullable, so a null is left out of the JSON.
            this.KickerPlan = (KickerPlanCode)inTBLUniversalOwner.KickerPlan;
            this.KickerPlan_LastMonth = (KickerPlanCode)inTBLUniversalOwner.GetCurrentKickerPlan_LastMonth(NowDateTime);
            this.KickerPlan_UpdateTime_UTCDateTime = inTBLUniversalOwner.KickerPlan_UpdateTime;
        }

        #endregion

        #region "Member variable"

        /// <summary>
        /// Lazy cache for StartDate_UTCDateTime; m_EndDate_UTCDateTime below plays the same role
        /// for EndDate_UTCDateTime. Deserialization skips initializers, but reference fields still
        /// start as null, so the lazy check works on parsed instances too.
        /// </summary>
        private UTCDateTime m_StartDate_UTCDateTime = null;
        private UTCDateTime m_EndDate_UTCDateTime = null;

        #endregion

        #region "Public Method"

        /// <summary>
        /// Translates the database billing enum into the JSON enum. Sales maps to Sales, SDE to
        /// Online and Internal to Internal.
        /// </summary>
        public static BillingTypeCode GetJsonBillingType(lorrevia.com.BCL.DB.BillingTypeCode inDBBillingType)
        {
            if (inDBBillingType == lorrevia.com.BCL.DB.BillingTypeCode.Sales)
                return BillingTypeCode.Sales;
            if (inDBBillingType == lorrevia.com.BCL.DB.BillingTypeCode.SDE)
                return BillingTypeCode.Online;
            if (inDBBillingType == lorrevia.com.BCL.DB.BillingTypeCode.Internal)
                return BillingTypeCode.Internal;

            // Every other database value, including any value added to that enum later, falls
            // through to Admin.
            return BillingTypeCode.Admin;
        }

        /// <summary>
        /// JSON文字列を取得する (JSONレスポンス送信処理用)
        /// </summary>
        /// <returns>JSON文字列</returns>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        #endregion

        #region "Public Property"

        /// <summary>
        /// オーナーのID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerID { get; set; }

        /// <summary>
        /// オーナーのコード
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerCD { get; set; }

        /// <summary>
        /// オーナーの名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerName { get; set; }

        /// <summary>
        /// オーナーの請求先種別
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public BillingTypeCode BillingType { get; set; }

        /// <summary>
        /// Derived from BillingType and never serialized. It is true only for Internal and Admin,
        /// and false for Sales and Online.
        /// </summary>
        [IgnoreDataMember]
        public bool RequredCostPersonInBillingType
        {
            get
            {
                if (this.BillingType == BillingTypeCode.Internal)
                    return true;
                if (this.BillingType == BillingTypeCode.Admin)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// EmitDefaultValue=true makes a false NoCharge appear in the JSON instead of being left
        /// out.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool NoCharge { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string BillingCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DepartmentCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerAttributeCD { get; set; }

        /// <summary>
        /// Date string in the form SaveLocalDate produces. It is required when parsing, so a
        /// request without it fails in ReadObject.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StartDate { get; set; }

        [IgnoreDataMember]
        public UTCDateTime StartDate_UTCDateTime
        {
            get
            {
                // The first read fixes the cached value, so later changes to StartDate are not
                // reflected. One particular literal maps to UTCDateTime.MinDateTime instead of
                // being parsed.
                if (m_StartDate_UTCDateTime == null)
                    if (StartDate == "19000101")
                        m_StartDate_UTCDateTime = UTCDateTime.MinDateTime;
                    else
                        m_StartDate_UTCDateTime = new UTCDateTime(this.StartDate, true);
                return m_StartDate_UTCDateTime;
            }
        }

        /// <summary>
        /// Optional end date. Null or empty means the owner has no end, as set in the row
        /// constructor.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string EndDate { get; set; }

        [IgnoreDataMember]
        public UTCDateTime EndDate_UTCDateTime
        {
            get
            {
                // Checked before the cache is consulted, so an empty EndDate always yields null
                // and leaves the cache untouched.
                if (String.IsNullOrEmpty(this.EndDate))
                    return null;
                if (m_EndDate_UTCDateTime == null)
                    m_EndDate_UTCDateTime = new UTCDateTime(this.EndDate, true);
                return m_EndDate_UTCDateTime;
            }
        }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostPerson CostPerson_Manager { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostPerson CostPerson_Operator { get; set; }

        /// <summary>
        /// On the wire each update time is a number. The matching _UTCDateTime property converts
        /// between this number and UTCDateTime through JsonBase.GetTimeNumber_Null and
        /// GetUTCDateTime_Null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Int64? CostPerson_UpdateTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime CostPerson_UpdateTime_UTCDateTime
        {
            // The setter stores only the converted number, and the getter rebuilds a new
            // UTCDateTime from it on each read.
            set
            {
                this.CostPerson_UpdateTime = JsonBase.GetTimeNumber_Null(value);
            }

            get
            {
                return JsonBase.GetUTCDateTime_Null(this.CostPerson_UpdateTime);
            }
        }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostMove CostMove { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostMove CostMove_LastMonth { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Int64? CostMove_UpdateTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime CostMove_UpdateTime_UTCDateTime
        {
            set
            {
                this.CostMove_UpdateTime = JsonBase.GetTimeNumber_Null(value);
            }

            get
            {
                return JsonBase.GetUTCDateTime_Null(this.CostMove_UpdateTime);
            }
        }

        /// <summary>
        /// KickerPlan and KickerPlan_LastMonth follow the same current-value and last-month pairing
        /// as CostMove and CostMove_LastMonth.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public KickerPlanCode? KickerPlan { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public KickerPlanCode? KickerPlan_LastMonth { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Int64? KickerPlan_UpdateTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime KickerPlan_UpdateTime_UTCDateTime
        {
            set
            {
                this.KickerPlan_UpdateTime = JsonBase.GetTimeNumber_Null(value);
            }

            get
            {
                return JsonBase.GetUTCDateTime_Null(this.KickerPlan_UpdateTime);
            }
        }

        #endregion
    }

    /// <summary>
    /// JSONリクエスト(UCS.dll ⇒ UCSCGI) - 一次元オーナー一覧
    /// </summary>
    [DataContract()]
    public class JsonPrimaryOwners : JsonBase
    {
        #region "static method"

        /// <summary>
        /// JSON文字列から「JsonPrimaryOwners」インスタンスを取得する (JSONリクエスト受信処理用)
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>「JsonPrimaryOwners」インスタンス</returns>
        public static JsonPrimaryOwners GetObject(string inJsonString)
        {
            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwners));
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString)))
                return (JsonPrimaryOwners)ds.ReadObject(ms);
        }

        /// <summary>
        /// 「JsonPrimaryOwners」インスタンスからJSON文字列を取得する(JSONレスポンス送信処理用)
        /// </summary>
        /// <param name="inJsonPrimaryOwners">「JsonPrimaryOwners」インスタンス</param>
        /// <returns>JSON文字列</returns>
        public static string GetJsonString(JsonPrimaryOwners inJsonPrimaryOwners)
        {
            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwners));
            using (var ms = new MemoryStream())
            {
                ds.WriteObject(ms, inJsonPrimaryOwners);
                ms.Position = 0;
                return new StreamReader(ms).ReadToEnd();
            }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Container for a page of owners. hasNext tells the receiver whether more entries follow.
        /// </summary>
        public JsonPrimaryOwners() { }

        #endregion

        #region "Public Method"

        /// <summary>
        /// JSON文字列を取得する (JSONレスポンス送信処理用)
        /// </summary>
        /// <returns>JSON文字列</returns>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        #endregion

        #region "Public Property"

        /// <summary>
        /// 一次元オーナー一覧
        /// </summary>
        [DataMember()]
        public JsonPrimaryOwner[] PrimaryOwners { get; set; }

        /// <summary>
        /// A plain DataMember keeps default values, so a false hasNext and a null PrimaryOwners
        /// array are both written out.
        /// </summary>
        [DataMember()]
        public Boolean hasNext { get; set; }

        #endregion
    }

    /// <summary>
    /// JSONリクエスト(UCS.dll ⇒ UCSCGI) - 一次元オーナー情報登録
    /// </summary>
    [DataContract()]
    public class JsonPrimaryOwner_Insert : JsonBase
    {
        #region "static method"

        /// <summary>
        /// JSON文字列から「JsonPrimaryOwner_Insert」インスタンスを取得する (JSONリクエスト受信処理用)
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>「JsonPrimaryOwner_Insert」インスタンス</returns>
        public static JsonPrimaryOwner_Insert GetObject(
            string inJsonString
        , out INICentralValues outINICentralValues
        , out INIBillingAttribute outINIBillingAttribute
        )
        {
            // Loaded before parsing and returned through the out parameter. The caller then reuses
            // the same configuration the checks below were made with.
            outINICentralValues = INICentralValues.GetInstance();

            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Insert));
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString)))
            {
                // The constructor defaults (attribute code, start date, generated password) do not
                // apply here, because the serializer builds the object without running a
                // constructor.
                JsonPrimaryOwner_Insert JsonPrimaryOwner_Insert = (JsonPrimaryOwner_Insert)ds.ReadObject(ms);

                JsonPrimaryOwner_Insert.OwnerName = JsonCommon.CheckOwnerName(JsonPrimaryOwner_Insert.OwnerName);
                // BillingType is checked first, since the NoCharge, billing code, department,
                // owner code, cost-person and cost-move checks all take the checked billing type
                // as input.
                JsonPrimaryOwner_Insert.BillingType = JsonCommon.CheckBillingType(outINICentralValues, JsonPrimaryOwner_Insert.BillingType);
                // NoCharge is settled next, because the billing attribute's start-date rules, the
                // billing code check and the owner-code prefix choice all depend on it.
                JsonPrimaryOwner_Insert.NoCharge = JsonCommon.CheckNoCharge(JsonPrimaryOwner_Insert.BillingType, JsonPrimaryOwner_Insert.NoCharge);

                // Picks the billing attribute set for the checked billing type. For example,
                // Online selects Owner_BillingAttribute_Online. The result is also returned to the
                // caller.
                outINIBillingAttribute = GetINIBillingAttribute(outINICentralValues, JsonPrimaryOwner_Insert.BillingType);

                // StartTime is the parsed form of StartDate and depends on the configuration, the
                // selected attribute and NoCharge. It must be set before EndTime is computed
                // below.
                JsonPrimaryOwner_Insert.StartTime = JsonCommon.CheckStartDate(outINICentralValues, outINIBillingAttribute, JsonPrimaryOwner_Insert.NoCharge, JsonPrimaryOwner_Insert.StartDate);

                // BillingCD is checked against the billing type and NoCharge. DepartmentCD is
                // checked against the billing type and the department-control setting.
                JsonPrimaryOwner_Insert.BillingCD = JsonCommon.CheckBillingCD(JsonPrimaryOwner_Insert.BillingType, JsonPrimaryOwner_Insert.NoCharge, JsonPrimaryOwner_Insert.BillingCD);
                JsonPrimaryOwner_Insert.DepartmentCD = JsonCommon.CheckDepartmentCD(outINICentralValues.Use_App_DepartmentControl, JsonPrimaryOwner_Insert.BillingType, JsonPrimaryOwner_Insert.DepartmentCD);
                JsonPrimaryOwner_Insert.OwnerAttributeCD = JsonCommon.CheckOwnerAttributeCD(JsonPrimaryOwner_Insert.OwnerAttributeCD);
                JsonPrimaryOwner_Insert.WebGateRouteCD = JsonCommon.CheckWebGateRouteCD(JsonPrimaryOwner_Insert.WebGateRouteCD);

                // The owner code check gets the auto-code settings and both prefixes of the
                // selected attribute. NoCharge is passed too, presumably so it can choose between
                // the regular prefix and AutoCD_Prefix_Trial.
                JsonPrimaryOwner_Insert.OwnerCD = JsonCommon.CheckOwnerCD_Insert(JsonPrimaryOwner_Insert.OwnerCD
                                                                           , JsonPrimaryOwner_Insert.BillingType
                                                                           , JsonPrimaryOwner_Insert.NoCharge
                                                                           , outINIBillingAttribute.AllowAutoCD
                                                                           , outINIBillingAttribute.AutoCD_Prefix
                                                                           , outINIBillingAttribute.AutoCD_Prefix_Trial
                                                                           );

                // Defaults to an open-ended owner. Only a NoCharge owner whose attribute has a
                // TrialDays value other than -1 gets a finite end.
                JsonPrimaryOwner_Insert.EndTime = UTCDateTime.MaxDateTime;

                if (JsonPrimaryOwner_Insert.NoCharge)
                    if (outINIBillingAttribute.TrialDays != -1)
                    {
                        // The end is placed TrialDays + 1 days after StartTime. For example, with
                        // TrialDays = 30 and a start at midnight of day D, EndTime becomes
                        // midnight of day D + 31.
                        JsonPrimaryOwner_Insert.EndTime = new UTCDateTime(JsonPrimaryOwner_Insert.StartTime.DateTime.AddDays(outINIBillingAttribute.TrialDays + 1));
                        // Called on the EndTime instance itself, and its return value is not kept.
                        JsonPrimaryOwner_Insert.EndTime.AddMilliseconds(-1);
                    }

                // The user fields describe the first user created with the owner. Each is passed
                // through its own JsonCommon check.
                JsonPrimaryOwner_Insert.UserCD = JsonCommon.CheckUserCD(JsonPrimaryOwner_Insert.UserCD);
                JsonPrimaryOwner_Insert.UserName = JsonCommon.CheckUserName(JsonPrimaryOwner_Insert.UserName);
                // The mail address check and the API permission check below are both made for the
                // EnterpriseAdmin role.
                JsonPrimaryOwner_Insert.UserMailAddr = JsonCommon.CheckMailAddr(UserRoleTypeCode.EnterpriseAdmin, JsonPrimaryOwner_Insert.UserMailAddr);
                JsonPrimaryOwner_Insert.UserRemarks = JsonCommon.CheckUserRemarks(JsonPrimaryOwner_Insert.UserRemarks);
                JsonPrimaryOwner_Insert.UserAllowAPI = JsonCommon.CheckAllowAPI(JsonPrimaryOwner_Insert.UserAllowAPI, UserRoleTypeCode.EnterpriseAdmin);
                JsonPrimaryOwner_Insert.UserPassword = JsonCommon.CheckUserPassword(JsonPrimaryOwner_Insert.UserPassword);

                // Manager and operator are checked one after the other with the same settings and
                // billing type. The return value is not used, and the objects are not replaced.
                JsonCommon.CheckCostPerson(outINICentralValues.Owner_AllowCostPerson, outINICentralValues.Owner_CostPerson_MailAddrPattern, JsonPrimaryOwner_Insert.BillingType, JsonPrimaryOwner_Insert.CostPerson_Manager);
                JsonCommon.CheckCostPerson(outINICentralValues.Owner_AllowCostPerson, outINICentralValues.Owner_CostPerson_MailAddrPattern, JsonPrimaryOwner_Insert.BillingType, JsonPrimaryOwner_Insert.CostPerson_Operator);

                // The cost move check receives the allow flag, the billing type and NoCharge. Like
                // the cost-person checks, its result is not assigned back.
                JsonCommon.CheckCostMove(outINICentralValues.Owner_AllowCostMove, JsonPrimaryOwner_Insert.BillingType, JsonPrimaryOwner_Insert.NoCharge, JsonPrimaryOwner_Insert.CostMove);

                return JsonPrimaryOwner_Insert;
            }
        }

        /// <summary>
        /// Chooses the INI billing attribute set for a JSON billing type. Online, Sales and
        /// Internal each have their own set.
        /// </summary>
        internal static INIBillingAttribute GetINIBillingAttribute(
            INICentralValues inINICentralValues
          , BillingTypeCode inBillingType
          )
        {
            if (inBillingType == BillingTypeCode.Online)
                return inINICentralValues.Owner_BillingAttribute_Online;

            if (inBillingType == BillingTypeCode.Sales)
                return inINICentralValues.Owner_BillingAttribute_Sales;

            if (inBillingType == BillingTypeCode.Internal)
                return inINICentralValues.Owner_BillingAttribute_Internal;

            // Admin and any other value fall through to the Admin attribute set.
            return inINICentralValues.Owner_BillingAttribute_Admin;
        }

        /// <summary>
        /// 「JsonPrimaryOwner_Insert」インスタンスからJSON文字列を取得する(JSONレスポンス送信処理用)
        /// </summary>
        /// <param name="inJsonPrimaryOwner_Post">「JsonPrimaryOwner_Insert」インスタンス</param>
        /// <returns>JSON文字列</returns>
        public static string GetJsonString(JsonPrimaryOwner_Insert inJsonPrimaryOwner_Post)
        {
            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Insert));
            using (var ms = new MemoryStream())
            {
                ds.WriteObject(ms, inJsonPrimaryOwner_Post);
                ms.Position = 0;
                return new StreamReader(ms).ReadToEnd();
            }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Defaults for instances created with new. These lines do not run when GetObject parses
        /// JSON.
        /// </summary>
        public JsonPrimaryOwner_Insert()
            : base()
        {
            this.OwnerAttributeCD = Code_OwnerAttributeCD.Default_OwnerAttributeCD;
            this.StartDate = "19700101";
            // Each new instance gets a freshly generated password, which the JSON can overwrite
            // only on parsed instances.
            this.UserPassword = GenerateMethod.GeneratePassword();
        }

        #endregion

        #region "Public Method"

        /// <summary>
        /// JSON文字列を取得する (JSONレスポンス送信処理用)
        /// </summary>
        /// <returns>JSON文字列</returns>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        #endregion

        #region "Public Property"

        /// <summary>
        /// オーナーのコード
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerCD { get; set; }

        /// <summary>
        /// オーナーの名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerName { get; set; }

        /// <summary>
        /// オーナーの請求先種別
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public BillingTypeCode BillingType { get; set; }

        /// <summary>
        /// NoCharge is required and, with EmitDefaultValue=true, always written, even when false.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool NoCharge { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string BillingCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DepartmentCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerAttributeCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string WebGateRouteCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StartDate { get; set; }

        /// <summary>
        /// Set only inside GetObject from the checked StartDate and never serialized, so it stays
        /// null on instances built any other way.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime StartTime { get; private set; }

        /// <summary>
        /// Either MaxDateTime or a trial end derived from StartTime and TrialDays. It is set only
        /// by GetObject.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime EndTime { get; private set; }

        /// <summary>
        /// ユーザーのコード
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string UserCD { get; set; }

        /// <summary>
        /// ユーザーの名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string UserName { get; set; }

        /// <summary>
        /// ユーザーのメールアドレス
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string UserMailAddr { get; set; }

        /// <summary>
        /// ユーザー：有効無効
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool UserEnable { get; set; }

        /// <summary>
        /// ユーザーの備考
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string UserRemarks { get; set; }

        /// <summary>
        /// Web画面のログインを許可する
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool UserAllowWebLogin { get; set; }

        /// <summary>
        /// Web-API実行を許可する
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool UserAllowAPI { get; set; }

        /// <summary>
        /// センター通知を受信する
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool UserReceiveCenterNotification { get; set; }

        /// <summary>
        /// ユーザーのパスワード
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string UserPassword { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostPerson CostPerson_Manager { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostPerson CostPerson_Operator { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostMove CostMove { get; set; }

        #endregion
    }

    /// <summary>
    /// Reply to an owner insert, carrying the new owner's ID and code with its shared-order type
    /// and shared code.
    /// </summary>
    [DataContract()]
    public class JsonPrimaryOwner_Insert_Result : JsonBase
    {
        #region "static method"

        /// <summary>
        /// JSON文字列から「JsonPrimaryOwner_Insert_Result」インスタンスを取得する (JSONリクエスト受信処理用)
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>「JsonPrimaryOwner_Insert_Result」インスタンス</returns>
        public static JsonPrimaryOwner_Insert_Result GetObject(string inJsonString)
        {
            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Insert_Result));
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString)))
                return (JsonPrimaryOwner_Insert_Result)ds.ReadObject(ms);
        }

        /// <summary>
        /// 「JsonPrimaryOwner_Insert_Result」インスタンスからJSON文字列を取得する(JSONレスポンス送信処理用)
        /// </summary>
        /// <param name="inJsonPrimaryOwner_Post">「JsonPrimaryOwner_Insert_Result」インスタンス</param>
        /// <returns>JSON文字列</returns>
        public static string GetJsonString(JsonPrimaryOwner_Insert_Result inJsonPrimaryOwner_Post)
        {
            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Insert_Result));
            using (var ms = new MemoryStream())
            {
                ds.WriteObject(ms, inJsonPrimaryOwner_Post);
                ms.Position = 0;
                return new StreamReader(ms).ReadToEnd();
            }
        }

        #endregion

        #region "Constructor"

        public JsonPrimaryOwner_Insert_Result()
            : base()
        {
        }

        #endregion

        #region "Public Method"

        /// <summary>
        /// JSON文字列を取得する (JSONレスポンス送信処理用)
        /// </summary>
        /// <returns>JSON文字列</returns>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        #endregion

        #region "Public Property"

        [DataMember()]
        public string OwnerID { get; set; }

        [DataMember()]
        public string OwnerCD { get; set; }

        [DataMember()]
        public SharedOrderTypeCode SharedOrderType { get; set; }

        [DataMember()]
        public string SharedCD { get; set; }

        #endregion
    }

    /// <summary>
    /// JSONリクエスト(UCS.dll ⇒ UCSCGI) - 一次元オーナー情報更新
    /// </summary>
    [DataContract()]
    public class JsonPrimaryOwner_Update : JsonBase
    {
        #region "static method"

        /// <summary>
        /// JSON文字列から「JsonPrimaryOwner_Update」インスタンスを取得する (JSONリクエスト受信処理用)
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>「JsonPrimaryOwner_Update」インスタンス</returns>
        public static JsonPrimaryOwner_Update GetObject(string inJsonString)
        {
            // Reads the configuration through INIInstance, and unlike the insert path does not
            // return it to the caller.
            INICentralValues INICentralValues = INICentralValues.INIInstance;

            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Update));
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString)))
            {
                // As with insert, the serializer builds this object without the constructor. Any
                // missing member marked IsRequired makes ReadObject throw.
                JsonPrimaryOwner_Update JsonPrimaryOwner_Update = (JsonPrimaryOwner_Update)ds.ReadObject(ms);

                // Runs the same checks as insert in the same order, with BillingType before
                // NoCharge and both before BillingCD and DepartmentCD. There are no date,
                // owner-code or user checks, because this contract has no such fields.
                JsonPrimaryOwner_Update.OwnerName = JsonCommon.CheckOwnerName(JsonPrimaryOwner_Update.OwnerName);
                JsonPrimaryOwner_Update.BillingType = JsonCommon.CheckBillingType(INICentralValues, JsonPrimaryOwner_Update.BillingType);
                JsonPrimaryOwner_Update.NoCharge = JsonCommon.CheckNoCharge(JsonPrimaryOwner_Update.BillingType, JsonPrimaryOwner_Update.NoCharge);
                JsonPrimaryOwner_Update.BillingCD = JsonCommon.CheckBillingCD(JsonPrimaryOwner_Update.BillingType, JsonPrimaryOwner_Update.NoCharge, JsonPrimaryOwner_Update.BillingCD);
                JsonPrimaryOwner_Update.DepartmentCD = JsonCommon.CheckDepartmentCD(INICentralValues.Use_App_DepartmentControl, JsonPrimaryOwner_Update.BillingType, JsonPrimaryOwner_Update.DepartmentCD);
                JsonPrimaryOwner_Update.OwnerAttributeCD = JsonCommon.CheckOwnerAttributeCD(JsonPrimaryOwner_Update.OwnerAttributeCD);

                // Both cost-person objects and the cost move are checked, but the results are not
                // assigned back, as in the insert path.
                JsonCommon.CheckCostPerson(INICentralValues.Owner_AllowCostPerson, INICentralValues.Owner_CostPerson_MailAddrPattern, JsonPrimaryOwner_Update.BillingType, JsonPrimaryOwner_Update.CostPerson_Manager);
                JsonCommon.CheckCostPerson(INICentralValues.Owner_AllowCostPerson, INICentralValues.Owner_CostPerson_MailAddrPattern, JsonPrimaryOwner_Update.BillingType, JsonPrimaryOwner_Update.CostPerson_Operator);

                JsonCommon.CheckCostMove(INICentralValues.Owner_AllowCostMove, JsonPrimaryOwner_Update.BillingType, JsonPrimaryOwner_Update.NoCharge, JsonPrimaryOwner_Update.CostMove);

                return JsonPrimaryOwner_Update;
            }
        }

        /// <summary>
        /// 「JsonPrimaryOwner_Update」インスタンスからJSON文字列を取得する(JSONレスポンス送信処理用)
        /// </summary>
        /// <param name="inJsonPrimaryOwner_Post">「JsonPrimaryOwner_Update」インスタンス</param>
        /// <returns>JSON文字列</returns>
        public static string GetJsonString(JsonPrimaryOwner_Update inJsonPrimaryOwner_Post)
        {
            var ds = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Update));
            using (var ms = new MemoryStream())
            {
                ds.WriteObject(ms, inJsonPrimaryOwner_Post);
                ms.Position = 0;
                return new StreamReader(ms).ReadToEnd();
            }
        }

        #endregion

        #region "Constructor"

        public JsonPrimaryOwner_Update()
            : base()
        {
        }

        #endregion

        #region "Public Method"

        /// <summary>
        /// JSON文字列を取得する (JSONレスポンス送信処理用)
        /// </summary>
        /// <returns>JSON文字列</returns>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        #endregion

        #region "Public Property"

        /// <summary>
        /// オーナーの名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerName { get; set; }

        /// <summary>
        /// オーナーの請求先種別
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public BillingTypeCode BillingType { get; set; }

        /// <summary>
        /// In this contract BillingType and NoCharge are both written even when they hold their
        /// default values.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool NoCharge { get; set; }

        /// <summary>
        /// BillingCD, DepartmentCD and OwnerAttributeCD are required when parsing an update, unlike
        /// BillingCD and DepartmentCD on insert.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string BillingCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string DepartmentCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string OwnerAttributeCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostPerson CostPerson_Manager { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostPerson CostPerson_Operator { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonCostMove CostMove { get; set; }

        #endregion
    }

    /// <summary>
    /// JSONリクエスト(UCS.dll ⇒ UCSCGI) - 自分のプロフィール
    /// </summary>
    [DataContract()]
    public class JsonProfile : JsonBase
    {
        #region "static method"

        /// <summary>
        /// JSON文字列から「JsonProfile」インスタンスを取得する (JSONリクエスト受信処理用)
        /// </summary>
        /// <param name="inJsonString">JSON文字列</param>
        /// <returns>「JsonProfile」インスタンス</returns>
        public static JsonProfile GetObject(string inJsonString)
        {
            var ds = new DataContractJsonSerializer(typeof(JsonProfile));
            using (var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString)))
                return (JsonProfile)ds.ReadObject(ms);
        }

        /// <summary>
        /// 「JsonProfile」インスタンスからJSON文字列を取得する(JSONレスポンス送信処理用)
        /// </summary>
        /// <param name="inJsonProfile">「JsonProfile」インスタンス</param>
        /// <returns>JSON文字列</returns>
        public static string GetJsonString(JsonProfile inJsonProfile)
        {
            var ds = new DataContractJsonSerializer(typeof(JsonProfile));
            using (var ms = new MemoryStream())
            {
                ds.WriteObject(ms, inJsonProfile);
                ms.Position = 0;
                return new StreamReader(ms).ReadToEnd();
            }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// Used when an instance is built by hand. Parsing does not call it.
        /// </summary>
        public JsonProfile() { }

        /// <summary>
        /// Combines the owner's ID, code and name with the user's ID, code, name and mail address
        /// into one contract. Neither argument is checked for null.
        /// </summary>
        public JsonProfile(TBLUniversalOwner inTBLUniversalOwner, TBLUser inTBLUser)
            : base()
        {
            this.OwnerID = inTBLUniversalOwner.OwnerID;
            this.OwnerCD = inTBLUniversalOwner.OwnerCD;
            this.OwnerName = inTBLUniversalOwner.OwnerName;

            this.UserID = inTBLUser.UserID;
            this.UserCD = inTBLUser.UserCD;
            this.UserName = inTBLUser.UserName;
            this.MailAddr = inTBLUser.MailAddr;
        }

        #endregion

        #region "Public Method"

        /// <summary>
        /// JSON文字列を取得する (JSONレスポンス送信処理用)
        /// </summary>
        /// <returns>JSON文字列</returns>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        #endregion

        #region "Public Property"

        [DataMember()]
        public string OwnerID { get; set; }

        [DataMember()]
        public string OwnerCD { get; set; }

        [DataMember()]
        public string OwnerName { get; set; }

        [DataMember()]
        public string UserID { get; set; }

        [DataMember()]
        public string UserCD { get; set; }

        [DataMember()]
        public string UserName { get; set; }

        [DataMember()]
        public string MailAddr { get; set; }

        #endregion
    }
}
