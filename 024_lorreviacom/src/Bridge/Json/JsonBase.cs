/*
 * Base class for the JSON message types. It provides generic helpers that convert objects to and
 * from JSON through DataContractJsonSerializer, and helpers that convert UTCDateTime values to and
 * from JavaScript-style millisecond numbers. Serialization writes to a MemoryStream and reads it
 * back as text; deserialization feeds the string in as UTF-8 bytes. Time numbers count
 * milliseconds from PointTime, and CheckTimeNumber limits them to the range from 0 up to the
 * number for UTCDateTime.MaxDateTime.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.Bridge.Json
{
    /// <summary>
    /// JSON
    /// </summary>
    [DataContract]
    public abstract class JsonBase
    {
        /// <summary>
        /// JSON文字列の取得
        /// </summary>
        public abstract string GetJsonString ();

        /// <summary>
        /// JSON文字列の取得
        /// </summary>
        public static string Serialize<T> ( T inT )
        {
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer ( typeof ( T ) );

            using ( MemoryStream wMemoryStream = new MemoryStream () )
            {
                wDataContractJsonSerializer.WriteObject ( wMemoryStream, inT );
                // Rewinds the stream after writing; otherwise ReadToEnd would start at the end and
                // return an empty string.
                wMemoryStream.Position = 0;
                return new StreamReader ( wMemoryStream ).ReadToEnd ();
            }
        }
        /// <summary>
        /// JSON文字列の取得
        /// </summary>
        public static string Serialize<T> ( T inT, bool inUseSimpleDictionaryFormat )
        {
            ///シンプルな辞書形式を強制的に使うかどうかをBooleanで指定
            DataContractJsonSerializerSettings wJsonSettings = new DataContractJsonSerializerSettings();
            // True writes dictionaries as plain JSON objects keyed by the dictionary keys, instead
            // of the default array of Key/Value pairs.
            wJsonSettings.UseSimpleDictionaryFormat = inUseSimpleDictionaryFormat;
            //上記で作成したsettingを持たせてObjectをJsonに変換する
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer(typeof(T), wJsonSettings);
 
            using ( MemoryStream wMemoryStream = new MemoryStream () )
            {
                wDataContractJsonSerializer.WriteObject ( wMemoryStream, inT );
                wMemoryStream.Position = 0;
                return new StreamReader ( wMemoryStream ).ReadToEnd ();
            }
        }
        /// <summary>
        /// JSON文字列からObjectを生成
        /// </summary>
        public static T Deserialize<T> ( string inJsonString )
        {
            // The serializer reads from a stream, so the string is first turned into UTF-8 bytes;
            // text that does not fit T makes ReadObject throw.
            using ( MemoryStream wMemoryStream = new MemoryStream ( Encoding.UTF8.GetBytes ( inJsonString ) ) )
            {
                DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer ( typeof ( T ) );
                return ( T ) wDataContractJsonSerializer.ReadObject ( wMemoryStream );
            }
        }
        /// <summary>
        /// JSON文字列からObjectを生成
        /// </summary>
        public static T Deserialize<T> ( string inJsonString, bool inUseSimpleDictionaryFormat )
        {
            ///シンプルな辞書形式を強制的に使うかどうかをBooleanで指定
            DataContractJsonSerializerSettings wJsonSettings = new DataContractJsonSerializerSettings();
            // Use the same flag the writer used, so dictionaries are read in the shape they were
            // written.
            wJsonSettings.UseSimpleDictionaryFormat = inUseSimpleDictionaryFormat;
            //上記で作成したsettingを持たせてJsonをObjectに変換する
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer(typeof(T), wJsonSettings);
 
            using ( MemoryStream wMemoryStream = new MemoryStream ( Encoding.UTF8.GetBytes ( inJsonString ) ) )
            {
                return ( T ) wDataContractJsonSerializer.ReadObject ( wMemoryStream );
            }
        }
        //================================================================================
        /// <summary>
        /// ポイントのUTC時刻
        /// </summary>
        public static UTCDateTime PointTime
        {
            //1970/1/1 00:00:00 UTC時刻
            get
            {
                // Built on first use and then cached in s_PointTime.
                if ( s_PointTime == null ) s_PointTime = new UTCDateTime ( 1970, 1, 1, 0, 0, 0, 0, false );
                return s_PointTime;
            }
        }
        private static UTCDateTime s_PointTime;
        /// <summary>
        /// 時刻の数値
        /// </summary>
        public static long MaxTimeNumber
        {
            get
            {
                // Cached after the first call; the value is the millisecond number of
                // UTCDateTime.MaxDateTime.
                if ( !s_MaxTimeNumber.HasValue ) s_MaxTimeNumber = GetTimeNumber ( UTCDateTime.MaxDateTime );
                return s_MaxTimeNumber.Value;
            }
        }
        private static long? s_MaxTimeNumber;
        /// <summary>
        /// JSの時刻の形式がOKかのチェック
        /// </summary>
        public static bool CheckTimeNumber ( long inTimeNumber )
        {
            // Valid numbers run from 0 (PointTime itself) up to MaxTimeNumber inclusive; times
            // before PointTime give negative numbers and are rejected.
            if ( inTimeNumber < 0 ) return false;
            if ( inTimeNumber > MaxTimeNumber ) return false;

            return true;
        }
        /// <summary>
        /// JSの時刻の形式がOKかのチェック
        /// </summary>
        public static bool CheckTimeNumber ( long? inTimeNumber )
        {
            // A missing value counts as valid, so optional time fields pass the check.
            if ( !inTimeNumber.HasValue ) return true;
            return CheckTimeNumber ( inTimeNumber.Value );
        }
        /// <summary>
        /// UTC時刻からJS時刻数値の取得
        /// </summary >
        public static long GetTimeNumber ( UTCDateTime inTime )
        {
            // The cast to long drops the fraction toward zero: a time 1.5 ms after PointTime gives
            // 1.
            return ( long ) ( inTime.DateTime - PointTime.DateTime ).TotalMilliseconds;
        }
        /// <summary>
        /// UTC時刻からJS時刻数値の取得
        /// </summary >
        public static long? GetTimeNumber_Null ( UTCDateTime inTime )
        {
            // Null in gives null out, whereas GetTimeNumber needs a non-null time.
            if ( inTime == null ) return null;
            return ( long ) ( inTime.DateTime - PointTime.DateTime ).TotalMilliseconds;
        }

        /// <summary>
        /// JS時刻数値からUTC時刻の取得
        /// </summary >
        public static UTCDateTime GetUTCDateTime ( long inTimeNumber )
        {
            // Inverse of GetTimeNumber: the milliseconds are added to PointTime, so 1500 gives
            // PointTime plus 1.5 seconds.
            return new UTCDateTime ( PointTime.DateTime.AddMilliseconds ( inTimeNumber ) );
        }
        /// <summary>
        /// JS時刻数値からUTC時刻の取得
        /// </summary >
        public static UTCDateTime GetUTCDateTime ( long? inTimeNumber )
        {
            // A missing number maps to UTCDateTime.InitialDateTime here, while GetUTCDateTime_Null
            // returns null; choose by whether a non-null result is needed.
            if ( !inTimeNumber.HasValue ) return UTCDateTime.InitialDateTime;
            return new UTCDateTime ( PointTime.DateTime.AddMilliseconds ( inTimeNumber.Value ) );
        }
        /// <summary>
        /// JS時刻数値からUTC時刻の取得
        /// </summary >
        public static UTCDateTime GetUTCDateTime_Null ( long? inTimeNumber )
        {
            if ( !inTimeNumber.HasValue ) return null;
            return new UTCDateTime ( PointTime.DateTime.AddMilliseconds ( inTimeNumber.Value ) );
        }
    }
}
