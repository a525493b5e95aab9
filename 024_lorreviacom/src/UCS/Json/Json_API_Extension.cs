/*
 * Defines the JSON shapes for extension data. JsonExSendData is what a client sends,
 * JsonExReceiveData is what is returned as a list of JsonExRecord entries, and JsonExKey is the
 * key/value pair both use. Only JsonExSendData.GetObject checks input: it replaces null arrays
 * with empty ones and rejects keys that are not pure ASCII, as well as keys, values or data whose
 * UTF-8 size exceeds limits read from INISystemValues. JsonExRecord is filled from a TBLExtension
 * row by turning its key dictionary into JsonExKey pairs, while JsonExSendData goes the other way
 * through KeyDictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

using rum = System.Runtime.Serialization;//Alias

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// API-Extensionに対応するJsonObject
    /// </summary>
    [rum.DataContract]
    public class JsonExReceiveData : JsonBase
    {
        /// <summary>
        /// 拡張情報
        /// </summary>
        [rum.DataMember]
        public JsonExRecord[] ExtensionRecords
        {
            // This can be null after GetObject, which does not patch missing members.
            get;
            set;
        }

        /// <summary>
        /// 情報の続きの有無
        /// </summary>
        [rum.DataMember]
        public bool hasNext
        {
            get;
            set;
        }

        /// <summary>
        /// hasNext=trueの時に取得に使うToken
        /// もう一度この内容を送信すると、つづきが取れる
        /// </summary>
        [rum.DataMember]
        public string DeleteToken
        {
            // The token is only carried as text; nothing in these classes reads or checks it.
            get;
            set;
        }

        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonExReceiveData GetObject(string inJsonString)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonExReceiveData));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // Returns the object as read, with no limit checks; those apply only to
            // JsonExSendData.
            return (JsonExReceiveData)aDataContractJsonSerializer.ReadObject(aMemoryStream);
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonExReceiveData inJsonExUpdata)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonExReceiveData));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonExUpdata);
            // Rewinding is needed so that ReadToEnd reads the text WriteObject just wrote.
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// Jsonの文字列から自分のインスタンスを作成する
        /// </summary>
        public JsonExReceiveData()
        {
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
    }

    /// <summary>
    /// API-Extensionに対応するJsonObject
    /// </summary>
    [rum.DataContract]
    public class JsonExSendData : JsonBase
    {
        /// <summary>
        /// 拡張キーリスト
        /// </summary>
        [rum.DataMember]
        public JsonExKey[] Keys
        {
            get;
            set;
        }

        /// <summary>
        /// Cache for KeyDictionary, built on first read and never reset, so changing or replacing
        /// Keys afterwards is not reflected in it.
        /// </summary>
        Dictionary<string, string> m_KeyDictionary;

        /// <summary>
        /// KeysをDictionaryに変換
        /// <para>要素数== 0・キーの重複もあり得るので注意</para>
        /// </summary>
        [rum.IgnoreDataMember]
        public Dictionary<string, string> KeyDictionary
        {
            get
            {
                // The dictionary is built lazily on first access. A null Keys gives an empty
                // dictionary, and among duplicate keys the first pair wins; for example, Keys
                // [a=1, a=2, b=3] gives {a:1, b:3}.
                if (m_KeyDictionary == null)
                {
                    m_KeyDictionary = new Dictionary<string, string>();
                    if (Keys != null)
                    {
                        foreach (JsonExKey key in Keys)
                            if (!m_KeyDictionary.ContainsKey(key.Key)) m_KeyDictionary.Add(key.Key, key.Value);
                    }
                }
                // The same dictionary instance is returned on every call, so a caller's changes to
                // it are seen by later callers.
                return m_KeyDictionary;
            }
        }

        /// <summary>
        /// 拡張情報
        /// </summary>
        [rum.DataMember]
        public string[] ExtensionData
        {
            get;
            set;
        }

        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonExSendData GetObject(string inJsonString)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonExSendData));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // The object is deserialized first, then fixed up and checked in order. The first
            // failing check throws, so later keys and data are not examined.
            JsonExSendData aJsonExInsert = (JsonExSendData)aDataContractJsonSerializer.ReadObject(aMemoryStream);

            //Null対応
            if (aJsonExInsert.ExtensionData == null) aJsonExInsert.ExtensionData = new string[0];
            // After these two lines both arrays are non-null, so the loops below and KeyDictionary
            // need no null handling for them.
            if (aJsonExInsert.Keys == null) aJsonExInsert.Keys = new JsonExKey[0];

            // The byte limits come from INISystemValues.GetInstance, read once here and used for
            // every key, value and data item.
            INISystemValues aINISystemValues = INISystemValues.GetInstance();

            //拡張キーチェック                 
            foreach (JsonExKey aJsonExKey in aJsonExInsert.Keys)
            {
                // Length is checked before ASCII, so an oversized key reports Maximum Error. A
                // null key also fails here, because Encoding.UTF8.GetBytes throws on null and the
                // check turns that into false.
                if (!doCheckUTF8Length(aJsonExKey.Key, aINISystemValues.API_ExtensionKeyMaximumBytes)) throw new JsonCheckException("Invalid Key(Maximum Error):" + aJsonExKey.Key);
                if (!doCheckASCII(aJsonExKey.Key)) throw new JsonCheckException("Invalid Key(ASCII Error):" + aJsonExKey.Key);
                // Values may be any text within the byte limit, since only keys must be ASCII. A
                // null value also fails as Maximum Error.
                if (!doCheckUTF8Length(aJsonExKey.Value, aINISystemValues.API_ExtensionValueMaximumBytes)) throw new JsonCheckException("Invalid Value(Maximum Error):" + aJsonExKey.Value);
            }

            //拡張データチェック             
            foreach (string aData in aJsonExInsert.ExtensionData)
                if (!doCheckUTF8Length(aData, aINISystemValues.API_ExtensionDataMaximumBytes)) throw new JsonCheckException("Invalid ExtensionData(Maximum Error)");

            return aJsonExInsert;
        }
        /// <summary>
        /// Round-trips the text through ASCII. Characters outside ASCII are replaced on encoding,
        /// so the decoded text differs; for example, "añ" comes back as "a?" and the method returns
        /// false. Any exception, including one from null input, also gives false.
        /// </summary>
        private static bool doCheckASCII(string inString)
        {
            try
            {
                byte[] aBytes = Encoding.ASCII.GetBytes(inString);
                string aString = Encoding.ASCII.GetString(aBytes);
                if (inString != aString) return false;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Compares the UTF-8 byte count, not the character count, with the limit, and a count
        /// equal to the limit passes. For example, "日本" is 6 bytes, so a limit of 6 passes and a
        /// limit of 5 fails. Any exception gives false.
        /// </summary>
        private static bool doCheckUTF8Length(string inString, int inMaximumBytes)
        {
            try
            {
                byte[] aCheckBuf = Encoding.UTF8.GetBytes(inString);
                if (aCheckBuf.Length > inMaximumBytes) return false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonExSendData inJsonExUpdata)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonExSendData));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonExUpdata);
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// Jsonの文字列から自分のインスタンスを作成する
        /// </summary>
        public JsonExSendData()
        {
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }
    }

    /// <summary>
    /// API-Extensionに対応するJsonObject
    /// </summary>
    [rum.DataContract]
    public class JsonExRecord : JsonBase, IRecordID
    {
        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonExRecord GetObject(string inJsonString)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonExRecord));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonExRecord)aDataContractJsonSerializer.ReadObject(aMemoryStream);
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonExRecord inJsonExUpdata)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonExRecord));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonExUpdata);
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// Jsonの文字列から自分のインスタンスを作成する
        /// </summary>
        public JsonExRecord()
        {
        }

        /// <summary>
        /// 拡張情報から自分のインスタンスを作成する
        /// </summary>
        public JsonExRecord(TBLExtension inTBLExtension)
        {
            // Copies the row's fields. The receive time goes through the setter, which stores
            // GetTimeNumber of it with no -1 sentinel.
            RecordID = inTBLExtension.RecordID;
            ReceiveTime_UTCDateTime = inTBLExtension.ReceiveTime;
            ReceiveNumber = inTBLExtension.ReceiveNumber;
            List<JsonExKey> aKeys = new List<JsonExKey>();
            // Pairs follow the dictionary's enumeration order, and an empty dictionary gives an
            // empty Keys array, not null.
            foreach (KeyValuePair<string, string> aKeyValue in inTBLExtension.KeyDictionary)
                aKeys.Add(new JsonExKey(aKeyValue.Key, aKeyValue.Value));
            Keys = aKeys.ToArray();
            // ExtensionData is a single string here, whereas JsonExSendData carries an array of
            // strings.
            ExtensionData = inTBLExtension.ExtensionData;
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// レコードID
        /// </summary>
        [rum.DataMember]
        public string RecordID { get; set; }

        /// <summary>
        /// 受信時刻
        /// </summary>
        [rum.DataMember]
        public long ReceiveTime { get; set; }

        /// <summary>
        /// 受信時刻UTC
        /// </summary>
        [rum.IgnoreDataMember]
        public UTCDateTime ReceiveTime_UTCDateTime
        {
            // Unlike the time properties in JsonInstance, there is no -1 sentinel: every number
            // goes through GetUTCDateTime and every time through GetTimeNumber.
            get { return GetUTCDateTime(ReceiveTime); }
            set { ReceiveTime = GetTimeNumber(value); }
        }

        /// <summary>
        /// 受信連番
        /// </summary>
        [rum.DataMember]
        public int ReceiveNumber { get; set; }

        /// <summary>
        /// 拡張キーリスト
        /// </summary>
        [rum.DataMember]
        public JsonExKey[] Keys { get; set; }

        /// <summary>
        ///  拡張情報
        /// </summary>
        [rum.DataMember]
        public string ExtensionData { get; set; }
    }

    /// <summary>
    /// 拡張キー
    /// </summary>
    [rum.DataContract]
    public class JsonExKey : JsonBase
    {
        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonExKey GetObject(string inJsonString)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonExKey));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonExKey)aDataContractJsonSerializer.ReadObject(aMemoryStream);
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonExKey inJsonExKey)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonExKey));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonExKey);
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// DictionaryからJsonExKey配列を取得
        /// </summary>
        public static JsonExKey[] GetJsonExKeys(Dictionary<string, string> inKeyDictionary)
        {
            // Works in the reverse direction of JsonExSendData.KeyDictionary: each entry becomes
            // one JsonExKey in enumeration order, and because dictionary keys are unique, no
            // duplicate keys arise.
            List<JsonExKey> aKeys = new List<JsonExKey>();
            foreach (KeyValuePair<string, string> aKeyValue in inKeyDictionary)
                aKeys.Add(new JsonExKey(aKeyValue.Key, aKeyValue.Value));
            return aKeys.ToArray();
        }

        /// <summary>
        /// Jsonの文字列から自分のインスタンスを作成する
        /// </summary>
        public JsonExKey()
        {
        }

        /// <summary>
        /// 拡張キー名と拡張キー値から自分のインスタンスを作成する
        /// </summary>
        public JsonExKey(string inKey, string inValue)
        {
            // Key and Value are stored as given. No length or ASCII checks run here; those happen
            // only in JsonExSendData.GetObject.
            Key = inKey;
            Value = inValue;
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// 拡張キー
        /// </summary>
        [rum.DataMember]
        public string Key { get; set; }

        /// <summary>
        /// 拡張キー値
        /// </summary>
        [rum.DataMember]
        public string Value { get; set; }
    }
}
