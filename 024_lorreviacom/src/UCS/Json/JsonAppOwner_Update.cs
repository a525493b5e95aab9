/*
 * Turns a JSON update request for an application owner into an object and back. GetObject
 * deserializes the text, then replaces AppOwnerName, WebGateRouteCD and OwnerAttributeCD with
 * whatever the matching JsonCommon check returns, so callers get the checked values rather than
 * the raw ones. GetJsonString writes the current property values without running those checks.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

using rum = System.Runtime.Serialization;//Alias

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 通知対象の公開鍵のアップデート用
    /// </summary>
    [rum.DataContract]
    public class JsonAppOwner_Update:JsonBase
    {
        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonAppOwner_Update GetObject(string inJsonString)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonAppOwner_Update));
            // The text is encoded as UTF-16 bytes, and the serializer's JSON reader detects that
            // encoding from the bytes, so no encoding is passed to ReadObject.
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            JsonAppOwner_Update aJsonAppOwner_Update = (JsonAppOwner_Update)aDataContractJsonSerializer.ReadObject(aMemoryStream);

            // Each check's return value overwrites its property, and the three run in this order,
            // so if one of them throws, the later ones do not run.
            aJsonAppOwner_Update.AppOwnerName = JsonCommon.CheckOwnerName(aJsonAppOwner_Update.AppOwnerName);

            aJsonAppOwner_Update.WebGateRouteCD = JsonCommon.CheckWebGateRouteCD(aJsonAppOwner_Update.WebGateRouteCD);

            //OwnerAttributeCDのチェック
            aJsonAppOwner_Update.OwnerAttributeCD = JsonCommon.CheckOwnerAttributeCD(aJsonAppOwner_Update.OwnerAttributeCD);

            return aJsonAppOwner_Update;
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonAppOwner_Update inJsonAppOwner_Update)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonAppOwner_Update));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonAppOwner_Update);
            // WriteObject leaves the stream at its end, so the stream must be rewound here or
            // ReadToEnd would return an empty string.
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// Jsonの文字列から自分のインスタンスを作成する
        /// </summary>
        public JsonAppOwner_Update()
        {
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        ///アカウント名
        /// </summary>
        [rum.DataMember]
        public string AppOwnerName { get; set; }

        /// <summary>
        /// IDServerの経路コード：アカウント権限がUserならUpdateからは捨てる
        /// </summary>
        [rum.DataMember]
        public string WebGateRouteCD { get; set; }

        /// <summary>
        /// ユーザ属性
        /// </summary>
        [rum.DataMember]
        public string OwnerAttributeCD { get; set; }
    }
}
