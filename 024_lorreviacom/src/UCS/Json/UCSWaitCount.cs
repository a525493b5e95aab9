/*
 * Defines JSON data-contract types for user accounts, user lists, created-user results,
 * phone-number state, password resets, node and owner watch settings, and a stored INI record.
 * Each type pairs a static GetObject, which parses a JSON string, with static and instance
 * GetJsonString methods that write it back. All types except JsonINIStore do this with
 * DataContractJsonSerializer over a MemoryStream. The insert, update, reset-password and
 * watch-update types validate and replace fields inside GetObject, mostly through JsonCommon
 * checks, so callers receive checked objects. The order of those checks matters, because later
 * checks read values already settled by earlier ones. JsonUser and JsonPhoneNumber are built from
 * TBLUser rows by translating the database enums into the JSON-side enums.
 */
using System.IO;
using System.Text;
using lorrevia.com.BCL.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Output view of one user's account. Every property carries DataMember, so each one is written
    /// to the JSON.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonUser : JsonBase
    {
        /// <summary>
        /// Parses with no field checks, unlike the insert and update types. The string is turned
        /// into UTF-16 little-endian bytes, an encoding the JSON reader detects on its own.
        /// Malformed JSON makes ReadObject throw.
        /// </summary>
        public static JsonUser GetObject(string inJsonString)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            return (JsonUser)ser.ReadObject(stream);
        }
        public static string GetJsonString(JsonUser inJsonUser)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonUser);
            // Rewinding is required because WriteObject leaves the position at the end of the
            // stream. Without it, ReadToEnd would return an empty string.
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        public JsonUser()
        {
        }
        /// <summary>
        /// Copies a database user row into the JSON shape. inAllowOwnerCDs is stored as given, so
        /// the caller decides which owner codes are listed, and a null array stays null.
        /// </summary>
        public JsonUser(TBLUser inTBLUser, string[] inAllowOwnerCDs)
        {
            UserID = inTBLUser.UserID;
            UserCD = inTBLUser.UserCD;
            UserName = inTBLUser.UserName;
            MailAddr = inTBLUser.MailAddr;
            // The role is translated member by member from the database enum to the JSON-side enum
            // of the same names. A database role outside these seven throws UserException with the
            // user's code appended, so the conversion fails instead of emitting a default role.
            if (inTBLUser.UserRoleType == lorrevia.com.BCL.DB.UserRoleTypeCode.FullController) UserRoleType = UserRoleTypeCode.FullController;
            else if (inTBLUser.UserRoleType == lorrevia.com.BCL.DB.UserRoleTypeCode.Controller) UserRoleType = UserRoleTypeCode.Controller;
            else if (inTBLUser.UserRoleType == lorrevia.com.BCL.DB.UserRoleTypeCode.Sales) UserRoleType = UserRoleTypeCode.Sales;
            else if (inTBLUser.UserRoleType == lorrevia.com.BCL.DB.UserRoleTypeCode.EnterpriseAdmin) UserRoleType = UserRoleTypeCode.EnterpriseAdmin;
            else if (inTBLUser.UserRoleType == lorrevia.com.BCL.DB.UserRoleTypeCode.NodeAdmin) UserRoleType = UserRoleTypeCode.NodeAdmin;
            else if (inTBLUser.UserRoleType == lorrevia.com.BCL.DB.UserRoleTypeCode.ServiceAdmin) UserRoleType = UserRoleTypeCode.ServiceAdmin;
            else if (inTBLUser.UserRoleType == lorrevia.com.BCL.DB.UserRoleTypeCode.User) UserRoleType = UserRoleTypeCode.User;
            else throw (new UserException("Role Not Support:" + inTBLUser.UserCD));

            Enable = inTBLUser.Enable;
            // The row's Remarks column is exposed under the name UserRemarks.
            UserRemarks = inTBLUser.Remarks;
            LoginLockout = inTBLUser.LoginLockout;
            AllowWebLogin = inTBLUser.AllowWebLogin;
            AllowAPI = inTBLUser.AllowAPI;
            AllowDTSUpload = inTBLUser.AllowDTSUpload;
            AllowDTSDownload = inTBLUser.AllowDTSDownload;
            UseTwoFactorAuth = inTBLUser.UseTwoFactorAuth;
            ForceTwoFactorAuth = inTBLUser.ForceTwoFactorAuth;
            AllowViewBillingInfo = inTBLUser.AllowViewBillingInfo;
            ReceiveCenterNotification = inTBLUser.ReceiveCenterNotification;
            ReceiveMailNotification = inTBLUser.ReceiveMailNotification;
            AllowOwnerCDs = inAllowOwnerCDs;
        }

        /// <summary>
        /// Delegates to the static overload, so the instance and static paths produce identical
        /// text.
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserCD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserName { get; set; }

        /// <summary>
        /// This is the JSON-side UserRoleTypeCode, not the BCL.DB enum that the constructor reads
        /// from.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public UserRoleTypeCode UserRoleType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string MailAddr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool Enable { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool LoginLockout { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserRemarks { get; set; }

        /// <summary>
        /// Owner codes come from the constructor argument, not from the TBLUser row.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string[] AllowOwnerCDs { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowWebLogin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowAPI { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowDTSUpload { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowDTSDownload { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool UseTwoFactorAuth { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool ForceTwoFactorAuth { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowViewBillingInfo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool ReceiveCenterNotification { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool ReceiveMailNotification { get; set; }
    }

    /// <summary>
    /// Wraps a set of users so they are written as one JSON object holding a Users array. A missing
    /// Users member deserializes to null, not to an empty array.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonUsers : JsonBase
    {
        public static JsonUsers GetObject(string inJsonString)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUsers));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            return (JsonUsers)ser.ReadObject(stream);
        }
        /// <summary>
        /// Serializes the whole array in one call, and each element is written with the JsonUser
        /// contract.
        /// </summary>
        public static string GetJsonString(JsonUsers inJsonUsers)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUsers));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonUsers);
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        public JsonUsers()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public JsonUser[] Users { get; set; }
    }

    /// <summary>
    /// Body of a create-user request. Several flags are bool? so that an omitted value reaches the
    /// JsonCommon checks as null rather than as false.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonUser_Insert : JsonBase
    {
        /// <summary>
        /// Deserializes first, then replaces each checked field with the value its check returns.
        /// Any failing check throws and no object is returned. inAllowAutoCD affects only the
        /// AllowOwnerCDs check.
        /// </summary>
        public static JsonUser_Insert GetObject(string inJsonString, bool inAllowAutoCD)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser_Insert));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            JsonUser_Insert inJsonObject = (JsonUser_Insert)ser.ReadObject(stream);

            inJsonObject.UserCD = JsonCommon.CheckUserCD(inJsonObject.UserCD);
            inJsonObject.UserName = JsonCommon.CheckUserName(inJsonObject.UserName);
            // The role is checked first because the mail, owner-code, API and billing checks below
            // take the checked role as input. Moving this line later would feed them an unchecked
            // role.
            inJsonObject.UserRoleType = JsonCommon.CheckUserRoleType(inJsonObject.UserRoleType);
            // Creating an EnterpriseAdmin through this request is refused even after the role
            // passes its general check. The update path has no such rejection.
            if (inJsonObject.UserRoleType == UserRoleTypeCode.EnterpriseAdmin) throw new JsonCheckException("Invalid UserRoleType(Not Allowed EnterpriseAdmin)");
            inJsonObject.MailAddr = JsonCommon.CheckMailAddr(inJsonObject.UserRoleType, inJsonObject.MailAddr);
            inJsonObject.UserRemarks = JsonCommon.CheckUserRemarks(inJsonObject.UserRemarks);
            inJsonObject.AllowOwnerCDs = JsonCommon.CheckAllowOwnerCDs(inJsonObject.AllowOwnerCDs, inJsonObject.UserRoleType, inAllowAutoCD);
            // AllowAPI must be settled before the two DTS checks, which receive the checked
            // AllowAPI together with the requested flag.
            inJsonObject.AllowAPI = JsonCommon.CheckAllowAPI(inJsonObject.AllowAPI, inJsonObject.UserRoleType);
            inJsonObject.AllowDTSUpload = JsonCommon.CheckAllowDTSUpload(inJsonObject.AllowAPI, inJsonObject.AllowDTSUpload);
            inJsonObject.AllowDTSDownload = JsonCommon.CheckAllowDTSDownload(inJsonObject.AllowAPI, inJsonObject.AllowDTSDownload);
            // ForceTwoFactorAuth is checked against AllowWebLogin, which is not itself checked.
            // Enable, AllowWebLogin and ReceiveCenterNotification pass through as sent, and they
            // stay false when absent from the JSON.
            inJsonObject.ForceTwoFactorAuth = JsonCommon.CheckForceTwoFactorAuth(inJsonObject.AllowWebLogin, inJsonObject.ForceTwoFactorAuth);
            inJsonObject.AllowViewBillingInfo = JsonCommon.CheckAllowViewBillingInfo(inJsonObject.AllowViewBillingInfo, inJsonObject.UserRoleType);
            // The serializer does not run the constructor. So when the JSON has no UserPassword,
            // this check receives null rather than a generated password.
            inJsonObject.UserPassword = JsonCommon.CheckUserPassword(inJsonObject.UserPassword);
            // An omitted ReceiveMailNotification becomes false, so after GetObject returns,
            // HasValue is true for this member.
            if (!inJsonObject.ReceiveMailNotification.HasValue)
                inJsonObject.ReceiveMailNotification = false;

            return inJsonObject;
        }
        public static string GetJsonString(JsonUser_Insert inJsonUser_Insert)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser_Insert));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonUser_Insert);
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        /// <summary>
        /// Objects created with new start with a generated password, so a request serialized
        /// without setting one still carries a password. Objects produced by GetObject do not get
        /// this value.
        /// </summary>
        public JsonUser_Insert()
        {
            UserPassword = GenerateMethod.GeneratePassword();
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);        
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserCD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public UserRoleTypeCode UserRoleType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string MailAddr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool Enable { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserRemarks { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string[] AllowOwnerCDs { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowWebLogin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowAPI { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? AllowDTSUpload { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? AllowDTSDownload { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? ForceTwoFactorAuth { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? AllowViewBillingInfo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool ReceiveCenterNotification { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? ReceiveMailNotification { get; set; }

        /// <summary>
        /// Part of the data contract, so serializing an insert request writes the password into the
        /// JSON text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserPassword { get; set; }
    }

    /// <summary>
    /// Response to a create-user request, carrying only the new user's ID.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonUser_Insert_Result : JsonBase
    {
        public static JsonUser_Insert_Result GetObject(string inJsonString)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser_Insert_Result));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            return (JsonUser_Insert_Result)ser.ReadObject(stream);
        }
        public static string GetJsonString(JsonUser_Insert_Result inJsonUser_Post)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser_Insert_Result));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonUser_Post);
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        public JsonUser_Insert_Result()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserID { get; set; }
    }

    /// <summary>
    /// Phone-number state of a user, built from the TBLUser row.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonPhoneNumber : JsonBase
    {
        public static JsonPhoneNumber GetObject(string inJsonString)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonPhoneNumber));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            return (JsonPhoneNumber)ser.ReadObject(stream);
        }
        public static string GetJsonString(JsonPhoneNumber inJsonPhoneNumber)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonPhoneNumber));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonPhoneNumber);
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        public JsonPhoneNumber()
        {
        }
        public JsonPhoneNumber(TBLUser inTBLUser)
        {
            PhoneNumber = inTBLUser.PhoneNumber;
            // Unlike the role mapping in JsonUser, this mapping never throws. None, Confirming and
            // Ready map by name, and any other database status becomes Reject.
            if (inTBLUser.PhoneNumberStatus == lorrevia.com.BCL.DB.PhoneNumberStatusCode.None) PhoneNumberStatus = PhoneNumberStatusCode.None;
            else if (inTBLUser.PhoneNumberStatus == lorrevia.com.BCL.DB.PhoneNumberStatusCode.Confirming) PhoneNumberStatus = PhoneNumberStatusCode.Confirming;
            else if (inTBLUser.PhoneNumberStatus == lorrevia.com.BCL.DB.PhoneNumberStatusCode.Ready) PhoneNumberStatus = PhoneNumberStatusCode.Ready;
            else PhoneNumberStatus = PhoneNumberStatusCode.Reject;
            PhoneIncidentID = inTBLUser.PhoneIncidentID;
            // The row's CallTimeoutSeconds is copied unchanged into CallTimeout.
            CallTimeout = inTBLUser.CallTimeoutSeconds;
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Returns PhoneNumber unchanged. As a method it is not part of the data contract and never
        /// appears in the JSON.
        /// </summary>
        public string EditPhoneNumber()
        {
            return PhoneNumber;
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public PhoneNumberStatusCode PhoneNumberStatus { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string PhoneIncidentID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int CallTimeout { get; set; }
    }

    /// <summary>
    /// Body of a password-reset request.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonUser_ResetPassword : JsonBase
    {
        /// <summary>
        /// Checks the password, and defaults an omitted ResetTwoFactorAuth to false so that callers
        /// can read .Value without a null test.
        /// </summary>
        public static JsonUser_ResetPassword GetObject(string inJsonString)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser_ResetPassword));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            JsonUser_ResetPassword inJsonObject = (JsonUser_ResetPassword)ser.ReadObject(stream);
            inJsonObject.UserPassword = JsonCommon.CheckUserPassword(inJsonObject.UserPassword);
            if (!inJsonObject.ResetTwoFactorAuth.HasValue) inJsonObject.ResetTwoFactorAuth = false;
            return inJsonObject;
        }
        public static string GetJsonString(JsonUser_ResetPassword inJsonUser_ResetPassword)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser_ResetPassword));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonUser_ResetPassword);
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        /// <summary>
        /// As with the insert request, only instances created with new get a generated password,
        /// not those returned by GetObject.
        /// </summary>
        public JsonUser_ResetPassword()
        {
            UserPassword = GenerateMethod.GeneratePassword();
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Part of the data contract, so the password is written into serialized output.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserPassword { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? ResetTwoFactorAuth { get; set; }
    }

    /// <summary>
    /// Body of an update-user request. It has the same members as the insert body except
    /// UserPassword, which this type does not have.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonUser_Update : JsonBase
    {
        /// <summary>
        /// Runs the insert path's check sequence in the same order, with the same dependencies
        /// between checks. It differs in two ways: EnterpriseAdmin is accepted as a role, and there
        /// is no password check.
        /// </summary>
        public static JsonUser_Update GetObject(string inJsonString, bool inAllowAutoCD)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser_Update));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            JsonUser_Update inJsonObject = (JsonUser_Update)ser.ReadObject(stream);

            inJsonObject.UserCD = JsonCommon.CheckUserCD(inJsonObject.UserCD);
            inJsonObject.UserName = JsonCommon.CheckUserName(inJsonObject.UserName);
            inJsonObject.UserRoleType = JsonCommon.CheckUserRoleType(inJsonObject.UserRoleType);
            inJsonObject.MailAddr = JsonCommon.CheckMailAddr(inJsonObject.UserRoleType, inJsonObject.MailAddr);
            inJsonObject.UserRemarks = JsonCommon.CheckUserRemarks(inJsonObject.UserRemarks);
            inJsonObject.AllowOwnerCDs = JsonCommon.CheckAllowOwnerCDs(inJsonObject.AllowOwnerCDs, inJsonObject.UserRoleType, inAllowAutoCD);
            inJsonObject.AllowAPI = JsonCommon.CheckAllowAPI(inJsonObject.AllowAPI, inJsonObject.UserRoleType);
            inJsonObject.AllowDTSUpload = JsonCommon.CheckAllowDTSUpload(inJsonObject.AllowAPI, inJsonObject.AllowDTSUpload);
            inJsonObject.AllowDTSDownload = JsonCommon.CheckAllowDTSDownload(inJsonObject.AllowAPI, inJsonObject.AllowDTSDownload);
            inJsonObject.ForceTwoFactorAuth = JsonCommon.CheckForceTwoFactorAuth(inJsonObject.AllowWebLogin, inJsonObject.ForceTwoFactorAuth);
            inJsonObject.AllowViewBillingInfo = JsonCommon.CheckAllowViewBillingInfo(inJsonObject.AllowViewBillingInfo, inJsonObject.UserRoleType);
            if (!inJsonObject.ReceiveMailNotification.HasValue)
                inJsonObject.ReceiveMailNotification = false;

            return inJsonObject;
        }
        public static string GetJsonString(JsonUser_Update inJsonUser_Update)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonUser_Update));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonUser_Update);
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        public JsonUser_Update()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserCD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public UserRoleTypeCode UserRoleType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string MailAddr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool Enable { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserRemarks { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string[] AllowOwnerCDs { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowWebLogin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool AllowAPI { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? AllowDTSUpload { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? AllowDTSDownload { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? ForceTwoFactorAuth { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? AllowViewBillingInfo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool ReceiveCenterNotification { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public bool? ReceiveMailNotification { get; set; }
    }

    /// <summary>
    /// Per-node watch settings update. It derives from JsonNodeBase, whose Base_NodeType and
    /// Base_CloudType are passed to the heartbeat checks.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonWatch_Node_Update : JsonNodeBase
    {
        /// <summary>
        /// inTBLOwner is passed only to the watch-timeout check, and inTBLNode supplies only
        /// AllowSalesNodeType.
        /// </summary>
        public static JsonWatch_Node_Update GetObject(lorrevia.com.UCS.Central.TBLOwner inTBLOwner,lorrevia.com.UCS.Central.TBLNode inTBLNode,string inJsonString)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonWatch_Node_Update));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            JsonWatch_Node_Update inJsonObject = (JsonWatch_Node_Update)ser.ReadObject(stream);
            // Called right after deserialization and before the heartbeat checks, with the node
            // row's AllowSalesNodeType.
            inJsonObject.SetAllowSalesNodeType(inTBLNode.AllowSalesNodeType);

            // The four heartbeat members form one group keyed on UseHeartBeatWatch. If it is
            // omitted, the other three must be omitted too; if it is present, all three must be
            // present. For example, {"UseHeartBeatWatch":true,"HeartBeatWatchTimeout":60} throws
            // Invalid UseHeartBeatRepeat(Null) at the second test of the else branch.
            if (!inJsonObject.UseHeartBeatWatch.HasValue)
            {
                if (inJsonObject.HeartBeatWatchTimeout.HasValue) throw new JsonCheckException("Invalid HeartBeatWatchTimeout(Not Null)");

                if (inJsonObject.UseHeartBeatRepeat.HasValue) throw new JsonCheckException("Invalid UseHeartBeatRepeat(Not Null)");
                if (inJsonObject.HeartBeatRepeatTimeout.HasValue) throw new JsonCheckException("Invalid HeartBeatRepeatTimeout(Not Null)");
            }
            else
            {
                if (!inJsonObject.HeartBeatWatchTimeout.HasValue) throw new JsonCheckException("Invalid HeartBeatWatchTimeout(Null)");

                if (!inJsonObject.UseHeartBeatRepeat.HasValue) throw new JsonCheckException("Invalid UseHeartBeatRepeat(Null)");
                if (!inJsonObject.HeartBeatRepeatTimeout.HasValue) throw new JsonCheckException("Invalid HeartBeatRepeatTimeout(Null)");

                // The .Value reads are sound because the presence tests above passed. Each check
                // uses values already replaced by the one before it: the timeout and the repeat
                // flag use the checked watch flag, and the repeat timeout uses the checked repeat
                // flag. Reordering these four calls therefore changes what gets validated.
                inJsonObject.UseHeartBeatWatch = JsonCommon.CheckUseHeartBeatWatch(inJsonObject.Base_NodeType, inJsonObject.Base_CloudType,
                    inJsonObject.UseHeartBeatWatch.Value);
                inJsonObject.HeartBeatWatchTimeout = JsonCommon.CheckHeartBeatWatchTimeout(inTBLOwner, inJsonObject.Base_NodeType, inJsonObject.Base_CloudType,
                    inJsonObject.UseHeartBeatWatch.Value, inJsonObject.HeartBeatWatchTimeout.Value);
                inJsonObject.UseHeartBeatRepeat = JsonCommon.CheckUseHeartBeatRepeat(inJsonObject.Base_NodeType, inJsonObject.Base_CloudType,
                    inJsonObject.UseHeartBeatWatch.Value, inJsonObject.UseHeartBeatRepeat.Value);
                inJsonObject.HeartBeatRepeatTimeout = JsonCommon.CheckHeartBeatRepeatTimeout(inJsonObject.Base_NodeType, inJsonObject.Base_CloudType,
                    inJsonObject.UseHeartBeatRepeat.Value, inJsonObject.HeartBeatRepeatTimeout.Value);
            }

            // Tags are optional. Only a non-null array is checked, and the replaced array is what
            // GetObject returns.
            if (inJsonObject.Tags != null)
            {
                try
                {
                    inJsonObject.Tags = lorrevia.com.LB4.Json.JsonCheckCommon.CheckUserTags(inJsonObject.Tags);
                }
                catch (lorrevia.com.LB4.Json.JsonCheckException lb5ex)
                {
                    // The LB4 check exception is rewrapped as this namespace's JsonCheckException,
                    // with its Reason appended after Invalid Tags:. Callers therefore see the same
                    // exception type that the heartbeat tests throw.
                    throw (new Json.JsonCheckException("Invalid Tags:" + lb5ex.Reason.ToString()));
                }
            }

            return inJsonObject;
        }
        public static string GetJsonString(JsonWatch_Node_Update inJsonWatch_Node_Update)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonWatch_Node_Update));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonWatch_Node_Update);
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        public JsonWatch_Node_Update()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// EmitDefaultValue = true writes a null member as JSON null instead of omitting it.
        /// IsRequired = false lets a request leave any member out, and a missing member
        /// deserializes as null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? UseHeartBeatWatch { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public int? HeartBeatWatchTimeout { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? UseHeartBeatRepeat { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public int? HeartBeatRepeatTimeout { get; set; }

        /// <summary>
        /// PutMessage, UseMail and UsePhone are not checked by GetObject and pass through as sent,
        /// null included.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? PutMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? UseMail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? UsePhone { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public string[] Tags { get; set; }
    }

    /// <summary>
    /// Owner-level watch settings update. Unlike the node type, it has no timeout or repeat
    /// members.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonWatch_Owner_Update : JsonBase
    {
        /// <summary>
        /// Only SystemMessageVersion is validated, and only when it is present. The other members
        /// pass through as sent.
        /// </summary>
        public static JsonWatch_Owner_Update GetObject(lorrevia.com.UCS.Central.TBLOwner inTBLOwner, string inJsonString)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonWatch_Owner_Update));
            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            JsonWatch_Owner_Update inJsonObject = (JsonWatch_Owner_Update)ser.ReadObject(stream);

            if (inJsonObject.SystemMessageVersion.HasValue)
                inJsonObject.SystemMessageVersion=JsonCommon.CheckSystemMessageVersion(inJsonObject.SystemMessageVersion.Value);

            return inJsonObject;
        }
        public static string GetJsonString(JsonWatch_Owner_Update inJsonWatch_Owner_Update)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(JsonWatch_Owner_Update));
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.WriteObject(stream, inJsonWatch_Owner_Update);
            stream.Position = 0;
            return new System.IO.StreamReader(stream).ReadToEnd();
        }

        public JsonWatch_Owner_Update()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? UseHeartBeatWatch { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? PutMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? UseMail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public bool? UsePhone { get; set; }
        /// <summary>
        /// Nullable, so an omitted version skips the check in GetObject and stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = false)]
        public SystemMessageVersionCode? SystemMessageVersion { get; set; }
    }

    /// <summary>
    /// Wraps a single INI record as a string. Unlike the other types, it uses the generic JsonBase
    /// Deserialize and Serialize helpers instead of building a serializer inline.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonINIStore : JsonBase
    {
        public static JsonINIStore GetObject(string inJsonString)
        {
            return JsonBase.Deserialize<JsonINIStore>(inJsonString);
        }
        public static string GetJsonString(JsonINIStore inJsonINIStore)
        {
            return JsonBase.Serialize<JsonINIStore>(inJsonINIStore);
        }

        public JsonINIStore()
        {
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string INIRecordString { get; set; }
    }
}
