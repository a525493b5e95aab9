/*
 * Data contracts for LB4 JSON messages: a task update, key/value variables, a module version
 * insert and a category list. Each round-trips through JsonBase's Serialize and Deserialize using
 * a static GetObject/GetJsonString pair, plus an instance GetJsonString override. JsonVariable
 * also turns a CSV string of Key:Value items into a validated, key-sorted array. It checks the
 * item count against LB4_VariableCountInStep from INILB4Check, then runs each entry through the
 * Code_LB4Variable key and value checks, then looks for duplicate keys. Every validation failure
 * is thrown as a JsonCheckException whose ReasonCode lets callers tell the failures apart.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.LB4.Common;
using System.Runtime.Serialization;

namespace lorrevia.com.LB4.Json
{
    
    #region JsonTask_Update
    /// <summary>
    /// Every member is optional and has EmitDefaultValue false, so a member left null is omitted
    /// from the serialized JSON rather than written as null. The nullable types on Enable, the two
    /// enums and PauseSettingTimeMinutes mean that false, zero or the first enum value are still
    /// written, because only null is their default.
    /// </summary>
    [DataContract]
    public class JsonTask_Update : JsonBase
    {
        /// <summary>
        /// Only deserializes; none of the variable or count checks in this file run on the result
        /// here.
        /// </summary>
        public static JsonTask_Update GetObject(string inJsonString)
        {
            return Deserialize<JsonTask_Update>(inJsonString);
        }

        public static string GetJsonString(JsonTask_Update inJsonTask_Update)
        {
            return Serialize<JsonTask_Update>(inJsonTask_Update);
        }
        
        public JsonTask_Update(){
            
            }
        
        /// <summary>
        /// Lets code holding a JsonBase reference serialize through the static overload for this
        /// concrete type.
        /// </summary>
        public override string GetJsonString(){
            return GetJsonString(this);
        }
        

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string TaskCD
        {
            get;
            set;
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string TaskName
        {
            get;
            set;
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? Enable  //bug#15206 14:Func_Commonと、JsonTask_Update/Insert.Enableをbool?へen
        {
            get;
            set;
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string TaskDescription
        {
            get;
            set;
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonTaskBillingTypeCode? TaskBillingType
        {
            get;
            set;
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonSameTaskControlCode? SameTaskControl
        {
            get;
            set;
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? PauseSettingTimeMinutes
        {
            get;
            set;
        }
        
        /// <summary>
        /// Carried as given; nothing in this class passes the array through
        /// JsonVariable.CheckVariables.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonVariable[] EnvironmentVariables
        {
            get;
            set;
        }        
    }
    #endregion


    #region JsonVariable
    /// <summary>
    /// One Key/Value pair, written to JSON as separate Key and Value members and to CSV as the
    /// single text Key:Value produced by EncodeString.
    /// </summary>
    [DataContract]
    public class JsonVariable : JsonBase
    {
        /// <summary>
        /// Only the first occurrence splits an encoded item, so a value may itself contain this
        /// character.
        /// </summary>
        private const string c_Separator = ":";
        
        /// <summary>
        /// The count limit is compared with the raw item count from String2Items, before items are
        /// trimmed and blank ones skipped, so blank items count toward it: three items of which one
        /// is blank still fail a limit of 2.
        /// </summary>
        public static JsonVariable[] GetJsonVariables(string inCSVString)
        {
            string[] a_Items = Func_Common.String2Items(inCSVString);
            if (a_Items.Length > INILB4Check.INIInstance.LB4_VariableCountInStep)
            {
                throw new JsonCheckException(
                JsonCheckException.ReasonCode.ItemOverflow,
                INILB4Check.INIInstance.LB4_VariableCountInStep.ToString(), //ErrorValue
                "Variable Count Maximum Over");  //Message
                }
            List<JsonVariable> a_JsonVariables = new List<JsonVariable>();
            foreach(string ax in a_Items) {
                // Trimming here means surrounding whitespace never reaches Key or Value, and
                // whitespace-only items are dropped instead of becoming a pair with an empty key.
                string x = ax.Trim();
                if (x.Length == 0){
                    continue; //空白行skip
                    }
                a_JsonVariables.Add(new JsonVariable(x));
                }
            JsonVariable[] rt_JsonVariables = a_JsonVariables.ToArray();
            // CheckVariables normalizes each entry and sorts this array in place, so the returned
            // array is in key order, not input order.
            CheckVariables(rt_JsonVariables);
            return rt_JsonVariables;
            }
            
        /// <summary>
        /// Works on the caller's array in place. Each Check may replace Key and Value with their
        /// normalized forms, and the array is then sorted with Compare so that equal keys become
        /// neighbours and one pass over adjacent pairs finds any duplicate. Keys that differ only
        /// in case, such as Path and PATH, count as duplicates. An empty or one-element array makes
        /// no comparisons in that pass.
        /// </summary>
        public static void CheckVariables(JsonVariable[] inJsonVariables)
        {
            //内容チェック
            foreach (JsonVariable x in inJsonVariables){
                x.Check();
                }
            
            //重複チェック
            Array.Sort<JsonVariable>(inJsonVariables, Compare);
            for (int x = 1; x < inJsonVariables.Length; x++){
                if (JsonVariable.Compare(inJsonVariables[x - 1], inJsonVariables[x]) == 0){
                    // Uses the two-argument constructor, so ErrorValue stays empty and the
                    // duplicated key appears only in the message.
                    throw new JsonCheckException(
                    JsonCheckException.ReasonCode.Duplicate,
                    "Variable Key Duplication:" + inJsonVariables[x].Key);
                    }
                }
            }
        
        /// <summary>
        /// Joins each variable's Key:Value text through Items2String in array order; after
        /// GetJsonVariables or CheckVariables that order is by key.
        /// </summary>
        public static string GetCSVString(JsonVariable[] inJsonVariables)
        {
            string[] a_EncodeStrings = new string[inJsonVariables.Length];
            for(int i = 0; i < inJsonVariables.Length; i++){
                a_EncodeStrings[i] = inJsonVariables[i].EncodeString;
                }
            return Func_Common.Items2String(a_EncodeStrings);
            }
        
        public static JsonVariable GetObject(string inJsonString)
        {
            return Deserialize<JsonVariable>(inJsonString);
        }

        public static string GetJsonString(JsonVariable inJsonVariable)
        {
            return Serialize<JsonVariable>(inJsonVariable);
        }
        
        public JsonVariable(){
            
            }

        /// <summary>
        /// Parsing goes through the private EncodeString setter, so Key and Value are not checked
        /// until Check is called.
        /// </summary>
        public JsonVariable(string inEncodeString){
            this.EncodeString = inEncodeString;
            }
        
        /// <summary>
        /// Excluded from the JSON contract; Key and Value are serialized in its place.
        /// </summary>
        [IgnoreDataMember]
        public string EncodeString
        {
            get
            {
                // A null Key or Value appends nothing, so Key A with a null Value gives A:.
                StringBuilder sb = new StringBuilder();
                sb.Append(Key);
                sb.Append(c_Separator);
                sb.Append(Value);
                return sb.ToString();
                }
            private set
            {
                // Splits at the first separator. Traced examples: A gives Key A and an empty
                // Value; A: gives Key A and an empty Value; A:b:c gives Key A and Value b:c; :x
                // gives an empty Key and Value :x with the colon kept.
                int x = value.IndexOf(c_Separator);
                if (x < 0){ //なし
                    Key = value;
                    Value = string.Empty;
                    return;
                    }
                if (x == 0){ //先頭
                    Key = string.Empty;
                    Value = value;
                    return;
                    }
                if (x == value.Length - 1){ //末尾
                    Key = value.Substring(0, value.Length - 1);
                    Value = string.Empty;
                    return;
                    }
                Key = value.Substring(0, x); //通常
                Value = value.Substring(x + 1, value.Length - x - 1);
                }
            }

        public JsonVariable(string inKey, string inValue){
            this.Key = inKey;
            this.Value = inValue;
            }
        
        /// <summary>
        /// Validates and normalizes this pair in place. The key is checked first, so a pair with
        /// both parts invalid reports the key. A failure throws JsonCheckException carrying the
        /// reason, the text as it stood before normalization as ErrorValue, and the checker's
        /// result name in the message. On success Key and Value are replaced by the forms the
        /// checkers return through their out parameters.
        /// </summary>
        public void Check()
        {
            //key
            string sKey;
            lorrevia.com.Bridge.Common.Code_LB4Variable_Key.CheckResultCode rk = lorrevia.com.Bridge.Common.Code_LB4Variable_Key.Check(Key, out sKey);
            if (rk != lorrevia.com.Bridge.Common.Code_LB4Variable_Key.CheckResultCode.OK) {
                throw new JsonCheckException(
                    JsonCheckException.ReasonCode.VariableKey,
                    Key, //ErrorValue
                    "Variable Invalid Key(" + rk.ToString() + ")");  //Message
                    }
            Key = sKey;
            
            //Value
            string s;
            lorrevia.com.Bridge.Common.Code_LB4Variable_Value.CheckResultCode rv = lorrevia.com.Bridge.Common.Code_LB4Variable_Value.Check(Value, out s);
            if (rv != lorrevia.com.Bridge.Common.Code_LB4Variable_Value.CheckResultCode.OK) {
                throw new JsonCheckException(
                    JsonCheckException.ReasonCode.VariableValue,
                    Value, //ErrorValue
                    "Variable Encode Invalid Value(" + rv.ToString() + ")");  //Message
                    }
            Value = s;
            }
            
        public override string GetJsonString(){
            return GetJsonString(this);
            }
        
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string Key
        {
            get;
            set;
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string Value
        {
            get;
            set;
        }
        #region Compare

        //ステップ間変数は、Key名でソートする
        public static int Compare(JsonVariable inX, JsonVariable inY)
        {
            // Compares keys ignoring case under the current culture, so both the sort order and
            // duplicate detection ignore letter case. A null key sorts before any other key, and
            // two null keys compare equal.
            return string.Compare(inX.Key, inY.Key, true);
        }

        #endregion        
    }
    #endregion
    
    #region JsonModuleVersion_Insert
    /// <summary>
    /// The bool, enum, Int64 and int members use EmitDefaultValue true, so false and zero values,
    /// such as a CheckStandardErrorOutput of false or a ModuleLength of 0, are still written. The
    /// string and array members with EmitDefaultValue false are left out when null.
    /// ModuleEditionDate, StartTime, CompleteExpression and AbortExpression are written even when
    /// null.
    /// </summary>
    [DataContract]
    public class JsonModuleVersion_Insert : JsonBase
    {
        public static JsonModuleVersion_Insert GetObject(string inJsonString) {
            return Deserialize<JsonModuleVersion_Insert>(inJsonString);
            }

        public static string GetJsonString(JsonModuleVersion_Insert inJsonModuleVersion_Insert) {
            return Serialize<JsonModuleVersion_Insert>(inJsonModuleVersion_Insert);
            }
      
        public JsonModuleVersion_Insert() { }
        
        public override string GetJsonString() {
            return GetJsonString(this);
            }
        
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string ModuleVersionID
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string ModuleEditionDate
        {
            get;
            set;
        }
        
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? ModuleEditionNumber
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public Int64? StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Excluded from JSON and not stored separately: reads convert the numeric StartTime and
        /// writes overwrite it through JsonBase's null-aware helpers, so StartTime stays the only
        /// stored value.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime StartTime_UTCDateTime
        {
            get
            {
                return GetUTCDateTime_Null(this.StartTime);
                }
            set
            {
                this.StartTime = GetTimeNumber_Null(value);
                }
            }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string ModuleRelativePath
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string Arguments
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonVariable[] EnvironmentVariables
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonConsoleEncodingCode StandardOutputEncoding
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonConsoleEncodingCode StandardErrorOutputEncoding
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public Int32[] AcceptReturnCDs
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string CompleteExpression
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string AbortExpression
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool CheckStandardErrorOutput
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool SkipDataDecode
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool SkipDataEncode
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string ModuleDescription
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string ModuleURL
        {
            get;
            set;

        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string VersionDescription
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 ModuleLength
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string BaseKey
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int PieceCount
        {
            get;
            set;
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int PieceSizeMB
        {
            get;
            set;
        }


    }
    #endregion

    #region JsonModuleCategories
    /// <summary>
    /// Wraps one required array of category names; no check on the names happens in this class.
    /// </summary>
    [DataContract]
    public class JsonModuleCategories : JsonBase
    {
        public static JsonModuleCategories GetObject(string inJsonString) {
            return Deserialize<JsonModuleCategories>(inJsonString);
            }

        public static string GetJsonString(JsonModuleCategories inJsonModuleCategories) {
            return Serialize<JsonModuleCategories>(inJsonModuleCategories);
            }
      
        public JsonModuleCategories() {
            }
        
        public override string GetJsonString() {
            return GetJsonString(this);
            }
        
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string[] Categories
        {
            get;
            set;
        }
    }
    #endregion

    #region JsonCheckException
    /// <summary>
    /// Reports a validation failure with a Reason code and, where the thrower supplies it, the
    /// offending text in ErrorValue. The shorter constructors default Reason to General and
    /// ErrorValue to an empty string.
    /// </summary>
    public class JsonCheckException : UserException
    {
        public enum ReasonCode{ General = 1000, Duplicate = 2000, ItemOverflow = 3000, VariableKey = 3010, VariableValue = 3020} //これ以上細かくコード化してもしようがない
        public ReasonCode Reason {get; private set;}
        public string ErrorValue {get; private set;}
        
        public JsonCheckException(string inMessage) : base(inMessage)
        {
            this.Reason = ReasonCode.General;
            this.ErrorValue = string.Empty;
            }

        public JsonCheckException(ReasonCode inReason, string inMessage) : base(inMessage)
        {
            this.Reason = inReason;
            this.ErrorValue = string.Empty;
            }

        public JsonCheckException(ReasonCode inReason, string inErrorValue, string inMessage) : base(inMessage)
        {
            this.Reason = inReason;
            this.ErrorValue = inErrorValue;
            }
        }
    #endregion

}
