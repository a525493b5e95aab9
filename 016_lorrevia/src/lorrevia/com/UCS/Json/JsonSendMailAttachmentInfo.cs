using System;
using System.Web;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// メール添付情報フォルダダウンロードURLのjsonクラス
    /// </summary>
    [DataContract]
    public class JsonSendMailAttachmentInfo : Bridge.Json.JsonBase
    {
        #region static

        /// <summary>
        /// Jsonのデータを元にJsonSendMailAttachmentInfoクラスのオブジェクトを返します。
        /// </summary>
        /// <param name="inJsonString">Jsonのデータ</param>
        public static JsonSendMailAttachmentInfo GetObject(string inJsonString)
        {
            // Reading uses a new serializer on each call, and the input is encoded as UTF-16 so
            // that the serializer can detect the encoding from the bytes.
            DataContractJsonSerializer tmpSerializer = new DataContractJsonSerializer(typeof(JsonSendMailAttachmentInfo));
            MemoryStream tmpSteam = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));

            // A string member left out of the JSON fails here, because every member is marked
            // required.
            return (JsonSendMailAttachmentInfo)tmpSerializer.ReadObject(tmpSteam);
        }

        /// <summary>
        /// JsonSendMailAttachmentInfoクラスのオブジェクトから、Jsonのデータを返します。
        /// </summary>
        /// <param name="inJsonSendMailAttachmentInfo">JsonSendMailAttachmentInfoクラスのオブジェクト</param>
        public static string GetJsonString(JsonSendMailAttachmentInfo inJsonSendMailAttachmentInfo)
        {
            DataContractJsonSerializer tmpSerializer = new DataContractJsonSerializer(typeof(JsonSendMailAttachmentInfo));
            MemoryStream tmpSteam = new MemoryStream();
            // String members that are null are written as null, since EmitDefaultValue is
            // true. The reader side requires them, and they are present in the output.
            tmpSerializer.WriteObject(tmpSteam, inJsonSendMailAttachmentInfo);
            // The stream is rewound to its start before reading; without this the reader would
            // begin at the end and return an empty string.
            tmpSteam.Position = 0;

            return new System.IO.StreamReader(tmpSteam).ReadToEnd();
        }
        #endregion

        #region メンバメソッド

        /// <summary>
        /// プロパティに設定されているJsonのデータを返します。
        /// </summary>
        public override string GetJsonString()
        {
            return JsonSendMailAttachmentInfo.GetJsonString(this);
        }

        #endregion

        #region メンバ変数プロパティ

        /// <summary>
        /// バージョン
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Version { get; set; }

        /// <summary>
        /// 呼出システム名
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string SystemName { get; set; }

        /// <summary>
        /// ストレージサービスのバケット名
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string BucketName { get; set; }

        /// <summary>
        /// ストレージサービスの個別認証
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string APICredential { get; set; }

        /// <summary>
        /// ダウンロードURLの有効期限
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int LimitTime { get; set; }

        /// <summary>
        /// ダウンロードURL
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string DownloadURL { get; set; }
        #endregion
    }
}
