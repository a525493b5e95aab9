/*
 * Converts between JSON text and a JsonStatuses object that carries a JsonStatus array, using
 * DataContractJsonSerializer in both directions; the instance override hands itself to the static
 * writer.
 */
namespace lorrevia.com.UCS.Json
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;

    /// <summary>
    /// Json文字列とJsonStatusesクラスを相互に変換するためのメソッドを集約したクラスです。
    /// </summary>
    [DataContract]
    public class JsonStatuses : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Json文字列からJsonStatusesのインスタンスを取得します。
        /// </summary>
        /// <param name="inJsonString">変換されるJson文字列</param>
        /// <returns>変換されたインスタンス</returns>
        public static JsonStatuses GetObject(string inJsonString)
        {
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonStatuses));
            // The input string is turned into UTF-16 bytes, and the JSON reader works out that
            // encoding from the bytes themselves.
            MemoryStream msReader = new MemoryStream((new System.Text.UnicodeEncoding()).GetBytes(inJsonString));
            return (JsonStatuses)jsonSerializer.ReadObject(msReader);
        }

        /// <summary>
        /// JsonStatusesからJson文字列を作成する。
        /// </summary>
        /// <param name="inJsonStatuses">JsonStatusesのインスタンス</param>
        /// <returns>Json文字列</returns>
        public static string GetJsonString(JsonStatuses inJsonStatuses)
        {
            string resultstr;
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(JsonStatuses));
            using (MemoryStream msReader = new MemoryStream())
            {
                jsonSerializer.WriteObject(msReader, inJsonStatuses);
                // WriteObject leaves the stream positioned at its end, so it must be rewound or
                // ReadToEnd would return an empty string.
                msReader.Position = 0;
                // The serializer writes UTF-8, and StreamReader reads UTF-8 by default, so the
                // text comes back intact.
                resultstr = (new StreamReader(msReader)).ReadToEnd();
            }

            return resultstr;
        }

        /// <summary>
        /// JsonStatus[]を取得設定。
        /// </summary>
        [DataMember]
        public JsonStatus[] Statuses { get; set; }

        /// <summary>
        /// JsonStatusesのコンストラクタです。
        /// </summary>
        public JsonStatuses()
            : base()
        {
        }

        public override string GetJsonString()
        {
            // This is the JsonBase override, so callers holding the base type get the same output
            // as the static GetJsonString.
            return GetJsonString(this);
        }
    }
}
