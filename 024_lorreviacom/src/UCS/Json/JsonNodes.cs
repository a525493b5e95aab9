/*
 * Defines JsonNodes, the JSON envelope for a batch of JsonNode objects plus a hasNext flag. It is
 * serialized the same way as JsonNode: GetObject parses the UTF-16 bytes of the string with
 * DataContractJsonSerializer, and GetJsonString writes to a memory stream, rewinds it and reads it
 * back as text. The instance GetJsonString delegates to the static one.
 */
namespace lorrevia.com.UCS.Json
{
    using Bridge.Json;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using UCS.Central;
    using UCS.Common;

    [DataContract]
    public class JsonNodes : JsonBase
    {
        #region 公開メソッド
        public static JsonNodes GetObject(string inJsonString)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonNodes));

            // 文字列を配列に格納し
            MemoryStream TMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonNodes)TFormatter.ReadObject(TMemoryStream);
        }

        public static string GetJsonString(JsonNodes inJsonNodes)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonNodes));

            // メモリストリーム作成
            MemoryStream TMemoryStream = new MemoryStream();

            // 文字列に変換する
            TFormatter.WriteObject(TMemoryStream, inJsonNodes);

            // ポジションを巻き戻す
            TMemoryStream.Position = 0;

            // 文字列を返却する
            return new StreamReader(TMemoryStream).ReadToEnd();
        }
        #endregion

        #region 唯一のコンストラクタ(コピー)
        /// <summary>
        /// Leaves Nodes null and hasNext false until they are assigned.
        /// </summary>
        public JsonNodes() { }
        #endregion

        #region JSONに変換
        public override string GetJsonString() => GetJsonString(this);
        #endregion

        #region プロパティ
        /// <summary>
        /// ノード
        /// </summary> 
        [DataMember]
        public JsonNode[] Nodes { get; set; }

        /// <summary>
        /// 次のデータ有無
        /// </summary> 
        [DataMember]
        public bool hasNext { get; set; }
        #endregion
    }
}
