/*
 * Converts a single owner-move request between JSON text and an object whose one member is
 * NewPrimaryOwnerID, using DataContractJsonSerializer in both directions. Reading passes the
 * parsed ID through JsonCommon.CheckNewPrimaryOwnerID before returning. Writing serializes the
 * object unchanged, and the instance GetJsonString override forwards to the static writer.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// アプリケーション責任者の管理移動するためのJSONでのデータ形式です。
    /// </summary>
    [DataContract]
    public class JsonAppOwner_MoveTo : Bridge.Json.JsonBase
    {
        /// <summary>
        /// Json文字列からオブジェクトを作ります。
        /// </summary>
        /// <param name="inJsonString">Json文字列</param>
        /// <returns>データオブジェクト</returns>
        public static JsonAppOwner_MoveTo GetObject(String inJsonString)
        {

            DataContractJsonSerializer data = new DataContractJsonSerializer(typeof(JsonAppOwner_MoveTo));
            // The text is encoded as UTF-16 little-endian bytes, and the JSON reader behind
            // ReadObject detects that encoding from the stream, so no encoding argument is passed.
            MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));

            JsonAppOwner_MoveTo obj = (JsonAppOwner_MoveTo)data.ReadObject(ms);
            // The deserialized ID is replaced by whatever CheckNewPrimaryOwnerID returns, so
            // callers of GetObject only see the checked value.
            obj.NewPrimaryOwnerID = JsonCommon.CheckNewPrimaryOwnerID(obj.NewPrimaryOwnerID);

            return obj;

        }

        /// <summary>
        /// データのJSONのための文字列を生成します。
        /// </summary>
        /// <param name="inJsonAppOwner_MoveTo">データオブジェクト</param>
        public static String GetJsonString(JsonAppOwner_MoveTo inJsonAppOwner_MoveTo)
        {

            var data = new DataContractJsonSerializer(typeof(JsonAppOwner_MoveTo));

            var ms = new MemoryStream();
            data.WriteObject(ms, inJsonAppOwner_MoveTo);

            // WriteObject leaves the position at the end of the written JSON, so without this
            // rewind ReadToEnd would return an empty string.
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();

        }

        #region Constructor
        /// <summary>
        /// 通常用のコンストラクタです。
        /// </summary>
        public JsonAppOwner_MoveTo()
        {
        }
        #endregion

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// アプリケーション責任者IDです。
        /// </summary>
        [DataMember()]
        public string NewPrimaryOwnerID
        {
            get;
            set;
        }
    }
}
